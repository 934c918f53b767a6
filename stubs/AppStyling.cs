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

		public ResolutionOrderInfo( ResolutionOrder order )
		{
			this.order = order;
		}

		public bool UseStyleBefore
		{
			get { return ResolutionOrder.StyleOnly == this.order || ResolutionOrder.StyleThenControl == this.order; }
		}

		public bool UseControlInfo
		{
			get { return ResolutionOrder.StyleOnly != this.order; }
		}

		public bool UseStyleAfter
		{
			get { return ResolutionOrder.Default == this.order || ResolutionOrder.ControlThenStyle == this.order || ResolutionOrder.StyleOnly == this.order; }
		}
	}

	/// <summary>A named role of an element in a style library.</summary>
	public class UIRole
	{
		private readonly string name;

		public UIRole( string name )
		{
			this.name = name;
		}

		public string Name { get { return this.name; } }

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

		public ComponentRole( object component )
		{
			this.component = component;
		}

		public object Component { get { return this.component; } }

		public ResolutionOrder ResolutionOrder { get { return ResolutionOrder.Default; } }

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
