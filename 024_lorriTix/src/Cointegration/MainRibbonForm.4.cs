/*
 * Static helpers that each make one framework call (docking a control, reading a resource, color
 * and math work, chart strip-line and cursor updates, grid text color, item tags, ribbon labels)
 * only when the two key arguments XORed together equal a fixed number. On a mismatch they either
 * do nothing or return a fixed fallback value. They share no state and need no call order.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;


namespace Cointegration
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		[SecuritySafeCritical]
		internal static void DockControl<T0>(T0 control, DockStyle dock, int key1, short key2) where T0 : Control
		{
			// Docking happens only when key1 XOR key2 equals 74: key1 0 with key2 74 passes, while
			// equal keys give 0 and leave Dock unchanged.
			if (((key2 ^ key1) - 74) == 0)
			{
				control.Dock = dock;
			}
		}

		[SecuritySafeCritical]
		internal static object GetResourceObject<T0, T1, T2>(T1 manager, T2 name, T0 culture, short key1, char key2) where T0 : CultureInfo where T1 : ResourceManager where T2 : class
		{
			if (((key1 ^ key2) - 87) == 0)
			{
				// The name argument must be a string at runtime, because the cast throws for any
				// other reference type.
				return manager.GetObject((string)(object)name, culture);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static int ColorToArgb(ref Color color, short key1, char key2)
		{
			if (((key2 ^ key1) - 101) == 0)
			{
				return color.ToArgb();
			}
			return 5;
		}

		[SecuritySafeCritical]
		internal static double MaxDouble(double first, double second, int key1, int key2)
		{
			if (((key2 ^ key1) - 35) == 0)
			{
				return Math.Max(first, second);
			}
			return 313.53712480252767;
		}

		[SecuritySafeCritical]
		internal static void SetStripLineOffset<T0>(T0 stripLine, double offset, int key1, int key2) where T0 : StripLine
		{
			if (((key1 ^ key2) - 34) == 0)
			{
				stripLine.IntervalOffset = offset;
			}
		}

		[SecuritySafeCritical]
		internal static byte GetColorComponent(ref Color color, int key1, char key2)
		{
			// Key XOR minus 34 picks the channel: 0 returns green, 1 returns blue, and any other
			// result returns 17 rather than a color byte.
			switch ((key2 ^ key1) - 34)
			{
				case 0:
					return color.G;
				case 1:
					return color.B;
				default:
					return 17;
			}
		}

		[SecuritySafeCritical]
		internal static void SetCursorPosition<T0>(T0 cursor, PointF position, bool roundToBoundary, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor
		{
			if (((key2 ^ key1) - 96) == 0)
			{
				cursor.SetCursorPixelPosition(position, roundToBoundary);
			}
		}

		[SecuritySafeCritical]
		internal static Color GetTextColor<T0>(T0 style, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
		{
			if (((key2 ^ key1) - 104) == 0)
			{
				return style.TextColor;
			}
			// When the key check fails, this returns the empty Color rather than the style's
			// color.
			return default(Color);
		}

		[SecuritySafeCritical]
		internal static double CeilingValue(double value, char key1, int key2)
		{
			if (((key1 ^ key2) - 51) == 0)
			{
				return Math.Ceiling(value);
			}
			return 0.004299741760316829;
		}

		[SecuritySafeCritical]
		internal static void SetPointY(ref PointF point, float y, char key1, char key2)
		{
			// The point is passed by ref, so the caller's PointF changes in place only when the
			// check passes.
			if (((key1 ^ key2) - 24) == 0)
			{
				point.Y = y;
			}
		}

		[SecuritySafeCritical]
		internal static object GetItemTag<T0>(T0 item, int key1, short key2) where T0 : BaseItem
		{
			if (((key2 ^ key1) - 126) == 0)
			{
				return item.Tag;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetRibbonLabels<T0, T1>(T0 localization, T1 text, char key1, short key2) where T0 : RibbonLocalization where T1 : class
		{
			// The same text goes to the customize-menu label on 0 or to the placement-checkbox
			// label on 1, and any other result sets nothing.
			switch ((key2 ^ key1) - 29)
			{
				case 0:
					localization.QatCustomizeMenuLabel = (string)(object)text;
					break;
				case 1:
					localization.QatDialogPlacementCheckbox = (string)(object)text;
					break;
			}
		}
	}
}
