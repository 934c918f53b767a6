using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Specialized;
using System.ComponentModel.Design; // IDesignerHost
using System.ComponentModel.Design.Serialization; // DesignTimeSerializationManager
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design; // GetService(typeof(IWindowsFormsEditorService)) 
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinDock.Design;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Provides docking capabilities to items in an <see cref="Infragistics.Win.UltraWinDock.UltraDockManager"/> object.
	/// </summary>
	/// <remarks>
	/// <para class="body">The UltraDockManager control extends Windows Forms by providing Visual Studio .NET docking capabilities to 
	/// items on the form. You can dock any control on the form to one of the four sides on the UltraDockManager control. </para>
	/// <seealso cref="UltraDockManager.ControlPanes"/> <seealso cref="DockableControlPane"/>
	/// <seealso cref="UltraDockManager.ImageSize"/> <seealso cref="UltraPanel"/>
	/// <seealso cref="UltraDockManager.CaptionButtonAppearance"/> <seealso cref="UltraDockManager.HotTracking"/>
	/// <seealso cref="UltraDockManager.UnpinnedTabAppearance"/> <seealso cref="UltraDockManager.SplitterBarAppearance"/>
	/// <seealso cref="ShowToolTips"/> <seealso cref="DockableControlPane.ControlPanel"/> <seealso cref="ShowMaximizeButton"/> <seealso cref="ShowMinimizeButton"/> <seealso cref="ShowCloseButton"/> <seealso cref="DockableControlPane.Activate"/>
	/// <seealso cref="WindowSizingArea"/> <seealso cref="ControlPaneBase.Size"/> </remarks>
	[Serializable()]	
	[ToolboxBitmap(typeof(UltraDockManager), "ToolboxBitmaps.CLR2.UltraDockManager.png")]
	[UltraLicense( "UltraDockManager" )]	
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[DefaultProperty("DockAreas")]
	[DefaultEvent("BeforeDockChange")]
	[Designer("Infragistics.Win.UltraWinDock.Design.UltraDockManagerDesigner, Fensarix.Win.v20.1.Design, Version=20.1.20201.42, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[LocalizedUltraPropertyPage("DockablePanesPropertyPageTabCaption", typeof(Infragistics.Win.UltraWinDock.Design.DockablePanesPropertyPage))]
	[PropertyTab(typeof(Infragistics.Win.UltraWinDock.Design.ControlPanePropertyTab), PropertyTabScope.Document)]
	[DesignerSerializer("Infragistics.Win.UltraWinDock.Design.DockManagerSerializer, Fensarix.Win.v20.1.Design, Version=20.1.20201.42, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[LocalizedDescription("LD_UltraDockManager")]
	public partial class UltraDockManager : UltraComponentControlManagerBase,
		IUltraLicensedComponent,
		ISupportInitialize,
		ISerializable,
		IDeserializationCallback,
		IImageListProvider,
		System.Configuration.IPersistComponentSettings
	{
		#region Private Members	
		
		private DockEventManager eventManager;

		private System.Windows.Forms.ContainerControl hostControl;
		private AppearancesCollection appearances;

		private DockableControlPane activePane        = null;

		private const int AutoHideDelayDefault = 500;
		private int autoHideDelay = AutoHideDelayDefault;

		private System.Drawing.Size imageSizeCaption = DefaultImageSize;
		private System.Drawing.Size imageSizeTab     = DefaultImageSize;
		private const Infragistics.Win.UIElementBorderStyle BorderStyleUnpinnedTabAreaDefault = UIElementBorderStyle.None;
		private Infragistics.Win.UIElementBorderStyle borderStyleUnpinnedTabArea;
		private const Infragistics.Win.UIElementBorderStyle BorderStyleSplitterBarsDefault = UIElementBorderStyle.None;
		private Infragistics.Win.UIElementBorderStyle borderStyleSplitterBars;
		private DockableControlPanesCollection controlPanes = null;
		private PaneSettings defaultPaneSettings = null;
		private GroupSettings defaultGroupSettings = null;
		private const DragWindowStyle DragWindowStyleDefault   = DragWindowStyle.Outline;
		private DragWindowStyle      dragWindowStyle           = DragWindowStyleDefault;
		private System.Windows.Forms.ImageList imageList;
		private static readonly System.Drawing.Size DefaultImageSize		 = new Size( -1, -1 );
		private static readonly System.Drawing.Size MinimumImageSize		 = new Size( -1, -1 );

		private static readonly Size DefaultResolvedImageSize = new Size( 16, 16 );

		private DockAreasCollection dockAreas;

		private const ScaleImage ScaleImagesDefault = ScaleImage.Always;
		private ScaleImage scaleImages = UltraDockManager.ScaleImagesDefault;
		private const bool ShowFloatingWindowsDefault = true;
		private bool showFloatingWindows = true;
		private const bool ShowPinButtonDefault = true;
		private bool showPinButton       = true;
		
		// Default is really true, but can be overridden
		//
		private DefaultableBoolean showMenuButton = DefaultableBoolean.Default;

		private const bool ShowCloseButtonDefault = true;
		private bool showCloseButton	  = true;

		private const bool ShowMaximizeButtonDefault = false;
		private bool showMaximizeButton = ShowMaximizeButtonDefault;

		private const bool ShowMinimizeButtonDefault = false;
		private bool showMinimizeButton = ShowMinimizeButtonDefault;

		private const bool ShowToolTipsDefault = true;
		private bool showToolTips		  = true;
		private AppearanceHolder splitterBarAppearanceHolder;
		private const int SplitterBarWidthDefault = 5;
		private int splitterBarWidth      = 5;
		private AppearanceHolder unpinnedTabAreaAppearanceHolder;
		private const bool UseDefaultContextMenusDefault = true;
		private bool useDefaultContextMenus = true;
		private DefaultableBoolean showUnpinnedTabAreas = DefaultableBoolean.Default;

		private UIElementButtonStyle captionButtonStyle;
		private const bool HotTrackingDefault = true;
		private bool hotTracking					  = true;
		private const double DragWindowOpacityDefault = 0.5;
		private double dragWindowOpacity			  = 0.5;
		private static readonly System.Drawing.Color DragWindowColorDefault = SystemColors.Highlight;
		private System.Drawing.Color dragWindowColor	  = SystemColors.Highlight;

		/// <summary>
		/// Tracks the hot tracked pane. Used when processing sizing hits.
		/// </summary>
		private DockablePaneBase hotTrackingPane;
		private HotTrackPaneArea hotTrackingArea;
		private const CaptionButtonAlignment CaptionButtonAlignmentDefault = CaptionButtonAlignment.Far;
		private CaptionButtonAlignment captionButtonAlignment;
		private const bool ShowDisabledButtonsDefault = true;
		private bool showDisabledButtons				  = true;		
		private int layoutSuspendCount;
		private const AnimationSpeed AnimationSpeedDefault = AnimationSpeed.StandardSpeed;
		private AnimationSpeed animationSpeed = AnimationSpeed.StandardSpeed;
		private const bool AnimationEnabledDefault = true;
		private bool animationEnabled = true;
		private const WindowStyle WindowStyleDefault = WindowStyle.Default;
		private WindowStyle windowStyle = WindowStyleDefault;
		
		private CaptionStyle captionStyle;

		private Color imageTransparentColor = Color.Transparent;

		private const bool AllowDropDefault = true;
		private bool allowDrop = true;

		private const bool CompressUnpinnedTabsDefault = true;
		private bool compressUnpinnedTabs = true;

		private UltraWinTabs.TabStyle unpinnedTabStyle = UltraWinTabs.TabStyle.Default;

		private const UnpinnedTabHoverAction UnpinnedTabHoverActionDefault = UnpinnedTabHoverAction.Flyout;
		private UnpinnedTabHoverAction unpinnedTabHoverAction
			= UnpinnedTabHoverAction.Flyout;

		private const DockAreaLayoutStyle LayoutStyleDefault = DockAreaLayoutStyle.Standard;
		private DockAreaLayoutStyle layoutStyle = LayoutStyleDefault;

		private NavigatorSettings navigatorSettings = null;

		internal const int UnsetGrabHandleExtent = 0;
		private int verticalCaptionGrabHandleHeight = UltraDockManager.UnsetGrabHandleExtent;
		private int horizontalCaptionGrabHandleWidth = UltraDockManager.UnsetGrabHandleExtent;

		private DragIndicatorStyle dragIndicatorStyle; 

		// Whether the floating windows are hidden while the host form is deactivated.
		//
		private const bool DefaultHideFloatingPanesWhenDeactivated = false;
		private bool hideFloatingPanesWhenDeactivated = DefaultHideFloatingPanesWhenDeactivated;

		internal bool STAThreadWarningSuspended;

		private System.Collections.ArrayList uninitializedTabAreas;
		private AutoHideControl autoHideControl;
		private System.Collections.ArrayList windowDockingAreas;
		private System.Collections.ArrayList dockableWindows;
		private System.Collections.ArrayList floatingWindows;
		private System.Collections.ArrayList mdiChildForms;
		private System.Collections.ArrayList unusedDockableWindows;
		private System.Collections.ArrayList unusedWindowDockingAreas;
		private System.Collections.ArrayList unusedFloatingWindows;
		private System.Drawing.Image[] paneButtonImages;
		private System.IO.Stream[] paneButtonImageStreams;
		private UltraLicense license;
		private System.ComponentModel.IContainer container;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private static readonly bool areLayeredWindowsSupported;
		private bool initializing;
		private HybridDictionary panesCollection;
		private bool isDisposing;
		private Infragistics.Win.ToolTip tooltip;
		private EventHandler formDeactivateHandler;
		private EventHandler formActivateHandler;
		private EventHandler formLoadHandler;
		private DragManager dragManager;
		private bool isHostFormActive;
		private System.Windows.Forms.Form hookedHostControlForm;
		private Infragistics.Win.IGControls.ContextMenuManager contextMenuManager;
		private EventHandler menuItemClickHandler;
		private bool initializingComponent;
		private static readonly bool isXP;
		private UIElement lastEnteredElement;
		private bool hideFloatingWindows;
		private UIElement dragOverElement;
		private bool isLoadingFromStream;
		private bool isUnpinning;
		private bool isPinning;
		private bool isSerializing;
		private UnpinnedTabAreaInfo[] serializedUnpinnedInfo;
		private int hostControlLayoutCount;
		private IAsyncResult delayedOverlayInvalidation;
		private DockableGroupPane groupBeingUnpinned;
		private DockableControlPane unpinnedPaneToDisplay;
		private DockableGroupPane groupBeingPinned;
		private DockableControlPane pinnedPaneToDisplay;
		private bool saveSettings;
		private UltraDockManagerApplicationSettings settings;
		private SaveSettingsFormat saveSettingsFormat;
		private bool isRemovingUnreferencedDockAreas;
		private bool isTogglingMdiChildState;
		private bool isShowingNavigator;
		private bool messageFilterActive;
		private NavigatorForm navigatorForm;
		private DockableGroupPane activeGroupBeingClosed;
		private System.Collections.ArrayList iconImagesAndStreamsList = null;
		private bool isActivatingPane = false;
		private int isInViewEventsSuspendedCount = 0;
		private bool preventPaneSelectionOnFocus;
		private List<MdiChildFormBase> childFormsToShow;
		private System.Windows.Forms.Form hookedMdiParent;
		private bool saveComponentSettingsAlreadyTriggered;
		internal static readonly System.Drawing.Size DefaultImageSizeCaption = new Size( 16, 16 );
		private bool isResuming;
		private UIElement elementFromPoint;
		private bool isUnhooking;
		private bool isUnhookingDuringDispose;
		private bool isCheckingActivePane;
		private ControlParentManager parentManager;
		private System.Windows.Forms.Form hookedHostFormParent;
		private int validateChildrenCount;
		private List<DockControlBase> validateChildrenList;

		private static readonly object EventAfterDockChange = new object();
		private static readonly object EventAfterPaneButtonClick = new object();
		private static readonly object EventAfterSplitterDrag = new object();
		private static readonly object EventBeforeDockChange = new object();
		private static readonly object EventBeforeDockChangeStart = new object();
		private static readonly object EventBeforePaneButtonClick = new object();
		private static readonly object EventBeforeSplitterDrag = new object();
		private static readonly object EventDoubleClickSplitterBar = new object();
		private static readonly object EventInitializePane = new object();
		private static readonly object EventPaneActivate = new object();
		private static readonly object EventPaneDeactivate = new object();
		private static readonly object EventBeforeToggleDockState = new object();
		private static readonly object EventAfterToggleDockState = new object();
		private static readonly object EventBeforeShowFlyout = new object();
		private static readonly object EventAfterHideFlyout = new object();
		private static readonly object EventBeforeNavigatorDisplayed = new object();
		private static readonly object EventInitializeNavigatorItem = new object();
		private static readonly object EventInitializeNavigatorItemDescription = new object();
		private static readonly object EventAfterNavigatorClosed = new object();
		private static readonly object EventPaneDisplayed = new object();
		private static readonly object EventPaneHidden = new object();

		private bool initializingCollections;
		private bool loadingBaseClassSettings;
		private System.Collections.ArrayList inheritedPaneIds;
		private MemoryStream msDockManager;
		private IAsyncResult checkDragDropInvoke;

		private UnpinnedTabArea[] tabAreas = new UnpinnedTabArea[4];
		private int panesCollectionVersion = int.MinValue + 1;
		private int lastCheckedPanesCollectionVersion = int.MinValue;
		private string settingsKey = "";
		private DateTime timeOfPrevBeginInit = DateTime.MinValue;
		#endregion Private Members		

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the UltraDockManager class.
		/// </summary>
		public UltraDockManager()
		{
			try
			{
				// Validate the license of this instance.
				this.license = LicenseManager.Validate( typeof( UltraDockManager ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
				// If the license file is not found, just continue
			}

			// Office2007ColorTable class is static and is shared by all ultra control manager
			// instances within an application domain. Attach to the ColorSchemeChanged event.
			//
			Office2007ColorTable.ColorSchemeChanged += new EventHandler( this.OnOffice2007ColorSchemeChanged );
		}

		/// <summary>
		/// Creates an UltraDockManager and adds it to the specified container.
		/// </summary>
		/// <param name="container">Container of the control</param>
		public UltraDockManager( System.ComponentModel.IContainer container ): this( )
		{
			this.container = container;

			if ( null != this.container )
				this.container.Add( this );
		}
		#endregion Constructors		

		#region Methods

		/// <summary>
		/// Loads control settings from XML.
		/// </summary>
		/// <returns>
		/// Returns true if control settings were restored successfully. Returns false is the control settings were not restored.
		/// </returns>
		/// <remarks>
		/// <p class="body">
		/// This method should be called to load the settings for this control from XML. The control can then be built around those settings without the need for end-user or code interaction.
		/// </p>
		/// </remarks>
		private bool LoadComponentSettingsFromXml()
		{
			bool bLoadSucceeded = false;

			string SettingData = this.Settings.XmlData;
			if( null != SettingData && 0 < SettingData.Length )
			{
				// Write the settings to the stream.
				using (MemoryStream MS = new MemoryStream())
				{
					StreamWriter SW = new StreamWriter(MS);
					SW.Write(SettingData);
					SW.Flush();
					MS.Position = 0;

					// Load the settings from the stream.
					try
					{
						this.LoadFromXML(MS);
						bLoadSucceeded = true;
					}
					catch 
					{
					}
				}
			}

			return bLoadSucceeded;
		}

		/// <summary>
		/// Saves control settings in XML format.
		/// </summary>
		public void SaveAsXML( System.IO.Stream stream )
		{
			this.SaveAsXmlHelper( stream );
		}

		/// <summary>
		/// Saves control settings in XML format.
		/// </summary>
		/// <param name="filename">Name of the file in which to store the XML data.</param>
		public void SaveAsXML(string filename)
		{
			System.IO.FileStream stream = 
				new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);

			try
			{
				this.SaveAsXmlHelper( stream );
			}
			finally
			{
				stream.Close();
			}	
		}	

		/// <summary>
		/// Helper
		/// </summary>
		private void SaveAsXmlHelper( System.IO.Stream stream )
		{
            if (stream == null)
            {
                throw new System.ArgumentNullException(Infragistics.Shared.SR.GetString("LE_V2_Exception_44"));
            }

			System.Runtime.Serialization.IFormatter formatter = this.GetSoapFormatter();
			formatter.Serialize( stream, this );
		}

        /// <summary>
        /// Loads control settings from XML written to a Stream.
        /// </summary>
        /// <param name="stream"><see cref="System.IO.Stream"/> containing serialized control settings.</param>
        /// <seealso cref="LoadFromXML(string)"/>
        public void LoadFromXML( System.IO.Stream stream )
        {
            this.LoadFromXmlHelper( stream );
        }

        /// <summary>
        /// Loads control settings from XML written to a file.
        /// </summary>
        /// <param name="filename">XML filename</param>
        /// <seealso cref="LoadFromXML(Stream)"/>
        public void LoadFromXML(string filename)
        {
            System.IO.FileStream stream =
                new System.IO.FileStream(filename,
                System.IO.FileMode.Open, System.IO.FileAccess.Read);

            try
            {
                this.LoadFromXmlHelper(stream);
            }
            finally
            {
                stream.Close();
            }
        }

        private void LoadFromXmlHelper(Stream stream)
        {
            System.Runtime.Serialization.IFormatter formatter = this.GetSoapFormatter();			
			this.LoadHelper( stream, formatter );
		}

		private System.Runtime.Serialization.IFormatter GetSoapFormatter()
		{
			SoapFormatter formatter = new SoapFormatter( );

			// This is very important instruction. Specifies that when any
			// Serializable type is serialized using this formatter, we'll
			// not append version info to the type name.
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

			return formatter;
		}		

		#endregion Methods

		#region Static Constructor 

		static UltraDockManager( )
		{
			
			OperatingSystem os = System.Environment.OSVersion;

			if( os.Platform != PlatformID.Win32NT || os.Version.Major <= 4 )
			{
				// Windows 98 and NT4 don't support layered windows.
				//
				areLayeredWindowsSupported = false;				
				isXP = false;
				return;
			}

			isXP = os.Version.Major > 5 || ( os.Version.Major == 5 && os.Version.Minor >= 1 );

			try
			{
				areLayeredWindowsSupported = System.Windows.Forms.OSFeature.Feature.IsPresent( System.Windows.Forms.OSFeature.LayeredWindows );
			}
			catch
			{
				areLayeredWindowsSupported = false;
			}
		}

		#endregion Static Constructor
	}
}
