using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace UltraWinDock.Tests
{
	public class DockingTests
	{
		[Fact]
		public void DockedPanesShowInWindowsWithCaptionsAndTabs( )
		{
			using ( Host host = new Host( ) )
			{
				Assert.Equal( 3, host.Manager.ControlPanes.Count );

				WindowDockingArea left = (WindowDockingArea)host.Window( host.Left ).Parent;
				Assert.Equal( DockStyle.Left, left.Dock );
				Assert.Equal( DockStyle.Right, ( (WindowDockingArea)host.Window( host.Group ).Parent ).Dock );
				Assert.True( host.Left.Container.Visible );
				Assert.Equal( "&Left", Host.Find( host.Window( host.Left ).MainUIElement, host.Left, typeof( UIElement ) ).Text );

				// The group shows its first tab; a click on the second tab selects it.
				DockableWindow window = host.Window( host.Group );
				Assert.True( host.Tab1.Container.Visible );
				Assert.False( host.Tab2.Container.Visible );

				UIElement tab = Host.Find( window.MainUIElement, host.Tab2, typeof( TabItemUIElement ) );
				Assert.Same( host.Tab2, window.MainUIElement.ElementFromPoint( Host.Center( tab ) ).GetContext( typeof( DockablePaneBase ) ) );

				typeof( Control ).GetMethod( "OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic )
					.Invoke( window, new object[] { new MouseEventArgs( MouseButtons.Left, 1, Host.Center( tab ).X, Host.Center( tab ).Y, 0 ) } );
				Assert.Same( host.Tab2, host.Group.SelectedTabPane );
				Assert.True( host.Tab2.Container.Visible );
				Assert.False( host.Tab1.Container.Visible );
			}
		}

		[Fact]
		public void ValidateChildrenValidatesHostOrDockAreas( )
		{
			using ( Host host = new Host( ) )
			{
				bool cancel = true;
				host.Tab1.Control.Validating += delegate( object sender, CancelEventArgs e ) { e.Cancel = cancel; };

				Assert.False( host.Manager.ValidateChildren( ) );
				Assert.False( host.Manager.ValidateChildren( ValidationSource.AllDockAreas ) );
				Assert.False( host.Manager.ValidateChildren( ValidationSource.AllDockAreas, ValidationConstraints.Selectable ) );

				cancel = false;
				Assert.True( host.Manager.ValidateChildren( ValidationConstraints.Enabled ) );
				Assert.True( host.Manager.ValidateChildren( ValidationSource.AllDockAreas ) );
			}
		}
	}
}
