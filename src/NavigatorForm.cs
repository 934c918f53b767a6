using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The pane navigator window; named by the manager's fields only, it is not built here.
	/// </summary>
	internal class NavigatorForm
	{
	}
}
