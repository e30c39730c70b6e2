/*
 * Static helpers run one framework, chart-control or settings operation only when two numeric
 * arguments, combined by XOR and reduced by a fixed constant, give the expected selector value.
 * Otherwise they return a default such as null, false or a constant. Instance fields hold a price
 * range, a list of names and an order side. Two nested holder classes group the controls of an
 * input panel and of an option panel.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using DevComponents.Instrumentation;
using jallaLix;
using beeUI;

namespace Charting
{
	internal sealed class OrderSettings
	{
		public OrderSettings() { }

		/// <summary>
		/// Selects by (y ^ x) - 94. A result of 0 joins the three values as path segments, 1
		/// concatenates them plainly, and anything else returns null. For example, y ^ x = 95 gives
		/// 1 and so plain concatenation. Each generic argument is cast to string at runtime, so a
		/// non-string reference throws InvalidCastException.
		/// </summary>
		[SecuritySafeCritical]
		internal static string CombineParts<T0, T1, T2>(T1 c, T2 e, T0 p, int x, char y) where T0 : class where T1 : class where T2 : class
		{
			switch ((y ^ x) - 94)
			{
				case 0:
					return Path.Combine((string)(object)c, (string)(object)e, (string)(object)p);
				case 1:
					return string.Concat((string)(object)c, (string)(object)e, (string)(object)p);
				default:
					return null;
			}
		}

		[SecuritySafeCritical]
		internal static TableLayoutControlCollection GetControls<T0>(T0 c, short e, char p) where T0 : TableLayoutPanel
		{
			if ((e ^ p) - 30 == 0)
			{
				return c.Controls;
			}
			return null;
		}

		/// <summary>
		/// Writes p under key e in the settings object only when x ^ y equals 49; any other pair
		/// leaves the settings unchanged. A value-type p is boxed on the way into the indexer.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetSetting<T0, T1, T2>(T2 c, T1 e, T0 p, char x, int y) where T1 : class where T2 : SettingsBase
		{
			if ((x ^ y) - 49 == 0)
			{
				c[(string)(object)e] = p;
			}
		}

		[SecuritySafeCritical]
		internal static void SetBorderRightWidth<T0>(T0 c, int e, short p, short x) where T0 : DevComponents.DotNetBar.ElementStyle
		{
			// XOR of two shorts is zero only when they are equal, so the width is set only for
			// matching x and p.
			if ((x ^ p) == 0)
			{
				c.BorderRightWidth = e;
			}
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 c, short e, int p) where T0 : DevComponents.Editors.VisualControlBase
		{
			if ((p ^ e) - 63 == 0)
			{
				return c.BackgroundStyle as DevComponents.DotNetBar.ElementStyle;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetStyleClass<T0, T1>(T0 c, T1 e, short p, int x) where T0 : DevComponents.DotNetBar.ElementStyle where T1 : class
		{
			if ((p ^ x) - 126 == 0)
			{
				c.Class = (string)(object)e;
			}
		}

		[SecuritySafeCritical]
		internal static string ToText<T0>(T0 c, short e, char p)
		{
			if ((p ^ e) - 62 == 0)
			{
				return c.ToString();
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static int GetSizeHeight(ref System.Drawing.Size c, short e, int p)
		{
			// When the check fails, the method returns p itself rather than zero or the height.
			if ((p ^ e) - 116 == 0)
			{
				return c.Height;
			}
			return p;
		}

		[SecuritySafeCritical]
		internal static System.Drawing.Color GetUpColor<T0>(T0 c, short e, int p) where T0 : AxStockChartX
		{
			if ((p ^ e) - 90 == 0)
			{
				return c.UpColor;
			}
			return default(System.Drawing.Color);
		}

		[SecuritySafeCritical]
		internal static void SetTickMarkStyle<T0>(T0 c, GaugeMarkerStyle e, char p, int x) where T0 : TickMarkLayout
		{
			if ((p ^ x) - 64 == 0)
			{
				c.Style = e;
			}
		}

		[SecuritySafeCritical]
		internal static void SetAutoSizeMode<T0>(T0 c, DataGridViewAutoSizeColumnMode e, int p, char x) where T0 : DataGridViewColumn
		{
			if ((p ^ x) - 80 == 0)
			{
				c.AutoSizeMode = e;
			}
		}

		[SecuritySafeCritical]
		internal static void SetTag<T0, T1>(T1 c, T0 e, short p, short x) where T1 : ToolStripItem
		{
			if ((x ^ p) == 0)
			{
				c.Tag = e;
			}
		}

		[SecuritySafeCritical]
		internal static int GetSeriesCount<T0>(T0 c, char e, int p) where T0 : AxStockChartX
		{
			// An offset of 0 reads SeriesCount, 1 reads LastVisibleRecord, and any other value
			// returns the constant 6. For example, e ^ p = 8 gives 1 and so the last visible
			// record.
			switch ((e ^ p) - 7)
			{
				case 0:
					return c.SeriesCount;
				case 1:
					return c.LastVisibleRecord;
				default:
					return 6;
			}
		}

		[SecuritySafeCritical]
		internal static bool GetThreeDStyle<T0>(T0 c, char e, char p) where T0 : AxStockChartX
		{
			// An offset of 0 reads ThreeDStyle, 1 reads HorizontalSeparators, and any other value
			// returns false.
			switch ((e ^ p) - 89)
			{
				case 0:
					return c.ThreeDStyle;
				case 1:
					return c.HorizontalSeparators;
				default:
					return false;
			}
		}

		[SecuritySafeCritical]
		internal static bool StartsWithText<T0, T1>(T1 c, T0 e, short p, short x) where T0 : class where T1 : class
		{
			// Both arguments are cast to string, and the single-argument StartsWith compares using
			// the current culture.
			if ((p ^ x) - 40 == 0)
			{
				return ((string)(object)c).StartsWith((string)(object)e);
			}
			return false;
		}

		public double LowerBound;

		public double UpperBound;

		/// <summary>
		/// Created with the instance, so callers can add names without first checking for null.
		/// </summary>
		public List<string> Names = new List<string>();

		/// <summary>
		/// New instances default to the buy side until this field is changed.
		/// </summary>
		public ExpertAdvisor.BuyOrSell Side = ExpertAdvisor.BuyOrSell.Buy;

		/// <summary>
		/// Pairs a table layout panel with its double input; both fields start null until assigned.
		/// </summary>
		internal sealed class PanelControls
		{
			internal PanelControls() { }

			internal beeTableLayoutPanel Panel;

			internal beeDoubleInput Input;
		}

		/// <summary>
		/// Holds one option panel with four labels and ten combo items, all null until assigned.
		/// </summary>
		internal sealed class OptionControls
		{
			internal OptionControls() { }

			internal beeTableLayoutPanel Panel;

			internal Label TitleLabel;

			internal Label ValueLabel;

			internal Label HintLabel;

			internal Label NoteLabel;

			internal DevComponents.Editors.ComboItem FirstItem;

			internal DevComponents.Editors.ComboItem SecondItem;

			internal DevComponents.Editors.ComboItem ThirdItem;

			internal DevComponents.Editors.ComboItem FourthItem;

			internal DevComponents.Editors.ComboItem FifthItem;

			internal DevComponents.Editors.ComboItem SixthItem;

			internal DevComponents.Editors.ComboItem SeventhItem;

			internal DevComponents.Editors.ComboItem EighthItem;

			internal DevComponents.Editors.ComboItem NinthItem;

			internal DevComponents.Editors.ComboItem TenthItem;
		}
	}
}
