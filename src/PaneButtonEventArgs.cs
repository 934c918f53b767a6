using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Event arguments for a click on a pane's button.
	/// </summary>
	public class PaneButtonEventArgs : PaneEventArgs
	{
		private PaneButton button;

		/// <summary>
		/// Initializes a new PaneButtonEventArgs.
		/// </summary>
		public PaneButtonEventArgs( DockablePaneBase pane, PaneButton button ) : base( pane )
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
