using System;
using System.Drawing;
using System.Windows.Forms;
using PaneLocation = Infragistics.Win.UltraWinDock.Location;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Shows a pane: its caption, for a group its tab row, and the selected pane's control.
	/// </summary>
	public class DockableWindow : DockControlBase
	{
		private DockablePaneBase pane;

		internal DockableWindow( UltraDockManager manager, DockablePaneBase pane ) : base( manager )
		{
			this.pane = pane;
		}

		/// <summary>
		/// The pane shown in the window.
		/// </summary>
		public DockablePaneBase Pane
		{
			get { return this.pane; }
		}

		// The control pane whose control the window shows.
		//
		internal DockableControlPane SelectedControlPane
		{
			get
			{
				DockableGroupPane group = this.pane as DockableGroupPane;
				return ( null != group ? group.SelectedTabPane : this.pane ) as DockableControlPane;
			}
		}

		internal override void PositionElements( ControlUIElementBase mainElement )
		{
			// A window whose pane a load has dropped waits for the manager to dispose it.
			if ( null == this.pane.Manager )
				return;

			Rectangle rect = mainElement.Rect;
			DockableGroupPane group = this.pane as DockableGroupPane;
			GroupSettingsResolved settings = ( null != group ? group : this.pane.Parent ).GroupSettingsResolved;
			DockableControlPane selectedPane = this.SelectedControlPane;

			UIElement caption = new UIElement( mainElement, this.pane );
			caption.Rect = DockControlBase.Carve( ref rect, settings.CaptionLocation, this.Font.Height + 6 );
			caption.Text = null != selectedPane ? selectedPane.Text : this.pane.Text;
			caption.BackColor = this.ContainsFocus ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
			caption.ForeColor = this.ContainsFocus ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;

			if ( null != group )
			{
				TabManagerBase tabManager = group.TabManager;
				tabManager.owner = this;
				tabManager.Tabs.Clear( );

				foreach ( DockablePaneBase child in group.Panes )
				{
					if ( child.IsShownInParent )
						tabManager.Tabs.Add( child );
				}

				TabRowUIElement tabRow = new TabRowUIElement( mainElement, group );
				tabRow.Rect = DockControlBase.Carve( ref rect, settings.TabLocation, tabManager.TabHeight );

				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor;
				settings.ResolveTabAreaAppearance( ref appearance, ref requestedProps );
				tabRow.BackColor = appearance.BackColor;
				tabManager.CreateTabElements( tabRow, settings.TabSizing, settings.IsVerticalTab, selectedPane );
			}

			if ( null != selectedPane && this == selectedPane.Container.Parent )
				selectedPane.Container.Bounds = rect;
		}
	}
}
