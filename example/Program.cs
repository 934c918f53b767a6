using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;

namespace Example
{
	/// <summary>
	/// A form whose controls an UltraDockManager docks: a tab group of two on the left, one on the right.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main( )
		{
			Form form = new Form( );
			form.Text = "UltraWinDock example";
			form.Size = new System.Drawing.Size( 800, 500 );
			form.Controls.Add( new TextBox { Multiline = true, Dock = DockStyle.Fill, Text = "The document" } );

			UltraDockManager manager = new UltraDockManager( );
			manager.HostControl = form;

			DockableGroupPane group = new DockableGroupPane( );
			group.Panes.Add( new DockableControlPane( new TreeView { Name = "solution" } ) { Text = "&Solution" } );
			group.Panes.Add( new DockableControlPane( new ListBox { Name = "classes" } ) { Text = "&Classes" } );
			manager.DockAreas.Add( DockedLocation.DockedLeft ).Panes.Add( group );
			manager.DockAreas.Add( DockedLocation.DockedRight ).Panes.Add( new DockableControlPane( new PropertyGrid { Name = "properties" } ) { Text = "&Properties" } );

			Application.Run( form );
		}
	}
}
