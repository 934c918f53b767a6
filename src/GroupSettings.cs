using System;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Settings of a group pane, or the manager's defaults for every group pane.
	/// </summary>
	/// <seealso cref="GroupSettingsResolved"/>
	public class GroupSettings
	{
		#region Member Vars

		private Location captionLocation = Location.Default;
		private CloseButtonBehavior closeButtonBehavior = CloseButtonBehavior.Default;
		private PinButtonBehavior pinButtonBehavior = PinButtonBehavior.Default;
		private UIElementButtonStyle slidingGroupButtonStyle = UIElementButtonStyle.Default;
		private DefaultableOrientation slidingGroupOrientation = DefaultableOrientation.Default;
		private Location tabLocation = Location.Default;
		private TabSizing tabSizing = TabSizing.Default;
		private TabStyle tabStyle = TabStyle.Default;
		private CloseButtonLocation closeButtonLocation = CloseButtonLocation.Default;
		private Appearance tabAreaAppearance;

		#endregion Member Vars

		#region Properties

		/// <summary>
		/// Where the caption of the group is shown.
		/// </summary>
		public Location CaptionLocation
		{
			get { return this.captionLocation; }
			set { this.captionLocation = value; this.NotifyPropChange( ); }
		}

		/// <summary>
		/// What the close button of the group closes.
		/// </summary>
		public CloseButtonBehavior CloseButtonBehavior
		{
			get { return this.closeButtonBehavior; }
			set { this.closeButtonBehavior = value; this.NotifyPropChange( ); }
		}

		/// <summary>
		/// What the pin button of the group unpins.
		/// </summary>
		public PinButtonBehavior PinButtonBehavior
		{
			get { return this.pinButtonBehavior; }
			set { this.pinButtonBehavior = value; this.NotifyPropChange( ); }
		}

		/// <summary>
		/// Button style of a sliding group's headers.
		/// </summary>
		public UIElementButtonStyle SlidingGroupButtonStyle
		{
			get { return this.slidingGroupButtonStyle; }
			set { this.slidingGroupButtonStyle = value; this.NotifyPropChange( ); }
		}

		/// <summary>
		/// Orientation of a sliding group.
		/// </summary>
		public DefaultableOrientation SlidingGroupOrientation
		{
			get { return this.slidingGroupOrientation; }
			set { this.slidingGroupOrientation = value; this.NotifyPropChange( ); }
		}

		/// <summary>
		/// Where the tab row of the group is shown.
		/// </summary>
		public Location TabLocation
		{
			get { return this.tabLocation; }
			set { this.tabLocation = value; this.NotifyPropChange( ); }
		}

		/// <summary>
		/// How the tabs of the group are sized.
		/// </summary>
		public TabSizing TabSizing
		{
			get { return this.tabSizing; }
			set { this.tabSizing = value; this.NotifyPropChange( ); }
		}

		/// <summary>
		/// Style of the tabs of the group.
		/// </summary>
		public TabStyle TabStyle
		{
			get { return this.tabStyle; }
			set { this.tabStyle = value; this.NotifyPropChange( ); }
		}

		/// <summary>
		/// Where the close button of the group is shown.
		/// </summary>
		public CloseButtonLocation CloseButtonLocation
		{
			get { return this.closeButtonLocation; }
			set { this.closeButtonLocation = value; this.NotifyPropChange( ); }
		}

		/// <summary>
		/// Appearance of the tab row's background.
		/// </summary>
		public Appearance TabAreaAppearance
		{
			get
			{
				if ( null == this.tabAreaAppearance )
					this.tabAreaAppearance = new Appearance( );

				return this.tabAreaAppearance;
			}
		}

		/// <summary>
		/// Whether a TabAreaAppearance has been created.
		/// </summary>
		public bool HasTabAreaAppearance
		{
			get { return null != this.tabAreaAppearance; }
		}

		#endregion Properties

		#region NotifyPropChange

		internal event SubObjectPropChangeEventHandler SubObjectPropChanged;

		private void NotifyPropChange( )
		{
			if ( null != this.SubObjectPropChanged )
				this.SubObjectPropChanged( new PropChangeInfo( this, PropertyIds.GroupSettings, null ) );
		}

		#endregion NotifyPropChange
	}
}
