using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Handles an event about a pane.
	/// </summary>
	public delegate void PaneEventHandler( object sender, PaneEventArgs e );

	/// <summary>
	/// Handles a cancelable event about a pane.
	/// </summary>
	public delegate void CancelablePaneEventHandler( object sender, CancelablePaneEventArgs e );

	/// <summary>
	/// Handles an event about a pane's button.
	/// </summary>
	public delegate void PaneButtonEventHandler( object sender, PaneButtonEventArgs e );

	/// <summary>
	/// Handles a cancelable event about a pane's button.
	/// </summary>
	public delegate void CancelablePaneButtonEventHandler( object sender, CancelablePaneButtonEventArgs e );
}
