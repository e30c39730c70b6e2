using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolGrid
{
	internal sealed partial class SymbolGridControl : UserControl
	{
		private sealed partial class CategoryNameFilter
		{
			internal bool MatchesCategoryId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				bool k = MatchesInt32(CellWriter.ReadFilterValue(Column, 402, 'Ǯ'), b.CategoryID);
				return k;
			}

			internal bool MatchesCurrencyName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesString(CellWriter.ReadFilterValue(Column, 513, 'ɽ'), b.CurrencyName);
			}

			internal bool MatchesCurrencyId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesInt32(CellWriter.ReadFilterValue(Column, 48, 'L'), b.CurrencyID);
			}

			internal bool MatchesExpiry(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesDateTime(CellWriter.ReadFilterValue(Column, 679, '˛'), b.Expiry);
			}

			internal bool MatchesHasOptions(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesBoolean(CellWriter.ReadFilterValue(Column, 490, 'Ɩ'), b.HasOptions);
			}

			internal bool MatchesIsin(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesString(CellWriter.ReadFilterValue(Column, 365, 'đ'), b.Isin);
			}

			internal bool MatchesLotSize(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesDouble(CellWriter.ReadFilterValue(Column, 156, 'à'), b.LotSize);
			}

			internal bool MatchesMarketName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesString(CellWriter.ReadFilterValue(Column, 457, 'Ƶ'), b.MarketName);
			}

			internal bool MatchesMarketId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				bool k = MatchesInt32(CellWriter.ReadFilterValue(Column, 812, '͐'), b.MarketID);
				return k;
			}

			internal bool MatchesName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				bool k = MatchesString(CellWriter.ReadFilterValue(Column, 413, 'ǡ'), b.Name);
				return k;
			}

			internal bool MatchesOwner(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesInt32(CellWriter.ReadFilterValue(Column, 411, 'ǧ'), b.Owner);
			}

			internal bool MatchesPointValue(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesDouble(CellWriter.ReadFilterValue(Column, 763, 'ʇ'), b.PointValue);
			}

			internal bool MatchesSectorName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				bool k = MatchesString(CellWriter.ReadFilterValue(Column, 978, 'ή'), b.SectorName);
				return k;
			}

			internal bool MatchesSectorId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				bool k = MatchesInt32(CellWriter.ReadFilterValue(Column, 78, '2'), b.SectorID);
				return k;
			}

			internal bool MatchesSymbol(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesString(CellWriter.ReadFilterValue(Column, 290, 'Ş'), b.Symbol);
			}

			internal bool MatchesTickName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesString(CellWriter.ReadFilterValue(Column, 110, '\u0012'), b.TickName);
			}

			internal bool MatchesTickId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				return MatchesInt32(CellWriter.ReadFilterValue(Column, 26, 'f'), b.TickID);
			}

			internal bool MatchesUseBidAsk(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b)
			{
				bool k = MatchesBoolean(CellWriter.ReadFilterValue(Column, 467, 'Ư'), b.UseBidAsk);
				return k;
			}
		}

		private sealed class RowSelectionState
		{
			public SymbolGridControl Panel;

			public GridRow Row;

			public DataFeed.SymbolSelection Selection;

			public RowSelectionState()
			{
			}

			internal void AssignSelection()
			{
				Selection = Panel.GetSelectionForRow(Row);
			}
		}
	}
}
