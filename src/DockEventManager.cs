using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Tracks event suspension; named by the manager's fields only, it is not built here.
	/// </summary>
	internal class DockEventManager
	{
	}
}
