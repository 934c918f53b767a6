using System;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The dock areas of an <see cref="UltraDockManager"/>.
	/// </summary>
	public class DockAreasCollection : CollectionBase
	{
		private UltraDockManager manager;

		internal DockAreasCollection( UltraDockManager manager )
		{
			this.manager = manager;
		}

		/// <summary>
		/// The dock area at the index.
		/// </summary>
		public DockAreaPane this[ int index ]
		{
			get { return (DockAreaPane)this.InnerList[ index ]; }
		}

		/// <summary>
		/// Adds a dock area on the side of the host control.
		/// </summary>
		public DockAreaPane Add( DockedLocation dockedLocation )
		{
			return this.Add( new DockAreaPane( this.manager, dockedLocation ) );
		}

		internal DockAreaPane Add( DockAreaPane area )
		{
			area.SetManager( this.manager );
			this.InnerList.Add( area );
			this.manager.VerifyDockControls( );
			return area;
		}

		internal bool Contains( DockAreaPane area )
		{
			return this.InnerList.Contains( area );
		}

		internal void CopyTo( DockAreaPane[] array, int index )
		{
			this.InnerList.CopyTo( array, index );
		}
	}
}
