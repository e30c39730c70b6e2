/*
 * Reads and restores the order and visibility of the trade grid's columns as lists of
 * Trade.Properties IDs or their int values. Reading collects visible tagged columns in display
 * order. Writing hides every column, re-shows the listed ones in list order, then places the rest
 * behind them. A successful apply also stores the layout on the current strategy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Trades;
using beeUI;
using zalneBex;

namespace IxroLio.UI.Controls.Parts
{
	public partial class CtlStrategyTrades : AbstractPartControl
	{
		public virtual List<Trade.Properties> GetColumnsLayout()
		{
			Trade.Properties properties;
			// Keyed by DisplayIndex so Values come out in on-screen order; Add throws if two
			// visible tagged columns share an index.
			SortedDictionary<int, Trade.Properties> sortedDictionary = new SortedDictionary<int, Trade.Properties>();
			foreach (GridColumn gridColumn in gridHolder.SuperGrid.PrimaryGrid.Columns)
			{
				if (!gridColumn.Visible)
				{
					continue;
				}
				// Columns without a GenericColumnTag are skipped, so they never appear in the
				// returned layout.
				GenericColumnTag genericColumnTag = gridColumn.Tag as GenericColumnTag;
				if (genericColumnTag != null)
				{
					properties = (Trade.Properties)genericColumnTag.columnID;
					sortedDictionary.Add(gridColumn.DisplayIndex, properties);
				}
			}
			return sortedDictionary.Values.ToList();
		}

		public virtual List<int> GetCurrentLayout()
		{
			// Returns an empty list, not null, when no tagged column is visible.
			List<int> list = new List<int>();
			List<Trade.Properties> t = GetColumnsLayout();
			if (t != null)
			{
				foreach (Trade.Properties item in t)
				{
					list.Add((int)item);
				}
			}
			return list;
		}

		public virtual void SetColumnsLayout(List<Trade.Properties> layout)
		{
			try
			{
				// A null or empty layout leaves the grid untouched rather than hiding every
				// column.
				if (layout != null && layout.Count >= 1)
				{
					int num = 0;
					foreach (GridColumn gridColumn in (IEnumerable)gridHolder.SuperGrid.PrimaryGrid.Columns)
					{
						gridColumn.Visible = false;
					}
					foreach (Trade.Properties item in layout)
					{
						// IDs with no matching column are skipped without using an index; for [A,
						// missing, B], A gets 0 and B gets 1.
						GridColumn val = gridHolder.SuperGrid.GetColumnByID(item, null) as GridColumn;
						if (val == null)
						{
							continue;
						}
						val.Visible = true;
						val.DisplayIndex = num++;
					}
					// Hidden columns get indices after the visible ones, so no two columns share a
					// DisplayIndex.
					foreach (GridColumn gridColumn2 in (IEnumerable)gridHolder.SuperGrid.PrimaryGrid.Columns)
					{
						if (!gridColumn2.Visible)
						{
							gridColumn2.DisplayIndex = num++;
						}
					}
					FastRedraw();
					m_autoSize = true;
					if (strategy != null)
					{
						// The list is stored as passed, including IDs that matched no column.
						strategy.TradeViewColumns = layout;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		public virtual void SetColumnsLayout(List<int> layout)
		{
			try
			{
				if (layout == null || layout.Count < 1)
				{
					return;
				}
				List<Trade.Properties> list = new List<Trade.Properties>();
				foreach (int item in layout)
				{
					list.Add((Trade.Properties)item);
				}
				SetColumnsLayout(list);
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Same pass as SetColumnsLayout, keyed by each tuple's Item1; Item2 is not read, the
		/// layout is stored only when save is true, and exceptions are not caught here.
		/// </summary>
		private void ApplyTradeViewColumns(List<Tuple<object, string>> layouts, bool save)
		{
			if (layouts == null || layouts.Count < 1)
			{
				return;
			}
			int num = 0;
			foreach (GridColumn gridColumn in (IEnumerable)gridHolder.SuperGrid.PrimaryGrid.Columns)
			{
				gridColumn.Visible = false;
			}
			foreach (Tuple<object, string> layout in layouts)
			{
				GridColumn val = gridHolder.SuperGrid.GetColumnByID(layout.Item1, null) as GridColumn;
				if (val == null)
				{
					continue;
				}
				val.Visible = true;
				val.DisplayIndex = num++;
			}
			foreach (GridColumn gridColumn2 in (IEnumerable)gridHolder.SuperGrid.PrimaryGrid.Columns)
			{
				if (!gridColumn2.Visible)
				{
					gridColumn2.DisplayIndex = num++;
				}
			}
			FastRedraw();
			m_autoSize = true;
			if (strategy != null && save)
			{
				List<Trade.Properties> list = new List<Trade.Properties>();
				foreach (Tuple<object, string> layout2 in layouts)
				{
					list.Add((Trade.Properties)layout2.Item1);
				}
				strategy.TradeViewColumns = list;
			}
		}
	}
}
