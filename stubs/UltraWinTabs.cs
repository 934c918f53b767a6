// Stand-in for Infragistics.Win.UltraWinTabs (the maker's library, not available here): only the members UltraWinDock calls, each doing its real work plainly.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>An item shown as a tab.</summary>
	public interface ITabItem
	{
		string Text { get; }
	}

	/// <summary>A form shown as a tab by a tabbed-MDI manager.</summary>
	public interface ICustomMdiTab
	{
		void InitializeMenu( IGControls.ContextMenuManager menu );
		void ResolveAppearance( TabState tabState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole role, AppStyling.ResolutionOrder resolutionOrder );
		bool AllowClose { get; }
		bool IsMdiTab { get; set; }
		void Close();
		int TabWidth { get; }
		object UniqueId { get; }
		DefaultableBoolean HotTrack { get; }
		string Text { get; }
		string ToolTip { get; }
		bool HasTabImage { get; }
		ImageList ImageList { get; }
		Color ImageTransparentColor { get; }
	}

	/// <summary>States of a tab.</summary>
	[System.Flags]
	public enum TabState { Normal = 0, Active = 1, PreSelected = 2, SelectedTab = 4, HotTrack = 8, Hover = 16, ActiveAndPreSelected = Active | PreSelected, ActiveAndSelected = Active | SelectedTab }

	/// <summary>Look of the tabs.</summary>
	public enum TabStyle { Default, InfragisticsTab, MultiTab, VisualStudio2005, Office2007Ribbon, VisualStudio2008 }

	/// <summary>How tabs are sized.</summary>
	public enum TabSizing { Default, Fixed, AutoSize }

	/// <summary>A row of tabs.</summary>
	public class TabRowUIElement : UIElement
	{
		public TabRowUIElement( UIElement parent, object context ) : base( parent, context ) { }
	}

	/// <summary>A tab.</summary>
	public class TabItemUIElement : UIElement
	{
		public TabItemUIElement( UIElement parent, object context ) : base( parent, context ) { }
	}

	/// <summary>A button on a tab.</summary>
	public class TabItemButtonUIElement : UIElement
	{
		public TabItemButtonUIElement( UIElement parent, object context ) : base( parent, context ) { }
	}
}
