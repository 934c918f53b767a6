using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The splitter between the panes of a group; no splitters are built here, the context menu skips them.
	/// </summary>
	public abstract class PaneSplitterUIElementBase : UIElement
	{
		/// <summary>
		/// Initializes the splitter element.
		/// </summary>
		protected PaneSplitterUIElementBase( UIElement parent, object context ) : base( parent, context )
		{
		}
	}
}
