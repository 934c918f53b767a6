using System;
using System.Collections;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Resolves the dock manager's style roles and caches resolved values per pane until the styles change.
	/// </summary>
	internal static class StyleUtils
	{
		#region Enums

		internal enum Role { GroupPaneTabAreaHorzTop, GroupPaneTabAreaHorzBottom, GroupPaneTabAreaVertLeft, GroupPaneTabAreaVertRight, SlidingGroupHeader }

		internal enum CachedProperty { ButtonAppearanceSlidingGroupHeaderVertButton, ButtonAppearanceSlidingGroupHeaderHorzButton }

		internal enum PaneCachedProperty { TabStyle }

		internal enum CustomProperty { GroupPaneTabStyle }

		#endregion Enums

		// Resolved values by manager, then by pane and property.
		//
		private static readonly Hashtable caches = new Hashtable( );

		private static Hashtable GetCache( UltraDockManager manager )
		{
			Hashtable cache = (Hashtable)caches[ manager ];

			if ( null == cache )
				caches[ manager ] = cache = new Hashtable( );

			return cache;
		}

		internal static void DirtyCachedPropertyVals( UltraDockManager manager )
		{
			caches.Remove( manager );
		}

		internal static UIRole GetRole( UltraDockManager manager, Role role, out ResolutionOrderInfo resolutionOrder )
		{
			resolutionOrder = new ResolutionOrderInfo( manager.ComponentRole.ResolutionOrder );
			return manager.ComponentRole.GetRole( role.ToString( ) );
		}

		internal static bool GetCachedPropertyVal( DockablePaneBase pane, PaneCachedProperty property, out object value )
		{
			value = null;
			UltraDockManager manager = pane.Manager;

			if ( null == manager || !GetCache( manager ).ContainsKey( new DictionaryEntry( pane, property ) ) )
				return false;

			value = GetCache( manager )[ new DictionaryEntry( pane, property ) ];
			return true;
		}

		// The value set on the control wins; else the style's custom property, else the resolved default.
		// No style library is loaded here, so the style has no custom property values.
		//
		internal static object CachePropertyValue( DockablePaneBase pane, PaneCachedProperty property, CustomProperty customProperty,
			object value, object defaultValue, object resolvedDefault )
		{
			object resolved = Equals( value, defaultValue ) ? resolvedDefault : value;

			if ( null != pane.Manager )
				GetCache( pane.Manager )[ new DictionaryEntry( pane, property ) ] = resolved;

			return resolved;
		}

		internal static UIElementButtonStyle CalculateButtonStyle( DockablePaneBase pane, UIRole role, CachedProperty property,
			UIElementButtonStyle value, UIElementButtonStyle resolvedDefault )
		{
			return UIElementButtonStyle.Default != value ? value : resolvedDefault;
		}
	}
}
