using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace UltraWinDock.Tests
{
	public class StyleTests
	{
		static UIElement Row( Host h, DockableGroupPane g ) { return Host.Find( h.Window( g ).MainUIElement, g, typeof( TabRowUIElement ) ); }

		[Fact]
		public void BottomGroupResolvesAndWindowStyleRefreshes( )
		{
			using ( Host host = new Host( ) )
			{
				DockableGroupPane g = new DockableGroupPane( );
				g.Panes.Add( new DockableControlPane( new System.Windows.Forms.Label( ) ) );
				host.Manager.DockAreas.Add( DockedLocation.DockedBottom ).Panes.Add( g );
				var r = g.GroupSettingsResolved;
				Assert.Equal( new object[] { Location.Top, Location.Bottom, DefaultableOrientation.Vertical, TabStyle.InfragisticsTab },
					new object[] { r.CaptionLocation, r.TabLocation, r.SlidingGroupOrientation, r.TabStyle } );

				host.Manager.WindowStyle = WindowStyle.VC6;
				Assert.Equal( new object[] { Location.Left, Location.Right, TabStyle.MultiTab }, new object[] { r.CaptionLocation, r.TabLocation, r.TabStyle } );
				Assert.True( Row( host, g ).Rect.X > 99 );
			}
		}

		[Fact]
		public void GroupValueOverManagerDefaultOverRule( )
		{
			using ( Host host = new Host( ) )
			{
				var r = host.Group.GroupSettingsResolved;
				host.Manager.DefaultGroupSettings.TabStyle = TabStyle.MultiTab;
				Assert.Equal( TabStyle.MultiTab, r.TabStyle );
				host.Group.GroupSettings.TabStyle = TabStyle.VisualStudio2008;
				Assert.Equal( TabStyle.VisualStudio2008, r.TabStyle );
			}
		}

		[Fact]
		public void TabAreaBackColourFollowsWindowStyle( )
		{
			using ( Host host = new Host( ) )
			{
				Func<WindowStyle, Color> b = s => { host.Manager.WindowStyle = s; return Row( host, host.Group ).BackColor; };
				Assert.True( b( WindowStyle.Default ).GetBrightness( ) > SystemColors.Control.GetBrightness( ) );
				Assert.Equal( VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientDark, b( WindowStyle.VisualStudio2005 ) );
				Assert.Equal( VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientLight, b( WindowStyle.VisualStudio2008 ) );
				Assert.Equal( Office2007ColorTable.Colors.TabHeaderAreaBackColor, b( WindowStyle.Office2007 ) );

				Office2007ColorTable.ColorScheme = Office2007ColorScheme.Black;
				Assert.Equal( Color.FromArgb( 83, 83, 83 ), Row( host, host.Group ).BackColor );
				Office2007ColorTable.ColorScheme = Office2007ColorScheme.Blue;
			}
		}
	}
}
