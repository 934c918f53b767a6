// Stand-in for Infragistics.Win.AppStyling (the maker's library, not available here): only the members UltraWinDock calls, each doing its real work plainly. No style library is ever loaded here.
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	/// <summary>State of an element a role resolves for.</summary>
	public enum RoleState { Normal, HotTracked, Pressed, Selected }

	/// <summary>Order of style and control settings.</summary>
	public enum ResolutionOrder { Default, ControlOnly, StyleOnly, ControlThenStyle, StyleThenControl }

	/// <summary>Which sources a resolution order uses, and when.</summary>
	public struct ResolutionOrderInfo
	{
		private readonly ResolutionOrder order;

		/// <summary>Creates the info for an order.</summary>
		public ResolutionOrderInfo( ResolutionOrder order )
		{
			this.order = order;
		}

		/// <summary>Whether the style is used before the control's settings.</summary>
		public bool UseStyleBefore
		{
			get { return ResolutionOrder.StyleOnly == this.order || ResolutionOrder.StyleThenControl == this.order; }
		}

		/// <summary>Whether the control's settings are used.</summary>
		public bool UseControlInfo
		{
			get { return ResolutionOrder.StyleOnly != this.order; }
		}

		/// <summary>Whether the style is used after the control's settings.</summary>
		public bool UseStyleAfter
		{
			get { return ResolutionOrder.Default == this.order || ResolutionOrder.ControlThenStyle == this.order || ResolutionOrder.StyleOnly == this.order; }
		}
	}

	/// <summary>A named role of an element in a style library.</summary>
	public class UIRole
	{
		private readonly string name;

		/// <summary>Creates a role.</summary>
		public UIRole( string name )
		{
			this.name = name;
		}

		/// <summary>The role's name.</summary>
		public string Name { get { return this.name; } }

		/// <summary>Merges the style library's settings for the role into appearance.</summary>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state )
		{
			// No style library is ever loaded here, so no role has settings: nothing is set and nothing is taken from requestedProps.
		}
	}

	/// <summary>The roles of a component.</summary>
	public class ComponentRole
	{
		private readonly object component;
		private readonly Dictionary<string, UIRole> roles = new Dictionary<string, UIRole>();

		/// <summary>Creates the roles of a component.</summary>
		public ComponentRole( object component )
		{
			this.component = component;
		}

		/// <summary>The component.</summary>
		public object Component { get { return this.component; } }

		/// <summary>The order of style and control settings.</summary>
		public ResolutionOrder ResolutionOrder { get { return ResolutionOrder.Default; } }

		/// <summary>The role of a name, one per name.</summary>
		public UIRole GetRole( string name )
		{
			UIRole role;
			if ( !this.roles.TryGetValue( name, out role ) )
			{
				role = new UIRole( name );
				this.roles.Add( name, role );
			}
			return role;
		}
	}
}
