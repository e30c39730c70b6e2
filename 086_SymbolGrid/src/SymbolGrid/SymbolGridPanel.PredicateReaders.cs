/*
 * Small helper objects hold the state that the panel's per-row lambdas would otherwise capture.
 * They expose instance methods shaped as one-argument selectors or predicates over
 * PreloadedSymbolData or ids. PredicateCache's readers return one field of a symbol record
 * unchanged. FilterContext tests ids against a host's column ids or a fixed list. ColumnFilter
 * compares a grid column's filter value with one record field. RowSelectionHandler stores the
 * selection built from one grid row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolGrid
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		internal sealed partial class PredicateCache
		{
			/// <summary>
			/// Returns the record's Symbol unchanged, with no trimming, casing or null handling, so
			/// a null Symbol comes back as null.
			/// </summary>
			internal string ReadSymbol(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.Symbol; }

			/// <summary>
			/// Returns the same Symbol value as ReadSymbol, so keys and display text can't differ
			/// between the two readers.
			/// </summary>
			internal string ReadSymbolKey(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.Symbol; }

			/// <summary>
			/// This reader and the next three all return TickName as stored, so they are
			/// interchangeable at any call site.
			/// </summary>
			internal string ReadTickName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.TickName; }

			internal string ReadTickLabel(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.TickName; }

			internal string ReadTickDisplayName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.TickName; }

			internal string ReadTickCaption(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.TickName; }

			/// <summary>
			/// This reader and the next three all return the raw TickID, with no offset or range
			/// mapping.
			/// </summary>
			internal int ReadTickId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.TickID; }

			internal int ReadTickIndex(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.TickID; }

			internal int ReadTickNumber(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.TickID; }

			internal int ReadTickOrdinal(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.TickID; }

			/// <summary>
			/// This reader and the next three all return the same UseBidAsk flag.
			/// </summary>
			internal bool ReadUseBidAsk(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.UseBidAsk; }

			internal bool ReadUseBidAskFlag(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.UseBidAsk; }

			internal bool ReadUseBidAskMode(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.UseBidAsk; }

			internal bool ReadUseBidAskState(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.UseBidAsk; }

			internal string ReadName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return b.Name; }
		}

		/// <summary>
		/// Both predicates read their fields at call time, so Host or allowedIds must be assigned
		/// before either method runs, and a null there throws NullReferenceException.
		/// </summary>
		private sealed class FilterContext
		{
			public SymbolGridPanel Host;
			
			public IList<int> allowedIds;

			/// <summary>
			/// Reads Host.controlSet.ColumnIds on each call, so ids added to or removed from the
			/// host after this object is built change the result.
			/// </summary>
			internal bool MatchesHostId(int b) { return Host.controlSet.ColumnIds.Contains(b); }

			/// <summary>
			/// Matches only ids in the list given at setup, and a duplicate id in the list makes no
			/// difference to the result.
			/// </summary>
			internal bool MatchesAllowedId(int b) { return allowedIds.Contains(b); }
		}

		/// <summary>
		/// Each method fetches the filter value for Column and passes it, with one record field, to
		/// a matcher chosen by that field's type: text, int, double, DateTime or type code.
		/// </summary>
		private sealed class ColumnFilter
		{
			/// <summary>
			/// Must be set before any Matches method is called, because each call reads the
			/// column's filter value again and does not cache it.
			/// </summary>
			public GridColumn Column;
			
			/// <summary>
			/// The two numeric arguments differ for each field and are passed to GetFilterValue as
			/// they stand.
			/// </summary>
			internal bool MatchesCategoryName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesFilterText(ValueTriple.GetFilterValue(Column, 735, 692), b.CategoryName); }

			internal bool MatchesCategoryId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesInt(ValueTriple.GetFilterValue(Column, 949, 990), b.CategoryID); }

			internal bool MatchesCurrencyName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesFilterText(ValueTriple.GetFilterValue(Column, 33, 74), b.CurrencyName); }

			internal bool MatchesCurrencyId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesInt(ValueTriple.GetFilterValue(Column, 887, 796), b.CurrencyID); }

			internal bool MatchesExpiry(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesDateTime(ValueTriple.GetFilterValue(Column, 267, 352), b.Expiry); }

			/// <summary>
			/// HasOptions and UseBidAsk go through MatchesByTypeCode rather than a matcher for one
			/// fixed type.
			/// </summary>
			internal bool MatchesHasOptions(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesByTypeCode(ValueTriple.GetFilterValue(Column, 292, 335), b.HasOptions); }

			internal bool MatchesIsin(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesFilterText(ValueTriple.GetFilterValue(Column, 357, 270), b.Isin); }

			/// <summary>
			/// LotSize and PointValue are compared with MatchesDouble, while the id fields use
			/// MatchesInt.
			/// </summary>
			internal bool MatchesLotSize(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesDouble(ValueTriple.GetFilterValue(Column, 987, 944), b.LotSize); }

			internal bool MatchesMarketName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesFilterText(ValueTriple.GetFilterValue(Column, 910, 997), b.MarketName); }

			internal bool MatchesMarketId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesInt(ValueTriple.GetFilterValue(Column, 178, 217), b.MarketID); }

			internal bool MatchesName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesFilterText(ValueTriple.GetFilterValue(Column, 506, 401), b.Name); }

			internal bool MatchesOwner(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesInt(ValueTriple.GetFilterValue(Column, 748, 647), b.Owner); }

			internal bool MatchesPointValue(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesDouble(ValueTriple.GetFilterValue(Column, 962, 937), b.PointValue); }

			internal bool MatchesSectorName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesFilterText(ValueTriple.GetFilterValue(Column, 347, 304), b.SectorName); }

			internal bool MatchesSectorId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesInt(ValueTriple.GetFilterValue(Column, 459, 416), b.SectorID); }

			internal bool MatchesSymbol(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesFilterText(ValueTriple.GetFilterValue(Column, 859, 816), b.Symbol); }

			internal bool MatchesTickName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesFilterText(ValueTriple.GetFilterValue(Column, 72, 35), b.TickName); }

			internal bool MatchesTickId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesInt(ValueTriple.GetFilterValue(Column, 230, 141), b.TickID); }

			internal bool MatchesUseBidAsk(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData b) { return MatchesByTypeCode(ValueTriple.GetFilterValue(Column, 313, 338), b.UseBidAsk); }
		}

		/// <summary>
		/// Panel and Row must be assigned before UpdateSelection runs, and the result is read back
		/// from Selection afterwards.
		/// </summary>
		private sealed class RowSelectionHandler
		{
			public SymbolGridPanel Panel;
			public GridRow Row;
			public DataFeed.SymbolSelection Selection;

			/// <summary>
			/// Each call replaces Selection with a new result from BuildSymbolSelection, so
			/// repeated calls keep only the latest one.
			/// </summary>
			internal void UpdateSelection()
			{
				Selection = Panel.BuildSymbolSelection(Row);
			}
		}
	}
}
