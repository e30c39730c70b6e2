/*
 * Fills a SuperGrid panel from a list of name/value records, and provides small static helpers
 * that each forward one call or property access to a control, reader, connection or library
 * method. PopulateGrid rebuilds the panel's rows sorted by Name. An item that carries its own
 * GridPanel becomes a collapsed parent row holding that panel, while any other item becomes a
 * plain name/value row.
 */
namespace SymbolSearch
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Resources;
	using System.Security;
	using System.Windows.Forms;
	using beeUI;
	using DataFeed;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.SuperGrid;
	using DevComponents.Editors;

	internal sealed class GridItemSource
	{
		public string Name = string.Empty;
		public string Value = string.Empty;
		/// <summary>
		/// Kept on the item, which each row stores in its Tag.
		/// </summary>
		public string Code = string.Empty;
		/// <summary>
		/// When set, the item is shown as an expandable row containing this panel, and Value is not
		/// displayed.
		/// </summary>
		public GridPanel Panel;

		/// <summary>
		/// A null or empty list, or a null target panel, returns before any change, so the rows
		/// already in the grid stay. Otherwise every row is replaced. The Begin/EndDataUpdate pair
		/// groups the changes into one update.
		/// </summary>
		public static void PopulateGrid(List<GridItemSource> c, GridPanel e)
		{
			if (c == null || c.Count < 1 || e == null)
			{
				return;
			}
			e.BeginDataUpdate();
			e.Rows.Clear();
			// Sorts with the default string comparer, so items named "Bid" and "Ask" appear as
			// "Ask", then "Bid".
			foreach (GridItemSource item in c.OrderBy(x => x.Name))
			{
				if (item == null)
				{
					continue;
				}
				if (item.Panel != null)
				{
					// The row must be in the grid before the nested panel is added under it; its
					// value cell stays empty.
					GridRow row = new GridRow(new object[]{item.Name, null});
					row.Tag = item;
					e.Rows.Add(row);
					row.Rows.Add(item.Panel);
					// Nested panels start collapsed.
					SetExpanded<GridContainer>(row, false, '>', 'q');
				}
				else
				{
					GridRow row = new GridRow(new object[]{item.Name, item.Value});
					row.Tag = item;
					e.Rows.Add(row);
				}
			}
			e.EndDataUpdate();
		}
		[SecuritySafeCritical]
		internal static void SetExpanded<T0>(T0 c, bool e, char l, char o) where T0 : GridContainer
		{
			c.Expanded = e;
		}
		[SecuritySafeCritical]
		internal static string FormatDate<T0>(ref DateTime c, T0 e, short l, short o) where T0 : class
		{
			return c.ToString((string)(object)e);
		}
		[SecuritySafeCritical]
		internal static object GetSelectedItem<T0>(T0 c, short e, short l) where T0 : ComboBox
		{
			return c.SelectedItem;
		}
		[SecuritySafeCritical]
		internal static bool FileExists<T0>(T0 c, int e, char l) where T0 : class
		{
			return System.IO.File.Exists((string)(object)c);
		}
		[SecuritySafeCritical]
		internal static int GetIntegerValue<T0>(T0 c, char e, int l) where T0 : IntegerInput
		{
			return c.Value;
		}
		[SecuritySafeCritical]
		internal static void SetDoubleValue<T0>(T0 c, double e, short l, char o) where T0 : DoubleInput
		{
			c.Value = e;
		}
		[SecuritySafeCritical]
		internal static void SetTextColor<T0>(T0 c, Color e, char l, char o) where T0 : ButtonX
		{
			c.TextColor = e;
		}
		[SecuritySafeCritical]
		internal static void OpenConnection<T0>(T0 c, int e, char l) where T0 : DbConnection
		{
			c.Open();
		}
		[SecuritySafeCritical]
		internal static void ReportProgress<T0, T1>(T0 c, int e, int l, T1 o, int t, int v) where T0 : frmProgress where T1 : class
		{
			c.NotifyProgress(e, l, (string)(object)o);
		}
		[SecuritySafeCritical]
		internal static DateTime GetBarDate<T0>(T0 c, int e, int l) where T0 : DataFeed.BarInterface
		{
			return c.Date;
		}
		[SecuritySafeCritical]
		internal static void Pause(int c, int e, char l)
		{
			System.Threading.Thread.Sleep(c);
		}
		[SecuritySafeCritical]
		internal static int ReadCount<T0>(T0 c, short e, char l) where T0 : BinaryReader
		{
			return c.ReadInt32();
		}
		[SecuritySafeCritical]
		internal static double Maximum(double c, double e, int l, char o)
		{
			return System.Math.Max(c, e);
		}
		[SecuritySafeCritical]
		internal static void SetReadOnly<T0>(T0 c, bool e, char l, short o) where T0 : GridContainer
		{
			c.ReadOnly = e;
		}
		[SecuritySafeCritical]
		internal static int GetCount<T0>(T0 c, char e, short l) where T0 : CollectionBase
		{
			return c.Count;
		}
		[SecuritySafeCritical]
		internal static bool ApplyOrderEdit<T0, T1, T2>(T0 c, T2 e, T1 l, char o, char t) where T0 : IDataFeed where T1 : SingleRealMarketOrder where T2 : SingleRealMarketOrder
		{
			return SingleRealMarketOrder.EditOrder(c, e, l);
		}
		[SecuritySafeCritical]
		internal static string FormatCurrency<T0>(double c, T0 e, int l, int o) where T0 : class
		{
			return calneVo.Extensions.ToCurrencyString(c, (string)(object)e);
		}
		[SecuritySafeCritical]
		internal static string LookupString<T0, T1, T2>(T1 c, T2 e, T0 l, char o, int t) where T0 : CultureInfo where T1 : ResourceManager where T2 : class
		{
			return c.GetString((string)(object)e, l);
		}
	}
}
