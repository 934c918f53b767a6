using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace UltraWinDock.Tests
{
	public class AutoHideTests
	{
		[Fact]
		public void AutoHideUnpinsFliesOutAndPinsBack( )
		{
			using ( Host host = new Host( ) )
			{
				host.Tab1.Activate( );
				DockableWindow window = host.Window( host.Group );
				var items = host.Menu( window, Host.Center( Host.Find( window.MainUIElement, host.Tab2, typeof( TabItemUIElement ) ) ) );
				Assert.Equal( "Auto Hide", items[ 2 ].Text );
				items[ 2 ].PerformClick( );

				// The whole group leaves its area for tabs on the right.
				UnpinnedTabArea tabs = host.Manager.UnpinnedTabAreas[ (int)DockedLocation.DockedRight ];
				Assert.True( host.Tab1.IsUnpinned && host.Tab2.IsUnpinned && tabs.Visible );
				Assert.Null( host.Window( host.Group ) );
				Assert.Equal( new object[] { host.Tab1, host.Tab2 }, ( (UnpinnedTabManager)tabs.TabGroups[ 0 ] ).Tabs.ToArray( ) );

				// Its menu's Activate flies the pane out beside the tabs.
				items = host.Menu( tabs, Host.Center( Host.Find( tabs.MainUIElement, host.Tab1, typeof( TabItemUIElement ) ) ) );
				Assert.Equal( "&One", items[ 0 ].Text );
				items[ 0 ].PerformClick( );
				AutoHideControl flyout = host.Manager.AutoHideControl;
				Assert.True( flyout.Visible && host.Tab1.Control.Focused );
				Assert.Same( host.Tab1, flyout.Pane );
				Assert.Equal( tabs.Left, flyout.Right );

				// It hides when the focus leaves it.
				host.Left.Control.Focus( );
				Assert.False( flyout.Visible );

				// Hovering a tab flies its pane out without the focus: it goes once the mouse has been away for the delay.
				Action wait = ( ) => { for ( DateTime end = DateTime.Now.AddMilliseconds( 700 ); DateTime.Now < end; ) Application.DoEvents( ); };
				Cursor.Position = tabs.PointToScreen( Host.Center( Host.Find( tabs.MainUIElement, host.Tab2, typeof( TabItemUIElement ) ) ) );
				typeof( Control ).GetMethod( "OnMouseHover", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( tabs, new object[] { EventArgs.Empty } );
				wait( );
				Assert.True( flyout.Visible && host.Left.Control.Focused );
				Assert.Same( host.Tab2, flyout.Pane );
				host.Manager.Visible = false;
				Assert.False( flyout.Visible );
				host.Manager.Visible = true;
				Cursor.Position = host.Form.PointToScreen( new Point( 300, 200 ) );
				wait( );
				Assert.False( flyout.Visible );

				host.Tab2.ProcessButtonClick( PaneButton.Pin, null );
				Assert.False( host.Tab1.IsUnpinned || tabs.Visible );
				Assert.True( host.Window( host.Group ).Parent is WindowDockingArea );
			}
		}

		[Fact]
		public void PinActivePaneUnpinsOnlyThatTab( )
		{
			using ( Host host = new Host( ) )
			{
				host.Group.GroupSettings.PinButtonBehavior = PinButtonBehavior.PinActivePane;
				host.Tab2.ProcessButtonClick( PaneButton.Pin, null );
				Assert.True( host.Tab2.IsUnpinned );
				Assert.False( host.Tab1.IsUnpinned );
				Assert.Same( host.Tab1, host.Window( host.Group ).SelectedControlPane );
			}
		}

		[Fact]
		public void NoAutoHideWithoutPinButtonOrWhenFloating( )
		{
			using ( Host host = new Host( ) )
			{
				host.Manager.ShowPinButton = false;
				Assert.Equal( 2, host.Menu( host.Window( host.Left ), new System.Drawing.Point( 20, 5 ) ).Count );

				host.Manager.ShowPinButton = true;
				host.Left.ToggleDockState( );
				var items = host.Menu( host.Window( host.Left ), new System.Drawing.Point( 20, 5 ) );
				Assert.True( 2 == items.Count && items[ 1 ].Checked );
			}
		}
	}
}
