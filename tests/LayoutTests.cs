using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace UltraWinDock.Tests
{
	public class LayoutTests
	{
		static LayoutTests( )
		{
			Environment.SetEnvironmentVariable( "XDG_DATA_HOME", Path.Combine( Path.GetTempPath( ), Guid.NewGuid( ).ToString( ) ) );
		}

		[Fact]
		public void SavedLayoutLoadsIntoFreshManager( )
		{
			MemoryStream stream = new MemoryStream( );

			using ( Host host = new Host( true ) )
			{
				host.Manager.DockAreas.Add( DockedLocation.DockedBottom ).Panes.Add( new DockableControlPane( new TextBox { Name = "x" } ) { Closed = true } );
				host.Manager.ControlPanes[ "x" ].IsMdiChild = true;
				host.Left.ProcessButtonClick( PaneButton.Pin, null );
				host.Left.DockAreaPane.Size = new Size( 123, 9 );
				host.Tab2.IsSelectedTab = true;
				host.Tab2.Text = "Two";
				host.Group.ToggleDockState( );
				DockableGroupPane top = new DockableGroupPane( );
				top.Panes.Add( new DockableControlPane( new TextBox { Name = "t" } ) );
				top.Panes.Add( new DockableControlPane( new TextBox { Name = "gone" } ) ).IsSelectedTab = true;
				host.Manager.DockAreas.Add( DockedLocation.DockedTop ).Panes.Add( top );
				host.Manager.SaveAsXML( stream );
			}

			stream.Position = 0;

			using ( Host host = new Host( true ) )
			{
				host.Form.Controls.Add( new TextBox { Name = "x" } );
				host.Form.Controls.Add( new TextBox { Name = "t" } );
				host.Manager.LoadFromXML( stream );
				Assert.Equal( 4, host.Manager.DockAreas.Count );
				DockableControlPane t = host.Manager.ControlPanes[ "t" ];
				Assert.True( t.IsSelectedTab && t.Container.Visible );
				bool changed = false;
				host.Manager.PropertyChanged += delegate { changed = true; };
				t.Parent.GroupSettings.CloseButtonBehavior = CloseButtonBehavior.CloseTabGroup;
				Assert.True( changed );
				DockableControlPane x = host.Manager.ControlPanes[ "x" ];
				Assert.True( x.Closed && x.IsMdiChild );
				Assert.Equal( DockedLocation.DockedBottom, x.DockAreaPane.DockedLocation );
				Assert.True( host.Left.IsUnpinned );
				Assert.Equal( 123, host.Left.DockAreaPane.Size.Width );
				Assert.Same( host.Tab2, host.Tab2.Parent.SelectedTabPane );
				Assert.Equal( "Two", host.Tab2.Text );
				Assert.Equal( DockedState.Floating, host.Tab1.DockedState );
				Assert.True( host.Tab2.Container.Visible );
			}
		}

		[Fact]
		public void LayoutKeptInSettingsComesBackOnLoad( )
		{
			using ( Host host = new Host( ) )
			{
				host.Manager.SaveSettings = true;
				host.Tab2.Text = "Two";
				host.Left.ProcessButtonClick( PaneButton.Pin, null );
				host.Form.Close( );
			}

			using ( Host host = new Host( ) )
				Assert.False( host.Left.IsUnpinned );

			using ( Host host = new Host( false, true ) )
			{
				Assert.True( host.Left.IsUnpinned );
				Assert.Equal( "Two", host.Tab2.Text );
			}
		}

		[Fact]
		public void BadLayoutLeavesLayoutAlone( )
		{
			using ( Host host = new Host( ) )
			{
				Assert.Throws<ArgumentNullException>( ( ) => host.Manager.SaveAsXML( (Stream)null ) );
				Assert.ThrowsAny<Exception>( ( ) => host.Manager.LoadFromXML( new MemoryStream( Encoding.UTF8.GetBytes( "not xml" ) ) ) );
				string point = "<SOAP-ENV:Envelope xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/'><SOAP-ENV:Body><a1:Point xmlns:a1='http://schemas.microsoft.com/clr/nsassem/System.Drawing/System.Drawing'><x>1</x><y>2</y></a1:Point></SOAP-ENV:Body></SOAP-ENV:Envelope>";
				Assert.Throws<SerializationException>( ( ) => host.Manager.LoadFromXML( new MemoryStream( Encoding.UTF8.GetBytes( point ) ) ) );
				host.Manager.Settings.XmlData = "not xml";
				Assert.False( (bool)typeof( UltraDockManager ).GetMethod( "LoadComponentSettingsFromXml", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( host.Manager, null ) );
				Assert.Equal( 2, host.Manager.DockAreas.Count );
				Assert.Same( host.Group, host.Tab1.Parent );
				Assert.True( host.Tab1.Container.Visible );
			}
		}
	}
}
