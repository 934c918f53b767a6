using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace UltraWinDock.Tests
{
	public class PaneActionTests
	{
		// Right-clicks Left's caption, clicks the item named; gives the items, "-" disabled, "+" checked.
		static string Menu( Host h, string click = null )
		{
			DockableWindow c = h.Window( h.Left );
			IEnumerable<ContextMenuItem> items = h.Menu( c, Host.Center( Host.Find( c.MainUIElement, h.Left, typeof( UIElement ) ) ) ).Cast<ContextMenuItem>( ).ToList( );
			string text = string.Join( ",", items.Select( i => i.Text + ( i.Enabled ? "" : "-" ) + ( i.Checked ? "+" : "" ) ) );
			if ( null != click )
				items.First( i => i.Text == click ).PerformClick( );
			return text;
		}

		[Fact]
		public void MenuHideAsksThenClosesPaneWithInViewEventsHeld( )
		{
			using ( Host h = new Host( ) )
			{
				List<string> log = new List<string>( );
				bool cancel = true;
				h.Manager.BeforePaneButtonClick += ( s, e ) => { log.Add( "before" ); e.Cancel = cancel; };
				h.Manager.AfterPaneButtonClick += ( s, e ) => log.Add( "after " + e.Button );
				h.Manager.PaneHidden += ( s, e ) => log.Add( "hidden " + e.Pane.Text );

				Assert.Equal( "Hide,Floating,Auto Hide", Menu( h, "Hide" ) );
				Assert.False( h.Left.Closed );

				cancel = false;
				Menu( h, "Hide" );
				Assert.True( h.Left.Closed );
				Assert.False( h.Left.Container.Visible );
				Assert.Null( h.Window( h.Left ) );
				Assert.Equal( "before,before,after Close,hidden &Left", string.Join( ",", log ) );
			}
		}

		[Fact]
		public void FloatingMovesPaneToOwnedFormAndBack( )
		{
			using ( Host h = new Host( ) )
			{
				List<string> log = new List<string>( );
				bool cancel = true;
				h.Manager.BeforeToggleDockState += ( s, e ) => { log.Add( "before" ); e.Cancel = cancel; };
				h.Manager.AfterToggleDockState += ( s, e ) => log.Add( "toggled " + e.Pane.DockedState );
				h.Manager.AfterDockChange += ( s, e ) => log.Add( "changed" );

				h.Left.ToggleDockState( );
				Assert.Equal( DockedState.Docked, h.Left.DockedState );
				cancel = false;
				Menu( h, "Floating" );
				FloatingWindowContainer form = (FloatingWindowContainer)h.Window( h.Left ).Parent;
				Assert.Same( h.Form, form.Owner );
				Assert.True( form.Visible && h.Left.Container.Visible );
				Assert.Equal( "Hide,Floating+", Menu( h ) );
				h.Manager.Visible = false;
				Assert.False( form.Visible );
				h.Manager.Visible = true;
				Assert.True( form.Visible );

				h.Left.ToggleDockState( );
				Assert.Same( h.Left.Parent, ( (WindowDockingArea)h.Window( h.Left ).Parent ).Pane );
				Assert.True( form.IsDisposed );
				Assert.Equal( "before,before,toggled Floating,changed,before,toggled Docked,changed", string.Join( ",", log ) );

				h.Left.Settings.AllowFloating = DefaultableBoolean.False;
				Assert.Equal( "Hide,Floating-,Auto Hide", Menu( h ) );
				h.Left.ToggleDockState( );
				Assert.Equal( DockedState.Docked, h.Left.DockedState );
				Assert.Equal( 7, log.Count );
			}
		}

		[Fact]
		public void MnemonicAndDragOverSelectTab( )
		{
			using ( Host h = new Host( ) )
			{
				h.Left.Control.Focus( );
				Message m = Message.Create( h.Left.Control.Handle, 0x106, (IntPtr)'t', (IntPtr)( 1 << 29 ) );
				Assert.True( h.Left.Control.PreProcessMessage( ref m ) );
				Assert.Same( h.Tab2, h.Group.SelectedTabPane );
				Assert.True( h.Tab2.Control.Focused );
				m = Message.Create( h.Left.Control.Handle, 0x106, (IntPtr)'q', (IntPtr)( 1 << 29 ) );
				Assert.False( h.Left.Control.PreProcessMessage( ref m ) );

				DockableWindow w = h.Window( h.Group );
				Point p = w.PointToScreen( Host.Center( Host.Find( w.MainUIElement, h.Tab1, typeof( UIElement ) ) ) );
				( (IDropTarget)w ).OnDragOver( new DragEventArgs( new DataObject( "x" ), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.None ) );
				Assert.Same( h.Tab1, h.Group.SelectedTabPane );
			}
		}

		[Fact]
		public void PaneHiddenAndDisplayedFollowTheView( )
		{
			using ( Host h = new Host( ) )
			{
				List<string> log = new List<string>( );
				h.Manager.PaneHidden += ( s, e ) => log.Add( "-" + e.Pane.Text );
				h.Manager.PaneDisplayed += ( s, e ) => log.Add( "+" + e.Pane.Text );

				h.Left.Closed = true;
				h.Left.Activate( );
				h.Tab2.Activate( );
				Assert.Equal( "-&Left,+&Left,-&One,+&Two", string.Join( ",", log ) );

				h.Manager.SuspendIsInViewEvents( );
				h.Tab1.Closed = true;
				h.Tab1.Closed = false;
				h.Tab1.Activate( );
				Assert.Equal( 4, log.Count );
				h.Manager.ResumeIsInViewEvents( true );
				Assert.Equal( "-&Left,+&Left,-&One,+&Two,+&One,-&Two", string.Join( ",", log ) );
			}
		}

		[Fact]
		public void GroupHideClosesActiveTabOrWholeGroup( )
		{
			using ( Host h = new Host( ) )
			{
				h.Group.ProcessButtonClick( PaneButton.Close, null );
				Assert.True( h.Tab1.Closed && !h.Group.Closed );
				Assert.Same( h.Tab2, h.Window( h.Group ).SelectedControlPane );

				h.Group.GroupSettings.CloseButtonBehavior = CloseButtonBehavior.CloseTabGroup;
				h.Group.ProcessButtonClick( PaneButton.Close, null );
				Assert.True( h.Group.Closed && !h.Tab2.Closed );
				Assert.Null( h.Window( h.Group ) );

				h.Tab2.Activate( );
				Assert.True( !h.Group.Closed && h.Tab2.Control.Focused );
			}
		}
	}
}
