using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Settings of the pane navigator; named by the manager's fields only, it is not built here.
	/// </summary>
	public class NavigatorSettings
	{
	}
}
