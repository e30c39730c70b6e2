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
					case SecuritiesColumns.Symbol:
						enumerable = enumerable.Where(columnFilter.MatchesSymbol);
						break;
					case SecuritiesColumns.Name:
						enumerable = enumerable.Where(columnFilter.MatchesName);
						break;
					case SecuritiesColumns.Isin:
						enumerable = enumerable.Where(columnFilter.MatchesIsin);
						break;
					case SecuritiesColumns.Expiry:
						enumerable = enumerable.Where(columnFilter.MatchesExpiry);
						break;
					case SecuritiesColumns.PointValue:
						enumerable = enumerable.Where(columnFilter.MatchesPointValue);
						break;
					case SecuritiesColumns.LotSize:
						enumerable = enumerable.Where(columnFilter.MatchesLotSize);
						break;
					case SecuritiesColumns.CategoryName:
						enumerable = enumerable.Where(columnFilter.MatchesCategoryName);
						break;
					case SecuritiesColumns.MarketName:
						enumerable = enumerable.Where(columnFilter.MatchesMarketName);
						break;
					case SecuritiesColumns.SectorName:
						enumerable = enumerable.Where(columnFilter.MatchesSectorName);
						break;
					case SecuritiesColumns.CurrencyName:
						enumerable = enumerable.Where(columnFilter.MatchesCurrencyName);
						break;
					case SecuritiesColumns.TickName:
						enumerable = enumerable.Where(columnFilter.MatchesTickName);
						break;
					case SecuritiesColumns.Owner:
						enumerable = enumerable.Where(columnFilter.MatchesOwner);
						break;
					case SecuritiesColumns.CategoryId:
						enumerable = enumerable.Where(columnFilter.MatchesCategoryId);
						break;
					case SecuritiesColumns.MarketId:
						enumerable = enumerable.Where(columnFilter.MatchesMarketId);
						break;
					case SecuritiesColumns.SectorId:
						enumerable = enumerable.Where(columnFilter.MatchesSectorId);
						break;
					case SecuritiesColumns.CurrencyId:
						enumerable = enumerable.Where(columnFilter.MatchesCurrencyId);
						break;
					case SecuritiesColumns.TickId:
						enumerable = enumerable.Where(columnFilter.MatchesTickId);
						break;
					case SecuritiesColumns.HasOptions:
						enumerable = enumerable.Where(columnFilter.MatchesHasOptions);
						break;
					case SecuritiesColumns.UseBidAsk:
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
