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
		private int splitterBarWidth      = SplitterBarWidthDefault;
		private AppearanceHolder unpinnedTabAreaAppearanceHolder;
		private const bool UseDefaultContextMenusDefault = true;
		private bool useDefaultContextMenus = true;
		private DefaultableBoolean showUnpinnedTabAreas = DefaultableBoolean.Default;

		private UIElementButtonStyle captionButtonStyle;
		private const bool HotTrackingDefault = true;
		private bool hotTracking					  = true;
		private const double DragWindowOpacityDefault = 0.5;
		private double dragWindowOpacity			  = DragWindowOpacityDefault;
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

		/// <summary>
		/// Indexed by the docked side cast to int, one slot for each of the four sides. A slot
		/// stays null until a pane is unpinned on that side.
		/// </summary>
		private UnpinnedTabArea[] tabAreas = new UnpinnedTabArea[4];
		private int panesCollectionVersion = int.MinValue + 1;
		private int lastCheckedPanesCollectionVersion = int.MinValue;
		private string settingsKey = "";
		private DateTime timeOfPrevBeginInit = DateTime.MinValue;
		private bool isVerifyingDockControls;
		private bool enabled = true;
		private bool visible = true;
		#endregion Private Members		

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the UltraDockManager class.
		/// </summary>
		public UltraDockManager()
		{
			// A missing licence file leaves the licence null, and License then returns null.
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

			// These lists are read by every VerifyDockControls pass, so they must exist from
			// construction on.
			this.windowDockingAreas = new ArrayList( );
			this.dockableWindows = new ArrayList( );
			this.floatingWindows = new ArrayList( );
			this.mdiChildForms = new ArrayList( );
		}

		/// <summary>
		/// Creates an UltraDockManager and adds it to the specified container.
		/// </summary>
		/// <param name="container">Container of the control</param>
		public UltraDockManager( System.ComponentModel.IContainer container ): this( )
		{
			// The parameterless constructor has already run, so the manager is fully set up before
			// the container takes it.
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

			// Null or empty data returns false and leaves the layout as it is.
			string SettingData = this.Settings.XmlData;
			if( null != SettingData && 0 < SettingData.Length )
			{
				// Write the settings to the stream.
				using (MemoryStream MS = new MemoryStream())
				{
					// The writer is not disposed, because disposing it would close MS before it is
					// read. The flush moves the buffered text into MS, and the position goes back
					// to 0 for the reader.
					StreamWriter SW = new StreamWriter(MS);
					SW.Write(SettingData);
					SW.Flush();
					MS.Position = 0;

					// Load the settings from the stream.
					try
					{
						// Any failure is swallowed and reported only as false. Whatever LoadHelper
						// changed before the failure stays changed.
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
			// FileMode.Create replaces an existing file.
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
                // Checked before the formatter is made, so a null stream fails here with
                // ArgumentNullException.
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
            // FileMode.Open throws when the file is missing.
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

			// Any non-NT platform, or NT 4 or earlier, has neither feature.
			if( os.Platform != PlatformID.Win32NT || os.Version.Major <= 4 )
			{
				// Windows 98 and NT4 don't support layered windows.
				//
				areLayeredWindowsSupported = false;				
				isXP = false;
				return;
			}

			// Version 5.1 and up counts: 5.0 gives false, while 5.1 and 6.0 give true.
			isXP = os.Version.Major > 5 || ( os.Version.Major == 5 && os.Version.Minor >= 1 );

			try
			{
				areLayeredWindowsSupported = System.Windows.Forms.OSFeature.Feature.IsPresent( System.Windows.Forms.OSFeature.LayeredWindows );
			}
			catch
			{
				// A failing feature query counts as no layered windows.
				areLayeredWindowsSupported = false;
			}
		}

		#endregion Static Constructor

		#region Nested Types

		internal enum MenuItemAction { MdiChild, Activate, AutoHide, Float, Hide }

		// What a context menu item does, and to which pane.
		//
		internal class MenuItemInfo
		{
			internal DockablePaneBase pane;
			internal MenuItemAction action;

			internal MenuItemInfo( DockablePaneBase pane, MenuItemAction action )
			{
				this.pane = pane;
				this.action = action;
			}
		}

		// Binds only the types that a saved layout holds: this assembly's panes and the areas' sizes.
		//
		private sealed class LayoutBinder : SerializationBinder
		{
			public override Type BindToType( string assemblyName, string typeName )
			{
				// The assembly name carried in the stream is never consulted. Size is matched by
				// its full name, and any other name must be a type of this assembly, so a layout
				// naming a type from anywhere else fails here instead of loading.
				Type type = typeof( Size ).FullName == typeName ? typeof( Size ) : typeof( UltraDockManager ).Assembly.GetType( typeName );

				if ( null == type )
					throw new SerializationException( typeName );

				return type;
			}
		}

		#endregion Nested Types

		#region Serialization

		// The saved dock areas: their array is filled in only when the whole layout is read.
		//
		private DockAreaPane[] loadedAreas;

		/// <summary>
		/// Initializes a manager holding the dock areas of a saved layout, as LoadFromXML reads it.
		/// </summary>
		protected UltraDockManager( SerializationInfo info, StreamingContext context ) : this( )
		{
			// The constructor chain runs first, so the lists and event hooks exist before the
			// saved areas are held. The areas are only kept here; they go into DockAreas in
			// OnDeserialization, once the formatter has finished the whole graph.
			this.loadedAreas = (DockAreaPane[])info.GetValue( "DockAreas", typeof( DockAreaPane[] ) );
		}

		/// <summary>
		/// Saves the dock areas, their panes and the panes' state.
		/// </summary>
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Written as a plain array under the "DockAreas" name that the serialization
			// constructor reads back.
			DockAreaPane[] areas = new DockAreaPane[ this.DockAreas.Count ];
			this.DockAreas.CopyTo( areas, 0 );
			info.AddValue( "DockAreas", areas );
		}

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// This runs after the formatter has filled in every object, so the areas added here
			// are complete.
			foreach ( DockAreaPane area in this.loadedAreas )
				this.DockAreas.Add( area );
		}

		// Rebuilds the saved layout on this manager: the saved panes find the live panes, or the host's
		// controls, by key; live panes that the layout does not name stay in their dock areas.
		//
		private void LoadHelper( Stream stream, IFormatter formatter )
		{
			// The binder must be in place before Deserialize runs. A type the binder cannot
			// resolve throws SerializationException here, before anything on this manager has
			// changed.
			formatter.Binder = new LayoutBinder( );
			// Deserializing runs the serialization constructor, which chains to the public one.
			// The loaded manager is therefore a full instance: it validates a licence, hooks the
			// colour scheme event and has to be disposed, as the finally block does.
			UltraDockManager loaded = (UltraDockManager)formatter.Deserialize( stream );
			// This must be taken before the dock areas are cleared. ControlPanes builds a new
			// collection from the current dock areas on each access, so this copy still finds the
			// live panes after the old areas are out.
			DockableControlPanesCollection livePanes = this.ControlPanes;
			// Copied for the same reason, so the old areas can be pruned and added back after the
			// clear.
			DockAreaPane[] oldAreas = new DockAreaPane[ this.DockAreas.Count ];
			this.DockAreas.CopyTo( oldAreas, 0 );

			// This holds VerifyDockControls off while the areas are half swapped; it runs once at
			// the end, after the flag is cleared. If the rebuild throws, the flag is still cleared
			// but the dock controls are not verified.
			this.isLoadingFromStream = true;

			try
			{
				foreach ( DockAreaPane area in loaded.DockAreas )
					area.ReplacePanes( delegate( DockablePaneBase pane ) { return this.MatchPane( pane, livePanes ); } );

				this.DockAreas.Clear( );

				foreach ( DockAreaPane area in loaded.DockAreas )
					this.DockAreas.Add( area );

				// Groups whose panes all went to the loaded layout go too.
				//
				foreach ( DockAreaPane area in oldAreas )
				{
					// A group left with no panes returns null and is dropped; other panes and
					// non-empty groups are returned unchanged.
					area.ReplacePanes( delegate( DockablePaneBase pane ) { return pane is DockableGroupPane && 0 == ( (DockableGroupPane)pane ).Panes.Count ? null : pane; } );

					// An old area keeps its place only if something is left in it. Surviving old
					// areas come after the loaded ones in DockAreas.
					if ( 0 < area.Panes.Count )
						this.DockAreas.Add( area );
				}
			}
			finally
			{
				this.isLoadingFromStream = false;
				// Cleared before the dispose, because Dispose disposes every area in DockAreas and
				// these areas now belong to this manager.
				loaded.DockAreas.Clear( );
				loaded.Dispose( );
			}

			this.VerifyDockControls( );
		}

		private DockablePaneBase MatchPane( DockablePaneBase loadedPane, DockableControlPanesCollection livePanes )
		{
			DockableGroupPane group = loadedPane as DockableGroupPane;

			if ( null != group )
			{
				// A loaded group is kept itself, and only its panes are swapped for live ones, at
				// every depth.
				group.ReplacePanes( delegate( DockablePaneBase pane ) { return this.MatchPane( pane, livePanes ); } );
				return group;
			}

			DockableControlPane livePane = livePanes[ loadedPane.Key ];

			// Controls.Find throws on an empty key, so a pane without a key is never searched for.
			// The search covers nested controls, and only the first control found with that name
			// gets a new pane.
			if ( null == livePane && null != this.hostControl && 0 < loadedPane.Key.Length )
			{
				Control[] controls = this.hostControl.Controls.Find( loadedPane.Key, true );

				if ( 0 < controls.Length )
					livePane = new DockableControlPane( controls[ 0 ] );
			}

			// The live pane keeps its own control and takes the saved state. With no live pane and
			// no matching control, null goes back in place of the loaded pane.
			if ( null != livePane )
				livePane.CopyState( loadedPane );

			return livePane;
		}

		#endregion Serialization

		#region Settings

		/// <summary>
		/// Whether the layout is loaded from the application settings when the host form loads and saved there when it closes.
		/// </summary>
		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}

		/// <summary>
		/// The key under which the layout is kept in the application settings.
		/// </summary>
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set
			{
				// Dropping the cached settings makes the next access build them under the new key.
				this.settingsKey = value;
				this.settings = null;
			}
		}

		internal UltraDockManagerApplicationSettings Settings
		{
			get
			{
				if ( null == this.settings )
					this.settings = new UltraDockManagerApplicationSettings( this.settingsKey );

				return this.settings;
			}
		}

		/// <summary>
		/// Loads the layout kept in the application settings.
		/// </summary>
		public void LoadComponentSettings( )
		{
			// The result is ignored, so a failed load is silent here.
			this.LoadComponentSettingsFromXml( );
		}

		/// <summary>
		/// Keeps the layout in the application settings.
		/// </summary>
		public void SaveComponentSettings( )
		{
			using ( MemoryStream stream = new MemoryStream( ) )
			{
				this.SaveAsXML( stream );
				// The text is turned back into bytes by the StreamWriter in
				// LoadComponentSettingsFromXml, which writes UTF-8 by default, so both directions
				// use the same encoding.
				this.Settings.XmlData = Encoding.UTF8.GetString( stream.ToArray( ) );
			}

			this.Settings.Save( );
		}

		/// <summary>
		/// Clears the layout kept in the application settings.
		/// </summary>
		public void ResetComponentSettings( )
		{
			this.Settings.Reset( );
		}

		#endregion Settings

		#region Initialization

		/// <summary>
		/// Holds back the dock controls while the manager is initialized.
		/// </summary>
		public void BeginInit( )
		{
			this.initializing = true;
			this.initializingComponent = true;
		}

		/// <summary>
		/// Ends initialization and creates the dock controls.
		/// </summary>
		public void EndInit( )
		{
			// Initialization is not counted: one EndInit ends it however many BeginInit calls came
			// before.
			this.initializing = false;
			this.initializingComponent = false;
			this.VerifyDockControls( );
		}

		internal bool IsInitialized
		{
			get { return !this.initializing; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal bool IsDisposing
		{
			get { return this.isDisposing; }
		}

		/// <summary>
		/// Disposes the dock controls, the floating and MDI child forms and the panes.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The flag makes repeated calls a no-op and keeps VerifyDockControls from rebuilding
			// while the controls go.
			if ( disposing && !this.isDisposing )
			{
				this.isDisposing = true;
				// The colour table event is static, so it holds this manager until the handler is
				// removed here.
				Office2007ColorTable.ColorSchemeChanged -= new EventHandler( this.OnOffice2007ColorSchemeChanged );
				StyleUtils.DirtyCachedPropertyVals( this );
				// Unhooked before the forms go, so no host form event reaches a half-disposed
				// manager.
				this.HookHostControl( false );

				// Copies are enumerated so a list that changes while its controls are disposed is
				// never read mid-change. Null slots of the tab area array are skipped.
				foreach ( ArrayList controls in new ArrayList[] { this.mdiChildForms, this.floatingWindows, this.dockableWindows, this.windowDockingAreas, new ArrayList( this.tabAreas ) } )
				{
					foreach ( Control control in controls.ToArray( ) )
					{
						if ( null != control )
							control.Dispose( );
					}
				}

				if ( null != this.autoHideControl )
					this.autoHideControl.Dispose( );

				foreach ( DockAreaPane area in this.DockAreas )
					area.Dispose( );

				if ( null != this.contextMenuManager )
					this.contextMenuManager.Dispose( );
			}

			base.Dispose( disposing );
		}

		#endregion Initialization

		#region Host Control

		/// <summary>
		/// The form or container whose sides the panes dock to.
		/// </summary>
		public ContainerControl HostControl
		{
			get { return this.hostControl; }
			set
			{
				// The old host is unhooked before the field changes, so setting the same host
				// again does not subscribe twice.
				this.HookHostControl( false );
				this.hostControl = value;
				this.HookHostControl( true );
				this.VerifyDockControls( );
			}
		}

		private void HookHostControl( bool hook )
		{
			// Only a Form host is hooked. Any other container gets no settings load or save and no
			// re-verify when its visibility changes.
			Form form = this.hostControl as Form;

			if ( null == form )
				return;

			if ( hook )
			{
				form.Load += this.OnHostFormLoad;
				form.FormClosed += this.OnHostFormClosed;
				form.VisibleChanged += this.OnHostVisibleChanged;
			}
			else
			{
				form.Load -= this.OnHostFormLoad;
				form.FormClosed -= this.OnHostFormClosed;
				form.VisibleChanged -= this.OnHostVisibleChanged;
			}
		}

		private void OnHostFormLoad( object sender, EventArgs e )
		{
			if ( this.saveSettings )
				this.LoadComponentSettings( );
		}

		private void OnHostFormClosed( object sender, FormClosedEventArgs e )
		{
			// The flag is set before saving, so the layout is saved at most once per manager, even
			// if the form closes again or the save throws.
			if ( this.saveSettings && !this.saveComponentSettingsAlreadyTriggered )
			{
				this.saveComponentSettingsAlreadyTriggered = true;
				this.SaveComponentSettings( );
			}
		}

		private void OnHostVisibleChanged( object sender, EventArgs e )
		{
			this.VerifyDockControls( );
		}

		internal bool IsHostRightToLeft
		{
			get { return null != this.hostControl && RightToLeft.Yes == this.hostControl.RightToLeft; }
		}

		internal bool CanCreateMdiChildForms
		{
			get { return this.hostControl is Form && ( (Form)this.hostControl ).IsMdiContainer && !this.IsDesignMode; }
		}

		internal void ReparentControl( Control control, Control newParent )
		{
			control.Parent = newParent;
		}

		#endregion Host Control

		#region Panes

		/// <summary>
		/// The dock areas, each docked on one side of the host control.
		/// </summary>
		public DockAreasCollection DockAreas
		{
			get
			{
				if ( null == this.dockAreas )
					this.dockAreas = new DockAreasCollection( this );

				return this.dockAreas;
			}
		}

		/// <summary>
		/// Every control pane of every dock area.
		/// </summary>
		public DockableControlPanesCollection ControlPanes
		{
			// A new collection is built on each access from the dock areas as they are at that
			// moment.
			get { return new DockableControlPanesCollection( this.DockAreas ); }
		}

		/// <summary>
		/// The settings every group pane uses where its own are not set.
		/// </summary>
		public GroupSettings DefaultGroupSettings
		{
			get
			{
				// Made on first access, with the change handler attached once.
				if ( null == this.defaultGroupSettings )
				{
					this.defaultGroupSettings = new GroupSettings( );
					this.defaultGroupSettings.SubObjectPropChanged += this.OnSubObjectPropChanged;
				}

				return this.defaultGroupSettings;
			}
		}

		/// <summary>
		/// The settings every pane uses where its own are not set.
		/// </summary>
		public PaneSettings DefaultPaneSettings
		{
			get
			{
				if ( null == this.defaultPaneSettings )
				{
					this.defaultPaneSettings = new PaneSettings( );
					this.defaultPaneSettings.SubObjectPropChanged += this.OnSubObjectPropChanged;
				}

				return this.defaultPaneSettings;
			}
		}

		// A pane or settings object changed: styles and dock controls are brought up to date.
		//
		internal void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			StyleUtils.DirtyCachedPropertyVals( this );
			this.NotifyPropChange( PropertyIds.Panes, propChange );
		}

		private void NotifyPropChange( PropertyIds propId, PropChangeInfo trigger )
		{
			// Listeners hear of the change before the dock controls are rebuilt.
			this.OnPropertyChanged( new PropertyChangedEventArgs( new PropChangeInfo( this, propId, trigger ) ) );
			this.VerifyDockControls( );
		}

		// Shows an unpinned pane beside its tab, or activates a docked pane: it
		// takes the focus, in its MDI child form if it has one.
		//
		internal void ActivatePane( DockablePaneBase pane )
		{
			// Only control panes are acted on; a group or area pane is ignored.
			DockableControlPane controlPane = pane as DockableControlPane;

			if ( null == controlPane )
				return;

			if ( controlPane.IsUnpinned )
			{
				this.ShowFlyoutPane( controlPane, true, true, DefaultableBoolean.Default );
				return;
			}

			// A docked pane closes any flyout before it takes the focus.
			this.HideFlyout( );

			MdiChildFormBase form = this.FindMdiChildForm( controlPane );

			if ( null != form )
				form.Activate( );

			if ( null != controlPane.Control )
				controlPane.Control.Select( );
		}

		#endregion Panes

		#region Dock Controls

		internal UnpinnedTabArea[] UnpinnedTabAreas
		{
			get { return this.tabAreas; }
		}

		internal ArrayList DockableWindows
		{
			get { return this.dockableWindows; }
		}

		internal ArrayList WindowDockingAreas
		{
			get { return this.windowDockingAreas; }
		}

		internal ArrayList FloatingWindows
		{
			get { return this.floatingWindows; }
		}

		internal ArrayList MdiChildForms
		{
			get { return this.mdiChildForms; }
		}

		internal AutoHideControl AutoHideControl
		{
			get { return this.autoHideControl; }
		}

		// Brings the dock controls in line with the panes: a docking area for each dock area, a window
		// for each pane shown docked, floating or flown out, a tab for each unpinned pane, a form for
		// each MDI child pane, and each pane's container where it is shown.
		//
		internal void VerifyDockControls( )
		{
			// Nothing is done while there is no host, between BeginInit and EndInit, during
			// disposal or a stream load. The flag also turns any call made from within this pass
			// into a no-op.
			if ( null == this.hostControl || this.initializing || this.isDisposing || this.isLoadingFromStream || this.isVerifyingDockControls )
				return;

			this.isVerifyingDockControls = true;
			this.hostControl.SuspendLayout( );

			ArrayList windows = new ArrayList( );
			ArrayList floating = new ArrayList( );
			DockableControlPane flyoutPane = null != this.autoHideControl ? this.autoHideControl.pane : null;

			try
			{
				// The flyout pane is dropped when it was closed, pinned again or moved to another
				// manager. The cleared value goes back into the auto hide control too.
				if ( null != flyoutPane && ( flyoutPane.Closed || !flyoutPane.IsUnpinned || this != flyoutPane.Manager ) )
					flyoutPane = this.autoHideControl.pane = null;

				// The tab groups are rebuilt from scratch: VerifyPane adds one for every unpinned
				// pane it can show.
				foreach ( UnpinnedTabArea tabArea in this.tabAreas )
				{
					if ( null != tabArea )
						tabArea.TabGroups.Clear( );
				}

				foreach ( DockAreaPane area in this.DockAreas )
					this.VerifyPane( area, flyoutPane, windows, floating );

				// Containers must be placed before stale windows are disposed. Disposing a control
				// disposes its children, so a container still parented in an outgoing window would
				// go with it.
				foreach ( DockableControlPane pane in this.ControlPanes )
					this.PositionContainer( pane, windows );

				// Copies are enumerated because items are removed inside the loop. Any window or
				// floating form not claimed in this pass is disposed.
				foreach ( DockableWindow window in this.dockableWindows.ToArray( ) )
				{
					if ( !windows.Contains( window ) )
					{
						this.dockableWindows.Remove( window );
						window.Dispose( );
					}
				}

				foreach ( FloatingWindowContainer form in this.floatingWindows.ToArray( ) )
				{
					if ( !floating.Contains( form ) )
					{
						this.floatingWindows.Remove( form );
						form.Dispose( );
					}
					else if ( !this.Visible )
						form.Hide( );
					else if ( !form.Visible && this.hostControl.Visible && this.showFloatingWindows )
						form.Show( );
				}

				foreach ( WindowDockingArea dockArea in this.windowDockingAreas.ToArray( ) )
				{
					// A docking area goes once its dock area is no longer in DockAreas.
					if ( !this.DockAreas.Contains( dockArea.Pane ) )
					{
						this.windowDockingAreas.Remove( dockArea );
						dockArea.Dispose( );
					}
				}

				foreach ( UnpinnedTabArea tabArea in this.tabAreas )
				{
					if ( null != tabArea )
						tabArea.Visible = this.Visible && 0 < tabArea.TabGroups.Count;
				}

				foreach ( ArrayList controls in new ArrayList[] { this.windowDockingAreas, this.dockableWindows, new ArrayList( this.tabAreas ) } )
				{
					foreach ( Control control in controls )
					{
						if ( null != control )
						{
							control.Enabled = this.Enabled;
							control.PerformLayout( );
						}
					}
				}

				this.InitializeContextMenus( );
			}
			finally
			{
				this.hostControl.ResumeLayout( true );
				this.isVerifyingDockControls = false;
			}

			// Placed after ResumeLayout, so the tab area bounds it reads are those of the finished
			// layout.
			if ( null != this.autoHideControl )
				this.PositionFlyout( flyoutPane );

			this.VerifyIsInViewState( );
		}

		private void VerifyPane( DockablePaneBase pane, DockableControlPane flyoutPane, ArrayList windows, ArrayList floating )
		{
			DockableGroupPane group = pane as DockableGroupPane;
			DockAreaPane area = pane.DockAreaPane;

			if ( null != group )
			{
				foreach ( DockablePaneBase child in group.Panes )
					this.VerifyPane( child, flyoutPane, windows, floating );
			}

			// A dock area gets a docking area on the host, not a window; its children were handled
			// above.
			if ( pane == area )
			{
				WindowDockingArea dockArea = this.GetWindowDockingArea( area );
				dockArea.Visible = this.Visible && area.IsShownInParent;
				area.containingControl = dockArea;
				return;
			}

			bool canShow = !pane.Closed && pane.HasContent;

			if ( canShow && pane.unpinned )
				this.GetUnpinnedTabArea( area.DockedLocation ).TabGroups.Add( new UnpinnedTabManager( this, pane ) );

			// An unpinned pane is never floated, even with its floating flag set.
			bool isFloating = canShow && pane.floating && !pane.IsUnpinned;

			// A pane gets a window only when it is the flyout pane, when it floats, or when it
			// sits directly in its dock area and is shown there. A pane inside a group is shown in
			// the group's window.
			if ( pane != flyoutPane && !isFloating && !( area == pane.Parent && pane.IsShownInParent ) )
				return;

			DockableWindow window = null;

			// Every window is scanned, so if more than one shows the pane, the last one is used.
			foreach ( DockableWindow existing in this.dockableWindows )
			{
				if ( pane == existing.Pane )
					window = existing;
			}

			if ( null == window )
			{
				window = new DockableWindow( this, pane );
				this.dockableWindows.Add( window );
				this.InitializeAllowDrop( window, this.allowDrop );
			}

			windows.Add( window );

			if ( null != group )
				group.containingControl = window;

			if ( pane == flyoutPane )
			{
				window.Dock = DockStyle.Fill;
				window.Parent = this.autoHideControl;
			}
			else if ( isFloating )
			{
				FloatingWindowContainer form = window.Parent as FloatingWindowContainer;

				// A window already in a floating form keeps that form; a new form is owned by the
				// host's form.
				if ( null == form )
				{
					form = new FloatingWindowContainer( window, this.hostControl.FindForm( ) );
					this.floatingWindows.Add( form );
					this.InitializeAllowDrop( form, this.allowDrop );
				}

				floating.Add( form );
			}
			else
			{
				window.Dock = DockStyle.None;
				window.Parent = this.GetWindowDockingArea( area );
			}
		}

		// Puts the pane's container in its MDI child form (made when needed), else in the window that
		// shows it (visible while its tab is selected), else out of sight.
		//
		private void PositionContainer( DockableControlPane pane, ArrayList windows )
		{
			Control container = pane.Container;
			Control host = this.FindMdiChildForm( pane );

			// An MDI child form is made only for an open pane, and only when the host is an MDI
			// container form outside design mode. Setting MdiParent to a form that is not an MDI
			// container throws.
			if ( null == host && pane.IsMdiChild && !pane.Closed && this.CanCreateMdiChildForms )
			{
				MdiChildForm form = new MdiChildForm( pane, this );
				form.MdiParent = (Form)this.hostControl;
				this.mdiChildForms.Add( form );
				host = form;
			}

			// Without a form, the pane is shown by its own window, or by its parent group's window
			// when shown in the parent. The first match wins.
			foreach ( DockableWindow window in windows )
			{
				if ( null == host && ( pane == window.Pane || ( pane.Parent == window.Pane && pane.IsShownInParent ) ) )
					host = window;
			}

			if ( null == host )
			{
				// With no host, the container is hidden and detached, so no dock control holds it.
				container.Visible = false;
				container.Parent = null;
				return;
			}

			container.Dock = host is Form ? DockStyle.Fill : DockStyle.None;
			container.Parent = host;
			// In a window only the selected pane's container is visible; in a form it always is.
			container.Visible = !( host is DockableWindow ) || pane == ( (DockableWindow)host ).SelectedControlPane;

			// The form is shown only while the manager is visible and the pane is still an open
			// MDI child.
			if ( host is Form && !host.Visible && this.IsMdiChildVisible( (MdiChildFormBase)host ) )
				host.Show( );
		}

		private WindowDockingArea GetWindowDockingArea( DockAreaPane area )
		{
			foreach ( WindowDockingArea existing in this.windowDockingAreas )
			{
				if ( area == existing.Pane )
				{
					// PositionArea runs for an existing area too, so it follows changes to its
					// dock area.
					existing.PositionArea( );
					return existing;
				}
			}

			WindowDockingArea dockArea = new WindowDockingArea( this, area );
			dockArea.PositionArea( );
			this.windowDockingAreas.Add( dockArea );
			this.InitializeAllowDrop( dockArea, this.allowDrop );
			this.hostControl.Controls.Add( dockArea );

			// The docking areas dock inside the unpinned tab areas, at the host's edges.
			//
			dockArea.SendToBack( );

			// Windows Forms docks the backmost control first, at the outer edge. The tab areas are
			// sent back after each new docking area so they keep the host's edges.
			foreach ( UnpinnedTabArea tabArea in this.tabAreas )
			{
				if ( null != tabArea )
					tabArea.SendToBack( );
			}

			return dockArea;
		}

		private UnpinnedTabArea GetUnpinnedTabArea( DockedLocation location )
		{
			// There is one tab area per side, made when a pane is first unpinned there. The array
			// has four slots, so DockedLocation cast to int must be 0 to 3. It is sent to the back
			// so it docks outside the docking areas.
			if ( null == this.tabAreas[ (int)location ] )
			{
				UnpinnedTabArea tabArea = new UnpinnedTabArea( this, location );
				this.tabAreas[ (int)location ] = tabArea;
				this.InitializeAllowDrop( tabArea, this.allowDrop );
				this.hostControl.Controls.Add( tabArea );
				tabArea.SendToBack( );
			}

			return this.tabAreas[ (int)location ];
		}

		#endregion Dock Controls

		#region Flyout

		internal int AutoHideDelay
		{
			get { return this.autoHideDelay; }
		}

		// Shows the unpinned pane in the auto hide control beside its unpinned tab.
		//
		internal void ShowFlyoutPane( DockableControlPane pane, bool activate, bool animate, DefaultableBoolean animationEnabled )
		{
			// Nothing happens without a host, or for a pane that is pinned or closed.
			if ( null == this.hostControl || !pane.IsUnpinned || pane.Closed )
				return;

			if ( null == this.autoHideControl )
			{
				this.autoHideControl = new AutoHideControl( this );
				this.InitializeAllowDrop( this.autoHideControl, this.allowDrop );
				this.hostControl.Controls.Add( this.autoHideControl );
			}

			this.autoHideControl.pane = pane;
			// This pass puts the pane's window into the auto hide control and sizes it; the
			// control is selected only after that.
			this.VerifyDockControls( );

			if ( activate && null != pane.Control )
				pane.Control.Select( );
		}

		internal void HideFlyout( )
		{
			// A rebuild runs only when a pane was actually flown out.
			if ( null != this.autoHideControl && null != this.autoHideControl.pane )
			{
				this.autoHideControl.pane = null;
				this.VerifyDockControls( );
			}
		}

		private void PositionFlyout( DockableControlPane pane )
		{
			this.autoHideControl.Visible = null != pane && this.Visible;

			if ( null == pane )
				return;

			// The flyout sits beside the tab area, taking its length from the tabs and its depth
			// from the dock area's size. Example: left tabs from x 0 to 24 and 400 high, with an
			// area 200 wide, give bounds (24, 0, 200, 400). Right tabs starting at x 776 give x =
			// 576.
			Rectangle tabs = this.tabAreas[ (int)pane.DockAreaPane.DockedLocation ].Bounds;
			Size size = pane.DockAreaPane.Size;

			switch ( pane.DockAreaPane.DockedLocation )
			{
				case DockedLocation.DockedLeft:
					this.autoHideControl.Bounds = new Rectangle( tabs.Right, tabs.Top, size.Width, tabs.Height );
					break;
				case DockedLocation.DockedRight:
					this.autoHideControl.Bounds = new Rectangle( tabs.Left - size.Width, tabs.Top, size.Width, tabs.Height );
					break;
				case DockedLocation.DockedTop:
					this.autoHideControl.Bounds = new Rectangle( tabs.Left, tabs.Bottom, tabs.Width, size.Height );
					break;
				// This case covers DockedBottom and any other value: the flyout sits above the
				// tabs.
				default:
					this.autoHideControl.Bounds = new Rectangle( tabs.Left, tabs.Top - size.Height, tabs.Width, size.Height );
					break;
			}

			// Brought to the front so it covers the docked windows.
			this.autoHideControl.BringToFront( );
		}

		#endregion Flyout

		#region MDI Child Forms

		internal bool IsTogglingMdiChildState
		{
			get { return this.isTogglingMdiChildState; }
		}

		internal bool IsMdiChildVisible( MdiChildFormBase form )
		{
			// This is false while the manager is hidden, and for a pane that is closed or no
			// longer an MDI child.
			return this.Visible && form.Pane.IsMdiChild && !form.Pane.Closed;
		}

		private MdiChildFormBase FindMdiChildForm( DockableControlPane pane )
		{
			foreach ( MdiChildFormBase form in this.mdiChildForms )
			{
				if ( pane == form.Pane )
					return form;
			}

			return null;
		}

		// Disposes the pane's MDI child form once its container is out of it.
		//
		internal void CloseMdiChildForm( DockableControlPane pane )
		{
			MdiChildFormBase form = this.FindMdiChildForm( pane );

			if ( null == form )
				return;

			this.isTogglingMdiChildState = true;

			try
			{
				// The container is detached first because disposing the form disposes its child
				// controls, and the pane's container must outlive it. The flag stays set until the
				// form is gone and is cleared even if disposing throws.
				pane.Container.Visible = false;
				pane.Container.Parent = null;
				form.Dispose( );
			}
			finally
			{
				this.isTogglingMdiChildState = false;
			}
		}

		internal void OnMdiChildDisposed( MdiChildFormBase form )
		{
			this.mdiChildForms.Remove( form );
		}

		internal void ResetTreeToolTips( Control control )
		{
			// No tool tip is shown over the panes in this build: there is none to reset.
		}

		#endregion MDI Child Forms

		#region Properties

		/// <summary>
		/// Whether the dock controls and MDI child forms are enabled.
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				this.enabled = value;
				// Notifies on every set, even when the value is unchanged.
				this.NotifyPropChange( PropertyIds.Enabled, null );
			}
		}

		/// <summary>
		/// Whether the dock controls and MDI child forms are shown.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.NotifyPropChange( PropertyIds.Visible, null );
			}
		}

		/// <summary>
		/// Whether the panes get the default context menus.
		/// </summary>
		public bool UseDefaultContextMenus
		{
			get { return this.useDefaultContextMenus; }
			set
			{
				this.useDefaultContextMenus = value;
				this.InitializeContextMenus( );
			}
		}

		/// <summary>
		/// Whether the dock controls accept drag and drop, so that dragging over a tab selects it.
		/// </summary>
		public bool AllowDrop
		{
			get { return this.allowDrop; }
			set
			{
				this.allowDrop = value;
				this.InitializeAllowDrop( value );
			}
		}

		/// <summary>
		/// Whether panes can be unpinned (auto hidden).
		/// </summary>
		public bool ShowPinButton
		{
			get { return this.showPinButton; }
			set { this.showPinButton = value; }
		}

		/// <summary>
		/// What hovering over an unpinned tab does.
		/// </summary>
		public UnpinnedTabHoverAction UnpinnedTabHoverAction
		{
			get { return this.unpinnedTabHoverAction; }
			set { this.unpinnedTabHoverAction = value; }
		}

		/// <summary>
		/// The images of the panes' tabs.
		/// </summary>
		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; }
		}

		/// <summary>
		/// The colour drawn transparent in the images.
		/// </summary>
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set { this.imageTransparentColor = value; }
		}

		/// <summary>
		/// The licence of the component, when one was granted.
		/// </summary>
		public UltraLicense License
		{
			get { return this.license; }
		}

		/// <summary>
		/// Whether the close button is shown.
		/// </summary>
		public bool ShowCloseButton
		{
			get { return this.showCloseButton; }
			set { this.showCloseButton = value; this.NotifyPropChange( PropertyIds.ShowCloseButton, null ); }
		}

		/// <summary>
		/// Width of the grab handle of horizontal captions.
		/// </summary>
		public int HorizontalCaptionGrabHandleWidth
		{
			get { return this.horizontalCaptionGrabHandleWidth; }
			set { this.horizontalCaptionGrabHandleWidth = value; this.NotifyPropChange( PropertyIds.HorizontalCaptionGrabHandleWidth, null ); }
		}

		/// <summary>
		/// Height of the grab handle of vertical captions.
		/// </summary>
		public int VerticalCaptionGrabHandleHeight
		{
			get { return this.verticalCaptionGrabHandleHeight; }
			set { this.verticalCaptionGrabHandleHeight = value; this.NotifyPropChange( PropertyIds.VerticalCaptionGrabHandleHeight, null ); }
		}

		/// <summary>
		/// The style of the panes, tabs and menus.
		/// </summary>
		public WindowStyle WindowStyle
		{
			get { return this.windowStyle; }
			set { this.windowStyle = value; this.NotifyPropChange( PropertyIds.WindowStyle, null ); }
		}

		/// <summary>
		/// The style of the captions.
		/// </summary>
		public CaptionStyle CaptionStyle
		{
			get { return this.captionStyle; }
			set { this.captionStyle = value; this.NotifyPropChange( PropertyIds.CaptionStyle, null ); }
		}

		/// <summary>
		/// The style of the unpinned tabs.
		/// </summary>
		public TabStyle UnpinnedTabStyle
		{
			get { return this.unpinnedTabStyle; }
			set { this.unpinnedTabStyle = value; this.NotifyPropChange( PropertyIds.UnpinnedTabStyle, null ); }
		}

		/// <summary>
		/// The style of the caption buttons.
		/// </summary>
		public UIElementButtonStyle CaptionButtonStyle
		{
			get { return this.captionButtonStyle; }
			set { this.captionButtonStyle = value; this.NotifyPropChange( PropertyIds.CaptionButtonStyle, null ); }
		}

		/// <summary>
		/// The border style of the unpinned tab areas.
		/// </summary>
		public UIElementBorderStyle BorderStyleUnpinnedTabArea
		{
			get { return this.borderStyleUnpinnedTabArea; }
			set { this.borderStyleUnpinnedTabArea = value; this.NotifyPropChange( PropertyIds.BorderStyleUnpinnedTabArea, null ); }
		}

		/// <summary>
		/// The border style of the splitter bars.
		/// </summary>
		public UIElementBorderStyle BorderStyleSplitterBars
		{
			get { return this.borderStyleSplitterBars; }
			set { this.borderStyleSplitterBars = value; this.NotifyPropChange( PropertyIds.BorderStyleSplitterBars, null ); }
		}

		/// <summary>
		/// The style of the drag indicators.
		/// </summary>
		public DragIndicatorStyle DragIndicatorStyle
		{
			get { return this.dragIndicatorStyle; }
			set { this.dragIndicatorStyle = value; this.NotifyPropChange( PropertyIds.DragIndicatorStyle, null ); }
		}

		internal WindowStyle WindowStyleResolved
		{
			get { return this.windowStyle; }
		}

		internal bool IsVCStyleCaption
		{
			get { return WindowStyle.VC6 == this.WindowStyleResolved; }
		}

		internal bool ThemesActive
		{
			get { return Application.RenderWithVisualStyles; }
		}

		internal bool AreTouchMetricsEnabled
		{
			get { return false; }
		}

		private void OnOffice2007ColorSchemeChanged( object sender, EventArgs e )
		{
			StyleUtils.DirtyCachedPropertyVals( this );
			this.VerifyDockControls( );
		}

		#endregion Properties

		#region Events

		internal void FireEvent( DockManagerEventIds id, EventArgs e )
		{
			object key;

			switch ( id )
			{
				case DockManagerEventIds.BeforePaneButtonClick: key = EventBeforePaneButtonClick; break;
				case DockManagerEventIds.AfterPaneButtonClick: key = EventAfterPaneButtonClick; break;
				case DockManagerEventIds.BeforeToggleDockState: key = EventBeforeToggleDockState; break;
				case DockManagerEventIds.AfterToggleDockState: key = EventAfterToggleDockState; break;
				case DockManagerEventIds.AfterDockChange: key = EventAfterDockChange; break;
				case DockManagerEventIds.PaneDisplayed: key = EventPaneDisplayed; break;
				// Every id not listed above raises PaneHidden.
				default: key = EventPaneHidden; break;
			}

			Delegate handler = this.Events[ key ];

			if ( null != handler )
				handler.DynamicInvoke( this, e );
		}

		/// <summary>
		/// Fires before a pane's button is clicked; cancel it to keep the pane as it is.
		/// </summary>
		public event CancelablePaneButtonEventHandler BeforePaneButtonClick
		{
			add { this.Events.AddHandler( EventBeforePaneButtonClick, value ); }
			remove { this.Events.RemoveHandler( EventBeforePaneButtonClick, value ); }
		}

		/// <summary>
		/// Fires after a pane's button was clicked.
		/// </summary>
		public event PaneButtonEventHandler AfterPaneButtonClick
		{
			add { this.Events.AddHandler( EventAfterPaneButtonClick, value ); }
			remove { this.Events.RemoveHandler( EventAfterPaneButtonClick, value ); }
		}

		/// <summary>
		/// Fires when a pane comes into view.
		/// </summary>
		public event PaneEventHandler PaneDisplayed
		{
			add { this.Events.AddHandler( EventPaneDisplayed, value ); }
			remove { this.Events.RemoveHandler( EventPaneDisplayed, value ); }
		}

		/// <summary>
		/// Fires when a pane leaves the view.
		/// </summary>
		public event PaneEventHandler PaneHidden
		{
			add { this.Events.AddHandler( EventPaneHidden, value ); }
			remove { this.Events.RemoveHandler( EventPaneHidden, value ); }
		}

		#endregion Events
	}
}
