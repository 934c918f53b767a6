using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The tool window, owned by the host form, in which a floating pane is shown.
	/// </summary>
	[System.ComponentModel.DesignerCategory( "" )]
	public class FloatingWindowContainer : Form
	{
		private DockableWindow window;

		internal FloatingWindowContainer( DockableWindow window, Form owner )
		{
			this.window = window;
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = window.Pane.Text;
			this.Owner = owner;

			if ( null != owner )
				this.Location = owner.Location + new Size( 40, 40 );

			window.Dock = DockStyle.Fill;
			window.Parent = this;
		}

		/// <summary>
		/// The window of the floating pane.
		/// </summary>
		public DockableWindow Window
		{
			get { return this.window; }
		}
	}
}
