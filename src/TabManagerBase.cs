using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Lays out a row of tabs, one for each pane in <see cref="Tabs"/>.
	/// </summary>
	internal class TabManagerBase
	{
		internal const int TabPadding = 12;

		private UltraDockManager manager;
		private ArrayList tabs = new ArrayList( );
		private Font metricsFont;
		internal DockControlBase owner;

		internal TabManagerBase( UltraDockManager manager )
		{
			this.manager = manager;
		}

		/// <summary>
		/// The panes shown as tabs.
		/// </summary>
		public ArrayList Tabs
		{
			get { return this.tabs; }
		}

		// The largest font the tabs use in any state, measured once until the tab info is dirtied.
		//
		private Font MetricsFont
		{
			get
			{
				if ( null == this.metricsFont && null != this.manager )
					this.metricsFont = this.manager.CreateMetricsFont( this );

				return null != this.metricsFont ? this.metricsFont : Control.DefaultFont;
			}
		}

		internal int TabHeight
		{
			get { return this.MetricsFont.Height + 8; }
		}

		internal void DirtyTabInfo( Utilities.TabManagerChangeType changeType )
		{
			if ( Utilities.TabManagerChangeType.AllMetrics == changeType && null != this.metricsFont )
			{
				this.metricsFont.Dispose( );
				this.metricsFont = null;
			}

			if ( null != this.owner )
				this.owner.PerformLayout( );
		}

		// Adds a tab element for each tab to the row: fixed tabs share the row equally,
		// other tabs are as wide as their text in the metrics font.
		//
		internal void CreateTabElements( TabRowUIElement row, TabSizing tabSizing, bool vertical, DockablePaneBase selectedPane )
		{
			Rectangle rect = row.Rect;
			int rowLength = vertical ? rect.Height : rect.Width;
			int position = vertical ? rect.Top : rect.Left;

			foreach ( DockablePaneBase pane in this.tabs )
			{
				int length = TabSizing.Fixed == tabSizing
					? rowLength / this.tabs.Count
					: TextRenderer.MeasureText( pane.TextTabResolved, this.MetricsFont ).Width + TabPadding;

				TabItemUIElement tab = new TabItemUIElement( row, pane );
				tab.Rect = vertical ? new Rectangle( rect.Left, position, rect.Width, length ) : new Rectangle( position, rect.Top, length, rect.Height );
				tab.Text = pane.TextTabResolved;

				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
				pane.SettingsResolved.ResolveTabAppearance( ref appearance, ref requestedProps,
					pane == selectedPane ? TabState.ActiveAndSelected : TabState.Active, this is UnpinnedTabManager );
				tab.BackColor = appearance.BackColor;
				tab.ForeColor = appearance.ForeColor;
				tab.BorderColor = SystemColors.ControlDark;
				tab.Font = DefaultableBoolean.True == appearance.FontBold ? this.MetricsFont : null;
				position += length;
			}
		}
	}
}
