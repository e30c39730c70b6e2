/*
 * Builds watchlist grid rows from a prepared RowTag, a symbol selection or a chart selection, and
 * looks up rows already in the grid. Each builder returns null if the control is disposed or
 * disposing. When the current thread's managed id differs from rowLimit, the builder re-runs
 * itself synchronously through Invoke and returns that result. On the matching thread it wires the
 * tag's OnGetIndicatorCell and OnGetInSessionFilter events to FindIndicatorCell and IsRefreshing,
 * calls CreateRow against symbolGrid's primary grid, fills the row with PopulateRow and sets
 * lastRefresh five seconds ahead. HasRowForSymbol and GetSelectedRow read back tags collected from
 * the grid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using beeChart;
using lorreRia;
using DataFeed;
using zalneBex;
using beeUI;
using Timer = System.Threading.Timer;

// ReSharper disable once CheckNamespace
namespace dalmeRel
{
	public partial class DataManagerUI2 : ctlWatchlist, IDisposable
	{
		private GridRow CreateGridRow(RowTag r)
		{
			GridRow gr1 = null;

			if (IsDisposed || Disposing)
			{
				return null;
			}

			// Invoke blocks until the recursive call finishes on the other thread, so gr1 already
			// holds its result when it is returned.
			if (rowLimit != Thread.CurrentThread.ManagedThreadId)
			{
				this.Invoke(
					new MethodInvoker(
						delegate
						{
							gr1 = CreateGridRow(r);
						})
				);

				return gr1;
			}

			if (r == null || r.ChartSelection == null || r.ChartSelection.SymbolSelection == null)
			{
				return null;
			}

			// Unlike the other builders, this one starts the tag itself with Start(false) after
			// hooking OnAfterHistoryDownload, and it returns the GridRow rather than the tag.
			r.OnAfterHistoryDownload += HandleRowAction;
			r.Start(false);

			gr1 = CreateRow(r, ((SuperGridControl)symbolGrid).PrimaryGrid) as GridRow;
			PopulateRow(gr1, r);

			r.OnGetIndicatorCell += FindIndicatorCell;
			r.OnGetInSessionFilter += IsRefreshing;
			lastRefresh = DateTime.Now.AddSeconds(5);

			return gr1;
		}

		private RowTag CreateRowForSymbol(SymbolSelection symbolSelection, string userNotes = "")
		{
			if (IsDisposed || Disposing)
			{
				return null;
			}

			if (rowLimit != Thread.CurrentThread.ManagedThreadId)
			{
				RowTag result = null;

				this.Invoke(
					new MethodInvoker(
						delegate
						{
							result = CreateRowForSymbol(symbolSelection, userNotes);
						})
				);

				return result;
			}

			if (symbolSelection == null)
			{
				return null;
			}

			// If no data feed matches the symbol, no row is built; the feed supplies the tag's
			// default history bar count.
			IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);
			if (dataFeed == null)
			{
				return null;
			}

			RowTag item = new RowTag(symbolSelection, filterSessionTimes, dataFeed.CONFIG.HistoryDefaultBarsCount,
				HandleRowAction);

			item.OnGetIndicatorCell += FindIndicatorCell;
			item.OnGetInSessionFilter += IsRefreshing;
			item.UserNotes = userNotes;

			GridRow gr1 = (GridRow)CreateRow(item, ((SuperGridControl)symbolGrid).PrimaryGrid);
			PopulateRow(gr1, item);
			lastRefresh = DateTime.Now.AddSeconds(5);

			return item;
		}

		public override object AddSingleSymbol(ChartSelection chartSelection, string userNotes = "")
		{
			if (IsDisposed || Disposing)
			{
				return null;
			}

			if (rowLimit != Thread.CurrentThread.ManagedThreadId)
			{
				object result = null;

				this.Invoke(
					new MethodInvoker(
						delegate
						{
							result = AddSingleSymbol(chartSelection, userNotes);
						})
				);

				return result;
			}

			if (chartSelection == null)
			{
				return null;
			}

			// A bar count of zero or less is replaced, which changes the caller's chartSelection.
			// For example, BarsCount 0 with no matching feed becomes 250, and with a feed it takes
			// that feed's HistoryDefaultBarsCount.
			if (chartSelection.BarsCount < 1)
			{
				IDataFeed dataFeed = AvailableDataFeeds.GetByChartSelection(chartSelection);

				if (dataFeed != null)
				{
					chartSelection.BarsCount = dataFeed.CONFIG.HistoryDefaultBarsCount;
				}
				else
				{
					chartSelection.BarsCount = 250;
				}
			}

			RowTag tag = new RowTag(chartSelection, filterSessionTimes, HandleRowAction);

			tag.OnGetIndicatorCell += FindIndicatorCell;
			tag.OnGetInSessionFilter += IsRefreshing;
			tag.UserNotes = userNotes;

			GridRow gr1 = CreateRow(tag, ((SuperGridControl)symbolGrid).PrimaryGrid) as GridRow;
			PopulateRow(gr1, tag);
			lastRefresh = DateTime.Now.AddSeconds(5);

			return tag;
		}

		public override object GetSelectedRow()
		{
			List<RowTag> rows = null;
			CollectRowTags(null, ref rows);

			if (rows == null || rows.Count < 1)
			{
				return null;
			}

			// The first collected tag is returned, or null when none are collected.
			return rows[0];
		}

		private bool HasRowForSymbol(SymbolSelection symbol, List<RowTag> rowsArr)
		{
			// A null symbol is reported as already present.
			if (symbol == null)
			{
				return true;
			}

			// When no list is passed, the tags are gathered with CollectNestedRowTags. A match
			// means CompareForOrders returns zero, not reference equality.
			if (rowsArr == null)
			{
				rowsArr = new List<RowTag>();
				CollectNestedRowTags(null, ref rowsArr);
			}

			foreach (object o in rowsArr)
			{
				if (!(o is RowTag tag))
				{
					continue;
				}

				if (tag.ChartSelection == null || tag.ChartSelection.SymbolSelection == null)
				{
					continue;
				}

				if (tag.ChartSelection.SymbolSelection.CompareForOrders(symbol) == 0)
				{
					return true;
				}
			}

			return false;
		}
	}
}
