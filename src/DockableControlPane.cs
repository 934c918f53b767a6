using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A pane that docks one control, held in the pane's <see cref="Container"/>.
	/// </summary>
	[Serializable]
	public class DockableControlPane : DockablePaneBase
	{
		#region Member Vars

		private Control control;
		private Panel container;
		private bool isMdiChild;
		private Icon mdiChildIcon;
		private bool isInView;
		private bool isInViewVerified;
		private readonly Guid internalId = Guid.NewGuid( );

		#endregion Member Vars

		#region Constructors

		/// <summary>
		/// Initializes a pane that docks the control; the pane's key is the control's name.
		/// </summary>
		public DockableControlPane( Control control )
		{
			this.control = control;
			this.Key = control.Name;
		}

		/// <summary>
		/// Initializes a pane from a saved layout.
		/// </summary>
		protected DockableControlPane( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			this.isMdiChild = info.GetBoolean( "IsMdiChild" );
		}

		/// <summary>
		/// Saves the pane's key, texts and state.
		/// </summary>
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			info.AddValue( "IsMdiChild", this.isMdiChild );
		}

		internal override void CopyState( DockablePaneBase source )
		{
			base.CopyState( source );

			// A pane made for the load has no manager yet: it takes the flag as saved.
			if ( null == this.Manager )
				this.isMdiChild = ( (DockableControlPane)source ).isMdiChild;
			else
				this.IsMdiChild = ( (DockableControlPane)source ).isMdiChild;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The docked control.
		/// </summary>
		public Control Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// The panel holding the docked control, placed in whatever shows the pane.
		/// </summary>
		public Control Container
		{
			get
			{
				if ( null == this.container )
				{
					this.container = new Panel( );
					this.container.Visible = false;

					if ( null != this.control )
					{
						this.control.Dock = DockStyle.Fill;
						this.container.Controls.Add( this.control );
					}
				}

				return this.container;
			}
		}

		/// <summary>
		/// Whether the pane is shown as an MDI child form of the host form.
		/// </summary>
		public bool IsMdiChild
		{
			get { return this.isMdiChild; }
			set
			{
				UltraDockManager manager = this.Manager;

				if ( value == this.isMdiChild || ( value && ( null == manager || !manager.CanCreateMdiChildForms ) ) )
					return;

				this.isMdiChild = value;

				if ( !value && null != manager )
					manager.CloseMdiChildForm( this );

				this.NotifyPropChange( PropertyIds.IsMdiChild, null );
			}
		}

		/// <summary>
		/// The icon of the pane's MDI child form.
		/// </summary>
		public Icon MdiChildIcon
		{
			get { return this.mdiChildIcon; }
			set { this.mdiChildIcon = value; this.NotifyPropChange( PropertyIds.MdiChildIcon, null ); }
		}

		/// <summary>
		/// The tool tip of the pane's tab.
		/// </summary>
		public string ToolTipTab
		{
			get { return this.TextTabResolved; }
		}

		/// <summary>
		/// The smallest size of the pane: its control's minimum size.
		/// </summary>
		public Size ActualMinimumSize
		{
			get { return null != this.control ? this.control.MinimumSize : Size.Empty; }
		}

		/// <summary>
		/// The largest size of the pane: its control's maximum size.
		/// </summary>
		public Size ActualMaximumSize
		{
			get { return null != this.control ? this.control.MaximumSize : Size.Empty; }
		}

		internal object InternalId
		{
			get { return this.internalId; }
		}

		internal override bool HasContent
		{
			get { return !this.isMdiChild; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Shows an unpinned pane beside its unpinned tab.
		/// </summary>
		public void Flyout( bool activate, bool animate )
		{
			if ( null != this.Manager )
				this.Manager.ShowFlyoutPane( this, activate, animate, DefaultableBoolean.Default );
		}

		// The pane is in view when its container is visible on screen.
		//
		internal void VerifyIsInViewState( )
		{
			this.isInViewVerified = !this.Closed && null != this.container && this.container.Visible;
		}

		internal void FireIsInViewEventIfNecessary( )
		{
			UltraDockManager manager = this.Manager;

			if ( null == manager || manager.AreIsInViewEventsSuspended || this.isInView == this.isInViewVerified )
				return;

			this.isInView = this.isInViewVerified;
			manager.FireEvent( this.isInView ? DockManagerEventIds.PaneDisplayed : DockManagerEventIds.PaneHidden, new PaneEventArgs( this ) );
		}

		internal override void Dispose( )
		{
			base.Dispose( );

			if ( null != this.container )
				this.container.Dispose( );
		}

		#endregion Methods
	}
}
