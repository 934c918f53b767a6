// Stand-in for Infragistics.Win.IGControls (the maker's library, not available here): only the members UltraWinDock calls, each doing its real work plainly over a Windows Forms ContextMenu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.IGControls
{
	/// <summary>Look of a menu.</summary>
	public enum MenuStyle { Default, VisualStudio2003, VisualStudio2005, Office2007, VisualStudio2008 }

	/// <summary>A context menu over a Windows Forms ContextMenu.</summary>
	public class ContextMenuManager : IDisposable
	{
		private readonly ContextMenu contextMenu = new ContextMenu();

		/// <summary>Creates an empty menu.</summary>
		public ContextMenuManager()
		{
			this.MenuItems = new ContextMenuItemsCollection( this.contextMenu );
			this.contextMenu.Popup += this.OnContextMenuPopup;
		}

		/// <summary>Raised when the menu is about to show.</summary>
		public event EventHandler Popup;

		/// <summary>Whether touch metrics are used.</summary>
		public bool TouchMetricsEnabled { get; set; }
		/// <summary>The menu's look.</summary>
		public MenuStyle Style { get; set; }
		/// <summary>The menu's reading order.</summary>
		public RightToLeft RightToLeft { get { return this.contextMenu.RightToLeft; } set { this.contextMenu.RightToLeft = value; } }
		/// <summary>The control the menu was last shown over.</summary>
		public Control SourceControl { get { return this.contextMenu.SourceControl; } }
		/// <summary>The menu's items.</summary>
		public ContextMenuItemsCollection MenuItems { get; }

		/// <summary>Makes this the control's context menu.</summary>
		public void ApplyToControl( Control control )
		{
			control.ContextMenu = this.contextMenu;
		}

		/// <summary>Clears the control's context menu when it is this one.</summary>
		public void RemoveFromControlIfNeeded( Control control )
		{
			if ( null != control && this.contextMenu == control.ContextMenu )
				control.ContextMenu = null;
		}

		/// <summary>Shows the menu at a point of the control (on Mono this returns when the menu closes).</summary>
		public void Show( Control control, Point pos )
		{
			this.contextMenu.Show( control, pos );
		}

		/// <summary>Whether the control has a Windows Forms context menu.</summary>
		public static bool HasWindowsFormsContextMenu( Control control )
		{
			return null != control.ContextMenu;
		}

		/// <summary>Whether the form has a Windows Forms main menu.</summary>
		public static bool HasWindowsFormsMainMenu( Form form )
		{
			return null != form.Menu;
		}

		/// <summary>Releases the menu and its items.</summary>
		public void Dispose()
		{
			this.contextMenu.Popup -= this.OnContextMenuPopup;
			this.MenuItems.Clear();
			this.contextMenu.Dispose();
		}

		private void OnContextMenuPopup( object sender, EventArgs e )
		{
			this.Popup?.Invoke( this, e );
		}
	}

	/// <summary>The items of a ContextMenuManager, in menu order.</summary>
	public class ContextMenuItemsCollection : IEnumerable
	{
		private readonly Menu menu;
		private readonly List<ContextMenuItem> items = new List<ContextMenuItem>();

		internal ContextMenuItemsCollection( Menu menu )
		{
			this.menu = menu;
		}

		/// <summary>Number of items, separators included.</summary>
		public int Count { get { return this.items.Count; } }
		/// <summary>The item at an index.</summary>
		public ContextMenuItem this[ int index ] { get { return this.items[ index ]; } }

		/// <summary>Adds an empty item.</summary>
		public ContextMenuItem Add()
		{
			return this.Add( string.Empty, null );
		}

		/// <summary>Adds an item with its text and click handler.</summary>
		public ContextMenuItem Add( string text, EventHandler onClick )
		{
			ContextMenuItem item = new ContextMenuItem( this, new MenuItem( text ) );
			if ( null != onClick )
				item.Click += onClick;
			this.items.Add( item );
			this.menu.MenuItems.Add( item.MenuItem );
			return item;
		}

		/// <summary>Adds a separator.</summary>
		public void AddSeparator()
		{
			this.Add( "-", null );
		}

		/// <summary>Removes and disposes every item.</summary>
		public void Clear()
		{
			foreach ( ContextMenuItem item in this.items.ToArray() )
				item.Dispose();
		}

		/// <summary>Enumerates the items.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		internal void Remove( ContextMenuItem item )
		{
			this.items.Remove( item );
			this.menu.MenuItems.Remove( item.MenuItem );
		}
	}

	/// <summary>A menu item over a Windows Forms MenuItem.</summary>
	public class ContextMenuItem : IDisposable
	{
		private ContextMenuItemsCollection owner;

		internal ContextMenuItem( ContextMenuItemsCollection owner, MenuItem menuItem )
		{
			this.owner = owner;
			this.MenuItem = menuItem;
			this.MenuItem.Click += this.OnMenuItemClick;
		}

		internal MenuItem MenuItem { get; }

		/// <summary>Raised when the item is clicked.</summary>
		public event EventHandler Click;

		/// <summary>The item's text.</summary>
		public string Text { get { return this.MenuItem.Text; } set { this.MenuItem.Text = value; } }
		/// <summary>User data.</summary>
		public object Tag { get { return this.MenuItem.Tag; } set { this.MenuItem.Tag = value; } }
		/// <summary>Whether the item can be clicked.</summary>
		public bool Enabled { get { return this.MenuItem.Enabled; } set { this.MenuItem.Enabled = value; } }
		/// <summary>Whether the item shows a check mark.</summary>
		public bool Checked { get { return this.MenuItem.Checked; } set { this.MenuItem.Checked = value; } }

		/// <summary>Clicks the item.</summary>
		public void PerformClick()
		{
			this.MenuItem.PerformClick();
		}

		/// <summary>Removes the item from its menu and releases it.</summary>
		public void Dispose()
		{
			this.owner?.Remove( this );
			this.owner = null;
			this.MenuItem.Click -= this.OnMenuItemClick;
			this.MenuItem.Dispose();
		}

		private void OnMenuItemClick( object sender, EventArgs e )
		{
			this.Click?.Invoke( this, e );
		}
	}
}
