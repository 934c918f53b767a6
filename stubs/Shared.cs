// Stand-in for Infragistics.Shared (the maker's library, not available here): only the members UltraWinDock calls, each doing its real work plainly.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>Localized strings for the keys UltraWinDock uses.</summary>
	public static class SR
	{
		private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
		{
			{ "LE_V2_Exception_44", "stream" }, { "ContextMenuHide", "Hide" }, { "ContextMenuFloating", "Floating" },
			{ "ContextMenuDockable", "Dockable" }, { "ContextMenuAutoHide", "Auto Hide" },
		};

		public static string GetString( string key )
		{
			string value;
			return null != key && strings.TryGetValue( key, out value ) ? value : key;
		}
	}

	/// <summary>A property change and the change that triggered it.</summary>
	public class PropChangeInfo
	{
		public PropChangeInfo( object source, object propId, PropChangeInfo trigger )
		{
			this.Source = source;
			this.PropId = propId;
			this.Trigger = trigger;
		}

		public object Source { get; }
		public object PropId { get; }
		public PropChangeInfo Trigger { get; }

		public PropChangeInfo FindTrigger( object source )
		{
			PropChangeInfo info = this;
			if ( null == source )
			{
				while ( null != info.Trigger )
					info = info.Trigger;
				return info;
			}
			while ( null != info && !object.ReferenceEquals( info.Source, source ) )
				info = info.Trigger;
			return info;
		}
	}

	/// <summary>Handles a sub-object's property change.</summary>
	public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );

	/// <summary>A licence granted to a component.</summary>
	public abstract class UltraLicense : License
	{
		private readonly string licenseKey;

		protected UltraLicense( string licenseKey )
		{
			this.licenseKey = licenseKey;
		}

		public override string LicenseKey { get { return this.licenseKey; } }

		public override void Dispose()
		{
		}
	}

	/// <summary>Licence provider that never grants a licence.</summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			// No licence file exists here, so no licence is ever granted: whatever the context, file, setting or date,
			// this throws, and the licensed component's constructor catches FileNotFoundException.
			throw new System.IO.FileNotFoundException( "No licence file for " + type.FullName );
		}
	}

	/// <summary>Names the product a component is licensed under.</summary>
	[AttributeUsage( AttributeTargets.Class )]
	public class UltraLicenseAttribute : Attribute
	{
		private readonly string productName;

		public UltraLicenseAttribute( string productName )
		{
			this.productName = productName;
		}
	}

	/// <summary>A component that holds an UltraLicense.</summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// <summary>Description looked up through SR.</summary>
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute( string key ) : base( SR.GetString( key ) )
		{
		}
	}

	/// <summary>Category looked up through SR.</summary>
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string key ) : base( key )
		{
		}

		protected override string GetLocalizedString( string value )
		{
			return SR.GetString( value );
		}
	}

	/// <summary>Names a property page and its caption key.</summary>
	public class LocalizedUltraPropertyPageAttribute : Attribute
	{
		private readonly string captionKey;
		private readonly Type pageType;

		public LocalizedUltraPropertyPageAttribute( string captionKey, Type pageType )
		{
			this.captionKey = captionKey;
			this.pageType = pageType;
		}
	}
}

namespace Infragistics.Shared.Serialization
{
	// Placeholder: UltraWinDock only names this namespace in a using directive.
	internal static class NamespacePlaceholder
	{
	}
}
