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

		public ContextMenuManager()
		{
			this.MenuItems = new ContextMenuItemsCollection( this.contextMenu );
			this.contextMenu.Popup += this.OnContextMenuPopup;
		}

		public event EventHandler Popup;

		public bool TouchMetricsEnabled { get; set; }
		public MenuStyle Style { get; set; }
		public RightToLeft RightToLeft { get { return this.contextMenu.RightToLeft; } set { this.contextMenu.RightToLeft = value; } }
		public Control SourceControl { get { return this.contextMenu.SourceControl; } }
		public ContextMenuItemsCollection MenuItems { get; }

		public void ApplyToControl( Control control )
		{
			control.ContextMenu = this.contextMenu;
		}

		public void RemoveFromControlIfNeeded( Control control )
		{
			if ( null != control && this.contextMenu == control.ContextMenu )
				control.ContextMenu = null;
		}

		public void Show( Control control, Point pos )
		{
			this.contextMenu.Show( control, pos );
		}

		public static bool HasWindowsFormsContextMenu( Control control )
		{
			return null != control.ContextMenu;
		}

		public static bool HasWindowsFormsMainMenu( Form form )
		{
			return null != form.Menu;
		}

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

		public int Count { get { return this.items.Count; } }
		public ContextMenuItem this[ int index ] { get { return this.items[ index ]; } }

		public ContextMenuItem Add()
		{
			return this.Add( string.Empty, null );
		}

		public ContextMenuItem Add( string text, EventHandler onClick )
		{
			ContextMenuItem item = new ContextMenuItem( this, new MenuItem( text ) );
			if ( null != onClick )
				item.Click += onClick;
			this.items.Add( item );
			this.menu.MenuItems.Add( item.MenuItem );
			return item;
		}

		public void AddSeparator()
		{
			this.Add( "-", null );
		}

		public void Clear()
		{
			foreach ( ContextMenuItem item in this.items.ToArray() )
				item.Dispose();
		}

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

		public event EventHandler Click;

		public string Text { get { return this.MenuItem.Text; } set { this.MenuItem.Text = value; } }
		public object Tag { get { return this.MenuItem.Tag; } set { this.MenuItem.Tag = value; } }
		public bool Enabled { get { return this.MenuItem.Enabled; } set { this.MenuItem.Enabled = value; } }
		public bool Checked { get { return this.MenuItem.Checked; } set { this.MenuItem.Checked = value; } }

		public void PerformClick()
		{
			this.MenuItem.PerformClick();
		}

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
