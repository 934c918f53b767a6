using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinTabs;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// This class resolves <b>DockableGroupPanes's</b> and <b>UltraDockManager's</b> <b>GroupSettings</b> using the priority order set by the argument.
	/// </summary>
	/// <see cref="UltraDockManager.DefaultGroupSettings"/>
	/// <see cref="DockableGroupPane.Settings"/>
	/// <see cref="DockableGroupPane.GroupSettings"/>
	public class GroupSettingsResolved
	{
		private UltraDockManager manager;
		private DockableGroupPane group;

		// Constant defaults
		//
		internal const UIElementButtonStyle SlidingGroupButtonStyleDefault = UIElementButtonStyle.OfficeXPToolbarButton;
		internal const Location CaptionLocationDefault = Location.Top;
		internal const DefaultableOrientation SlidingGroupOrientationDefault = 
			DefaultableOrientation.Horizontal;
		internal const Location TabLocationDefault = Location.Bottom;

		/// <summary>
		/// Constructor for the GroupSettingsResolved object.
		/// </summary>
		/// <param name="pane"><b>DockableGroupPane</b> that the object will use to resolve its settings.</param>
		public GroupSettingsResolved( DockableGroupPane pane )
		{
			this.group = pane;
		}
		internal UltraDockManager Manager
		{
			get { return null != this.manager ? this.manager : null != this.group ? this.group.Manager : null; }
			set { this.manager = value; }
		}

		private bool HasGroup
		{
			get { return null != this.group && !this.group.Disposed; }
		}

		private bool HasManager
		{
			get { return null != this.Manager; }
		}

		private DockableGroupPane Group
		{
			get { return this.group; }
		}

		/// <summary>
		/// Returns the resolved <see cref="Location"/> value that indicates where the caption of a <b>GroupPane</b> is displayed.
		/// </summary>
		[Browsable(false)]
		public Location CaptionLocation 
		{
			get
			{
				if ( this.HasGroup && this.Group.GroupSettings.CaptionLocation != Location.Default )
					return this.Group.GroupSettings.CaptionLocation;
				if ( this.HasManager && this.Manager.DefaultGroupSettings.CaptionLocation != Location.Default )
					return this.Manager.DefaultGroupSettings.CaptionLocation;

				// With VC style captions, groups docked at the top or bottom
				// show their caption on the left.
				//
				if ( this.HasManager && this.Manager.IsVCStyleCaption
					&& this.HasGroup && null != this.Group.DockAreaPane )
				{
					switch ( this.Group.DockAreaPane.DockedLocation )
					{
						case DockedLocation.DockedBottom: return Location.Left;
						case DockedLocation.DockedTop: return Location.Left;
						default: return Location.Top;
					}
				}

				return Location.Top;
			}
		}

		/// <summary>
		/// Returns the <see cref="CloseButtonBehavior"/> value that indicates the action of the close button in a <b>GroupPane</b>.
		/// </summary>
		[Browsable(false)]
		public CloseButtonBehavior CloseButtonBehavior 
		{
			get
			{
				if ( this.HasGroup && CloseButtonBehavior.Default != this.Group.GroupSettings.CloseButtonBehavior )
					return this.Group.GroupSettings.CloseButtonBehavior;
				if ( this.HasManager && CloseButtonBehavior.Default != this.Manager.DefaultGroupSettings.CloseButtonBehavior )
					return this.Manager.DefaultGroupSettings.CloseButtonBehavior;
				return CloseButtonBehavior.CloseActiveTab;
			}
		}

		/// <summary>
		/// Returns the <see cref="PinButtonBehavior"/> value that indicates the action of the pin button in a <b>GroupPane</b>.
		/// </summary>
		[Browsable(false)]
		public PinButtonBehavior PinButtonBehavior 
		{
			get
			{
				if ( this.HasGroup && PinButtonBehavior.Default != this.Group.GroupSettings.PinButtonBehavior )
					return this.Group.GroupSettings.PinButtonBehavior;
				if ( this.HasManager && PinButtonBehavior.Default != this.Manager.DefaultGroupSettings.PinButtonBehavior )
					return this.Manager.DefaultGroupSettings.PinButtonBehavior;
				return PinButtonBehavior.PinTabGroup;
			}
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UIElementButtonStyle"/> value that indicates the button style for the sliding group header button.
		/// </summary>
		[Browsable( false )]
		public UIElementButtonStyle SlidingGroupButtonStyle 
		{
			get
			{
				UIElementButtonStyle buttonStyle;

                if (this.HasGroup && this.Group.GroupSettings.SlidingGroupButtonStyle != UIElementButtonStyle.Default)
                    buttonStyle = this.Group.GroupSettings.SlidingGroupButtonStyle;
                else if (this.HasManager && this.Manager.DefaultGroupSettings.SlidingGroupButtonStyle != UIElementButtonStyle.Default)
                    buttonStyle = this.Manager.DefaultGroupSettings.SlidingGroupButtonStyle;
                else if (this.HasManager && this.Manager.WindowStyleResolved == WindowStyle.Office2007)
                    buttonStyle = UIElementButtonStyle.Office2007IconButton;
                else
                    buttonStyle = UIElementButtonStyle.Default;


				if (this.HasGroup && this.HasManager)
				{
					return StyleUtils.CalculateButtonStyle(
						this.group,
						this.group.UIRoleChildSlidingGroupHeader,
						this.SlidingGroupOrientation == DefaultableOrientation.Vertical 
							? StyleUtils.CachedProperty.ButtonAppearanceSlidingGroupHeaderVertButton
							: StyleUtils.CachedProperty.ButtonAppearanceSlidingGroupHeaderHorzButton,
                        buttonStyle,
						SlidingGroupButtonStyleDefault);
				}
				else
				{
                    if (buttonStyle == UIElementButtonStyle.Default)
						return SlidingGroupButtonStyleDefault;

					return buttonStyle;
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="DefaultableOrientation"/> value that indicates the orientation of the sliding <b>GroupPane</b>.
		/// </summary>
		[Browsable( false )]
		public DefaultableOrientation SlidingGroupOrientation 
		{
			get
			{
				if ( this.HasGroup && DefaultableOrientation.Default != this.Group.GroupSettings.SlidingGroupOrientation )
					return this.Group.GroupSettings.SlidingGroupOrientation;
				if ( this.HasManager && DefaultableOrientation.Default != this.Manager.DefaultGroupSettings.SlidingGroupOrientation )
					return this.Manager.DefaultGroupSettings.SlidingGroupOrientation;

				if ( this.HasGroup && null != this.Group.DockAreaPane )
				{
					switch ( this.Group.DockAreaPane.DockedLocation )
					{
						case DockedLocation.DockedBottom:	return DefaultableOrientation.Vertical;
						case DockedLocation.DockedTop:		return DefaultableOrientation.Vertical;
						case DockedLocation.DockedLeft:		return DefaultableOrientation.Horizontal;
						case DockedLocation.DockedRight:	return DefaultableOrientation.Horizontal;
					}
				}

				return DefaultableOrientation.Horizontal;
			}
		}

		/// <summary>
		/// Returns the <see cref="Location"/> value that indicates the location of tabs within the <b>GroupPane</b>.
		/// </summary>
		[Browsable(false)]
		public Location TabLocation 
		{
			get
			{
				if ( this.HasGroup && Location.Default != this.Group.GroupSettings.TabLocation )
					return this.Group.GroupSettings.TabLocation; 
				if ( this.HasManager && Location.Default != this.Manager.DefaultGroupSettings.TabLocation )
					return this.Manager.DefaultGroupSettings.TabLocation; 

				switch ( this.CaptionLocation )
				{
					case Location.Top:		return Location.Bottom;
					case Location.Bottom:	return Location.Top;
					case Location.Right:	return Location.Left;
					case Location.Left:		return Location.Right;
				}

				return Location.Bottom;
			}
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinTabs.TabSizing"/> value that indicates tab header appearance.
		/// </summary>
		[Browsable( false )]
		public TabSizing TabSizing 
		{
			get
			{
				if ( this.HasGroup
					&& TabSizing.Default != this.Group.GroupSettings.TabSizing )
					return this.Group.GroupSettings.TabSizing;

				if ( this.HasManager
					&& TabSizing.Default != this.Manager.DefaultGroupSettings.TabSizing )
					return this.Manager.DefaultGroupSettings.TabSizing;

				return TabSizing.Fixed;
			}
		}

		internal bool IsVerticalTab
		{
			get
			{
				Location tabLocation = this.TabLocation;
				return tabLocation == Location.Left || tabLocation == Location.Right;
			}
		}

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinTabs.TabStyle"/> value that indicates the style of the tabs.
		/// </summary>
		[Browsable( false )]
		public TabStyle TabStyle 
		{ 
			get
			{
				object resolvedTabStyleObj;

				if ( StyleUtils.GetCachedPropertyVal( this.group, 
					StyleUtils.PaneCachedProperty.TabStyle,
					out resolvedTabStyleObj ) )
					return (TabStyle)resolvedTabStyleObj;

				UltraDockManager mgr = this.group.Manager;

				TabStyle tabStyle;

				if ( this.HasGroup
					&& TabStyle.Default != this.Group.GroupSettings.TabStyle )
					tabStyle = this.Group.GroupSettings.TabStyle;
				else if ( null != mgr && TabStyle.Default != mgr.DefaultGroupSettings.TabStyle )
					tabStyle = mgr.DefaultGroupSettings.TabStyle;
				else
					tabStyle = TabStyle.Default;

				TabStyle defaultStyle;
				WindowStyle style = null != mgr ? mgr.WindowStyleResolved : WindowStyle.Default;
				if (style == WindowStyle.VC6)
					defaultStyle = TabStyle.MultiTab;
				else if (style == WindowStyle.VisualStudio2005)
					defaultStyle = TabStyle.VisualStudio2005;
				else if (style == WindowStyle.Office2007)
					defaultStyle = TabStyle.Office2007Ribbon;
                else if (style == WindowStyle.VisualStudio2008)
				{
					if (this.Manager.ThemesActive == true)
						defaultStyle = TabStyle.MultiTab;
					else
						defaultStyle = TabStyle.VisualStudio2008;
				}
				else
					defaultStyle = TabStyle.InfragisticsTab;

				return (TabStyle)StyleUtils.CachePropertyValue( this.group, 
					StyleUtils.PaneCachedProperty.TabStyle,
					StyleUtils.CustomProperty.GroupPaneTabStyle,
					tabStyle,
					TabStyle.Default,
					defaultStyle );
			}
		}

		/// <summary>
		/// Returns the <see cref="CloseButtonLocation"/> value that indicates the position of the close button calculated in order of highest priority.
		/// </summary>
		[Browsable( false )]
		public CloseButtonLocation CloseButtonLocation 
		{
			get
			{
				if ( this.HasGroup
					&& CloseButtonLocation.Default != this.Group.GroupSettings.CloseButtonLocation )
					return this.Group.GroupSettings.CloseButtonLocation;
				if ( this.HasManager
					&& CloseButtonLocation.Default != this.Manager.DefaultGroupSettings.CloseButtonLocation )
					return this.Manager.DefaultGroupSettings.CloseButtonLocation;

				return Infragistics.Win.UltraWinDock.CloseButtonLocation.Caption;
			}
		}

		internal void ResolveTabAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			StyleUtils.Role role = StyleUtils.Role.GroupPaneTabAreaHorzTop;
			switch (this.TabLocation)
			{
				case Location.Default:
				case Location.Top:
					role = StyleUtils.Role.GroupPaneTabAreaHorzTop;
					break;
				case Location.Bottom:
					role = StyleUtils.Role.GroupPaneTabAreaHorzBottom;
					break;
				case Location.Left:
					role = StyleUtils.Role.GroupPaneTabAreaVertLeft;
					break;
				case Location.Right:
					role = StyleUtils.Role.GroupPaneTabAreaVertRight;
					break;
			}

			ResolutionOrderInfo resolutionOrder;
			UIRole uiRole = StyleUtils.GetRole(this.Manager, role, out resolutionOrder);

			// Style
			//
			if (resolutionOrder.UseStyleBefore)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// Control
			//
			if (resolutionOrder.UseControlInfo)
			{
				// Control API
				//
				if ( this.HasGroup
					&& this.Group.GroupSettings.HasTabAreaAppearance )
					this.Group.GroupSettings.TabAreaAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.HasManager
					&& this.Manager.DefaultGroupSettings.HasTabAreaAppearance )
					this.Manager.DefaultGroupSettings.TabAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}

			// Style
			//
			if (resolutionOrder.UseStyleAfter)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// Fallback to Hardcoded defaults
			//

			WindowStyle windowStyle = this.HasManager ? this.Manager.WindowStyleResolved : WindowStyle.Default;

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) &&
				AppearancePropFlags.BorderColor3DBase == ( AppearancePropFlags.BorderColor3DBase & requestedProps ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
				&& AppearancePropFlags.BackColor == (AppearancePropFlags.BackColor & requestedProps) )
			{
				Color backColor = SystemColors.Control;

				if ( this.HasGroup )
				{
					switch ( this.Group.GroupSettingsResolved.TabStyle )
					{
						case TabStyle.InfragisticsTab:
						case TabStyle.VisualStudio2008:
						{
							float hue = backColor.GetHue( );
							float saturation = backColor.GetSaturation( );
							float luminosity = backColor.GetBrightness( );

							luminosity = Math.Min( luminosity * 1.0627451f, 1.0f );

							backColor = XPItemColor.ColorFromHLS( hue, luminosity, saturation );

							break;
						}
					}
				}

				if ( windowStyle == WindowStyle.VisualStudio2005 )
				{
					backColor = VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientDark;
				}
				else if ( windowStyle == WindowStyle.VisualStudio2008 )
				{
					backColor = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientLight;
				}
				else if ( windowStyle == WindowStyle.Office2007 )
				{
					backColor = Office2007ColorTable.Colors.TabHeaderAreaBackColor;
				}

				appearance.BackColor = backColor;

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( windowStyle == WindowStyle.VisualStudio2005 )
			{
				if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 )
					&& AppearancePropFlags.BackColor2 == (AppearancePropFlags.BackColor2 & requestedProps) )
				{

					appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientLight;

					requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
				}

				if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) 
					&& AppearancePropFlags.BackGradientStyle == ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
				{
					appearance.BackGradientStyle = GradientStyle.GlassBottomUp;

					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}
			}
            else if ( windowStyle == WindowStyle.VisualStudio2008 )
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)
                    && AppearancePropFlags.BackColor2 == (AppearancePropFlags.BackColor2 & requestedProps))
                {

                    appearance.BackColor2 = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientDark;

                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
                }

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle)
                    && AppearancePropFlags.BackGradientStyle == (AppearancePropFlags.BackGradientStyle & requestedProps))
                {
                    appearance.BackGradientStyle = GradientStyle.GlassBottomUp;

                    requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
                }

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment)
                    && ((AppearancePropFlags.BackGradientAlignment & requestedProps) != 0))
                {
                    appearance.BackGradientAlignment = GradientAlignment.Element;

                    requestedProps = requestedProps & ~AppearancePropFlags.BackGradientAlignment;
                }
            }
		}
	}
}
