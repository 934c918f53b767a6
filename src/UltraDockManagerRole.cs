using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The application styling role of an <see cref="UltraDockManager"/>.
	/// </summary>
	public class UltraDockManagerRole : ComponentRole
	{
		/// <summary>
		/// Initializes the role of the manager.
		/// </summary>
		public UltraDockManagerRole( UltraDockManager manager ) : base( manager )
		{
		}
	}
}
