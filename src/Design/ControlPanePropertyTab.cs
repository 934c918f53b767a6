using System;

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// The designer's property tab of the control panes; the designer is not part of this library.
	/// </summary>
	public class ControlPanePropertyTab
	{
	}
}
