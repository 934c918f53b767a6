using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A group of panes shown as tabs, one at a time.
	/// </summary>
	[Serializable]
	public class DockableGroupPane : DockablePaneBase, IDeserializationCallback
	{
		#region Member Vars

		private DockablePanesCollection panes;
		private DockablePaneBase selectedTabPane;
		private GroupSettings groupSettings = new GroupSettings( );
		private GroupSettingsResolved groupSettingsResolved;
		private TabManagerBase tabManager;
		internal Control containingControl;

		// The saved panes: their array is filled in only when the whole layout is read.
		//
		private DockablePaneBase[] loadedPanes;
		private int loadedSelectedIndex;

		#endregion Member Vars

		#region Constructors

		/// <summary>
		/// Initializes an empty group.
		/// </summary>
		public DockableGroupPane( )
		{
			this.panes = new DockablePanesCollection( this );
			this.groupSettings.SubObjectPropChanged += this.OnGroupSettingsChanged;
		}

		/// <summary>
		/// Initializes a group from a saved layout.
		/// </summary>
		protected DockableGroupPane( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			this.panes = new DockablePanesCollection( this );
			this.groupSettings.SubObjectPropChanged += this.OnGroupSettingsChanged;
			this.loadedPanes = (DockablePaneBase[])info.GetValue( "Panes", typeof( DockablePaneBase[] ) );
			this.loadedSelectedIndex = info.GetInt32( "SelectedIndex" );
		}

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			foreach ( DockablePaneBase pane in this.loadedPanes )
				this.panes.Add( pane );

			this.selectedTabPane = 0 <= this.loadedSelectedIndex ? this.panes[ this.loadedSelectedIndex ] : null;
		}

		/// <summary>
		/// Saves the group's state and its panes in order.
		/// </summary>
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			DockablePaneBase[] panes = new DockablePaneBase[ this.panes.Count ];
			this.panes.CopyTo( panes, 0 );
			info.AddValue( "Panes", panes );
			info.AddValue( "SelectedIndex", null != this.selectedTabPane ? this.panes.IndexOf( this.selectedTabPane ) : -1 );
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The panes of the group.
		/// </summary>
		public DockablePanesCollection Panes
		{
			get { return this.panes; }
		}

		/// <summary>
		/// The pane whose tab is selected: the chosen pane while it is shown, else the first shown pane.
		/// </summary>
		public DockablePaneBase SelectedTabPane
		{
			get
			{
				if ( null != this.selectedTabPane && this == this.selectedTabPane.Parent && this.selectedTabPane.IsShownInParent )
					return this.selectedTabPane;

				foreach ( DockablePaneBase pane in this.panes )
				{
					if ( pane.IsShownInParent )
						return pane;
				}

				return null;
			}
			set
			{
				this.selectedTabPane = value;

				if ( null != this.Manager )
					this.Manager.VerifyDockControls( );
			}
		}

		/// <summary>
		/// The group's own settings.
		/// </summary>
		public GroupSettings GroupSettings
		{
			get { return this.groupSettings; }
		}

		/// <summary>
		/// The group's settings resolved against the manager's defaults.
		/// </summary>
		public GroupSettingsResolved GroupSettingsResolved
		{
			get
			{
				if ( null == this.groupSettingsResolved )
					this.groupSettingsResolved = new GroupSettingsResolved( this );

				return this.groupSettingsResolved;
			}
		}

		/// <summary>
		/// The control in which the group shows its panes.
		/// </summary>
		public Control ContainingControl
		{
			get { return this.containingControl; }
		}

		internal UIRole UIRoleChildSlidingGroupHeader
		{
			get
			{
				ResolutionOrderInfo order;
				return StyleUtils.GetRole( this.Manager, StyleUtils.Role.SlidingGroupHeader, out order );
			}
		}

		internal TabManagerBase TabManager
		{
			get
			{
				if ( null == this.tabManager )
					this.tabManager = new TabManagerBase( this.Manager );

				return this.tabManager;
			}
		}

		internal override bool HasContent
		{
			get { return null != this.SelectedTabPane; }
		}

		internal override DockablePaneBase CloseTarget
		{
			get
			{
				if ( CloseButtonBehavior.CloseActiveTab == this.GroupSettingsResolved.CloseButtonBehavior && null != this.SelectedTabPane )
					return this.SelectedTabPane;

				return this;
			}
		}

		internal override DockablePaneBase PinTarget
		{
			get
			{
				if ( PinButtonBehavior.PinActivePane == this.GroupSettingsResolved.PinButtonBehavior && null != this.SelectedTabPane )
					return this.SelectedTabPane;

				return this;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Shows the group and activates its selected pane.
		/// </summary>
		public override void Activate( )
		{
			this.Closed = false;

			if ( null != this.SelectedTabPane )
				this.SelectedTabPane.Activate( );
		}

		internal void DirtyTabInfo( Utilities.TabManagerChangeType changeType, bool recursive )
		{
			if ( null != this.tabManager )
				this.tabManager.DirtyTabInfo( changeType );

			foreach ( DockablePaneBase pane in this.panes )
			{
				if ( recursive && pane is DockableGroupPane )
					( (DockableGroupPane)pane ).DirtyTabInfo( changeType, true );
			}
		}

		internal void VerifyIsInViewState( bool recursive )
		{
			foreach ( DockablePaneBase pane in this.panes )
			{
				if ( pane is DockableControlPane )
					( (DockableControlPane)pane ).VerifyIsInViewState( );
				else if ( recursive && pane is DockableGroupPane )
					( (DockableGroupPane)pane ).VerifyIsInViewState( true );
			}
		}

		// Puts in place of each pane the pane that the match gives; panes matched to null are dropped.
		//
		internal void ReplacePanes( Converter<DockablePaneBase, DockablePaneBase> match )
		{
			DockablePaneBase[] panes = new DockablePaneBase[ this.panes.Count ];
			this.panes.CopyTo( panes, 0 );
			this.panes.Clear( );

			foreach ( DockablePaneBase loadedPane in panes )
			{
				DockablePaneBase pane = match( loadedPane );

				if ( null == pane )
				{
					loadedPane.Parent = null;
					continue;
				}

				if ( loadedPane == this.selectedTabPane )
					this.selectedTabPane = pane;

				this.panes.Add( pane );
			}
		}

		internal override void Dispose( )
		{
			base.Dispose( );

			foreach ( DockablePaneBase pane in this.panes )
				pane.Dispose( );
		}

		private void OnGroupSettingsChanged( PropChangeInfo info )
		{
			this.NotifyPropChange( PropertyIds.GroupSettings, info );
		}

		#endregion Methods
	}
}
