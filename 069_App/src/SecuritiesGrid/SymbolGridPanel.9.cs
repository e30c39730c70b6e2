/*
 * Filters preloaded symbol records column by column and turns a grid row into a symbol selection.
 * Each ColumnFilter method fetches the filter value for its Column through
 * SymbolSelectionDialog.GetFilterValue. It passes that value, with one field of the
 * PreloadedSymbolData record, to a SymbolGridPanel matcher chosen by the field's type:
 * MatchesDate, MatchesBool, ContainsText, MatchesDouble or MatchesInt. The matcher's result is
 * returned unchanged. RowSelector holds a panel and a row so the lookup can run later and keep its
 * result in Selection.
 */
namespace SecuritiesGrid
{
	internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
	{
		private sealed partial class ColumnFilter
		{
			/// <summary>
			/// Compares the column's filter value with the record's Expiry as a date, and returns
			/// the bool that MatchesDate gives.
			/// </summary>
			internal bool MatchesExpiry(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				bool matches = SecuritiesGrid.SymbolGridPanel.MatchesDate(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'þ', 202), data.Expiry);
				return matches;
			}

			internal bool MatchesHasOptions(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				// HasOptions is a bool field, so the filter value goes to MatchesBool instead of a
				// text comparison.
				return SecuritiesGrid.SymbolGridPanel.MatchesBool(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'Ŏ', 378), data.HasOptions);
			}

			internal bool MatchesIsin(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				// ISIN is checked with the same ContainsText matcher that the name and symbol
				// columns use.
				return SecuritiesGrid.SymbolGridPanel.ContainsText(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'ɽ', 585), data.Isin);
			}

			internal bool MatchesLotSize(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				// LotSize goes through MatchesDouble, as PointValue does further down.
				return SecuritiesGrid.SymbolGridPanel.MatchesDouble(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'Ɖ', 445), data.LotSize);
			}

			internal bool MatchesMarketName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				return SecuritiesGrid.SymbolGridPanel.ContainsText(global::SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'š', 341), data.MarketName);
			}

			internal bool MatchesMarketId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				// The numeric MarketID is matched with MatchesInt, while MatchesMarketName filters
				// the market name text on its own.
				return SecuritiesGrid.SymbolGridPanel.MatchesInt(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'ʣ', 663), data.MarketID);
			}

			internal bool MatchesName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				bool matches = SecuritiesGrid.SymbolGridPanel.ContainsText(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, '̾', 778), data.Name);
				return matches;
			}

			internal bool MatchesOwner(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				// Owner is treated as an integer and matched with MatchesInt.
				bool matches = SecuritiesGrid.SymbolGridPanel.MatchesInt(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, '\u00AD', 153), data.Owner);
				return matches;
			}

			internal bool MatchesPointValue(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				bool matches = SecuritiesGrid.SymbolGridPanel.MatchesDouble(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, '͎', 890), data.PointValue);
				return matches;
			}

			internal bool MatchesSectorName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				bool matches = SecuritiesGrid.SymbolGridPanel.ContainsText(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'v', 66), data.SectorName);
				return matches;
			}

			internal bool MatchesSectorId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				// SectorID is matched as an integer, separately from the SectorName text filter
				// above.
				return SecuritiesGrid.SymbolGridPanel.MatchesInt(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'έ', 921), data.SectorID);
			}

			internal bool MatchesSymbol(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				bool matches = SecuritiesGrid.SymbolGridPanel.ContainsText(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'ä', 208), data.Symbol);
				return matches;
			}

			internal bool MatchesTickName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				return SecuritiesGrid.SymbolGridPanel.ContainsText(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'Û', 239), data.TickName);
			}

			internal bool MatchesTickId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				return SecuritiesGrid.SymbolGridPanel.MatchesInt(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'ś', 367), data.TickID);
			}

			internal bool MatchesUseBidAsk(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
			{
				// UseBidAsk is matched as a bool, like HasOptions.
				bool matches = SecuritiesGrid.SymbolGridPanel.MatchesBool(SecuritiesGrid.SymbolSelectionDialog.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 'ȍ', 569), data.UseBidAsk);
				return matches;
			}
		}

		/// <summary>
		/// Keeps the inputs and the output of one selection lookup in public fields: callers set
		/// Panel and Row, call ResolveSelection, then read Selection.
		/// </summary>
		private sealed class RowSelector
		{
			public SymbolGridPanel Panel;

			public DevComponents.DotNetBar.SuperGrid.GridRow Row;

			public DataFeed.SymbolSelection Selection;

			internal void ResolveSelection()
			{
				// Panel must be set before this call because it is dereferenced here, and Row is
				// what gets passed to the lookup. Selection takes whatever GetSelectedSymbol
				// returns and overwrites any earlier value.
				Selection = Panel.GetSelectedSymbol(Row);
			}
		}

	}
}
