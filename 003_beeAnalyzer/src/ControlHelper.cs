/*
 * Static helpers that each wrap one DotNetBar or Visual Basic call (trimming text, reading the
 * style manager's Metro color parameters, docking a tab panel, reading a grid's default styles,
 * converting to int, reading ribbon quick-toolbar items) behind a numeric guard. Each guarded
 * method XORs its two trailing arguments, subtracts a fixed constant and makes the wrapped call
 * only when the result is zero. Otherwise it returns null, a default value or 1, or does nothing.
 * The static constructor runs an initializer before any member is first used.
 */
using System;
using System.Windows.Forms;
using beeAnalyzer;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ႷႷ
{
	[StandardModule]
	internal sealed class ControlHelper
	{
		public static string ChooseText(string text, string alternative)
		{
			// When the predicate on text holds, the alternative is returned instead; otherwise
			// text passes through unchanged.
			if (BackTestReport_Weekly.ႨႳ<object>(text, 572, '\u0274'))
			{
				return alternative;
			}
			return text;
		}

		[System.Security.SecuritySafeCritical]
		static ControlHelper()
		{
			BackTestReport_Annual.Ⴀ();
		}

		[System.Security.SecuritySafeCritical]
		internal static string TrimText<T0>(T0 value, char key, short check) where T0 : class
		{
			// With check 0, key 'i' (105) gives 0 and a full trim, while key 'j' (106) gives 1 and
			// a left-only trim; any other pair yields null.
			switch ((check ^ key) - 105)
			{
			case 0:
				return ((string)(object)value).Trim();
			case 1:
				return Strings.LTrim((string)(object)value);
			default:
				return null;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static MetroColorGeneratorParameters GetMetroColorParameters(int key, char check)
		{
			if ((key ^ check) - 53 == 0)
			{
				return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			}
			return default(MetroColorGeneratorParameters);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDock<T0>(T0 panel, DockStyle dock, short key, int check) where T0 : SuperTabControlPanel
		{
			if ((check ^ key) - 107 == 0)
			{
				panel.Dock = dock;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 grid, char key, int check) where T0 : SuperGridControl
		{
			if ((key ^ check) - 39 == 0)
			{
				return grid.DefaultVisualStyles;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static int ToInteger<T0>(T0 value, short key, short check)
		{
			if ((key ^ check) - 55 == 0)
			{
				return Conversions.ToInteger(value);
			}
			// A failed guard yields 1 rather than 0.
			return 1;
		}

		[System.Security.SecuritySafeCritical]
		internal static SubItemsCollection GetQuickToolbarItems<T0>(T0 ribbon, char key, char check) where T0 : RibbonControl
		{
			if ((key ^ check) - 62 == 0)
			{
				return ((RibbonControl)ribbon).QuickToolbarItems;
			}
			return null;
		}
	}
}
