using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PaneLocation = Infragistics.Win.UltraWinDock.Location;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Base class of the controls that show panes: it lays out and paints a tree of UI elements,
	/// activates the pane under a click and hands mnemonics and drag events to the manager.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class DockControlBase : ContainerControl, IUltraControlElement
	{
		#region Member Vars

		private UltraDockManager manager;
		private ControlUIElementBase mainElement;

		#endregion Member Vars

		internal DockControlBase( UltraDockManager manager )
		{
			this.manager = manager;
			this.SetStyle( ControlStyles.ContainerControl, false );
			this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
		}

		#region Properties

		/// <summary>
		/// The manager that owns the control.
		/// </summary>
		public UltraDockManager Manager
		{
			get { return this.manager; }
		}

		/// <summary>
		/// The root of the control's UI elements.
		/// </summary>
		public ControlUIElementBase MainUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.CreateElements( );

				return this.mainElement;
			}
		}

		#endregion Properties

		#region Methods

		private void CreateElements( )
		{
			this.mainElement = new ControlUIElementBase( this, null );
			this.mainElement.Rect = this.ClientRectangle;
			this.mainElement.BackColor = this.BackColor;
			this.PositionElements( this.mainElement );
		}

		// Adds the control's UI elements under the main element and places its child controls.
		//
		internal abstract void PositionElements( ControlUIElementBase mainElement );

		// Takes a strip of the thickness off the side of the rectangle and returns it.
		//
		internal static Rectangle Carve( ref Rectangle rect, PaneLocation side, int thickness )
		{
			Rectangle strip = rect;

			switch ( side )
			{
				case PaneLocation.Bottom:
					strip = new Rectangle( rect.Left, rect.Bottom - thickness, rect.Width, thickness );
					rect.Height -= thickness;
					break;
				case PaneLocation.Left:
					strip.Width = thickness;
					rect.X += thickness;
					rect.Width -= thickness;
					break;
				case PaneLocation.Right:
					strip = new Rectangle( rect.Right - thickness, rect.Top, thickness, rect.Height );
					rect.Width -= thickness;
					break;
				default:
					strip.Height = thickness;
					rect.Y += thickness;
					rect.Height -= thickness;
					break;
			}

			return strip;
		}

		internal void SetContainerControlState( bool value )
		{
			this.SetStyle( ControlStyles.ContainerControl, value );
		}

		/// <summary>
		/// Rebuilds the UI elements and places the child controls.
		/// </summary>
		protected override void OnLayout( LayoutEventArgs e )
		{
			this.CreateElements( );
			base.OnLayout( e );
			this.Invalidate( );
		}

		/// <summary>
		/// Paints the UI elements.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			this.MainUIElement.DrawElement( e.Graphics );
		}

		/// <summary>
		/// Activates the pane under a left click.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );

			UIElement element = MouseButtons.Left == e.Button ? this.MainUIElement.ElementFromPoint( e.Location ) : null;
			DockablePaneBase pane = null != element ? element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase : null;

			if ( null != pane )
				pane.Activate( );
		}

		/// <summary>
		/// Hands the mnemonic to the manager.
		/// </summary>
		protected override bool ProcessMnemonic( char charCode )
		{
			return this.manager.ProcessMnemonic( charCode, this );
		}

		/// <summary>
		/// Hands the drag event to the manager.
		/// </summary>
		protected override void OnDragEnter( DragEventArgs e )
		{
			base.OnDragEnter( e );
			this.manager.ProcessDragDropAction( this, e, DragDropAction.DragEnter );
		}

		/// <summary>
		/// Hands the drag event to the manager.
		/// </summary>
		protected override void OnDragOver( DragEventArgs e )
		{
			base.OnDragOver( e );
			this.manager.ProcessDragDropAction( this, e, DragDropAction.DragOver );
		}

		/// <summary>
		/// Hands the drag event to the manager.
		/// </summary>
		protected override void OnDragLeave( EventArgs e )
		{
			base.OnDragLeave( e );
			this.manager.ProcessDragDropAction( this, null, DragDropAction.DragLeave );
		}

		/// <summary>
		/// Hands the drag event to the manager.
		/// </summary>
		protected override void OnDragDrop( DragEventArgs e )
		{
			base.OnDragDrop( e );
			this.manager.ProcessDragDropAction( this, e, DragDropAction.DragDrop );
		}

		#endregion Methods
	}
}
