using System;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The panes of a group, in order.
	/// </summary>
	public class DockablePanesCollection : CollectionBase
	{
		private DockableGroupPane owner;

		internal DockablePanesCollection( DockableGroupPane owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// The pane at the index.
		/// </summary>
		public DockablePaneBase this[ int index ]
		{
			get { return (DockablePaneBase)this.InnerList[ index ]; }
		}

		/// <summary>
		/// Adds the pane at the end of the group, taking it out of any other group.
		/// </summary>
		public DockablePaneBase Add( DockablePaneBase pane )
		{
			if ( null != pane.Parent )
				pane.Parent.Panes.Remove( pane );

			pane.Parent = this.owner;
			this.InnerList.Add( pane );
			this.owner.NotifyPropChange( PropertyIds.Panes, null );
			return pane;
		}

		/// <summary>
		/// Takes the pane out of the group.
		/// </summary>
		public void Remove( DockablePaneBase pane )
		{
			this.InnerList.Remove( pane );
			pane.Parent = null;
		}

		internal int IndexOf( DockablePaneBase pane )
		{
			return this.InnerList.IndexOf( pane );
		}

		internal void CopyTo( DockablePaneBase[] array, int index )
		{
			this.InnerList.CopyTo( array, index );
		}
	}
}
