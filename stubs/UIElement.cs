// Stand-in for Infragistics.Win's UI elements (the maker's library, not available here): only the members UltraWinDock calls, each doing its real work plainly.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>A rectangle of a control that paints itself and its children and can be hit-tested.</summary>
	public class UIElement
	{
		private readonly UIElement parent;
		private readonly object context;
		private readonly List<UIElement> childElements = new List<UIElement>();
		private Font font;

		public UIElement( UIElement parent, object context )
		{
			this.parent = parent;
			this.context = context;
			if ( null != parent )
				parent.childElements.Add( this );
		}

		public UIElement Parent { get { return this.parent; } }
		public List<UIElement> ChildElements { get { return this.childElements; } }
		public object Context { get { return this.context; } }
		public Rectangle Rect { get; set; }
		public string Text { get; set; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Color BorderColor { get; set; }
		public Font Font { get { return this.font ?? this.ControlElement?.Control?.Font; } set { this.font = value; } }

		public ControlUIElementBase ControlElement
		{
			get
			{
				UIElement element = this;
				while ( null != element.parent )
					element = element.parent;
				return element as ControlUIElementBase;
			}
		}

		public virtual void DrawElement( Graphics g )
		{
			Rectangle rect = this.Rect;
			if ( !this.BackColor.IsEmpty )
			{
				using ( SolidBrush brush = new SolidBrush( this.BackColor ) )
					g.FillRectangle( brush, rect );
			}
			if ( !this.BorderColor.IsEmpty && rect.Width > 0 && rect.Height > 0 )
			{
				using ( Pen pen = new Pen( this.BorderColor ) )
					g.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
			}
			Font textFont = this.Font;
			if ( !string.IsNullOrEmpty( this.Text ) && null != textFont )
			{
				Color foreColor = this.ForeColor.IsEmpty ? SystemColors.ControlText : this.ForeColor;
				TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter;
				// Text reads down a tall element: drawn in a frame turned a quarter clockwise.
				if ( rect.Height > rect.Width )
				{
					g.TranslateTransform( rect.Right, rect.Top );
					g.RotateTransform( 90 );
					rect = new Rectangle( 0, 0, rect.Height, rect.Width );
				}
				TextRenderer.DrawText( g, this.Text, textFont, rect, foreColor, flags );
				g.ResetTransform( );
			}
			foreach ( UIElement child in this.childElements )
				child.DrawElement( g );
		}

		public UIElement ElementFromPoint( Point point )
		{
			if ( !this.Rect.Contains( point ) )
				return null;
			for ( int i = this.childElements.Count - 1; i >= 0; i-- )
			{
				UIElement element = this.childElements[ i ].ElementFromPoint( point );
				if ( null != element )
					return element;
			}
			return this;
		}

		public object GetContext( Type type )
		{
			return this.GetContext( type, false );
		}

		public object GetContext( Type type, bool checkParentElementContexts )
		{
			for ( UIElement element = this; null != element; element = element.parent )
			{
				if ( type.IsInstanceOfType( element.context ) )
					return element.context;
				if ( !checkParentElementContexts )
					break;
			}
			return null;
		}

		public UIElement GetAncestor( Type type )
		{
			for ( UIElement element = this; null != element; element = element.parent )
			{
				if ( type.IsInstanceOfType( element ) )
					return element;
			}
			return null;
		}
	}

	/// <summary>The root element of a control.</summary>
	public class ControlUIElementBase : UIElement
	{
		private readonly Control control;

		public ControlUIElementBase( Control control, object context ) : base( null, context )
		{
			this.control = control;
		}

		public Control Control { get { return this.control; } }
	}
}
