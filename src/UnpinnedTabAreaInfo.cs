using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Saved state of an unpinned tab area; named by the manager's fields only, it is not built here.
	/// </summary>
	internal class UnpinnedTabAreaInfo
	{
	}
}
