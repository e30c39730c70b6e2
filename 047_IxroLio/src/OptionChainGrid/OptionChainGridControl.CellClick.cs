/*
 * Handles clicks on the plus and minus cells of child rows in the option chain grid. The clicked
 * column picks one of four strategy contexts, a call or put series, a step of +1 or -1, and the
 * matching value column. The option for the row's strike and expiry is looked up in that context.
 * The value cell is then stepped and redrawn, and its count in cellIndexes is reset to zero. Last,
 * the option and the closure's RemoveCellEntryByKey action go to ComparisonRequested, if it has a
 * subscriber.
 */
#region

using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using galdaLio.Options;
using galdaLio;
using beeUI;
using beeTheoreticals;
using IxroLio.UI;
using IxroLio.Chain.Resources;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Controls;

#endregion

namespace OptionChainGrid
{
	internal sealed partial class OptionChainGridControl : AbstractPartControl
	{
		private void OnGridCellClick(object sender, GridCellClickEventArgs e)
		{
			// The closure holds the owner, option, cell and new value, so the action handed to
			// subscribers can refer to this cell later.
			CellRemovalByKeyClosure closure = new CellRemovalByKeyClosure();
			closure.Owner = this;
			if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridRow.Tag == null || e.GridCell.GridColumn == null)
			{
				return;
			}
			// At least four contexts are required because the column switch below indexes contexts
			// 0 to 3.
			if (this.strategy == null || this.strategyContexts == null || this.strategyContexts.Count < 4)
			{
				return;
			}
			// Only child rows react; top-level rows of the primary grid and rows with no parent
			// are ignored.
			if (e.GridCell.GridRow.Parent == this.gridHost.Grid.PrimaryGrid || e.GridCell.GridRow.Parent == null)
			{
				return;
			}
			// A child row's Tag is expected to hold the strike as a boxed double; the cast throws
			// if it holds any other type.
			double strike = (double)e.GridCell.GridRow.Tag;
			GridRow parentRow = e.GridCell.GridRow.Parent as GridRow;
			if (parentRow == null || parentRow.Tag == null)
			{
				return;
			}
			GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (columnTag == null)
			{
				return;
			}
			ColumnId columnId = (ColumnId)columnTag.columnID;
			closure.Option = e.GridCell.Tag as Option;
			// num is the step added to the value cell, -1 for Minus columns and +1 for Plus
			// columns.
			double num = 0.0;
			closure.Cell = null;
			int contextIndex;
			DataFeed.OptionSeries series;
			ColumnId valueColumn;
			// The digit N in a column name selects context N-1, the prefix selects the series, and
			// the value column has the same N; for example Put3Plus gives context 2, PUT, +1 and
			// Put3Value. Any other column returns.
			switch (columnId)
			{
			case ColumnId.Call4Minus:
				contextIndex = 3;
				series = DataFeed.OptionSeries.CALL;
				num = -1.0;
				valueColumn = ColumnId.Call4Value;
				break;
			case ColumnId.Call4Plus:
				contextIndex = 3;
				series = DataFeed.OptionSeries.CALL;
				num = 1.0;
				valueColumn = ColumnId.Call4Value;
				break;
			case ColumnId.Call3Minus:
				contextIndex = 2;
				series = DataFeed.OptionSeries.CALL;
				num = -1.0;
				valueColumn = ColumnId.Call3Value;
				break;
			case ColumnId.Call3Plus:
				contextIndex = 2;
				series = DataFeed.OptionSeries.CALL;
				num = 1.0;
				valueColumn = ColumnId.Call3Value;
				break;
			case ColumnId.Call2Minus:
				contextIndex = 1;
				series = DataFeed.OptionSeries.CALL;
				num = -1.0;
				valueColumn = ColumnId.Call2Value;
				break;
			case ColumnId.Call2Plus:
				contextIndex = 1;
				series = DataFeed.OptionSeries.CALL;
				num = 1.0;
				valueColumn = ColumnId.Call2Value;
				break;
			case ColumnId.Call1Minus:
				contextIndex = 0;
				series = DataFeed.OptionSeries.CALL;
				num = -1.0;
				valueColumn = ColumnId.Call1Value;
				break;
			case ColumnId.Call1Plus:
				contextIndex = 0;
				series = DataFeed.OptionSeries.CALL;
				num = 1.0;
				valueColumn = ColumnId.Call1Value;
				break;
			case ColumnId.Put1Minus:
				contextIndex = 0;
				series = DataFeed.OptionSeries.PUT;
				num = -1.0;
				valueColumn = ColumnId.Put1Value;
				break;
			case ColumnId.Put1Plus:
				contextIndex = 0;
				series = DataFeed.OptionSeries.PUT;
				num = 1.0;
				valueColumn = ColumnId.Put1Value;
				break;
			case ColumnId.Put2Minus:
				contextIndex = 1;
				series = DataFeed.OptionSeries.PUT;
				num = -1.0;
				valueColumn = ColumnId.Put2Value;
				break;
			case ColumnId.Put2Plus:
				contextIndex = 1;
				series = DataFeed.OptionSeries.PUT;
				num = 1.0;
				valueColumn = ColumnId.Put2Value;
				break;
			case ColumnId.Put3Minus:
				contextIndex = 2;
				series = DataFeed.OptionSeries.PUT;
				num = -1.0;
				valueColumn = ColumnId.Put3Value;
				break;
			case ColumnId.Put3Plus:
				contextIndex = 2;
				series = DataFeed.OptionSeries.PUT;
				num = 1.0;
				valueColumn = ColumnId.Put3Value;
				break;
			case ColumnId.Put4Minus:
				contextIndex = 3;
				series = DataFeed.OptionSeries.PUT;
				num = -1.0;
				valueColumn = ColumnId.Put4Value;
				break;
			case ColumnId.Put4Plus:
				contextIndex = 3;
				series = DataFeed.OptionSeries.PUT;
				num = 1.0;
				valueColumn = ColumnId.Put4Value;
				break;
			default:
				return;
			}
			// The option in the clicked cell supplies only the trading class and expiry; the
			// option itself is found again in the selected context for this series and the row's
			// strike.
			if (closure.Option != null)
			{
				closure.Option = FindOptionForSeries(this.strategyContexts[contextIndex], closure.Option.TradingClass, series, strike, closure.Option.ExpiryDate);
			}
			closure.Cell = this.gridHost.Grid.GetCell(e.GridCell.GridRow, valueColumn);
			if (closure.Option == null || closure.Cell == null)
			{
				return;
			}
			// The count stored for this cell becomes 0, whether or not an entry already exists.
			this.cellIndexes.AddOrUpdate(closure.Cell, 0, (GridCell gridCell, int count) => 0);
			double num3 = 0.0;
			// If the value can't be converted it counts as 0, so the click yields ±1. A NaN value
			// ends the click with the cell unchanged.
			try
			{
				num3 = calneVo.Extensions.ConvertToDouble(closure.Cell.Value);
				if (double.IsNaN(num3))
				{
					return;
				}
			}
			catch
			{
				num3 = 0.0;
			}
			// For example, a value of 2 and a Minus click store 1.
			closure.Value = num3 + num;
			closure.Cell.Value = closure.Value;
			closure.Cell.InvalidateRender();
			Action action = closure.RemoveCellEntryByKey;
			// Copying the event to a local means the null check and the call use the same delegate
			// instance.
			ctlQuickComparison.ComparisonCallback handler = this.ComparisonRequested;
			if (handler == null)
			{
				return;
			}
			handler(closure.Option, action);
		}
	}
}
