using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace UltraWinDock.Tests
{
	public class MdiTests
	{
		[Fact]
		public void MdiChildPaneClosedByUserGivesControlBack( )
		{
			using ( Host host = new Host( true ) )
			{
				string log = "";
				host.Manager.BeforePaneButtonClick += ( s, e ) => log += "b";
				host.Manager.AfterPaneButtonClick += ( s, e ) => log += "a";
				host.Left.IsMdiChild = true;
				MdiChildForm form = (MdiChildForm)host.Left.Container.Parent;
				Assert.Same( host.Form, form.MdiParent );
				Assert.True( form.Visible );
				Assert.Null( host.Window( host.Left ) );

				form.Close( );
				Assert.Equal( "ba", log );
				Assert.True( host.Left.Closed && form.IsDisposed );
				Assert.Same( host.Left.DockAreaPane.ContainingControl, host.Left.Container.Parent );
			}
		}

		[Fact]
		public void MdiChildFormFollowsPane( )
		{
			using ( Host host = new Host( true ) )
			{
				host.Manager.BeforePaneButtonClick += ( s, e ) => e.Cancel = true;
				host.Left.Control.MinimumSize = new Size( 50, 40 );
				host.Left.Control.MaximumSize = new Size( 300, 200 );
				host.Left.IsMdiChild = true;
				MdiChildForm form = (MdiChildForm)host.Left.Container.Parent;
				form.Close( );
				Assert.False( form.IsDisposed || host.Left.Closed );

				host.Left.Text = "";
				host.Left.Settings.AllowClose = DefaultableBoolean.False;
				host.Left.Settings.AllowMaximize = DefaultableBoolean.False;
				Assert.Equal( " ", form.Text );
				Assert.False( form.ControlBox || form.MaximizeBox );
				Assert.True( form.MinimizeBox );

				// GETMINMAXINFO: the control's sizes plus the frame.
				IntPtr mem = Marshal.AllocHGlobal( 40 );
				Marshal.StructureToPtr( new NativeWindowMethods.MINMAXINFO( ), mem, false );
				typeof( Form ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic )
					.Invoke( form, new object[] { Message.Create( form.Handle, (int)WinApi.WM.GETMINMAXINFO, IntPtr.Zero, mem ) } );
				NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure( mem, typeof( NativeWindowMethods.MINMAXINFO ) );
				Marshal.FreeHGlobal( mem );
				Size frame = form.Size - form.ClientSize;
				Assert.Equal( new Point( 50, 40 ) + frame, new Point( mmi.ptMinTrackSize.X, mmi.ptMinTrackSize.Y ) );
				Assert.Equal( new Point( 300, 200 ) + frame, new Point( mmi.ptMaxTrackSize.X, mmi.ptMaxTrackSize.Y ) );

				host.Left.ToggleDockState( );
				Assert.True( form.IsDisposed && host.Left.Container.Parent.Parent is FloatingWindowContainer );
			}
		}
	}
}
