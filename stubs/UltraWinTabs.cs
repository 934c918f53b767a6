// Stand-in for Infragistics.Win.UltraWinTabs (the maker's library, not available here): only the members UltraWinDock calls, each doing its real work plainly.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>An item shown as a tab.</summary>
	public interface ITabItem
	{
		/// <summary>The tab's text.</summary>
		string Text { get; }
	}

	/// <summary>A form shown as a tab by a tabbed-MDI manager.</summary>
	public interface ICustomMdiTab
	{
		/// <summary>Fills the tab's context menu.</summary>
		void InitializeMenu( IGControls.ContextMenuManager menu );
		/// <summary>Resolves the tab's appearance for a state.</summary>
		void ResolveAppearance( TabState tabState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole role, AppStyling.ResolutionOrder resolutionOrder );
		/// <summary>Whether the tab may be closed.</summary>
		bool AllowClose { get; }
		/// <summary>Whether the form is shown as an MDI tab.</summary>
		bool IsMdiTab { get; set; }
		/// <summary>Closes the tab.</summary>
		void Close();
		/// <summary>The tab's width.</summary>
		int TabWidth { get; }
		/// <summary>Identifies the tab.</summary>
		object UniqueId { get; }
		/// <summary>Whether the tab hot-tracks.</summary>
		DefaultableBoolean HotTrack { get; }
		/// <summary>The tab's text.</summary>
		string Text { get; }
		/// <summary>The tab's tool tip.</summary>
		string ToolTip { get; }
		/// <summary>Whether the tab shows an image.</summary>
		bool HasTabImage { get; }
		/// <summary>The tab's image list.</summary>
		ImageList ImageList { get; }
		/// <summary>The image colour drawn transparent.</summary>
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
		/// <summary>Creates the element.</summary>
		public TabRowUIElement( UIElement parent, object context ) : base( parent, context ) { }
	}

	/// <summary>A tab.</summary>
	public class TabItemUIElement : UIElement
	{
		/// <summary>Creates the element.</summary>
		public TabItemUIElement( UIElement parent, object context ) : base( parent, context ) { }
	}

	/// <summary>A button on a tab.</summary>
	public class TabItemButtonUIElement : UIElement
	{
		/// <summary>Creates the element.</summary>
		public TabItemButtonUIElement( UIElement parent, object context ) : base( parent, context ) { }
	}
}
