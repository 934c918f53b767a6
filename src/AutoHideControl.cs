using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Shows the flown out unpinned pane beside its tab; hides it when the focus leaves it.
	/// </summary>
	public class AutoHideControl : DockControlBase
	{
		internal DockableControlPane pane;

		internal AutoHideControl( UltraDockManager manager ) : base( manager )
		{
			this.Visible = false;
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

		/// <summary>
		/// Hides the pane when the focus leaves it.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
			base.OnLeave( e );
			this.Manager.HideFlyout( );
		}
	}
}
