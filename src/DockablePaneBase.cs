using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Base class of the panes of an <see cref="UltraDockManager"/>: a control pane or a group of panes.
	/// </summary>
	[Serializable]
	public abstract class DockablePaneBase : ITabItem, ISerializable
	{
		#region Member Vars

		private DockableGroupPane parent;
		private string key = string.Empty;
		private string text;
		private string textTab;
		private bool closed;
		private bool disposed;
		internal bool floating;
		internal bool unpinned;
		private PaneSettings settings = new PaneSettings( );
		private PaneSettingsResolved settingsResolved;

		#endregion Member Vars

		#region Constructors

		/// <summary>
		/// Initializes a new pane.
		/// </summary>
		protected DockablePaneBase( )
		{
			this.settings.SubObjectPropChanged += delegate( PropChangeInfo info ) { this.NotifyPropChange( (PropertyIds)info.PropId, info ); };
		}

		/// <summary>
		/// Initializes a pane from a saved layout.
		/// </summary>
		protected DockablePaneBase( SerializationInfo info, StreamingContext context ) : this( )
		{
			this.key = info.GetString( "Key" );
			this.text = info.GetString( "Text" );
			this.textTab = info.GetString( "TextTab" );
			this.closed = info.GetBoolean( "Closed" );
			this.floating = info.GetBoolean( "Floating" );
			this.unpinned = info.GetBoolean( "Unpinned" );
		}

		/// <summary>
		/// Saves the pane's key, texts and state.
		/// </summary>
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "Key", this.key );
			info.AddValue( "Text", this.text );
			info.AddValue( "TextTab", this.textTab );
			info.AddValue( "Closed", this.closed );
			info.AddValue( "Floating", this.floating );
			info.AddValue( "Unpinned", this.unpinned );
		}

		// Takes the saved state of a pane of a loaded layout.
		//
		internal virtual void CopyState( DockablePaneBase source )
		{
			this.text = source.text;
			this.textTab = source.textTab;
			this.closed = source.closed;
			this.floating = source.floating;
			this.unpinned = source.unpinned;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The key that finds the pane again when a layout is loaded.
		/// </summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = null != value ? value : string.Empty; }
		}

		/// <summary>
		/// The pane's text, shown in its caption and tab.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; this.NotifyPropChange( PropertyIds.Text, null ); }
		}

		/// <summary>
		/// The text of the pane's tab, when it differs from <see cref="Text"/>.
		/// </summary>
		public string TextTab
		{
			get { return this.textTab; }
			set { this.textTab = value; this.NotifyPropChange( PropertyIds.TextTab, null ); }
		}

		/// <summary>
		/// The text shown in the pane's tab.
		/// </summary>
		public string TextTabResolved
		{
			get { return null != this.textTab && 0 < this.textTab.Length ? this.textTab : this.text; }
		}

		/// <summary>
		/// Whether the pane is closed (hidden).
		/// </summary>
		public bool Closed
		{
			get { return this.closed; }
			set
			{
				if ( value == this.closed )
					return;

				this.closed = value;
				this.NotifyPropChange( PropertyIds.Closed, null );
			}
		}

		/// <summary>
		/// The group that holds the pane.
		/// </summary>
		public DockableGroupPane Parent
		{
			get { return this.parent; }
			internal set { this.parent = value; }
		}

		/// <summary>
		/// The manager of the pane.
		/// </summary>
		public virtual UltraDockManager Manager
		{
			get { return null != this.parent ? this.parent.Manager : null; }
		}

		/// <summary>
		/// The dock area the pane belongs to (a dock area: itself).
		/// </summary>
		public DockAreaPane DockAreaPane
		{
			get { return this is DockAreaPane ? (DockAreaPane)this : null != this.parent ? this.parent.DockAreaPane : null; }
		}

		/// <summary>
		/// The pane's own settings.
		/// </summary>
		public PaneSettings Settings
		{
			get { return this.settings; }
		}

		/// <summary>
		/// The pane's settings resolved against the manager's defaults.
		/// </summary>
		[Browsable( false )]
		public PaneSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.settingsResolved )
					this.settingsResolved = new PaneSettingsResolved( this );

				return this.settingsResolved;
			}
		}

		/// <summary>
		/// Whether the pane, or the group holding it, is unpinned (auto hidden).
		/// </summary>
		public bool IsUnpinned
		{
			get { return null != this.FlaggedSelfOrAncestor( false ); }
		}

		/// <summary>
		/// Whether the pane, or the group holding it, floats.
		/// </summary>
		public DockedState DockedState
		{
			get { return null != this.FlaggedSelfOrAncestor( true ) ? DockedState.Floating : DockedState.Docked; }
		}

		/// <summary>
		/// Whether the pane is the selected tab of its group.
		/// </summary>
		public bool IsSelectedTab
		{
			get { return null != this.parent && this == this.parent.SelectedTabPane; }
			set
			{
				if ( value && null != this.parent )
					this.parent.SelectedTabPane = this;
			}
		}

		/// <summary>
		/// Whether the pane has been disposed.
		/// </summary>
		public bool Disposed
		{
			get { return this.disposed; }
		}

		// Whether the pane is shown where its parent shows its panes: not closed, floating
		// or unpinned, and with something to show.
		//
		internal bool IsShownInParent
		{
			get { return !this.closed && !this.floating && !this.unpinned && this.HasContent; }
		}

		// Whether the pane has something to show in a window.
		//
		internal virtual bool HasContent
		{
			get { return true; }
		}

		private DockablePaneBase FlaggedSelfOrAncestor( bool floatingFlag )
		{
			for ( DockablePaneBase pane = this; null != pane; pane = pane.parent )
			{
				if ( floatingFlag ? pane.floating : pane.unpinned )
					return pane;
			}

			return null;
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Shows the pane, selects its tab and focuses its control (an unpinned pane flies out).
		/// </summary>
		public virtual void Activate( )
		{
			this.IsSelectedTab = true;

			for ( DockablePaneBase pane = this; null != pane; pane = pane.parent )
				pane.Closed = false;

			if ( null != this.Manager )
				this.Manager.ActivatePane( this );
		}

		/// <summary>
		/// Floats a docked pane, or docks a floating one where it was docked.
		/// </summary>
		public void ToggleDockState( )
		{
			UltraDockManager manager = this.Manager;
			DockablePaneBase floatingPane = this.FlaggedSelfOrAncestor( true );

			if ( null == manager || ( null == floatingPane && DefaultableBoolean.True != this.SettingsResolved.AllowFloating ) )
				return;

			CancelablePaneEventArgs args = new CancelablePaneEventArgs( this );
			manager.FireEvent( DockManagerEventIds.BeforeToggleDockState, args );

			if ( args.Cancel )
				return;

			if ( null != floatingPane )
				floatingPane.floating = false;
			else
			{
				this.floating = true;

				if ( this is DockableControlPane )
					( (DockableControlPane)this ).IsMdiChild = false;
			}

			manager.VerifyDockControls( );

			PaneEventArgs afterArgs = new PaneEventArgs( this );
			manager.FireEvent( DockManagerEventIds.AfterToggleDockState, afterArgs );
			manager.FireEvent( DockManagerEventIds.AfterDockChange, afterArgs );
		}

		// The pane that the close button closes.
		//
		internal virtual DockablePaneBase CloseTarget
		{
			get { return this; }
		}

		// The pane that the pin button unpins.
		//
		internal virtual DockablePaneBase PinTarget
		{
			get
			{
				if ( this.parent is DockAreaPane || null == this.parent
					|| PinButtonBehavior.PinActivePane == this.parent.GroupSettingsResolved.PinButtonBehavior )
					return this;

				return this.parent;
			}
		}

		internal void ProcessButtonClick( PaneButton button, UIElement buttonElement )
		{
			UltraDockManager manager = this.Manager;

			if ( null == manager || !this.IsButtonEnabled( button ) )
				return;

			CancelablePaneButtonEventArgs args = new CancelablePaneButtonEventArgs( this, button );
			manager.FireEvent( DockManagerEventIds.BeforePaneButtonClick, args );

			if ( args.Cancel )
				return;

			if ( PaneButton.Close == button )
				this.CloseTarget.Closed = true;
			else
			{
				DockablePaneBase unpinnedPane = this.FlaggedSelfOrAncestor( false );

				if ( null != unpinnedPane )
					unpinnedPane.unpinned = false;
				else
					this.PinTarget.unpinned = true;

				manager.VerifyDockControls( );
			}

			manager.FireEvent( DockManagerEventIds.AfterPaneButtonClick, new PaneButtonEventArgs( this, button ) );
		}

		internal bool IsButtonEnabled( PaneButton button )
		{
			if ( PaneButton.Close == button )
				return DefaultableBoolean.True == this.CloseTarget.SettingsResolved.AllowClose;

			return null != this.Manager && this.Manager.ShowPinButton && DockedState.Docked == this.DockedState;
		}

		internal bool IsMnemonic( char charCode )
		{
			return !this.closed && null != this.text && Control.IsMnemonic( charCode, this.text );
		}

		internal bool ProcessMnemonic( char charCode )
		{
			if ( !this.IsMnemonic( charCode ) )
				return false;

			this.Activate( );
			return true;
		}

		internal virtual void Dispose( )
		{
			this.disposed = true;
		}

		#endregion Methods

		#region NotifyPropChange

		/// <summary>
		/// Fired when a property of the pane or of its settings changes.
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		internal void NotifyPropChange( PropertyIds propId, PropChangeInfo trigger )
		{
			PropChangeInfo info = new PropChangeInfo( this, propId, trigger );

			if ( null != this.SubObjectPropChanged )
				this.SubObjectPropChanged( info );

			if ( null != this.Manager )
				this.Manager.OnSubObjectPropChanged( info );
		}

		#endregion NotifyPropChange
	}
}
