using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// The designer's property tab of the control panes: it lists a component's properties.
	/// </summary>
	public class ControlPanePropertyTab : PropertyTab
	{
		/// <summary>
		/// The name of the tab.
		/// </summary>
		public override string TabName
		{
			get { return "Panes"; }
		}

		/// <summary>
		/// The component's properties.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties( object component, Attribute[] attributes )
		{
			return TypeDescriptor.GetProperties( component, attributes );
		}
	}
}
