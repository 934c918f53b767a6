using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Cancelable event arguments for a click on a pane's button.
	/// </summary>
	public class CancelablePaneButtonEventArgs : CancelablePaneEventArgs
	{
		private PaneButton button;

		/// <summary>
		/// Initializes a new CancelablePaneButtonEventArgs.
		/// </summary>
		public CancelablePaneButtonEventArgs( DockablePaneBase pane, PaneButton button ) : base( pane )
		{
			this.button = button;
		}

		/// <summary>
		/// The button that was clicked.
		/// </summary>
		public PaneButton Button
		{
			get { return this.button; }
		}
	}
}
