using System.Collections;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
	public partial class BackTestReport_AGGREGATE_Weekly : BackTestReportBase_Aggregate
	{
		// Metodi

		[SecuritySafeCritical]
		internal static void SetPropertyGridHelpType<T>(T grid, ePropertyGridHelpType helpType, char check, int key) where T : AdvPropertyGrid
		{
			grid.HelpType = helpType;
		}

		internal static string GetString(int key, Assembly assembly, byte flag, int seed)
		{
			int offset = seed ^ 1061735897 ^ key;
			char[] data = (char[])ႣႷ;
			int index = data[offset + 2] ^ data[offset];
			string cached = ((string[])ႣႤ)[index];
			if (cached != null)
			{
				return cached;
			}
			char[] table = (char[])ႣႥ;
			int position = offset;
			StringBuilder builder = new StringBuilder();
			char mask = data[position];
			int header = data[position + 1] ^ mask;
			position += 3;
			int length = (header & 31) | ((header & 65472) >> 1);
			if ((header & 32) != 0)
			{
				length = length << 15 | data[position++] ^ mask;
			}
			for (int i = 1; i <= length; i++)
			{
				builder.Append((char)(mask ^ data[position + length - i] ^ table[(i + position + 17) % table.Length]));
			}
			string result = builder.ToString();
			((string[])ႣႤ)[index] = result;
			return result;
		}

		[SecuritySafeCritical]
		internal static void UpdateControl<T>(T control, short key, char check) where T : Control
		{
			control.Update();
		}

		[SecuritySafeCritical]
		internal static void SetPaletteBlendStyle<T>(T palette, Nevron.UI.BlendStyle blendStyle, char check, short key) where T : Nevron.UI.WinForm.Controls.NPalette
		{
			palette.BlendStyle = blendStyle;
		}

		[SecuritySafeCritical]
		internal static void SetDisplayMoreColors<T>(T picker, bool displayMoreColors, char check, short key) where T : ColorPickerDropDown
		{
			picker.DisplayMoreColors = displayMoreColors;
		}

		[SecuritySafeCritical]
		internal static double GetProfictFactor<T>(T analysis, int key, short check) where T : DailyAnalysisMarketToMarket
		{
			return analysis.ProfictFactor;
		}

		[SecuritySafeCritical]
		internal static GridContainer GetGridRow<T>(T args, short key, char check) where T : GridRowEventArgs
		{
			return (GridContainer)args.GridRow;
		}

		[SecuritySafeCritical]
		internal static void SetColumnCount<T>(T panel, int columnCount, char check, short key) where T : TableLayoutPanel
		{
			panel.ColumnCount = columnCount;
		}

		[SecuritySafeCritical]
		internal static bool HashtableContainsKey<T, TU>(T table, TU key, int check, int seed) where T : Hashtable
		{
			return table.ContainsKey(key);
		}

		[SecuritySafeCritical]
		internal static System.Drawing.Font GetItemFont<T>(T item, int key, short check) where T : ToolStripItem
		{
			return item.Font;
		}

		[SecuritySafeCritical]
		internal static object GetPropertyValue<T, TU>(T property, TU target, object[] index, int key, char check) where T : PropertyInfo
		{
			return property.GetValue(target, index);
		}

		[SecuritySafeCritical]
		internal static SuperTabColorTable GetTabStripColor<T>(T tabControl, int key, int check) where T : SuperTabControl
		{
			return tabControl.TabStripColor;
		}

		[SecuritySafeCritical]
		internal static void SetBackgroundImage<T, TI>(T control, TI image, int key, int check) where T : Control where TI : System.Drawing.Image
		{
			control.BackgroundImage = image;
		}
	}
}
