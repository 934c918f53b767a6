using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Helpers of the dock manager.
	/// </summary>
	internal static class Utilities
	{
		/// <summary>
		/// What a change makes the tab managers redo.
		/// </summary>
		internal enum TabManagerChangeType
		{
			/// <summary>The tabs' sizes: the metrics are measured again.</summary>
			AllMetrics,
			/// <summary>Only the tabs' look: they are laid out and painted again.</summary>
			Display
		}

		// A change of a button shown in the tabs or of their text changes the tabs' sizes.
		//
		internal static TabManagerChangeType GetTabChangeType( PropertyIds propId )
		{
			switch ( propId )
			{
				case PropertyIds.ShowCloseButton:
				case PropertyIds.Text:
				case PropertyIds.TextTab:
					return TabManagerChangeType.AllMetrics;
				default:
					return TabManagerChangeType.Display;
			}
		}
	}
}
