using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Drags panes with the mouse; named by the manager's fields only, it is not built here.
	/// </summary>
	internal class DragManager
	{
	}
}
