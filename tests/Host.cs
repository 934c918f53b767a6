using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace UltraWinDock.Tests
{
	// A shown form whose manager docks a text box on the left and a tab group of two on the right.
	public sealed class Host : IDisposable
	{
		public readonly Form Form = new Form( );
		public readonly UltraDockManager Manager = new UltraDockManager( );
		public readonly DockableControlPane Left, Tab1, Tab2;
		public readonly DockableGroupPane Group = new DockableGroupPane( );

		public Host( bool mdiContainer = false, bool saveSettings = false )
		{
			this.Form.IsMdiContainer = mdiContainer;
			this.Manager.SaveSettings = saveSettings;
			this.Form.Size = new Size( 700, 500 );
			this.Manager.HostControl = this.Form;
			this.Left = new DockableControlPane( new TextBox { Name = "left" } ) { Text = "&Left" };
			this.Tab1 = new DockableControlPane( new TextBox { Name = "tab1" } ) { Text = "&One" };
			this.Tab2 = new DockableControlPane( new TextBox { Name = "tab2" } ) { Text = "&Two" };
			this.Manager.DockAreas.Add( DockedLocation.DockedLeft ).Panes.Add( this.Left );
			this.Group.Panes.Add( this.Tab1 );
			this.Group.Panes.Add( this.Tab2 );
			this.Manager.DockAreas.Add( DockedLocation.DockedRight ).Panes.Add( this.Group );
			this.Form.Show( );
			Application.DoEvents( );
		}

		public DockableWindow Window( DockablePaneBase pane )
		{
			foreach ( DockableWindow window in this.Manager.DockableWindows )
			{
				if ( pane == window.Pane )
					return window;
			}

			return null;
		}

		// The element of the window whose context is the pane (a caption or a tab).
		public static UIElement Find( UIElement element, object context, Type type )
		{
			if ( context == element.Context && type.IsInstanceOfType( element ) )
				return element;

			foreach ( UIElement child in element.ChildElements )
			{
				UIElement found = Find( child, context, type );

				if ( null != found )
					return found;
			}

			return null;
		}

		public static Point Center( UIElement element )
		{
			return new Point( element.Rect.Left + element.Rect.Width / 2, element.Rect.Top + element.Rect.Height / 2 );
		}

		// Right-clicks the control at the client point: the manager's menu is built, then closed.
		public Infragistics.Win.IGControls.ContextMenuItemsCollection Menu( Control control, Point p )
		{
			ContextMenu menu = control.ContextMenu;
			EventHandler popup = null;
			popup = delegate
			{
				menu.Popup -= popup;
				this.Form.BeginInvoke( (MethodInvoker)delegate { typeof( ContextMenu ).GetMethod( "Hide", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( menu, null ); } );
			};
			menu.Popup += popup;
			Cursor.Position = p = control.PointToScreen( p );
			typeof( Control ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic )
				.Invoke( control, new object[] { Message.Create( control.Handle, 0x7B, control.Handle, (IntPtr)( p.Y << 16 | p.X ) ) } );
			return this.Manager.ContextMenu.MenuItems;
		}

		public void Dispose( )
		{
			this.Manager.Dispose( );
			this.Form.Dispose( );
		}
	}
}
