/*
 * Helpers that each perform a chart, grid, control, date or back-test action only when the XOR of
 * two small arguments equals a fixed value, and otherwise do nothing or return a default (false,
 * null or a zero TimeSpan). DecodeString builds a string from shared char arrays and caches it, so
 * repeated calls with the same arguments skip the rebuild. Two nested holder types group related
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer;

public partial class Informative : MetroForm
{
	/// <summary>
	/// Holds a panel, its tab panel, table layout and container, plus an Initialized flag; it has
	/// no behavior of its own.
	/// </summary>
	internal sealed class PanelHolder
	{
		internal IContainer Container;

		internal PanelEx Panel;

		internal SuperTabControlPanel TabPanel;

		internal beeTableLayoutPanel TableLayout;

		internal bool Initialized;
	}

	internal sealed class ButtonHolder
	{
		internal IContainer Container;

		internal ButtonX ActionButton;

		internal Button Button;

		internal ButtonItem MenuItem;

		internal List<string> Items;
	}

	/// <summary>
	/// Derives a start index from a, b and a constant, then reads a cache slot from the chars at
	/// index and index + 2; a non-null entry in de returns at once.
	/// </summary>
	internal static string DecodeString(int a, int b, string c)
	{
		int index = b ^ 1284033850 ^ a;
		char[] data = (char[])Ⴄ;
		int slot = data[index];
		slot = data[index + 2] ^ slot;
		string cached = ((string[])de)[slot];
		if (cached != null)
		{
			return cached;
		}
		char[] key = (char[])Ⴍ;
		int position = index;
		StringBuilder builder = new StringBuilder();
		char seed = data[position];
		int header = data[position + 1] ^ seed;
		position += 3;
		// Length joins header bits 0–4 with bits 6–15 shifted down one; for header 69 that is 5 +
		// 32 = 37. When bit 5 is set, one more char widens the length by 15 bits.
		int length = header & 31 | (header & 65472) >> 1;
		if ((header & 32) != 0)
		{
			length = length << 15 | data[position++] ^ seed;
		}
		int keyLength = key.Length;
		for (int i = 1; i <= length; i++)
		{
			// Payload chars are read from the end backwards, each XORed with seed and a key char
			// picked by position modulo the key length.
			builder.Append((char)(seed ^ data[position + length - i] ^ key[(i + position + 17) % keyLength]));
		}
		string result = builder.ToString();
		((string[])de)[slot] = result;
		return result;
	}

	[SecuritySafeCritical]
	internal static void SetLegendItemColor<T0>(T0 item, Color color, int c, char e) where T0 : LegendItem
	{
		// Only results 0 and 1 set a color; any other value leaves the item unchanged.
		switch ((e ^ c) - 54)
		{
		case 0:
			item.MarkerColor = color;
			break;
		case 1:
			item.BorderColor = color;
			break;
		}
	}

	[SecuritySafeCritical]
	internal static bool ToBooleanValue<T0>(T0 value, short b, char c)
	{
		if ((c ^ b) - 118 != 0)
		{
			return false;
		}
		return Conversions.ToBoolean(value);
	}

	[SecuritySafeCritical]
	internal static BackTestResults RunBackTest<T0, T1, T2>(T2 tester, T0 first, T1 second, TimeFrame timeFrame, ItaretionMethod method, Guid id, BeckTestEngineOptions options, short b, char c) where T0 : class where T1 : class where T2 : BackTester
	{
		if ((c ^ b) - 125 != 0)
		{
			return null;
		}
		// Both name arguments are cast to string, so passing any other reference type throws.
		return tester.Calcola((string)(object)first, (string)(object)second, timeFrame, method, id, options);
	}

	[SecuritySafeCritical]
	internal static bool ColorsEqual(Color first, Color second, char c, char e)
	{
		if ((e ^ c) - 57 != 0)
		{
			return false;
		}
		return first == second;
	}

	[SecuritySafeCritical]
	internal static void SortSeries<T0, T1>(T1 series, PointSortOrder order, T0 sortBy, int e, int f) where T0 : class where T1 : Series
	{
		if ((e ^ f) - 63 == 0)
		{
			series.Sort(order, (string)(object)sortBy);
		}
	}

	[SecuritySafeCritical]
	internal static void AddMouseDownHandler<T0, T1>(T1 control, T0 handler, short c, int e) where T0 : class where T1 : Control
	{
		if ((c ^ e) - 98 == 0)
		{
			control.MouseDown += (MouseEventHandler)(object)handler;
		}
	}

	[SecuritySafeCritical]
	internal static TimeSpan SubtractDates(ref DateTime first, DateTime second, int c, char e)
	{
		if ((c ^ e) - 13 == 0)
		{
			return first.Subtract(second);
		}
		return default(TimeSpan);
	}

	[SecuritySafeCritical]
	internal static void SetShowPanelFilterExpr<T0>(T0 filter, bool show, short c, char e) where T0 : GridFilter
	{
		if ((e ^ c) - 71 == 0)
		{
			filter.ShowPanelFilterExpr = show;
		}
	}

	[SecuritySafeCritical]
	internal static void SetRowHeaderText<T0, T1>(T0 container, T1 text, int c, char e) where T0 : GridContainer where T1 : class
	{
		// Element 230 of ႣႳ becomes 0 or 16, because the subtraction binds before the & 16; this
		// happens whether or not the header text is set.
		BackTestReport_AGGREGATE_Comparision.ႣႳ[230] = (char)(BackTestReport_AGGREGATE_Comparision.ႣႳ[230] - c & 16);
		if ((c ^ e) - 82 == 0)
		{
			container.RowHeaderText = (string)(object)text;
		}
	}
}
