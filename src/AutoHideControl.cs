using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Shows the flown out unpinned pane beside its tab; hides it when the focus leaves it or, while it
	/// has no focus, once the mouse has been away from it and its tabs for the manager's auto hide delay.
	/// </summary>
	public class AutoHideControl : DockControlBase
	{
		internal DockableControlPane pane;
		private Timer hideTimer = new Timer( );
		private int mouseAwayTime;

		internal AutoHideControl( UltraDockManager manager ) : base( manager )
		{
			this.Visible = false;
			this.hideTimer.Interval = 50;
			this.hideTimer.Tick += new EventHandler( this.OnHideTimerTick );
		}

		/// <summary>
		/// The pane flown out, or null.
		/// </summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		internal override void PositionElements( ControlUIElementBase mainElement )
		{
		}

		private void OnHideTimerTick( object sender, EventArgs e )
		{
			Rectangle tabs = this.Manager.UnpinnedTabAreas[ (int)this.pane.DockAreaPane.DockedLocation ].Bounds;
			bool near = this.ContainsFocus || Rectangle.Union( this.Bounds, tabs ).Contains( this.Parent.PointToClient( Control.MousePosition ) );
			this.mouseAwayTime = near ? 0 : this.mouseAwayTime + this.hideTimer.Interval;

			if ( this.Manager.AutoHideDelay <= this.mouseAwayTime )
				this.Manager.HideFlyout( );
		}

		/// <summary>
		/// Watches the mouse while the pane is flown out.
		/// </summary>
		protected override void OnVisibleChanged( EventArgs e )
		{
			base.OnVisibleChanged( e );
			this.mouseAwayTime = 0;
			this.hideTimer.Enabled = this.Visible;
		}

		/// <summary>
		/// Hides the pane when the focus leaves it.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
			base.OnLeave( e );
			this.Manager.HideFlyout( );
		}

		/// <summary>
		/// Disposes the hide timer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.hideTimer.Dispose( );
			base.Dispose( disposing );
		}
	}
}
