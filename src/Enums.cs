using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Window style of the dock manager's panes, tabs and menus.
	/// </summary>
	public enum WindowStyle { Default, VC6, Office2003, VisualStudio2005, Office2007, VisualStudio2008 }

	/// <summary>
	/// Identifies a property whose change is reported through PropChangeInfo.
	/// </summary>
	public enum PropertyIds
	{
		ShowCloseButton, HorizontalCaptionGrabHandleWidth, VerticalCaptionGrabHandleHeight, WindowStyle, CaptionStyle,
		UnpinnedTabStyle, CaptionButtonStyle, BorderStyleUnpinnedTabArea, BorderStyleSplitterBars, DragIndicatorStyle,
		Closed, AllowClose, AllowMaximize, AllowMinimize, AllowFloating, CanDisplayAsMdiChild, IsMdiChild, TextTab, Text, MdiChildIcon,
		Enabled, Visible, GroupSettings, Panes
	}

	/// <summary>
	/// Side of the host control a dock area is docked to.
	/// </summary>
	public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom }

	/// <summary>
	/// Location of a caption or tab row within a pane.
	/// </summary>
	public enum Location { Default, Top, Bottom, Left, Right }

	/// <summary>
	/// What the close button of a group pane closes.
	/// </summary>
	public enum CloseButtonBehavior { Default, CloseActiveTab, CloseTabGroup }

	/// <summary>
	/// What the pin button of a pane in a tab group unpins.
	/// </summary>
	public enum PinButtonBehavior { Default, PinTabGroup, PinActivePane }

	/// <summary>
	/// Where the close button of a tab group is shown.
	/// </summary>
	public enum CloseButtonLocation { Default, Caption, Tab }

	/// <summary>
	/// Whether a pane is docked or floating.
	/// </summary>
	public enum DockedState { Docked, Floating }

	/// <summary>
	/// A pane's button.
	/// </summary>
	public enum PaneButton { Close, Pin }

	/// <summary>
	/// Identifies an event fired through UltraDockManager.FireEvent.
	/// </summary>
	public enum DockManagerEventIds
	{
		BeforePaneButtonClick, AfterPaneButtonClick, BeforeToggleDockState, AfterToggleDockState, AfterDockChange, PaneDisplayed, PaneHidden
	}

	/// <summary>
	/// The controls that UltraDockManager.ValidateChildren validates.
	/// </summary>
	public enum ValidationSource { HostControl, AllDockAreas }

	/// <summary>
	/// A drag and drop event received by a dock control.
	/// </summary>
	public enum DragDropAction { DragEnter, DragOver, DragLeave, DragDrop }

	/// <summary>
	/// How a pane being dragged is drawn.
	/// </summary>
	public enum DragWindowStyle { Outline }

	/// <summary>
	/// Alignment of the caption buttons.
	/// </summary>
	public enum CaptionButtonAlignment { Near, Far }

	/// <summary>
	/// What hovering over an unpinned tab does.
	/// </summary>
	public enum UnpinnedTabHoverAction { None, Flyout }

	/// <summary>
	/// Layout of the dock areas.
	/// </summary>
	public enum DockAreaLayoutStyle { Standard }

	/// <summary>
	/// The hot tracked area of a pane.
	/// </summary>
	public enum HotTrackPaneArea { None }

	/// <summary>
	/// Style of the pane captions.
	/// </summary>
	public enum CaptionStyle { Default }

	/// <summary>
	/// Style of the drag indicators.
	/// </summary>
	public enum DragIndicatorStyle { Default }

	/// <summary>
	/// Format of the saved settings.
	/// </summary>
	public enum SaveSettingsFormat { Xml }
}
