using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PaneLocation = Infragistics.Win.UltraWinDock.Location;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The strip on one side of the host control that holds the tabs of the unpinned panes docked on that side.
	/// </summary>
	public class UnpinnedTabArea : DockControlBase
	{
		private DockedLocation dockedLocation;
		private ArrayList tabGroups = new ArrayList( );

		internal UnpinnedTabArea( UltraDockManager manager, DockedLocation dockedLocation ) : base( manager )
		{
			this.dockedLocation = dockedLocation;
			this.Dock = DockedLocation.DockedLeft == dockedLocation ? DockStyle.Left
				: DockedLocation.DockedRight == dockedLocation ? DockStyle.Right
				: DockedLocation.DockedTop == dockedLocation ? DockStyle.Top : DockStyle.Bottom;
			this.Width = this.Height = this.Font.Height + 8;
		}

		/// <summary>
		/// The tab groups: one for each unpinned pane or group.
		/// </summary>
		public ArrayList TabGroups
		{
			get { return this.tabGroups; }
		}

		// Lays the tab groups one after the other along the strip.
		//
		internal override void PositionElements( ControlUIElementBase mainElement )
		{
			bool vertical = DockedLocation.DockedLeft == this.dockedLocation || DockedLocation.DockedRight == this.dockedLocation;
			Rectangle rect = mainElement.Rect;

			foreach ( UnpinnedTabManager tabManager in this.tabGroups )
			{
				tabManager.owner = this;

				TabRowUIElement tabRow = new TabRowUIElement( mainElement, tabManager.Pane );
				tabRow.Rect = rect;
				tabManager.CreateTabElements( tabRow, TabSizing.AutoSize, vertical, null );

				Rectangle last = tabRow.ChildElements[ tabRow.ChildElements.Count - 1 ].Rect;
				int length = ( vertical ? last.Bottom - rect.Top : last.Right - rect.Left ) + 4;
				tabRow.Rect = DockControlBase.Carve( ref rect, vertical ? PaneLocation.Top : PaneLocation.Left, length );
			}
		}

		/// <summary>
		/// Flies out the pane of the tab under the mouse, when the manager's UnpinnedTabHoverAction says so.
		/// </summary>
		protected override void OnMouseHover( EventArgs e )
		{
			base.OnMouseHover( e );

			UIElement element = this.MainUIElement.ElementFromPoint( this.PointToClient( Control.MousePosition ) );
			DockableControlPane pane = null != element ? element.GetContext( typeof( DockableControlPane ) ) as DockableControlPane : null;

			if ( null != pane && UnpinnedTabHoverAction.Flyout == this.Manager.UnpinnedTabHoverAction )
				pane.Flyout( false, true );
		}
	}
}
