using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SymbolGrid
{
	internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
	{
		private void FilterSymbols()
		{
			if (filteredSymbols == null)
			{
				return;
			}
			IEnumerable<PreloadedSymbolData> enumerable = filteredSymbols;
			foreach (GridColumn gridColumn in controlSet.Grid.PrimaryGrid.Columns)
			{
				ColumnFilter columnFilter = new ColumnFilter();
				columnFilter.Column = gridColumn;
				if (columnFilter.Column == null)
				{
					continue;
				}
				if (columnFilter.Column.FilterValue == null)
				{
					continue;
				}
				if (!EventRaiser.IsFilterEnabled(columnFilter.Column, 179, 251))
				{
					continue;
				}
				if (!(columnFilter.Column.Tag is beeUI.GenericColumnTag genericColumnTag))
				{
					continue;
				}
				switch ((SecuritiesColumns)genericColumnTag.columnID)
				{
					case SecuritiesColumns.SYMBOL:
						enumerable = enumerable.Where(columnFilter.MatchesSymbol);
						break;
					case SecuritiesColumns.NAME:
						enumerable = enumerable.Where(columnFilter.MatchesName);
						break;
					case SecuritiesColumns.ISIN:
						enumerable = enumerable.Where(columnFilter.MatchesIsin);
						break;
					case SecuritiesColumns.EXPIRY:
						enumerable = enumerable.Where(columnFilter.MatchesExpiry);
						break;
					case SecuritiesColumns.POINT_VALUE:
						enumerable = enumerable.Where(columnFilter.MatchesPointValue);
						break;
					case SecuritiesColumns.LOT_SIZE:
						enumerable = enumerable.Where(columnFilter.MatchesLotSize);
						break;
					case SecuritiesColumns.CATEGORY:
						enumerable = enumerable.Where(columnFilter.MatchesCategoryName);
						break;
					case SecuritiesColumns.MARKET:
						enumerable = enumerable.Where(columnFilter.MatchesMarketName);
						break;
					case SecuritiesColumns.SECTOR:
						enumerable = enumerable.Where(columnFilter.MatchesSectorName);
						break;
					case SecuritiesColumns.CURRENCY:
						enumerable = enumerable.Where(columnFilter.MatchesCurrencyName);
						break;
					case SecuritiesColumns.TICK:
						enumerable = enumerable.Where(columnFilter.MatchesTickName);
						break;
					case SecuritiesColumns.OWNER:
						enumerable = enumerable.Where(columnFilter.MatchesOwner);
						break;
					case SecuritiesColumns.CATEGORY_ID:
						enumerable = enumerable.Where(columnFilter.MatchesCategoryId);
						break;
					case SecuritiesColumns.MARKET_ID:
						enumerable = enumerable.Where(columnFilter.MatchesMarketId);
						break;
					case SecuritiesColumns.SECTOR_ID:
						enumerable = enumerable.Where(columnFilter.MatchesSectorId);
						break;
					case SecuritiesColumns.CURRENCY_ID:
						enumerable = enumerable.Where(columnFilter.MatchesCurrencyId);
						break;
					case SecuritiesColumns.TICK_ID:
						enumerable = enumerable.Where(columnFilter.MatchesTickId);
						break;
					case SecuritiesColumns.HAS_OPTIONS:
						enumerable = enumerable.Where(columnFilter.MatchesHasOptions);
						break;
					case SecuritiesColumns.USE_BIDASK:
						enumerable = enumerable.Where(columnFilter.MatchesUseBidAsk);
						break;
				}
			}
			if (controlSet.Loaded)
			{
				enumerable = enumerable.Where(PredicateCache.DefaultInstance.SymbolHasOptions);
			}
			if (lastRowIndex >= 0)
			{
				enumerable = enumerable.Where(MatchesCategory);
			}
			IList<int> columnIds = controlSet.ColumnIds;
			if (columnIds != null)
			{
				enumerable = enumerable.Where(IsInCategorySet);
			}
			if (ShowAllCheckBox.Checked)
			{
				enumerable = enumerable.Where(PredicateCache.DefaultInstance.IsTopLevelSymbol).ToList();
			}
			filteredSymbols = enumerable.ToList();
		}
	}
}
