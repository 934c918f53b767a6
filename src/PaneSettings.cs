using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Settings of a pane, or the manager's defaults for every pane.
	/// </summary>
	public class PaneSettings
	{
		#region Member Vars

		private DefaultableBoolean allowClose = DefaultableBoolean.Default;
		private DefaultableBoolean allowFloating = DefaultableBoolean.Default;
		private DefaultableBoolean allowMaximize = DefaultableBoolean.Default;
		private DefaultableBoolean allowMinimize = DefaultableBoolean.Default;
		private DefaultableBoolean canDisplayAsMdiChild = DefaultableBoolean.Default;

		#endregion Member Vars

		#region Properties

		/// <summary>
		/// Whether the pane may be closed.
		/// </summary>
		public DefaultableBoolean AllowClose
		{
			get { return this.allowClose; }
			set { this.allowClose = value; this.NotifyPropChange( PropertyIds.AllowClose ); }
		}

		/// <summary>
		/// Whether the pane may float.
		/// </summary>
		public DefaultableBoolean AllowFloating
		{
			get { return this.allowFloating; }
			set { this.allowFloating = value; this.NotifyPropChange( PropertyIds.AllowFloating ); }
		}

		/// <summary>
		/// Whether the pane's MDI child form may be maximized.
		/// </summary>
		public DefaultableBoolean AllowMaximize
		{
			get { return this.allowMaximize; }
			set { this.allowMaximize = value; this.NotifyPropChange( PropertyIds.AllowMaximize ); }
		}

		/// <summary>
		/// Whether the pane's MDI child form may be minimized.
		/// </summary>
		public DefaultableBoolean AllowMinimize
		{
			get { return this.allowMinimize; }
			set { this.allowMinimize = value; this.NotifyPropChange( PropertyIds.AllowMinimize ); }
		}

		/// <summary>
		/// Whether the pane may be shown as an MDI child form.
		/// </summary>
		public DefaultableBoolean CanDisplayAsMdiChild
		{
			get { return this.canDisplayAsMdiChild; }
			set { this.canDisplayAsMdiChild = value; this.NotifyPropChange( PropertyIds.CanDisplayAsMdiChild ); }
		}

		#endregion Properties

		#region NotifyPropChange

		internal event SubObjectPropChangeEventHandler SubObjectPropChanged;

		private void NotifyPropChange( PropertyIds propId )
		{
			if ( null != this.SubObjectPropChanged )
				this.SubObjectPropChanged( new PropChangeInfo( this, propId, null ) );
		}

		#endregion NotifyPropChange
	}
}
