using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The header of a pane in a sliding group; no sliding groups are built here, drag-over looks for it.
	/// </summary>
	public class PaneSlidingGroupUIElement : UIElement
	{
		/// <summary>
		/// Initializes the sliding group element.
		/// </summary>
		public PaneSlidingGroupUIElement( UIElement parent, object context ) : base( parent, context )
		{
		}
	}
}
