using System;

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// The designer's property page of the panes; the designer is not part of this library.
	/// </summary>
	public class DockablePanesPropertyPage
	{
	}
}
