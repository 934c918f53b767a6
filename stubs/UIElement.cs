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

		/// <summary>Creates an element and adds it to its parent's children.</summary>
		public UIElement( UIElement parent, object context )
		{
			this.parent = parent;
			this.context = context;
			if ( null != parent )
				parent.childElements.Add( this );
		}

		/// <summary>The parent element, or null.</summary>
		public UIElement Parent { get { return this.parent; } }
		/// <summary>The child elements, in drawing order.</summary>
		public List<UIElement> ChildElements { get { return this.childElements; } }
		/// <summary>The object this element stands for.</summary>
		public object Context { get { return this.context; } }
		/// <summary>The element's bounds in control coordinates.</summary>
		public Rectangle Rect { get; set; }
		/// <summary>Text drawn in the element.</summary>
		public string Text { get; set; }
		/// <summary>Fill colour; Empty leaves it unfilled.</summary>
		public Color BackColor { get; set; }
		/// <summary>Text colour; Empty draws in SystemColors.ControlText.</summary>
		public Color ForeColor { get; set; }
		/// <summary>Border colour; Empty draws no border.</summary>
		public Color BorderColor { get; set; }
		/// <summary>Text font; when not set, the control's font.</summary>
		public Font Font { get { return this.font ?? this.ControlElement?.Control?.Font; } set { this.font = value; } }

		/// <summary>The root control element of this element's tree.</summary>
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

		/// <summary>Paints back colour, border and text, then the children.</summary>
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
				TextRenderer.DrawText( g, this.Text, textFont, rect, foreColor, flags );
			}
			foreach ( UIElement child in this.childElements )
				child.DrawElement( g );
		}

		/// <summary>The deepest element containing the point, or null when this one does not.</summary>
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

		/// <summary>This element's context when it is of the type, else null.</summary>
		public object GetContext( Type type )
		{
			return this.GetContext( type, false );
		}

		/// <summary>This element's context of the type, else (when asked) the nearest ancestor's; else null.</summary>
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

		/// <summary>This element or the nearest ancestor of the type, else null.</summary>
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

		/// <summary>Creates the root element of a control.</summary>
		public ControlUIElementBase( Control control, object context ) : base( null, context )
		{
			this.control = control;
		}

		/// <summary>The control.</summary>
		public Control Control { get { return this.control; } }
	}
}
