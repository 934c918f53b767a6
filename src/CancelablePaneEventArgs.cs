using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Cancelable event arguments that name a pane.
	/// </summary>
	public class CancelablePaneEventArgs : CancelEventArgs
	{
		private DockablePaneBase pane;

		/// <summary>
		/// Initializes a new CancelablePaneEventArgs.
		/// </summary>
		public CancelablePaneEventArgs( DockablePaneBase pane )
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
