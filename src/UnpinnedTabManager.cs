using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The tabs of one unpinned pane or group in an <see cref="UnpinnedTabArea"/>.
	/// </summary>
	internal class UnpinnedTabManager : TabManagerBase
	{
		private DockablePaneBase pane;

		internal UnpinnedTabManager( UltraDockManager manager, DockablePaneBase pane ) : base( manager )
		{
			this.pane = pane;

			DockableGroupPane group = pane as DockableGroupPane;

			if ( null == group )
				this.Tabs.Add( pane );
			else
			{
				foreach ( DockablePaneBase child in group.Panes )
				{
					if ( child.IsShownInParent )
						this.Tabs.Add( child );
				}
			}
		}

		/// <summary>
		/// The unpinned pane or group.
		/// </summary>
		public DockablePaneBase Pane
		{
			get { return this.pane; }
		}
	}
}
