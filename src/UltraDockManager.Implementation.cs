/*
 * Extends the dock manager with the right-click menus of its docking controls, the reaction to
 * property changes, mnemonic routing, drag-over tab activation, tab font metrics, child validation
 * and the batching of IsInView notifications. The menu manager is built on first use. Its popup
 * handler rebuilds the items for whichever control was clicked and tags each item with a
 * MenuItemInfo holding a pane and an action. One shared click handler reads that tag and performs
 * the action while IsInView events are suspended. IsInView suspension is a counter: nested
 * Suspend/Resume pairs hold events back until the outermost resume, which can re-verify state and
 * then walks each dock area's pane tree to fire pending events. Validation wraps the host or dock
 * area validation in NotifyValidateChildren calls, which switch the dock controls into
 * container-control state only on the outermost call.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Drawing.Design;
using Infragistics.Win;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Soap;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Configuration;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// UltraDockManager contains all docking functionality for the UltraWindowsDocking assembly.
	/// </summary>
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback
		, IImageListProvider
		, IPersistComponentSettings
	{
        #region Context Menus (deep stuff)

        #region ContextMenu Property

        /// <summary>
        /// The menu manager is created on the first get, and the popup handler is hooked only then.
        /// Touch metrics, menu style and right-to-left are reapplied on every get, so a change such
        /// as setting WindowStyle to Office2007 takes effect the next time the menu is fetched.
        /// </summary>
        internal Infragistics.Win.IGControls.ContextMenuManager ContextMenu
        {
            get
            {
                if (this.contextMenuManager == null)
                {
                    this.contextMenuManager = new Infragistics.Win.IGControls.ContextMenuManager();
                    this.contextMenuManager.Popup += this.OnMenuPopup;
                }

                this.contextMenuManager.TouchMetricsEnabled = this.AreTouchMetricsEnabled;

                WindowStyle style = this.WindowStyleResolved;

                // Maps the resolved window style to the matching menu style; any style not listed
                // here falls back to the default menu style.
                if (style == WindowStyle.Office2003)
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.VisualStudio2003;
                else if (style == WindowStyle.VisualStudio2005)
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.VisualStudio2005;
                else if (style == WindowStyle.Office2007)
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.Office2007;
                else if (style == WindowStyle.VisualStudio2008)
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.VisualStudio2008;
                else
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.Default;

                this.contextMenuManager.RightToLeft = this.IsHostRightToLeft ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;

                return this.contextMenuManager;
            }
        }

        #endregion ContextMenu Property

        #region AddContextMenu

        /// <summary>
        /// Does nothing in design mode or for a null control; otherwise attaches the shared menu
        /// manager to the control.
        /// </summary>
        private void AddContextMenu(System.Windows.Forms.Control control)
        {
            if (this.IsDesignMode)
                return;

            if (null == control)
                return;

            this.ContextMenu.ApplyToControl(control);
        }

        #endregion AddContextMenu

        #region RemoveContextMenu

        /// <summary>
        /// Mirrors AddContextMenu: it is skipped in design mode, and only a non-null control is
        /// detached, through RemoveFromControlIfNeeded.
        /// </summary>
        private void RemoveContextMenu(System.Windows.Forms.Control control)
        {
            if (this.IsDesignMode)
                return;

            if (null != control)
                this.ContextMenu.RemoveFromControlIfNeeded(control);
        }

        #endregion RemoveContextMenu

        #region InitializeContextMenu

        /// <summary>
        /// The useDefaultContextMenus field decides between attaching and detaching, so calling
        /// this again after that field changes flips the control's menu.
        /// </summary>
        private void InitializeContextMenu(System.Windows.Forms.Control control)
        {
            if (this.useDefaultContextMenus)
                this.AddContextMenu(control);
            else
                this.RemoveContextMenu(control);
        }

        #endregion InitializeContextMenu

        #region InitializeContextMenus

        // Docking and undocking don't initialize the context menus of tabs and
        // tool windows, so this initializes them all.
        // 
        private void InitializeContextMenus()
        {
            // In design mode no control gets a menu, so the four collection walks below are
            // skipped entirely.
            if (this.IsDesignMode)
                return;

            foreach (UnpinnedTabArea area in this.UnpinnedTabAreas)
                this.InitializeContextMenu(area);

            foreach (DockableWindow window in this.DockableWindows)
                this.InitializeContextMenu(window);

            foreach (WindowDockingArea area in this.WindowDockingAreas)
                this.InitializeContextMenu(area);

            foreach (MdiChildFormBase mdiForm in this.MdiChildForms)
            {
                this.InitializeContextMenu(mdiForm);
            }
        }

        #endregion // InitializeContextMenus

        #region MenuItemClickHandler

        /// <summary>
        /// The delegate is cached, so every menu item subscribes the same handler instance instead
        /// of allocating a new one per item.
        /// </summary>
        private EventHandler MenuItemClickHandler
        {
            get
            {
                if (this.menuItemClickHandler == null)
                    this.menuItemClickHandler = new EventHandler(this.OnMenuItemClick);

                return this.menuItemClickHandler;
            }
        }

        #endregion MenuItemClickHandler

        #region OnMenuItemClick

        /// <summary>
        /// Ignores senders that are not ContextMenuItem. Each action runs with IsInView events
        /// suspended, and the resume passes verifyState true, so view state is rechecked once and
        /// pending events fire after the action completes.
        /// </summary>
        private void OnMenuItemClick(object sender, EventArgs e)
        {
            Infragistics.Win.IGControls.ContextMenuItem menuItem = sender as Infragistics.Win.IGControls.ContextMenuItem;

            if (menuItem == null)
                return;

            try
            {
                this.SuspendIsInViewEvents();

                // The cast assumes the item's Tag was set to a MenuItemInfo by OnMenuPopup, which
                // does this for every item it creates.
                UltraDockManager.MenuItemInfo info = (UltraDockManager.MenuItemInfo)menuItem.Tag;
                DockablePaneBase pane = info.pane;

                switch (info.action)
                {
                    case MenuItemAction.MdiChild:
                        // Only control panes can switch MDI-child status; any other pane type is
                        // left unchanged.
                        DockableControlPane mdiControlPane = pane as DockableControlPane;
                        if (null != mdiControlPane)
                            mdiControlPane.IsMdiChild = !mdiControlPane.IsMdiChild;
                        break;
                    case MenuItemAction.Activate:
                        // If it's a flyoutpane then activate it as a flyout.
                        DockableControlPane cp = pane as DockableControlPane;
                        // An unpinned control pane is shown as a flyout; any other pane is
                        // activated in place.
                        if (null != cp && cp.IsUnpinned)
                            cp.Flyout(true, true);
                        else
                            pane.Activate();
                        break;
                    case MenuItemAction.AutoHide:
                        // AutoHide and Hide go through the pane's own Pin and Close button
                        // handling, so they behave the same as clicking those caption buttons.
                        pane.ProcessButtonClick(PaneButton.Pin, null);
                        break;
                    case MenuItemAction.Float:
                        // Float switches the pane between its floating and docked states.
                        pane.ToggleDockState();
                        break;
                    case MenuItemAction.Hide:
                        pane.ProcessButtonClick(PaneButton.Close, null);
                        break;
                }
            }
            catch { }
            finally
            {
                // Runs even when an action throws, which keeps the suspension count balanced.
                this.ResumeIsInViewEvents(true);
            }
            
        }

        #endregion OnMenuItemClick

        #region OnMenuPopup

        /// <summary>
        /// Clears the items on every popup and then builds them according to the type of the source
        /// control. MDI child forms get Hide, Floating and Dockable items. Unpinned tab areas get
        /// one Activate item per tab. Docking areas and dockable windows get items for the pane
        /// under the cursor. Any other control leaves the menu with no items.
        /// </summary>
        private void OnMenuPopup(object sender, EventArgs e)
        {
            // The mouse position is in screen coordinates; it is converted to client coordinates
            // only in the non-MDI branch.
            Point pt = Control.MousePosition;
            Control control = this.ContextMenu.SourceControl;
            // The items are cleared before the source control is checked, so a missing or disposed
            // source control leaves an empty menu.
            this.ContextMenu.MenuItems.Clear();

            if (null == control || control.IsDisposed)
                return;

            if (control is MdiChildFormBase)
            {
                // For an MDI child form, the pane comes from the form itself rather than from a
                // hit test.
                DockableControlPane pane = ((MdiChildFormBase)control).Pane;

                Infragistics.Win.IGControls.ContextMenuItem hideItem = this.ContextMenu.MenuItems.Add();
                Infragistics.Win.IGControls.ContextMenuItem floatItem = this.ContextMenu.MenuItems.Add();
                Infragistics.Win.IGControls.ContextMenuItem mdiChildItem = this.ContextMenu.MenuItems.Add();

                hideItem.Text = SR.GetString("ContextMenuHide");
                floatItem.Text = SR.GetString("ContextMenuFloating");
                mdiChildItem.Text = SR.GetString("ContextMenuDockable");

                hideItem.Click += this.MenuItemClickHandler;
                floatItem.Click += this.MenuItemClickHandler;
                mdiChildItem.Click += this.MenuItemClickHandler;

                hideItem.Tag = new MenuItemInfo(pane, MenuItemAction.Hide);
                floatItem.Tag = new MenuItemInfo(pane, MenuItemAction.Float);
                mdiChildItem.Tag = new MenuItemInfo(pane, MenuItemAction.MdiChild);

                hideItem.Enabled = pane.IsButtonEnabled(PaneButton.Close);
                // Floating is enabled only when AllowFloating resolves to True; both Default and
                // False disable it.
                floatItem.Enabled = pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;

            }
            else
            {
                // From here on, pt is in the source control's client coordinates, both for the
                // child lookup and for the element hit test below.
                pt = control.PointToClient(pt);
                bool ptInside = control.ClientRectangle.Contains(pt);

                // check if there is a child window at this point and if there is then return.
                if (ptInside)
                {
                    // GetChildAtPoint runs under an asserted UIPermission where asserting is
                    // allowed. A SecurityException is swallowed, and the menu is then built as if
                    // no child had been hit.
                    try
                    {
                        UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);

                        if (Infragistics.Win.Utilities.CanAssert)
                            uiPermission.Assert();

                        // Invisible children are skipped.
                        // 
                        if (null != control.GetChildAtPoint(pt, GetChildAtPointSkip.Invisible))
						{
                            // A visible child control under the cursor ends the popup here,
                            // leaving the menu with no items.
                            return;
						}

                        System.Security.CodeAccessPermission.RevertAssert();
                    }
                    catch (System.Security.SecurityException) { }
                }

                // Adds one Activate item per tab across all tab groups, each labeled with the
                // tab's text; for example, groups with 3 and 2 tabs produce 5 items.
                if (control is UnpinnedTabArea)
                {
                    UnpinnedTabArea area = (UnpinnedTabArea)control;

                    foreach (TabManagerBase manager in area.TabGroups)
                    {
                        foreach (Infragistics.Win.UltraWinTabs.ITabItem tabItem in manager.Tabs)
                        {
                            DockablePaneBase pane = tabItem as DockablePaneBase;
                            Infragistics.Win.IGControls.ContextMenuItem item = this.ContextMenu.MenuItems.Add();
                            item.Text = tabItem.Text;
                            item.Tag = new MenuItemInfo(pane, MenuItemAction.Activate);
                            item.Click += this.MenuItemClickHandler;
                        }
                    }
                }
                else if (control is WindowDockingArea || control is DockableWindow)
                {
                    // Hit-tests the control's main UI element at the client point to find what was
                    // right-clicked.
                    Infragistics.Win.ControlUIElementBase mainUIElement = ((Infragistics.Win.IUltraControlElement)control).MainUIElement;
                    Infragistics.Win.UIElement element = mainUIElement.ElementFromPoint(pt);

                    if (null == element)
                        return;

                    // Don't display for the context menu for group pane splitters.
                    if (element is PaneSplitterUIElementBase)
                        return;

                    // An element that has no DockablePaneBase in its context ends the popup with
                    // an empty menu.
                    DockablePaneBase pane = element.GetContext(typeof(DockablePaneBase)) as DockablePaneBase;
                    if (null == pane)
                        return;

                    // On a tab row the context resolves to the group pane, so the selected tab's
                    // pane is used instead and the menu actions apply to that pane rather than the
                    // whole group.
                    Infragistics.Win.UltraWinTabs.TabRowUIElement tabRowElement = element.GetAncestor(typeof(Infragistics.Win.UltraWinTabs.TabRowUIElement)) as Infragistics.Win.UltraWinTabs.TabRowUIElement;
                    // if the tab row exists and pane is the group pane then get the selected tab
                    if (null != tabRowElement && pane is DockableGroupPane)
                        pane = ((DockableGroupPane)pane).SelectedTabPane;

                    Infragistics.Win.IGControls.ContextMenuItem hideItem = this.ContextMenu.MenuItems.Add();
                    Infragistics.Win.IGControls.ContextMenuItem floatItem = this.ContextMenu.MenuItems.Add();
                    Infragistics.Win.IGControls.ContextMenuItem autoHideItem = null;
                    // The floating state is captured once; it sets the Floating check mark and
                    // decides whether an AutoHide item is offered.
                    bool isFloatingPane = pane.DockedState == DockedState.Floating;

                    hideItem.Text = SR.GetString("ContextMenuHide");
                    floatItem.Text = SR.GetString("ContextMenuFloating");

                    hideItem.Click += this.MenuItemClickHandler;
                    floatItem.Click += this.MenuItemClickHandler;

                    hideItem.Tag = new MenuItemInfo(pane, MenuItemAction.Hide);
                    floatItem.Tag = new MenuItemInfo(pane, MenuItemAction.Float);

                    // A Dockable item appears only when the manager can create MDI child forms,
                    // the pane is a control pane and CanDisplayAsMdiChild resolves to True. It is
                    // shown checked, and it is disabled for unpinned panes.
                    if (this.CanCreateMdiChildForms && pane is DockableControlPane && pane.SettingsResolved.CanDisplayAsMdiChild == DefaultableBoolean.True)
                    {
                        Infragistics.Win.IGControls.ContextMenuItem mdiChildItem = this.ContextMenu.MenuItems.Add();
                        mdiChildItem.Text = SR.GetString("ContextMenuDockable");
                        mdiChildItem.Click += this.MenuItemClickHandler;
                        mdiChildItem.Tag = new MenuItemInfo(pane, MenuItemAction.MdiChild);
                        mdiChildItem.Checked = true;
                        if (pane.IsUnpinned)
                            mdiChildItem.Enabled = false;
                    }

                    // Unpinned panes get Hide and Floating disabled. Pinned panes enable Hide
                    // according to the Close button state, and enable Floating by AllowFloating
                    // only while docked; a floating pane leaves floatItem.Enabled as created.
                    if (pane.IsUnpinned)
                    {
                        hideItem.Enabled = false;
                        floatItem.Enabled = false;
                    }
                    else
                    {
                        hideItem.Enabled = pane.IsButtonEnabled(PaneButton.Close);

                        if (!isFloatingPane)
                            floatItem.Enabled = pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;
                    }
                    floatItem.Checked = isFloatingPane;

                    // AutoHide is offered only for non-floating panes when ShowPinButton is on. It
                    // is checked while the pane is unpinned and enabled according to the Pin
                    // button state.
                    if (!isFloatingPane && this.ShowPinButton)
                    {
                        autoHideItem = this.ContextMenu.MenuItems.Add();
                        autoHideItem.Text = SR.GetString("ContextMenuAutoHide");
                        autoHideItem.Click += this.MenuItemClickHandler;
                        autoHideItem.Tag = new MenuItemInfo(pane, MenuItemAction.AutoHide);
                        autoHideItem.Checked = pane.IsUnpinned;
                        autoHideItem.Enabled = pane.IsButtonEnabled(PaneButton.Pin);
                    }
                }
            }
        }
        #endregion OnMenuPopup

        #endregion Context Menus (deep stuff)

        #region Implementation

        #region OnPropertyChanged
        /// <summary>
		/// Called after a property has been changed.
		/// </summary>
		/// <param name="e">An object that contains the PropChangeInfo associated with the property.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			// The listed style and layout properties clear cached property values, and
			// ShowCloseButton marks the tab managers dirty. This cache dirtying happens before the
			// checks below, so it still runs during design-time initialization, disposal or stream
			// loading.
			switch ( e.ChangeInfo.PropId as PropertyIds? )
			{
				case PropertyIds.ShowCloseButton:
							// Dirty tabs when we change this property.
							//
							this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.ShowCloseButton ) );
					break;
				case PropertyIds.HorizontalCaptionGrabHandleWidth:
				case PropertyIds.VerticalCaptionGrabHandleHeight:
				case PropertyIds.WindowStyle:
				
					// Need to dirty the cached property vals because scrollbar style props 
					// are cached.
					//
					StyleUtils.DirtyCachedPropertyVals( this );
					break;
				case PropertyIds.CaptionStyle:
				case PropertyIds.UnpinnedTabStyle:
				case PropertyIds.CaptionButtonStyle:
				case PropertyIds.BorderStyleUnpinnedTabArea:
				case PropertyIds.BorderStyleSplitterBars:
				case PropertyIds.DragIndicatorStyle:
					StyleUtils.DirtyCachedPropertyVals( this );

					break;
			}

			// In those three situations the change is not forwarded to the base class, so base
			// change notification is suppressed.
			if ( this.IsDesignMode && this.initializingComponent )
				return;

			if ( this.IsDisposing )
				return;

			if ( this.isLoadingFromStream )
				return;

			base.OnPropertyChanged( e );
		}
		#endregion OnPropertyChanged

		#region Screen<->Client Utilities

		/// <summary>
		/// With no host control the rectangle is returned unchanged, so callers get an identity
		/// mapping instead of an exception.
		/// </summary>
		internal Rectangle RectangleToScreen( Rectangle rect )
		{
			if ( this.HostControl == null )
				return rect;

			return this.HostControl.RectangleToScreen( rect );
		}

		/// <summary>
		/// Same rule as RectangleToScreen: without a host control the input rectangle is returned
		/// as is.
		/// </summary>
		internal Rectangle RectangleToClient( Rectangle rect )
		{
			if ( this.HostControl == null )
				return rect;

			return this.HostControl.RectangleToClient( rect );
		}

		/// <summary>
		/// Calls to this method are dropped unless the DEBUG symbol is defined, and its body is
		/// empty in either case.
		/// </summary>
		[Conditional("DEBUG")]
		internal static void LogEvent( string message )
		{
		}

		#endregion Screen<->Client Utilities

		#region ProcessMnemonic

		/// <summary>
		/// Returns false for a null or hidden control, or while the manager is disabled or hidden.
		/// Otherwise it dispatches on the control type and returns the result of the first pane
		/// that accepts the character. Control types not handled here return false.
		/// </summary>
		internal protected virtual bool ProcessMnemonic( char charCode, Control control )
		{

			if ( control == null || !control.Visible )
				return false;
			if ( !this.Enabled || !this.Visible )
				return false;

			// check if it's an auto hide pane first
			if ( control is AutoHideControl )
			{
				foreach ( DockableControlPane pane in this.ControlPanes )
				{
					// For the auto-hide control, all control panes are scanned. Only panes that
					// still belong to a dock area and are unpinned are considered, and the first
					// one whose mnemonic matches handles the key.
					if ( pane.DockAreaPane != null && pane.IsUnpinned && pane.IsMnemonic( charCode ) )
						return pane.ProcessMnemonic( charCode );
				}
			}
			else if ( control is DockableWindow )
			{
				DockableWindow window = ( DockableWindow )control;
				DockablePaneBase pane = window.Pane;
				if ( pane == null )
					return false;

				return pane.ProcessMnemonic( charCode );
			}
			else if ( control is UnpinnedTabArea )
			{
				// For an unpinned tab area, the tabs of every group are scanned in order; tabs
				// that are not panes are skipped.
				UnpinnedTabArea dockControl = ( UnpinnedTabArea )control;
				foreach ( UnpinnedTabManager manager in dockControl.TabGroups )
				{
					foreach ( Infragistics.Win.UltraWinTabs.ITabItem tab in manager.Tabs )
					{
						DockablePaneBase pane = tab as DockablePaneBase;
						if ( pane != null && pane.IsMnemonic( charCode ) )
							return pane.ProcessMnemonic( charCode );
					}
				}
			}
			else if ( control is WindowDockingArea )
			{
				WindowDockingArea dockControl = ( WindowDockingArea )control;
				// For a docking area, the search starts at the area's root group pane and descends
				// through its tree.
				return this.ProcessMnemonic( charCode, dockControl.Pane );
			}


			return false;
		}

		// recursive call to process the group children
		private bool ProcessMnemonic( char charCode, DockableGroupPane group )
		{
			// A depth-first search. For a root G with children A (a group holding B) and C, the
			// recursion first tries B and then A's own ProcessMnemonic. If that fails, A's
			// IsMnemonic is checked, then C. If nothing matches, G.ProcessMnemonic gives the
			// result.
			if ( group == null )
				return false;

			foreach ( DockablePaneBase pane in group.Panes )
			{
				if ( pane is DockableGroupPane )
				{
					if ( this.ProcessMnemonic( charCode, ( DockableGroupPane )pane ) )
						return true;
				}

				if ( pane.IsMnemonic( charCode ) )
					return pane.ProcessMnemonic( charCode );
			}

			return group.ProcessMnemonic( charCode );
		}

		#endregion ProcessMnemonic

		#region InitializeAllowDrop

		/// <summary>
		/// Returns early until the component is initialized and whenever CanSetAllowDrop is false.
		/// Otherwise it demands clipboard UIPermission and sets AllowDrop on every unpinned tab
		/// area, docking area, dockable window, floating window and the auto-hide control. A
		/// SecurityException raised by the demand skips every assignment.
		/// </summary>
		private void InitializeAllowDrop( bool value )
		{
			if ( !this.IsInitialized )
				return;

			// VS .Net ver 1.x seems to always return false for CanSetAllowDrop
			// property and CLR ver 1.1 in that scenario will always raise a
			// NotImplementedException when either SetStyle(AllowDrop, ..) or
			// AllowDrop is called.
			//
			if ( !this.CanSetAllowDrop )
				return;

			try
			{
				UIPermission uiSecurity = new UIPermission( UIPermissionClipboard.AllClipboard );
				uiSecurity.Demand();

				foreach ( UnpinnedTabArea control in this.UnpinnedTabAreas )
					control.AllowDrop = value;
				foreach ( WindowDockingArea control in this.WindowDockingAreas )
					control.AllowDrop = value;
				foreach ( DockableWindow window in this.DockableWindows )
					window.AllowDrop = value;
				foreach ( FloatingWindowContainer floatingWindow in this.FloatingWindows )
					floatingWindow.AllowDrop = value;
				if ( null != this.AutoHideControl )
					this.AutoHideControl.AllowDrop = value;
			}
			catch ( System.Security.SecurityException )
			{
			}
		}

		/// <summary>
		/// The single-control overload is not gated by IsInitialized or CanSetAllowDrop; only the
		/// permission demand guards the assignment.
		/// </summary>
		private void InitializeAllowDrop( Control control, bool value )
		{
			try
			{
				UIPermission uiSecurity = new UIPermission( UIPermissionClipboard.AllClipboard );
				uiSecurity.Demand();

				control.AllowDrop = value;
			}
			catch ( System.Security.SecurityException )
			{
			}
		}

		#endregion InitializeAllowDrop

		#region CanSetAllowDrop

		/// <summary>
		/// The getter returns false, so the bulk InitializeAllowDrop overload returns before it
		/// reaches its permission demand.
		/// </summary>
		private bool CanSetAllowDrop
		{
			get
			{
				return false;
			}
		}

		#endregion CanSetAllowDrop

		#region ProcessDragDropAction

		/// <summary>
		/// DragLeave and DragDrop clear dragOverElement, so the next drag starts fresh. For other
		/// actions the control is hit-tested, and repeated events over the same element are
		/// ignored. Over a tab item or a sliding-group element, an unpinned control pane is shown
		/// as a flyout, and any other pane becomes the selected tab.
		/// </summary>
		internal protected virtual void ProcessDragDropAction( DockControlBase control, DragEventArgs e, DragDropAction action )
		{
			if ( DragDropAction.DragLeave == action || DragDropAction.DragDrop == action )
			{
				this.dragOverElement = null;
				return;
			}

			// Shortcut by checking if it's an unpinned tab area, a window docking area
			// or a dockable window.
			// 
			if ( ! ( control is UnpinnedTabArea || control is WindowDockingArea || control is DockableWindow ) )
				return;

			if ( control == null || control.IsDisposed || control.Disposing )
				return;
			IUltraControlElement controlElem = control as IUltraControlElement;
			if ( null == controlElem || null == controlElem.MainUIElement )
				return;
			ControlUIElementBase mainUIElement = controlElem.MainUIElement;

			// The drag coordinates are in screen space, so they are converted to the control's
			// client space before the hit test.
			Point mousePos = control.PointToClient( new Point( e.X, e.Y ) );

			UIElement element = mainUIElement.ElementFromPoint( mousePos );
			
			// Don't do stuff during continous drag over.
			// 
			if ( element == this.dragOverElement )
				return;

			// The element is stored even when it is null. Moving onto empty space and then back
			// onto a tab therefore counts as a new element and triggers again.
			this.dragOverElement = element;

			if ( null == element )
				return;

			// Make sure we are only operating whenever user is dragging over tabs.
			// 
			if ( null == element.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabItemButtonUIElement ) ) &&
				null == element.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabItemUIElement ) ) && 
				null == element.GetAncestor( typeof( PaneSlidingGroupUIElement ) ) )
				return;

			// The pane is looked up through the element's context, passing true as the second
			// argument to GetContext, before deciding between flyout and tab selection.
			DockablePaneBase pane = element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;

			if ( null == pane )
				return;

			if ( pane.IsUnpinned && pane is DockableControlPane )
			{
				ShowFlyoutPane( (DockableControlPane)pane, false, true, DefaultableBoolean.Default );
			}
			else
			{
				pane.IsSelectedTab = true;
			}
		}

		#endregion ProcessDragDropAction

		#region CreateMetricsFont

		/// <summary>
		/// Returns null when there is no host control. Otherwise it builds one AppearanceData per
		/// tab per state for four states, so 3 tabs give 12 entries, and returns the largest font
		/// those appearances resolve to, using the host font as the base.
		/// </summary>
		internal Font CreateMetricsFont( TabManagerBase tabManager )
		{
			if ( null == this.HostControl )
				return null;

			int numTabs = tabManager.Tabs.Count;

			Infragistics.Win.UltraWinTabs.TabState[] tabStates = new Infragistics.Win.UltraWinTabs.TabState[] { Infragistics.Win.UltraWinTabs.TabState.Active, Infragistics.Win.UltraWinTabs.TabState.ActiveAndPreSelected, Infragistics.Win.UltraWinTabs.TabState.ActiveAndSelected, Infragistics.Win.UltraWinTabs.TabState.PreSelected };
			int unpinnedNumStates = tabStates.Length;

			AppearanceData[] appDatas = new AppearanceData[numTabs * unpinnedNumStates];

			for ( int i = 0; i < numTabs; i++ )
			{
				DockablePaneBase pane = tabManager.Tabs[i] as DockablePaneBase;

				// Go through all the states and get the largest font.
				//
				for ( int j = 0; j < unpinnedNumStates; j++ )
				{
					// Always increment k even if item does not have corresponding appearance
					// so that the item is guaranteed to be allocated to that index irrespective
					// of the order of states in the array unpinnedStates.
					//
					int k = i * unpinnedNumStates + j;
					// Slot k equals i times the number of states plus j; for example, tab 2 in
					// state 1 uses slot 9. Tabs that are not panes keep a default AppearanceData
					// in their slots.
					appDatas[k] = new AppearanceData( );

					if ( null != pane )
					{
						// The request flags are reset for each state because ResolveTabAppearance
						// receives them by ref.
						AppearancePropFlags requestFlags = AppearancePropFlags.AllRender;
						pane.SettingsResolved.ResolveTabAppearance( ref appDatas[k], ref requestFlags, tabStates[j], false );
					}
				}
			}

			return Infragistics.Win.Utilities.CreateLargestFont( appDatas,
				this.HostControl.Font,
				DrawUtility.GetGdiDrawStringFlags( this ) );
		}

		#endregion CreateMetricsFont

		#region DirtyTabManagers

		// The tab managers expect a change type.
		//
		internal void DirtyTabManagers( Utilities.TabManagerChangeType changeType )
		{
			// dirty all tab mangers
			foreach ( DockAreaPane pane in this.DockAreas )
				pane.DirtyTabInfo( changeType, true );

			// The tab infos of the dock areas are dirtied first, then those of the unpinned tab
			// managers, all with the same change type.
			this.DirtyUnpinnedTabManagers( changeType );
		}

		/// <summary>
		/// A null collection and null areas are skipped; each tab group of each remaining area is
		/// dirtied.
		/// </summary>
		private void DirtyUnpinnedTabManagers( Utilities.TabManagerChangeType changeType )
		{
			if ( null != this.UnpinnedTabAreas )
			{
				foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
				{
					if ( null != area )
					{
						foreach ( UnpinnedTabManager manager in area.TabGroups )
						{
							manager.DirtyTabInfo( changeType );
						}
					}
				}
			}
		}

		#endregion // DirtyTabManagers

		#region NotifyValidateChildren

		/// <summary>
		/// A counter brackets validation. The first "before" call, at count 0, takes a snapshot of
		/// the auto-hide control, docking areas and dockable windows and puts each live one into
		/// container-control state. The matching last "after" call, at count 1, restores the same
		/// snapshot. For example, calls of true, true, false, false move the count 0, 1, 2, 1, 0,
		/// with setup only on the first call and teardown only on the last.
		/// </summary>
		internal void NotifyValidateChildren( bool beforeValidate )
		{
			if ( 0 == this.validateChildrenCount & beforeValidate )
			{
				this.validateChildrenList = new List<DockControlBase>( );

				if ( null != this.autoHideControl )
					this.validateChildrenList.Add( this.autoHideControl );
				foreach ( WindowDockingArea windowDockingArea in this.WindowDockingAreas )
					this.validateChildrenList.Add( windowDockingArea );
				foreach ( DockableWindow dockableWindow in this.DockableWindows )
					this.validateChildrenList.Add( dockableWindow );
				foreach ( DockControlBase control in this.validateChildrenList )
				{
					// Disposing or disposed controls are skipped in both passes, so a control
					// disposed during validation is not touched on restore.
					if ( !control.Disposing && !control.IsDisposed )
					{
						control.SetContainerControlState( true );
					}
				}
			}
			else if ( 1 == this.validateChildrenCount && !beforeValidate )
			{
				foreach ( DockControlBase control in this.validateChildrenList )
				{
					if ( !control.Disposing && !control.IsDisposed )
					{
						control.SetContainerControlState( false );
					}
				}
			}

			this.validateChildrenCount += beforeValidate ? 1 : -1;
		}

		/// <summary>
		/// The parameterless overload validates through the host control with Selectable
		/// constraints.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ValidateChildren()
		{
			return this.ValidateChildren( ValidationSource.HostControl, ValidationConstraints.Selectable );
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ValidateChildren( ValidationConstraints validationConstraints )
		{
			// Uses the host control as the source with the given constraints.
			return this.ValidateChildren( ValidationSource.HostControl, validationConstraints );
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ValidateChildren( ValidationSource validationSource )
		{
			// Uses Selectable constraints with the given source.
			return this.ValidateChildren( validationSource, ValidationConstraints.Selectable );
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ValidateChildren( ValidationSource validationSource, ValidationConstraints validationConstraints )
		{
			// The container-state bracket always closes in the finally block, even on early
			// returns or exceptions.
			this.NotifyValidateChildren( true );

			try
			{
				if ( ValidationSource.HostControl == validationSource )
				{
					// Succeeds when there is no host control; otherwise the host's own
					// ValidateChildren decides.
					return null == this.hostControl || this.hostControl.ValidateChildren( validationConstraints );
				}
				else if ( ValidationSource.AllDockAreas == validationSource )
				{
					bool allValidated = true;
					// Works on an array copy of the docking areas rather than the live collection.
					// Each area is validated even after an earlier one fails, so areas that pass,
					// fail and pass are all run and the result is false.
					WindowDockingArea[] dockAreas = (WindowDockingArea[])this.WindowDockingAreas.ToArray( typeof( WindowDockingArea ) );

					foreach ( WindowDockingArea area in dockAreas )
					{
						if ( !area.ValidateChildren( validationConstraints ) )
							allValidated = false;
					}

					return allValidated;
				}
			}
			finally
			{
				this.NotifyValidateChildren( false );
			}

			// Reached only for a ValidationSource other than HostControl or AllDockAreas, which
			// reports failure.
			return false;
		}

		#endregion // NotifyValidateChildren

		#region CreateComponentRole

		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			// Supplies the app-styling role, bound to this manager instance.
			return new UltraDockManagerRole( this );
		}

		#endregion // CreateComponentRole

		#region Suspending IsInView events

		internal void SuspendIsInViewEvents( )
		{
			// Each call must be paired with a ResumeIsInViewEvents call, or pending IsInView
			// events never fire.
			this.isInViewEventsSuspendedCount++;
		}

		internal void ResumeIsInViewEvents( bool verifyState )
		{
			// Calls made when nothing is suspended are ignored. On the outermost resume, at count
			// 1, state can be verified first. VerifyIsInViewState suspends again, which raises the
			// count to 2, and resumes with false, so its nested resume only drops back to 1. This
			// call then reaches 0 and fires pending events once.
			if ( this.isInViewEventsSuspendedCount > 0 )
			{
				if ( 1 == this.isInViewEventsSuspendedCount )
				{
					if ( verifyState )
						this.VerifyIsInViewState( );
				}

				this.isInViewEventsSuspendedCount--;

				if ( 0 == this.isInViewEventsSuspendedCount )
				{
					this.FirePendingIsInViewEvents( );
				}
			}
		}

		internal bool AreIsInViewEventsSuspended
		{
			get
			{
				// True while at least one suspension is open, meaning IsInView events are deferred
				// until the matching resumes.
				return this.isInViewEventsSuspendedCount > 0;
			}
		}

		#endregion // Suspending IsInView events

		#region FirePendingIsInViewEvents

		private void FirePendingIsInViewEvents( )
		{
			// Each dock area's pane tree is walked in order.
			for ( int i = 0; i < this.DockAreas.Count; i++ )
				this.FirePendingIsInViewEvents( this.DockAreas[i] );
		}

		private void FirePendingIsInViewEvents( DockablePaneBase pane )
		{
			// Control panes fire their own event only when needed. Group panes recurse into their
			// children, and any other pane type is skipped.
			if ( pane is DockableControlPane )
			{
				( (DockableControlPane)pane ).FireIsInViewEventIfNecessary( );
			}
			else
			{
				DockableGroupPane groupPane = pane as DockableGroupPane;

				if ( null != groupPane )
				{
					for ( int i = 0; i < groupPane.Panes.Count; i++ )
						this.FirePendingIsInViewEvents( groupPane.Panes[i] );
				}
			}
		}

		#endregion // FirePendingIsInViewEvents

		#region VerifyIsInViewState

		internal void VerifyIsInViewState( )
		{
			// Suspends around the check across all dock areas. Called outside any suspension, its
			// own resume reaches zero and fires the pending events in one batch.
			this.SuspendIsInViewEvents( );

			try
			{
				for ( int i = 0; i < this.DockAreas.Count; i++ )
					this.DockAreas[i].VerifyIsInViewState( true );
			}
			finally
			{
				this.ResumeIsInViewEvents( false );
			}
		}

		#endregion // VerifyIsInViewState

		#endregion Implementation

		#region Events

		#region BeforeToggleDockState

		/// <summary>
		/// Fires before a pane floats or docks
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_E_BeforeToggleDockState")]
		[LocalizedCategory( "LC_Layout" )]
		public event CancelablePaneEventHandler BeforeToggleDockState
		{
			// Handlers are kept in the component's Events list under EventBeforeToggleDockState
			// rather than in a delegate field.
			add
			{
				this.Events.AddHandler( EventBeforeToggleDockState, value );
			}
			remove
			{
				this.Events.RemoveHandler( EventBeforeToggleDockState, value );
			}
		}

		#endregion // BeforeToggleDockState

		#region AfterToggleDockState

		/// <summary>
		/// Fires after a pane floats or docks
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_E_AfterToggleDockState")]
		[LocalizedCategory( "LC_Layout" )]
		public event PaneEventHandler AfterToggleDockState
		{
			// Handlers are stored in the Events list under the EventAfterToggleDockState key.
			add
			{
				this.Events.AddHandler( EventAfterToggleDockState, value );
			}
			remove
			{
				this.Events.RemoveHandler( EventAfterToggleDockState, value );
			}
		}

		#endregion // AfterToggleDockState

		#region AfterDockChange

		/// <summary>
		/// Fires after the pane's DockedState changes
		/// </summary>
		[LocalizedDescription("LD_MenuItemInfo_E_AfterDockChange")]
		[LocalizedCategory( "LC_Layout" )]
		public event PaneEventHandler AfterDockChange
		{
			// Handlers are stored in the Events list under the EventAfterDockChange key.
			add
			{
				this.Events.AddHandler( EventAfterDockChange, value );
			}
			remove
			{
				this.Events.RemoveHandler( EventAfterDockChange, value );
			}
		}

		#endregion // AfterDockChange
		#endregion Events
	}
}
