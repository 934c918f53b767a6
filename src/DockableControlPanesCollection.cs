using System;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Every control pane of an <see cref="UltraDockManager"/>.
	/// </summary>
	public class DockableControlPanesCollection : CollectionBase
	{
		internal DockableControlPanesCollection( IEnumerable groups )
		{
			foreach ( DockableGroupPane group in groups )
				this.AddPanes( group );
		}

		private void AddPanes( DockableGroupPane group )
		{
			foreach ( DockablePaneBase pane in group.Panes )
			{
				if ( pane is DockableGroupPane )
					this.AddPanes( (DockableGroupPane)pane );
				else
					this.InnerList.Add( pane );
			}
		}

		/// <summary>
		/// The control pane at the index.
		/// </summary>
		public DockableControlPane this[ int index ]
		{
			get { return (DockableControlPane)this.InnerList[ index ]; }
		}

		/// <summary>
		/// The control pane with the key, or null.
		/// </summary>
		public DockableControlPane this[ string key ]
		{
			get
			{
				foreach ( DockableControlPane pane in this.InnerList )
				{
					if ( key == pane.Key )
						return pane;
				}

				return null;
			}
		}
	}
}
