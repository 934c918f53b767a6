// Stand-in for Infragistics.Win (the maker's library, not available here): only the members UltraWinDock calls, each doing its real work plainly.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>Base of components that manage controls and raise property changes.</summary>
	public abstract class UltraComponentControlManagerBase : System.ComponentModel.Component
	{
		private AppStyling.ComponentRole componentRole;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			this.PropertyChanged?.Invoke( this, e );
		}

		protected abstract AppStyling.ComponentRole CreateComponentRole();

		public AppStyling.ComponentRole ComponentRole
		{
			get { return this.componentRole ?? ( this.componentRole = this.CreateComponentRole() ); }
		}
	}

	/// <summary>Arguments of a property change.</summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		public PropertyChangedEventArgs( PropChangeInfo changeInfo )
		{
			this.ChangeInfo = changeInfo;
		}

		public PropChangeInfo ChangeInfo { get; }
	}

	/// <summary>Handles a property change.</summary>
	public delegate void PropertyChangedEventHandler( object sender, PropertyChangedEventArgs e );

	/// <summary>A boolean that may be left to a default.</summary>
	public enum DefaultableBoolean { Default, True, False }
	/// <summary>An orientation that may be left to a default.</summary>
	public enum DefaultableOrientation { Default, Horizontal, Vertical }
	/// <summary>Border style of an element.</summary>
	public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised }
	/// <summary>Button style of an element.</summary>
	public enum UIElementButtonStyle { Default, Button, Flat, OfficeXPToolbarButton, Office2007IconButton }
	/// <summary>When images are scaled.</summary>
	public enum ScaleImage { Never, OnlyWhenNeeded, Always }
	/// <summary>Speed of an animation.</summary>
	public enum AnimationSpeed { StandardSpeed, Fast, Slow }
	/// <summary>Style of a background gradient.</summary>
	public enum GradientStyle { Default, None, Vertical, Horizontal, GlassBottomUp }
	/// <summary>What a gradient is aligned to.</summary>
	public enum GradientAlignment { Default, Element, Client, Form }

	/// <summary>Appearance properties.</summary>
	[Flags]
	public enum AppearancePropFlags { BackColor = 1, BackColor2 = 2, BackGradientStyle = 4, BackGradientAlignment = 8, BorderColor3DBase = 16, ForeColor = 32, FontBold = 64, AllRender = 127 }

	/// <summary>A set of appearance properties, each marked when set.</summary>
	public struct AppearanceData
	{
		private AppearancePropFlags setProps;
		private Color backColor, backColor2, borderColor3DBase, foreColor;
		private GradientStyle backGradientStyle;
		private GradientAlignment backGradientAlignment;
		private DefaultableBoolean fontBold;

		public Color BackColor { get { return this.backColor; } set { this.backColor = value; this.setProps |= AppearancePropFlags.BackColor; } }
		public Color BackColor2 { get { return this.backColor2; } set { this.backColor2 = value; this.setProps |= AppearancePropFlags.BackColor2; } }
		public Color BorderColor3DBase { get { return this.borderColor3DBase; } set { this.borderColor3DBase = value; this.setProps |= AppearancePropFlags.BorderColor3DBase; } }
		public Color ForeColor { get { return this.foreColor; } set { this.foreColor = value; this.setProps |= AppearancePropFlags.ForeColor; } }
		public GradientStyle BackGradientStyle { get { return this.backGradientStyle; } set { this.backGradientStyle = value; this.setProps |= AppearancePropFlags.BackGradientStyle; } }
		public GradientAlignment BackGradientAlignment { get { return this.backGradientAlignment; } set { this.backGradientAlignment = value; this.setProps |= AppearancePropFlags.BackGradientAlignment; } }
		public DefaultableBoolean FontBold { get { return this.fontBold; } set { this.fontBold = value; this.setProps |= AppearancePropFlags.FontBold; } }

		public bool HasPropertyBeenSet( AppearancePropFlags props )
		{
			return 0 != ( this.setProps & props );
		}

		internal AppearancePropFlags SetProps { get { return this.setProps; } }
	}

	/// <summary>An appearance whose set properties merge into AppearanceData.</summary>
	public class Appearance
	{
		private AppearanceData data;

		public Color BackColor { get { return this.data.BackColor; } set { this.data.BackColor = value; } }
		public Color BackColor2 { get { return this.data.BackColor2; } set { this.data.BackColor2 = value; } }
		public Color BorderColor3DBase { get { return this.data.BorderColor3DBase; } set { this.data.BorderColor3DBase = value; } }
		public Color ForeColor { get { return this.data.ForeColor; } set { this.data.ForeColor = value; } }
		public GradientStyle BackGradientStyle { get { return this.data.BackGradientStyle; } set { this.data.BackGradientStyle = value; } }
		public GradientAlignment BackGradientAlignment { get { return this.data.BackGradientAlignment; } set { this.data.BackGradientAlignment = value; } }
		public DefaultableBoolean FontBold { get { return this.data.FontBold; } set { this.data.FontBold = value; } }

		public void MergeData( ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags take = this.data.SetProps & requestedProps & ~data.SetProps;
			if ( 0 != ( take & AppearancePropFlags.BackColor ) ) data.BackColor = this.data.BackColor;
			if ( 0 != ( take & AppearancePropFlags.BackColor2 ) ) data.BackColor2 = this.data.BackColor2;
			if ( 0 != ( take & AppearancePropFlags.BackGradientStyle ) ) data.BackGradientStyle = this.data.BackGradientStyle;
			if ( 0 != ( take & AppearancePropFlags.BackGradientAlignment ) ) data.BackGradientAlignment = this.data.BackGradientAlignment;
			if ( 0 != ( take & AppearancePropFlags.BorderColor3DBase ) ) data.BorderColor3DBase = this.data.BorderColor3DBase;
			if ( 0 != ( take & AppearancePropFlags.ForeColor ) ) data.ForeColor = this.data.ForeColor;
			if ( 0 != ( take & AppearancePropFlags.FontBold ) ) data.FontBold = this.data.FontBold;
			requestedProps &= ~take;
		}
	}

	/// <summary>A collection of appearances (field type only).</summary>
	public class AppearancesCollection { }
	/// <summary>Holds an appearance (field type only).</summary>
	public class AppearanceHolder { }
	/// <summary>A tool tip (field type only).</summary>
	public class ToolTip { }
	/// <summary>Manages a control's parent (field type only).</summary>
	public class ControlParentManager { }

	/// <summary>A control drawn through a UIElement tree.</summary>
	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}

	/// <summary>Provides an image list.</summary>
	public interface IImageListProvider
	{
		ImageList ImageList { get; }
	}

	/// <summary>General helpers.</summary>
	public static class Utilities
	{
		public static bool CanAssert { get { return AppDomain.CurrentDomain.IsFullyTrusted; } }

		public static Font CreateLargestFont( AppearanceData[] appearances, Font baseFont, TextFormatFlags flags )
		{
			FontStyle bestStyle = baseFont.Style;
			int bestHeight = TextRenderer.MeasureText( "Wg", baseFont, Size.Empty, flags ).Height;
			foreach ( AppearanceData appearance in appearances ?? new AppearanceData[ 0 ] )
			{
				if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) || DefaultableBoolean.Default == appearance.FontBold )
					continue;
				FontStyle style = DefaultableBoolean.True == appearance.FontBold ? baseFont.Style | FontStyle.Bold : baseFont.Style & ~FontStyle.Bold;
				using ( Font font = new Font( baseFont, style ) )
				{
					int height = TextRenderer.MeasureText( "Wg", font, Size.Empty, flags ).Height;
					if ( height > bestHeight )
					{
						bestHeight = height;
						bestStyle = style;
					}
				}
			}
			return new Font( baseFont, bestStyle );
		}
	}

	/// <summary>Drawing helpers.</summary>
	public static class DrawUtility
	{
		public static TextFormatFlags GetGdiDrawStringFlags( object component )
		{
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
			Control control = component as Control;
			return null != control && RightToLeft.Yes == control.RightToLeft ? flags | TextFormatFlags.RightToLeft : flags;
		}
	}

	/// <summary>Colour helpers.</summary>
	public static class XPItemColor
	{
		public static Color ColorFromHLS( float hue, float luminosity, float saturation )
		{
			float h = ( hue % 360f + 360f ) % 360f / 360f;
			float q = luminosity < 0.5f ? luminosity * ( 1 + saturation ) : luminosity + saturation - luminosity * saturation;
			float p = 2 * luminosity - q;
			return Color.FromArgb( Channel( p, q, h + 1f / 3 ), Channel( p, q, h ), Channel( p, q, h - 1f / 3 ) );
		}

		private static int Channel( float p, float q, float t )
		{
			t = t < 0 ? t + 1 : t > 1 ? t - 1 : t;
			float v = t < 1f / 6 ? p + ( q - p ) * 6 * t : t < 0.5f ? q : t < 2f / 3 ? p + ( q - p ) * ( 2f / 3 - t ) * 6 : p;
			return Math.Max( 0, Math.Min( 255, (int)Math.Round( v * 255 ) ) );
		}
	}

	/// <summary>Office 2007 colour schemes.</summary>
	public enum Office2007ColorScheme { Blue, Silver, Black }

	/// <summary>Office 2007 theme colours of the current scheme.</summary>
	public class Office2007ColorTable
	{
		private static Office2007ColorScheme colorScheme;

		public static event EventHandler ColorSchemeChanged;

		public static Office2007ColorScheme ColorScheme
		{
			get { return colorScheme; }
			set
			{
				if ( value == colorScheme )
					return;
				colorScheme = value;
				ColorSchemeChanged?.Invoke( null, EventArgs.Empty );
			}
		}

		public static Office2007ColorTable Colors { get; } = new Office2007ColorTable();

		public Color TabHeaderAreaBackColor
		{
			get { return Office2007ColorScheme.Black == colorScheme ? Color.FromArgb( 83, 83, 83 ) : Office2007ColorScheme.Silver == colorScheme ? Color.FromArgb( 208, 212, 221 ) : Color.FromArgb( 191, 219, 255 ); }
		}
	}

	/// <summary>Visual Studio 2005 theme colours.</summary>
	public class VisualStudio2005ColorTable
	{
		public static VisualStudio2005ColorTable Colors { get; } = new VisualStudio2005ColorTable();
		public Color DockManagerTabAreaGradientDark { get { return Color.FromArgb( 229, 229, 215 ); } }
		public Color DockManagerTabAreaGradientLight { get { return Color.FromArgb( 243, 241, 230 ); } }
	}

	/// <summary>Visual Studio 2008 theme colours.</summary>
	public class VisualStudio2008ColorTable
	{
		public static VisualStudio2008ColorTable Colors { get; } = new VisualStudio2008ColorTable();
		public Color DockManagerTabAreaGradientDark { get { return Color.FromArgb( 41, 57, 85 ); } }
		public Color DockManagerTabAreaGradientLight { get { return Color.FromArgb( 77, 96, 130 ); } }
	}

	/// <summary>Win32 constants.</summary>
	public class WinApi
	{
		/// <summary>Window messages.</summary>
		public enum WM { GETMINMAXINFO = 0x24, NCRBUTTONUP = 0xA5 }
		/// <summary>GetWindowLong indexes.</summary>
		public enum GWL { _STYLE = -16, _EXSTYLE = -20 }
	}

	/// <summary>Window styles and frames computed from the form itself (no user32 on this OS).</summary>
	public class NativeWindowMethods
	{
		private const int WS_BORDER = 0x00800000, WS_CAPTION = 0x00C00000, WS_THICKFRAME = 0x00040000, WS_SYSMENU = 0x00080000;
		private const int WS_MAXIMIZEBOX = 0x00010000, WS_MINIMIZEBOX = 0x00020000, WS_EX_TOOLWINDOW = 0x80, WS_EX_MDICHILD = 0x40;

		/// <summary>A point.</summary>
		[StructLayout( LayoutKind.Sequential )]
		public struct POINT
		{
			public int X, Y;

			public POINT( int x, int y )
			{
				this.X = x;
				this.Y = y;
			}
		}

		/// <summary>A rectangle by its edges.</summary>
		[StructLayout( LayoutKind.Sequential )]
		public struct RECT
		{
			public int Left, Top, Right, Bottom;

			public static RECT FromLTWH( int left, int top, int width, int height )
			{
				return new RECT { Left = left, Top = top, Right = left + width, Bottom = top + height };
			}
		}

		/// <summary>Sizes of a window, as in WM_GETMINMAXINFO.</summary>
		[StructLayout( LayoutKind.Sequential )]
		public struct MINMAXINFO
		{
			public POINT ptReserved, ptMaxSize, ptMaxPosition, ptMinTrackSize, ptMaxTrackSize;
		}

		public static IntPtr GetWindowLong( IntPtr hWnd, int nIndex )
		{
			Form form = Control.FromHandle( hWnd ) as Form;
			if ( null == form )
				return IntPtr.Zero;
			FormBorderStyle border = form.FormBorderStyle;
			bool tool = FormBorderStyle.FixedToolWindow == border || FormBorderStyle.SizableToolWindow == border;
			int bits = 0;
			if ( (int)WinApi.GWL._STYLE == nIndex && FormBorderStyle.None != border )
			{
				bits = WS_CAPTION;
				if ( FormBorderStyle.Sizable == border || FormBorderStyle.SizableToolWindow == border )
					bits |= WS_THICKFRAME;
				if ( form.ControlBox )
					bits |= WS_SYSMENU | ( form.MaximizeBox ? WS_MAXIMIZEBOX : 0 ) | ( form.MinimizeBox ? WS_MINIMIZEBOX : 0 );
			}
			else if ( (int)WinApi.GWL._EXSTYLE == nIndex )
				bits = ( tool ? WS_EX_TOOLWINDOW : 0 ) | ( form.IsMdiChild ? WS_EX_MDICHILD : 0 );
			return new IntPtr( bits );
		}

		public static bool AdjustWindowRectEx( ref RECT rect, int style, bool hasMenu, int exStyle )
		{
			Size border = 0 != ( style & WS_THICKFRAME ) ? SystemInformation.FrameBorderSize : 0 != ( style & WS_BORDER ) ? SystemInformation.BorderSize : Size.Empty;
			int top = border.Height + ( hasMenu ? SystemInformation.MenuHeight : 0 );
			if ( WS_CAPTION == ( style & WS_CAPTION ) )
				top += 0 != ( exStyle & WS_EX_TOOLWINDOW ) ? SystemInformation.ToolWindowCaptionHeight : SystemInformation.CaptionHeight;
			rect.Left -= border.Width;
			rect.Right += border.Width;
			rect.Top -= top;
			rect.Bottom += border.Height;
			return true;
		}
	}
}

namespace Infragistics.Win.Layout
{
	// Placeholder: UltraWinDock only names this namespace in a using directive.
	internal static class NamespacePlaceholder
	{
	}
}
