using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A group of panes docked on one side of the host control, its panes stacked.
	/// </summary>
	[Serializable]
	public class DockAreaPane : DockableGroupPane
	{
		#region Member Vars

		private UltraDockManager manager;
		private DockedLocation dockedLocation;
		private Size size = new Size( 200, 200 );

		#endregion Member Vars

		#region Constructors

		internal DockAreaPane( UltraDockManager manager, DockedLocation dockedLocation )
		{
			this.manager = manager;
			this.dockedLocation = dockedLocation;
		}

		/// <summary>
		/// Initializes a dock area from a saved layout.
		/// </summary>
		protected DockAreaPane( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			this.dockedLocation = (DockedLocation)info.GetInt32( "DockedLocation" );
			this.size = (Size)info.GetValue( "Size", typeof( Size ) );
		}

		/// <summary>
		/// Saves the area's side, size and panes.
		/// </summary>
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			info.AddValue( "DockedLocation", (int)this.dockedLocation );
			info.AddValue( "Size", this.size );
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The manager of the dock area.
		/// </summary>
		public override UltraDockManager Manager
		{
			get { return this.manager; }
		}

		internal void SetManager( UltraDockManager manager )
		{
			this.manager = manager;
		}

		/// <summary>
		/// The side of the host control the area is docked to.
		/// </summary>
		public DockedLocation DockedLocation
		{
			get { return this.dockedLocation; }
		}

		/// <summary>
		/// The size of the area: its width on the left or right, its height at the top or bottom.
		/// </summary>
		public Size Size
		{
			get { return this.size; }
			set
			{
				this.size = value;

				if ( null != this.manager )
					this.manager.VerifyDockControls( );
			}
		}

		#endregion Properties
	}
}
