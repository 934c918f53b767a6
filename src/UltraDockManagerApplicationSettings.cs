using System;
using System.Configuration;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The user-scoped application settings in which an <see cref="UltraDockManager"/> keeps its layout.
	/// </summary>
	public class UltraDockManagerApplicationSettings : ApplicationSettingsBase
	{
		/// <summary>
		/// Initializes the settings kept under the key.
		/// </summary>
		public UltraDockManagerApplicationSettings( string settingsKey ) : base( settingsKey )
		{
		}

		/// <summary>
		/// The layout, as SaveAsXML writes it.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue( "" )]
		public string XmlData
		{
			get { return (string)this[ "XmlData" ]; }
			set { this[ "XmlData" ] = value; }
		}
	}
}
