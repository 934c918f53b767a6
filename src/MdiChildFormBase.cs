using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Shared = Infragistics.Shared;
using Win = Infragistics.Win;
using IGControls = Infragistics.Win.IGControls;
using ICustomMdiTab = Infragistics.Win.UltraWinTabs.ICustomMdiTab;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Defines a Form used to host a <b>DockableControlPane</b> when Mdi interface for that <b>DockableControlPane</b> is enabled.
	/// Note that this form will be disposed automatically when a <b>DockableControlPane</b> is removed from the <b>UltraDockManager</b> control.
	/// </summary>
	[System.ComponentModel.DesignerCategory( "" )]
	public class MdiChildFormBase : System.Windows.Forms.Form,
        Infragistics.Win.UltraWinTabs.ICustomMdiTab
	{
		#region Member Vars

		private DockableControlPane pane;
		private UltraDockManager manager;

		IGControls.ContextMenuItem dockableMenuItem;
		IGControls.ContextMenuItem hideMenuItem;
		IGControls.ContextMenuItem floatingMenuItem;

		private bool isMdiTab = false;

		// Tracks whether the user is closing the form.
		private bool isUserClosingForm;

		#endregion //Member Vars

		internal MdiChildFormBase( DockableControlPane pane, UltraDockManager manager )
		{
			this.pane = pane;	
			this.manager = manager;		

			this.pane.SubObjectPropChanged += new Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
			this.manager.PropertyChanged += new Win.PropertyChangedEventHandler( this.OnDockManagerPropertyChanged );

			this.ControlBox			= this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
			this.MaximizeBox		= this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
			this.MinimizeBox		= this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;
			string text = this.Pane.Text;
			if (text == null || text.Length == 0)
				text = " ";
			this.Text		 = text;
			this.Icon				= this.Pane.MdiChildIcon;			
		}

		/// <summary>
		/// Returns the <b>DockableControlPane</b> hosted by the form.
		/// </summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		/// <summary>
		/// Returns true if the form requires full trust.
		/// </summary>
		virtual protected bool IsFullTrust
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the <b>UltraDockManager</b> control managing the hosted <b>DockableControlPane</b>.
		/// </summary>
		public UltraDockManager Manager 
		{
			get { return this.manager; }
		}

		/// <summary>
		/// Called when Parent Property changes.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data. </param>
		protected override void OnParentChanged( EventArgs e )
		{
			base.OnParentChanged( e );
		}

		/// <summary>
		/// Called when HandleCreated Event occurs.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data. </param>
		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );
			if ( null != this.Manager )
				this.Manager.ResetTreeToolTips( this );
		}

		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.Form.FormClosing"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFormClosing( System.Windows.Forms.FormClosingEventArgs e )
		{
			base.OnFormClosing( e );

			// Only fire the pane button event when the user initiated the close.
			//
			if ( !e.Cancel )
			{
				this.isUserClosingForm = e.CloseReason == System.Windows.Forms.CloseReason.UserClosing;

				if ( this.isUserClosingForm )
				{
					CancelablePaneButtonEventArgs args = new CancelablePaneButtonEventArgs( this.pane, PaneButton.Close );
					this.Manager.FireEvent( DockManagerEventIds.BeforePaneButtonClick, args );							

					if ( args.Cancel )
						e.Cancel = true;
				}
			}
		}

		private void OnDockManagerPropertyChanged( object sender, Infragistics.Win.PropertyChangedEventArgs e )
		{
			// if the change was caused by the pane then ignore it since we already
			// know of the change
			if ( null != e.ChangeInfo.FindTrigger( this.Pane ) )
				return;

			Shared.PropChangeInfo triggerChange = e.ChangeInfo.FindTrigger( null );

			this.Visible = this.manager.IsMdiChildVisible( this );

			this.Enabled = this.Manager.Enabled;

			if ( !( triggerChange.PropId is PropertyIds ) )
				return;

			switch ( (PropertyIds)triggerChange.PropId )
			{
				case PropertyIds.Closed:
					this.Visible = this.manager.IsMdiChildVisible( this );
					break;
				case PropertyIds.AllowClose:
					this.ControlBox = this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
					break;
				case PropertyIds.AllowMaximize:
					this.MaximizeBox = this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
					break;
				case PropertyIds.AllowMinimize:
					this.MinimizeBox = this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;
					break;
				case PropertyIds.AllowFloating:
					break;
			}
		}

		private void OnSubObjectPropChanged(Shared.PropChangeInfo propChange)
		{
			if (this.IsDisposed)
				return;

			Shared.PropChangeInfo triggerChange = propChange.FindTrigger(null);

			if (!(triggerChange.PropId is PropertyIds))
				return;

			switch ((PropertyIds)triggerChange.PropId)
			{
				case PropertyIds.IsMdiChild:
				case PropertyIds.Closed:
					this.Visible = this.manager.IsMdiChildVisible( this );
					break;
				case PropertyIds.AllowClose:
					this.ControlBox = this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
					break;
				case PropertyIds.AllowMaximize:
					this.MaximizeBox = this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
					break;
				case PropertyIds.AllowMinimize:
					this.MinimizeBox = this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;
					break;
				case PropertyIds.TextTab:
				case PropertyIds.Text:
					if (this.Text != this.Pane.Text)
					{
						string text = this.Pane.Text;
						if (text == null || text.Length == 0)
							text = " ";
						this.Text = text;
					}
					break;
				case PropertyIds.MdiChildIcon:
					this.Icon = this.Pane.MdiChildIcon;
					break;
				case PropertyIds.AllowFloating:
					break;					
			}
		}

		private void OnMenuItemDockableClicked(object sender, System.EventArgs e)
		{
			this.Pane.IsMdiChild = ! this.Pane.IsMdiChild;
		}

		private void OnMenuItemHideClicked(object sender, System.EventArgs e)
		{
			this.Pane.ProcessButtonClick( PaneButton.Close, null );
		}

		private void OnMenuItemFloatingClicked(object sender, System.EventArgs e)
		{
			this.Pane.ToggleDockState();
		}

		/// <summary>
		/// Disposed the form, releasing all the managed and window resources.
		/// </summary>
		/// <param name="disposing">True if the object is being disposed. False if it's being finalized.</param>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Ensure that we're still needed and that our clean up operation
				// hasn't already been performed
				if (null != this.Pane && this.Pane.IsMdiChild  && !this.manager.IsDisposing && !this.manager.IsTogglingMdiChildState )
				{
					// close the pane so that it verifies that it is still
					// visible in the dock manager
					this.Pane.Closed = true;

					if ( null != this.Pane.Container )
					{
						this.Pane.Container.Visible = false;
						this.manager.ReparentControl( this.Pane.Container, this.Pane.Parent.ContainingControl );
					}
				}

				if ( dockableMenuItem != null )
				{
					dockableMenuItem.Dispose();
					dockableMenuItem = null;
				}
				if ( hideMenuItem != null )
				{
					hideMenuItem.Dispose();
					hideMenuItem = null;
				}
				if ( floatingMenuItem != null )
				{
					floatingMenuItem.Dispose();
					floatingMenuItem = null;
				}

				if ( null != this.manager )
				{
					this.manager.PropertyChanged -= new Win.PropertyChangedEventHandler( this.OnDockManagerPropertyChanged );
					this.manager.OnMdiChildDisposed( this );
				}

				if ( null != this.pane )
					this.pane.SubObjectPropChanged -= new Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
			}

			base.Dispose(disposing);

			if (null != this.pane)
			{
				if (this.isUserClosingForm)
				{
					this.isUserClosingForm = false;

					if (null != this.Manager)
						this.Manager.FireEvent(DockManagerEventIds.AfterPaneButtonClick, new PaneButtonEventArgs(this.Pane, PaneButton.Close));
				}
			}
		}

		void ICustomMdiTab.InitializeMenu( IGControls.ContextMenuManager menu )
		{
			if ( this.dockableMenuItem == null )
				this.dockableMenuItem = menu.MenuItems.Add( string.Empty, new System.EventHandler(this.OnMenuItemDockableClicked) );
			this.dockableMenuItem.Text = Shared.SR.GetString( "ContextMenuDockable" );

			if ( this.hideMenuItem == null )
				this.hideMenuItem = menu.MenuItems.Add( string.Empty, new System.EventHandler(this.OnMenuItemHideClicked) );
			this.hideMenuItem.Text = Shared.SR.GetString( "ContextMenuHide" );		
			this.hideMenuItem.Enabled = this.Pane.IsButtonEnabled( PaneButton.Close );

			if ( this.floatingMenuItem == null )
				this.floatingMenuItem = menu.MenuItems.Add( string.Empty, new System.EventHandler(this.OnMenuItemFloatingClicked) );
			this.floatingMenuItem.Text = Shared.SR.GetString( "ContextMenuFloating" );
			this.floatingMenuItem.Enabled = this.Pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;
			
			menu.MenuItems.AddSeparator();
		}

		void ICustomMdiTab.ResolveAppearance(  Infragistics.Win.UltraWinTabs.TabState tabState, 
			ref Infragistics.Win.AppearanceData appearance,
			ref Infragistics.Win.AppearancePropFlags requestedProps,
			UIRole role,
			ResolutionOrder resolutionOrder
            )
		{
			this.Pane.SettingsResolved.ResolveTabAppearance( ref appearance,
                ref requestedProps,
				(tabState & Infragistics.Win.UltraWinTabs.TabState.SelectedTab) != 0,
				(tabState & Infragistics.Win.UltraWinTabs.TabState.HotTrack) != 0,
				(tabState & Infragistics.Win.UltraWinTabs.TabState.Hover) != 0,
				false,
				true,
				role, 
				new ResolutionOrderInfo(resolutionOrder));
		}

		bool ICustomMdiTab.AllowClose
		{
			get { return this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True; }
		}

		bool ICustomMdiTab.IsMdiTab 
		{ 
			get { return this.isMdiTab; } 
			set  { this.isMdiTab = value; } 
		}

		void ICustomMdiTab.Close()
		{
			this.Close();
		}

		int ICustomMdiTab.TabWidth
		{
			get
			{
				return this.Pane.SettingsResolved.TabWidth;
			}
		}

		object ICustomMdiTab.UniqueId
		{
			get { return this.Pane.InternalId; }
		}

		Win.DefaultableBoolean ICustomMdiTab.HotTrack
		{
			get { return DefaultableBoolean.Default; }
		}
        
		string ICustomMdiTab.Text
		{
			get { return this.Pane.TextTabResolved; }
		}

		string ICustomMdiTab.ToolTip
		{
			get { return this.Pane.ToolTipTab; }
		}

		bool ICustomMdiTab.HasTabImage
		{
			get { return this.Pane.SettingsResolved.HasTabImage; }
		}

		System.Windows.Forms.ImageList ICustomMdiTab.ImageList
		{
			get { return this.Manager.ImageList; }
		}

		System.Drawing.Color ICustomMdiTab.ImageTransparentColor
		{
			get { return this.Manager.ImageTransparentColor; }
		}
	}

	/// <summary>
	/// Defines a Form used to host a <b>DockableControlPane</b> when Mdi interface for that <b>DockableControlPane</b> is enabled.
	/// Note that this form will be disposed automatically when a <b>DockableControlPane</b> is removed from the <b>UltraDockManager</b> control.
	/// </summary>
	[System.ComponentModel.DesignerCategory( "" )]
	public class MdiChildForm : MdiChildFormBase
	{
		internal MdiChildForm( DockableControlPane pane, UltraDockManager manager )
			: base(pane, manager)
		{
		}

		/// <summary>
		/// Returns a value indicating whether this <b>MdiChildForm</b> is running with full trust.
		/// </summary>
		protected override bool IsFullTrust
		{
			get { return true; }
		}

		/// <summary>
		/// Sends the specified message to the window.
		/// </summary>
		/// <param name="message">Message.</param>
		protected override void WndProc( ref System.Windows.Forms.Message message ) 
		{
			if ( message.Msg == (int)WinApi.WM.NCRBUTTONUP )
			{
				base.WndProc( ref message );

				bool hasMenu = Infragistics.Win.IGControls.ContextMenuManager.HasWindowsFormsContextMenu( this );
				if ( !hasMenu || this.Disposing || this.IsDisposed  )
					return;

				int lParam = message.LParam.ToInt32();
				int mouseX = (short)(lParam & 0xFFFF);
				int mouseY = (lParam >> 16);
				Point pt = this.PointToClient( new Point( mouseX, mouseY ) );

				if ( null != this.Manager )
					this.Manager.ContextMenu.Show( this, pt );
			}
			else if ( message.Msg == (int)WinApi.WM.GETMINMAXINFO )
			{
				base.WndProc( ref message );

				Size actualMinSize = this.Pane.ActualMinimumSize;
				Size actualMaxSize = this.Pane.ActualMaximumSize;

				// if both min and max size is empty then definitely do not want
				// to process this windows message
				if ( actualMinSize.IsEmpty && actualMaxSize.IsEmpty )
				{
					message.Result = System.IntPtr.Zero;
					return;
				}

				// get the minmaxinfo structure
				NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)
					Marshal.PtrToStructure( message.LParam, typeof( NativeWindowMethods.MINMAXINFO ) );

				// need some styles in order to calculate the size of the window frame
				int style = (int)NativeWindowMethods.GetWindowLong( this.Handle, (int)WinApi.GWL._STYLE );
				int exStyle = (int)NativeWindowMethods.GetWindowLong( this.Handle, (int)WinApi.GWL._EXSTYLE );

				// find out if this form has a menu is so we can figure the
				// additional height of the window because of the menu
				bool hasMenu = Infragistics.Win.IGControls.ContextMenuManager.HasWindowsFormsMainMenu( this );


				// update the minimum size info if necessary
				if ( !actualMinSize.IsEmpty )
				{
					// Get a RECT that accounts for the frame of the window and
					// the client area of the window. Note that this is the actual
					// size of the window, not the client rect (which would be
					// smaller because of the window frame).
					NativeWindowMethods.RECT minSize	 = NativeWindowMethods.RECT.FromLTWH( 
						0, 
						0, 
						actualMinSize.Width, 
						actualMinSize.Height );

					NativeWindowMethods.AdjustWindowRectEx( ref minSize, style, hasMenu, exStyle );

					mmi.ptMinTrackSize = new NativeWindowMethods.POINT( 
						actualMinSize.Width == 0 ? mmi.ptMinTrackSize.X : minSize.Right - minSize.Left, 
						actualMinSize.Height == 0 ? mmi.ptMinTrackSize.Y : minSize.Bottom - minSize.Top );
				}

				// update the maximum size info if necessary
				if ( !actualMaxSize.IsEmpty )
				{
					// Get a RECT that accounts for the frame of the window and
					// the client area of the window. Note that this is the actual
					// size of the window, not the client rect (which would be
					// smaller because of the window frame).
					NativeWindowMethods.RECT maxSize	 = NativeWindowMethods.RECT.FromLTWH( 
						0, 
						0, 
						actualMaxSize.Width, 
						actualMaxSize.Height );

					NativeWindowMethods.AdjustWindowRectEx( ref maxSize, style, hasMenu, exStyle );

					mmi.ptMaxTrackSize = new NativeWindowMethods.POINT( 
						actualMaxSize.Width == 0 ? mmi.ptMaxTrackSize.X : maxSize.Right - maxSize.Left, 
						actualMaxSize.Height == 0 ? mmi.ptMaxTrackSize.Y : maxSize.Bottom - maxSize.Top );
				}

				// update the windows with the new min/max size info in the external
				// memory we allocated
				Marshal.StructureToPtr( mmi, message.LParam, true );

				// the message has been handled
				message.Result = System.IntPtr.Zero;
			}
			else
				base.WndProc( ref message );
		}
	}
}
