using System;
using System.Drawing;
using System.Windows.Forms;
using PaneLocation = Infragistics.Win.UltraWinDock.Location;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Docks a dock area on its side of the host control and stacks a window for each of its shown panes.
	/// </summary>
	public class WindowDockingArea : DockControlBase
	{
		private DockAreaPane pane;

		internal WindowDockingArea( UltraDockManager manager, DockAreaPane pane ) : base( manager )
		{
			this.pane = pane;
		}

		/// <summary>
		/// The dock area shown.
		/// </summary>
		public DockAreaPane Pane
		{
			get { return this.pane; }
		}

		private bool IsVertical
		{
			get { return DockedLocation.DockedLeft == this.pane.DockedLocation || DockedLocation.DockedRight == this.pane.DockedLocation; }
		}

		// Docks the control on its side with the area's size.
		//
		internal void PositionArea( )
		{
			switch ( this.pane.DockedLocation )
			{
				case DockedLocation.DockedLeft: this.Dock = DockStyle.Left; break;
				case DockedLocation.DockedRight: this.Dock = DockStyle.Right; break;
				case DockedLocation.DockedTop: this.Dock = DockStyle.Top; break;
				default: this.Dock = DockStyle.Bottom; break;
			}

			if ( this.IsVertical )
				this.Width = this.pane.Size.Width;
			else
				this.Height = this.pane.Size.Height;
		}

		// Stacks the windows of the area's panes in their order: one above the other
		// on the left or right, side by side at the top or bottom.
		//
		internal override void PositionElements( ControlUIElementBase mainElement )
		{
			System.Collections.ArrayList windows = new System.Collections.ArrayList( );

			foreach ( DockablePaneBase child in this.pane.Panes )
			{
				foreach ( Control control in this.Controls )
				{
					if ( control is DockableWindow && child == ( (DockableWindow)control ).Pane )
						windows.Add( control );
				}
			}

			Rectangle rect = mainElement.Rect;

			for ( int i = 0; i < windows.Count; i++ )
			{
				int length = ( this.IsVertical ? rect.Height : rect.Width ) / ( windows.Count - i );
				( (Control)windows[ i ] ).Bounds = DockControlBase.Carve( ref rect, this.IsVertical ? PaneLocation.Top : PaneLocation.Left, length );
			}
		}
	}
}
