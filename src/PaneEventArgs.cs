using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Event arguments that name a pane.
	/// </summary>
	public class PaneEventArgs : EventArgs
	{
		private DockablePaneBase pane;

		/// <summary>
		/// Initializes a new PaneEventArgs.
		/// </summary>
		public PaneEventArgs( DockablePaneBase pane )
		{
			this.pane = pane;
		}

		/// <summary>
		/// The pane the event is about.
		/// </summary>
		public DockablePaneBase Pane
		{
			get { return this.pane; }
		}
	}
}
