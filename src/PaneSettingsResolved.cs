using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Resolves a pane's settings: the pane's own value, else the manager's default, else true.
	/// </summary>
	public class PaneSettingsResolved
	{
		private DockablePaneBase pane;

		/// <summary>
		/// Initializes a new PaneSettingsResolved for the pane.
		/// </summary>
		public PaneSettingsResolved( DockablePaneBase pane )
		{
			this.pane = pane;
		}

		#region Resolve

		private DefaultableBoolean Resolve( DefaultableBoolean paneValue, Func<PaneSettings, DefaultableBoolean> defaultValue )
		{
			if ( DefaultableBoolean.Default != paneValue )
				return paneValue;

			UltraDockManager manager = this.pane.Manager;

			if ( null != manager && DefaultableBoolean.Default != defaultValue( manager.DefaultPaneSettings ) )
				return defaultValue( manager.DefaultPaneSettings );

			return DefaultableBoolean.True;
		}

		#endregion Resolve

		#region Properties

		/// <summary>
		/// Whether the pane may float.
		/// </summary>
		public DefaultableBoolean AllowFloating
		{
			get { return this.Resolve( this.pane.Settings.AllowFloating, s => s.AllowFloating ); }
		}

		/// <summary>
		/// Whether the pane may be closed.
		/// </summary>
		public DefaultableBoolean AllowClose
		{
			get { return this.Resolve( this.pane.Settings.AllowClose, s => s.AllowClose ); }
		}

		/// <summary>
		/// Whether the pane's MDI child form may be maximized.
		/// </summary>
		public DefaultableBoolean AllowMaximize
		{
			get { return this.Resolve( this.pane.Settings.AllowMaximize, s => s.AllowMaximize ); }
		}

		/// <summary>
		/// Whether the pane's MDI child form may be minimized.
		/// </summary>
		public DefaultableBoolean AllowMinimize
		{
			get { return this.Resolve( this.pane.Settings.AllowMinimize, s => s.AllowMinimize ); }
		}

		/// <summary>
		/// Whether the pane may be shown as an MDI child form.
		/// </summary>
		public DefaultableBoolean CanDisplayAsMdiChild
		{
			get { return this.Resolve( this.pane.Settings.CanDisplayAsMdiChild, s => s.CanDisplayAsMdiChild ); }
		}

		/// <summary>
		/// Width of the pane's tab: its tab text in the host's font, with a margin.
		/// </summary>
		public int TabWidth
		{
			get
			{
				UltraDockManager manager = this.pane.Manager;
				Font font = null != manager && null != manager.HostControl ? manager.HostControl.Font : Control.DefaultFont;

				return TextRenderer.MeasureText( this.pane.TextTabResolved, font ).Width + TabManagerBase.TabPadding;
			}
		}

		/// <summary>
		/// Whether the pane's tab shows an image (the pane's icon).
		/// </summary>
		public bool HasTabImage
		{
			get { return this.pane is DockableControlPane && null != ( (DockableControlPane)this.pane ).MdiChildIcon; }
		}

		#endregion Properties

		#region ResolveTabAppearance

		internal void ResolveTabAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TabState tabState, bool unpinnedTab )
		{
			this.ResolveTabAppearance( ref appearance, ref requestedProps,
				( tabState & TabState.SelectedTab ) != 0,
				( tabState & TabState.HotTrack ) != 0,
				( tabState & TabState.Hover ) != 0,
				unpinnedTab,
				false,
				null,
				new ResolutionOrderInfo( ResolutionOrder.Default ) );
		}

		// A selected tab is bold on the window colour, a hot tracked one has the hot track text colour.
		//
		internal void ResolveTabAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool selected, bool hotTracked, bool hover, bool unpinnedTab, bool mdiTab, UIRole role, ResolutionOrderInfo resolutionOrder )
		{
			if ( null != role && resolutionOrder.UseStyleBefore )
				role.ResolveAppearance( ref appearance, ref requestedProps, selected ? RoleState.Selected : RoleState.Normal );

			if ( resolutionOrder.UseControlInfo )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					appearance.BackColor = selected && !unpinnedTab ? SystemColors.Window : SystemColors.Control;

				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					appearance.ForeColor = hotTracked || hover ? SystemColors.HotTrack : SystemColors.ControlText;

				if ( selected && 0 != ( requestedProps & AppearancePropFlags.FontBold ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
					appearance.FontBold = DefaultableBoolean.True;
			}

			if ( null != role && resolutionOrder.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, selected ? RoleState.Selected : RoleState.Normal );
		}

		#endregion ResolveTabAppearance
	}
}
