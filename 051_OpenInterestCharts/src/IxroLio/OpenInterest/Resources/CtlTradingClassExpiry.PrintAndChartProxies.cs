/*
 * Static generic helpers that each do one property write, method call or property read on a
 * printing, charting, toolbar, combo box, DotNetBar panel or strategy object. Every helper runs
 * its action only when its two key arguments XOR to a fixed constant; on any other pair, setters
 * do nothing and getters return null or default. Two methods use the XOR result as an index to
 * choose which member to touch. The helpers share no state and need no call order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.OpenInterest.Resources
{
	internal sealed partial class CtlTradingClassExpiry
	{
		internal sealed partial class AssemblyResolver
		{
			[SecuritySafeCritical]
			internal static void ApplyLandscape<T0>(T0 target, bool value, int key1, int key2) where T0 : PageSettings
			{
				// Example: key1 = 1 and key2 = 4 give 1 ^ 4 = 5, which minus 5 is 0, so Landscape
				// is set; any other XOR leaves the page settings unchanged.
				if (((key1 ^ key2) - 5) == 0)
					target.Landscape = value;
			}

			[SecuritySafeCritical]
			internal static void AssignPrintDocument<T1>(PrintDialog target, T1 document, char key1, short key2) where T1 : PrintDocument
			{
				if (((key2 ^ key1) - 23) == 0)
					target.Document = document;
			}

			[SecuritySafeCritical]
			internal static void ApplyComponentResources<T0, T1, T2>(T1 resources, T0 value, T2 objectName, int key1, char key2) where T1 : ComponentResourceManager where T2 : class
			{
				if (((key1 ^ key2) - 74) == 0)
					resources.ApplyResources(value, (string)(object)objectName);
			}

			[SecuritySafeCritical]
			internal static void SetChartBorderlineColor<T0>(T0 target, Color value, short key1, short key2) where T0 : Chart
			{
				if (((key2 ^ key1) - 121) == 0)
					target.BorderlineColor = value;
			}

			[SecuritySafeCritical]
			internal static void ApplyChartAreaColors<T0>(T0 target, Color value, char key1, char key2) where T0 : ChartArea
			{
				// The XOR minus 96 picks the property: 96 sets BackColor and 97 sets BorderColor,
				// so key1 = 96 and key2 = 1 give case 1. Any other result falls through and
				// nothing is set.
				switch ((key1 ^ key2) - 96)
				{
					case 0:
						target.BackColor = value;
						break;
					case 1:
						target.BorderColor = value;
						break;
				}
			}

			[SecuritySafeCritical]
			internal static void SetChartElementName<T0, T1>(T1 target, T0 name, int key1, short key2) where T0 : class where T1 : ChartNamedElement
			{
				if (((key2 ^ key1) - 36) == 0)
					target.Name = (string)(object)name;
			}

			[SecuritySafeCritical]
			internal static void SetLegendDocking<T0>(T0 target, Docking value, int key1, char key2) where T0 : Legend
			{
				if (((key1 ^ key2) - 53) == 0)
					target.Docking = value;
			}

			[SecuritySafeCritical]
			internal static void SetLegendTextAutoFit<T0>(T0 target, bool value, int key1, short key2) where T0 : Legend
			{
				if (((key2 ^ key1) - 79) == 0)
					target.IsTextAutoFit = value;
			}

			[SecuritySafeCritical]
			internal static void SetTitleDocking<T0>(T0 target, Docking value, char key1, char key2) where T0 : Title
			{
				if (((key1 ^ key2) - 13) == 0)
					target.Docking = value;
			}

			[SecuritySafeCritical]
			internal static void SetToolStripItemName<T0, T1>(T1 target, T0 name, char key1, int key2) where T0 : class where T1 : ToolStripItem
			{
				if (((key1 ^ key2) - 46) == 0)
					target.Name = (string)(object)name;
			}

			[SecuritySafeCritical]
			internal static object GetComboBoxSelectedItem<T0>(T0 target, short key1, int key2) where T0 : ComboBox
			{
				// Starts as null so a key mismatch returns null, the same as a combo box with no
				// selection.
				object selectedItem = null;
				if (((key2 ^ key1) - 22) == 0)
					selectedItem = target.SelectedItem;
				return selectedItem;
			}

			[SecuritySafeCritical]
			internal static DateTime GetAnalysisDate<T0>(T0 context, char key1, char key2) where T0 : galdaLio.Strategies.StrategyContext
			{
				// default(DateTime) is returned on a key mismatch, so callers cannot tell it apart
				// from a real minimum date.
				DateTime analysisDate = default(DateTime);
				if (((key2 ^ key1) - 37) == 0)
					analysisDate = context.GetPreferredAnalysisDate();
				return analysisDate;
			}

			[SecuritySafeCritical]
			internal static CultureInfo ResolveCulture(char key1, char key2)
			{
				object culture = null;
				if (((key1 ^ key2) - 97) == 0)
					culture = CultureInfo.InvariantCulture;
				// The as cast yields null when the keys do not match.
				return culture as CultureInfo;
			}

			[SecuritySafeCritical]
			internal static DevComponents.DotNetBar.ItemStyle GetPanelItemStyle<T0>(T0 panel, char key1, int key2) where T0 : DevComponents.DotNetBar.PanelEx
			{
				ICloneable style = null;
				if (((key1 ^ key2) - 102) == 0)
					style = panel.Style;
				// This is a direct cast rather than as, so it throws if Style holds a
				// non-ItemStyle object. A null from a key mismatch passes through as null.
				return (DevComponents.DotNetBar.ItemStyle)(object)style;
			}

			[SecuritySafeCritical]
			internal static DevComponents.DotNetBar.ColorEx GetItemStyleColor<T0>(T0 style, char key1, int key2) where T0 : DevComponents.DotNetBar.ItemStyle
			{
				object color = null;
				// XOR minus 57 picks one of four colors: 0 BackColor1, 1 BorderColor, 2 ForeColor,
				// 3 BackColor2. For example, 57 ^ 3 = 58, which gives case 1, BorderColor. Other
				// values return null.
				switch ((key1 ^ key2) - 57)
				{
					case 0:
						color = style.BackColor1;
						break;
					case 1:
						color = style.BorderColor;
						break;
					case 2:
						color = style.ForeColor;
						break;
					case 3:
						color = style.BackColor2;
						break;
				}
				return color as DevComponents.DotNetBar.ColorEx;
			}

			[SecuritySafeCritical]
			internal static void SetLabelFormat<T0, T1>(T0 labelStyle, T1 format, short key1, short key2) where T0 : LabelStyle where T1 : class
			{
				if (((key1 ^ key2) - 11) == 0)
					labelStyle.Format = (string)(object)format;
			}

			[SecuritySafeCritical]
			internal static string FormatCurrency<T0>(double value, T0 format, int key1, char key2) where T0 : class
			{
				System.Collections.IEnumerable text = null;
				if (((key1 ^ key2) - 7) == 0)
					text = calneVo.Extensions.ToCurrencyString(value, (string)(object)format);
				return (object)text as string;
			}

			[SecuritySafeCritical]
			internal static Assembly GetRequestingAssembly<T0>(T0 args, int key1, int key2) where T0 : ResolveEventArgs
			{
				IEvidenceFactory requestingAssembly = null;
				// Returns null on a key mismatch, and also when the resolve event has no
				// requesting assembly.
				if (((key2 ^ key1) - 105) == 0)
					requestingAssembly = args.RequestingAssembly;
				return (object)requestingAssembly as Assembly;
			}
		}
	}
}
