/*
 * Holds small helper classes for the symbol grid panel. Each one keeps the state that a filter,
 * accessor or selection callback needs in public fields and does its work in instance methods.
 * FilterDelegateCache returns single properties of a PreloadedSymbolData record. IdFilter tests an
 * id against the panel's allowedCategoryIds or its own Ids list. ColumnFilter tests a record
 * against the filter value of one grid column, and RowSelector finds the selected symbol for one
 * grid row. No method checks its fields, so callers must assign them before calling any method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using PreloadedSymbolData = SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData;

namespace AccountsDetails
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		internal sealed partial class FilterDelegateCache
		{
			/// <summary>
			/// Each Read method returns one property of the record with no conversion, so it fits
			/// Func&lt;PreloadedSymbolData, T&gt;. Methods with different names return the same
			/// property: ReadMarketName and ReadMarketLabel both return MarketName. Editing one of
			/// them does not change the others.
			/// </summary>
			internal string ReadMarketName(PreloadedSymbolData symbolData)
			{
				return symbolData.MarketName;
			}

			internal string ReadMarketLabel(PreloadedSymbolData symbolData)
			{
				return symbolData.MarketName;
			}

			/// <summary>
			/// ReadMarketId, ReadMarketCode, ReadMarketNumber and ReadMarketIndex all return
			/// MarketID exactly as stored, and none of them maps the id to a position.
			/// </summary>
			internal int ReadMarketId(PreloadedSymbolData symbolData)
			{
				return symbolData.MarketID;
			}

			internal int ReadMarketCode(PreloadedSymbolData symbolData)
			{
				return symbolData.MarketID;
			}

			internal int ReadMarketNumber(PreloadedSymbolData symbolData)
			{
				return symbolData.MarketID;
			}

			internal int ReadMarketIndex(PreloadedSymbolData symbolData)
			{
				return symbolData.MarketID;
			}

			internal string ReadName(PreloadedSymbolData symbolData)
			{
				return symbolData.Name;
			}

			internal string ReadDisplayName(PreloadedSymbolData symbolData)
			{
				return symbolData.Name;
			}

			internal string ReadFullName(PreloadedSymbolData symbolData)
			{
				return symbolData.Name;
			}

			internal string ReadShortName(PreloadedSymbolData symbolData)
			{
				return symbolData.Name;
			}

			/// <summary>
			/// The four Owner readers return the same int, so any of them can be bound where an
			/// owner accessor is expected.
			/// </summary>
			internal int ReadOwnerId(PreloadedSymbolData symbolData)
			{
				return symbolData.Owner;
			}

			internal int ReadOwnerCode(PreloadedSymbolData symbolData)
			{
				return symbolData.Owner;
			}

			internal int ReadOwnerNumber(PreloadedSymbolData symbolData)
			{
				return symbolData.Owner;
			}

			internal int ReadOwnerIndex(PreloadedSymbolData symbolData)
			{
				return symbolData.Owner;
			}

			internal double ReadPointValue(PreloadedSymbolData symbolData)
			{
				return symbolData.PointValue;
			}

			/// <summary>
			/// ReadPointValueRaw, ReadPointValueScaled and ReadPointValueCopy return PointValue
			/// unchanged, just as ReadPointValue does, and apply no factor.
			/// </summary>
			internal double ReadPointValueRaw(PreloadedSymbolData symbolData)
			{
				return symbolData.PointValue;
			}

			internal double ReadPointValueScaled(PreloadedSymbolData symbolData)
			{
				return symbolData.PointValue;
			}

			internal double ReadPointValueCopy(PreloadedSymbolData symbolData)
			{
				return symbolData.PointValue;
			}

			internal string ReadSectorName(PreloadedSymbolData symbolData)
			{
				return symbolData.SectorName;
			}

			internal string ReadSectorLabel(PreloadedSymbolData symbolData)
			{
				return symbolData.SectorName;
			}

			internal string ReadSectorTitle(PreloadedSymbolData symbolData)
			{
				return symbolData.SectorName;
			}

			internal string ReadSectorDisplay(PreloadedSymbolData symbolData)
			{
				return symbolData.SectorName;
			}

			/// <summary>
			/// The four SectorID readers return the same value as one another. The sector text
			/// readers above return SectorName instead.
			/// </summary>
			internal int ReadSectorId(PreloadedSymbolData symbolData)
			{
				return symbolData.SectorID;
			}

			internal int ReadSectorCode(PreloadedSymbolData symbolData)
			{
				return symbolData.SectorID;
			}

			internal int ReadSectorNumber(PreloadedSymbolData symbolData)
			{
				return symbolData.SectorID;
			}

			internal int ReadSectorIndex(PreloadedSymbolData symbolData)
			{
				return symbolData.SectorID;
			}

			internal string ReadSymbol(PreloadedSymbolData symbolData)
			{
				return symbolData.Symbol;
			}

			internal string ReadSymbolText(PreloadedSymbolData symbolData)
			{
				return symbolData.Symbol;
			}

			internal string ReadSymbolCode(PreloadedSymbolData symbolData)
			{
				return symbolData.Symbol;
			}

			internal string ReadSymbolLabel(PreloadedSymbolData symbolData)
			{
				return symbolData.Symbol;
			}

			internal string ReadTickName(PreloadedSymbolData symbolData)
			{
				return symbolData.TickName;
			}

			internal string ReadTickLabel(PreloadedSymbolData symbolData)
			{
				return symbolData.TickName;
			}

			internal string ReadTickText(PreloadedSymbolData symbolData)
			{
				return symbolData.TickName;
			}

			internal string ReadTickDisplay(PreloadedSymbolData symbolData)
			{
				return symbolData.TickName;
			}

			internal int ReadTickId(PreloadedSymbolData symbolData)
			{
				return symbolData.TickID;
			}

			internal int ReadTickCode(PreloadedSymbolData symbolData)
			{
				return symbolData.TickID;
			}

			internal int ReadTickNumber(PreloadedSymbolData symbolData)
			{
				return symbolData.TickID;
			}

			internal int ReadTickIndex(PreloadedSymbolData symbolData)
			{
				return symbolData.TickID;
			}

			/// <summary>
			/// The UseBidAsk and TotalReturn readers each come in four bool variants that return
			/// the stored flag unchanged.
			/// </summary>
			internal bool ReadUseBidAsk(PreloadedSymbolData symbolData)
			{
				return symbolData.UseBidAsk;
			}

			internal bool ReadBidAskFlag(PreloadedSymbolData symbolData)
			{
				return symbolData.UseBidAsk;
			}

			internal bool ReadBidAskMode(PreloadedSymbolData symbolData)
			{
				return symbolData.UseBidAsk;
			}

			internal bool ReadBidAskSetting(PreloadedSymbolData symbolData)
			{
				return symbolData.UseBidAsk;
			}

			internal bool ReadTotalReturn(PreloadedSymbolData symbolData)
			{
				return symbolData.TotalReturn;
			}

			internal bool ReadTotalReturnFlag(PreloadedSymbolData symbolData)
			{
				return symbolData.TotalReturn;
			}

			internal bool ReadTotalReturnMode(PreloadedSymbolData symbolData)
			{
				return symbolData.TotalReturn;
			}

			internal bool ReadTotalReturnSetting(PreloadedSymbolData symbolData)
			{
				return symbolData.TotalReturn;
			}

			/// <summary>
			/// ReadNameText returns Name as well, so it gives the same result as ReadName,
			/// ReadDisplayName, ReadFullName and ReadShortName.
			/// </summary>
			internal string ReadNameText(PreloadedSymbolData symbolData)
			{
				return symbolData.Name;
			}
		}

		/// <summary>
		/// Holds a panel and an id list so that each membership test can be bound as a single-int
		/// predicate. Grid must be set before IsInGrid is called, and Ids before IsInIds.
		/// </summary>
		internal sealed class IdFilter
		{
			public SymbolGridPanel Grid;

			public IList<int> Ids;

			internal bool IsInGrid(int id)
			{
				// Reads allowedCategoryIds on every call rather than copying it, so the test
				// reflects the panel's current set.
				return Grid.allowedCategoryIds.Contains(id);
			}

			internal bool IsInIds(int id)
			{
				// With an empty Ids list this returns false for every id.
				return Ids.Contains(id);
			}
		}

		/// <summary>
		/// Tests one record against the filter of Column. Each Matches method passes its own fixed
		/// char and int pair to GetColumnFilterValue to get the filter value. It then hands that
		/// value and one record property to a comparer picked by the property's type.
		/// </summary>
		private sealed class ColumnFilter
		{
			public GridColumn Column;

			internal bool MatchesCategoryName(PreloadedSymbolData symbolData)
			{
				// The filter value is fetched again on each call, so filtering many rows queries
				// the column once per row. The char and int pair belongs to this property, so keep
				// it with the method when moving or copying it.
				return MatchesText(GetColumnFilterValue(Column, '\u031B', 804), symbolData.CategoryName);
			}

			internal bool MatchesCategoryId(PreloadedSymbolData symbolData)
			{
				// Id properties such as CategoryID, CurrencyID, MarketID, Owner, SectorID and
				// TickID are compared through MatchesInt. Names and codes go through MatchesText.
				return MatchesInt(GetColumnFilterValue(Column, '\u02BF', 640), symbolData.CategoryID);
			}

			internal bool MatchesCurrencyName(PreloadedSymbolData symbolData)
			{
				return MatchesText(GetColumnFilterValue(Column, '\u0208', 567), symbolData.CurrencyName);
			}

			internal bool MatchesCurrencyId(PreloadedSymbolData symbolData)
			{
				return MatchesInt(GetColumnFilterValue(Column, '\u01E8', 471), symbolData.CurrencyID);
			}

			internal bool MatchesExpiry(PreloadedSymbolData symbolData)
			{
				// Expiry is the only property compared with MatchesNullableDate, so this is the
				// one path that handles a record with no expiry.
				return MatchesNullableDate(GetColumnFilterValue(Column, '\u00C1', 254), symbolData.Expiry);
			}

			internal bool MatchesHasOptions(PreloadedSymbolData symbolData)
			{
				// HasOptions, UseBidAsk and TotalReturn use MatchesBool, the comparer for flag
				// columns.
				return MatchesBool(GetColumnFilterValue(Column, '\u022E', 529), symbolData.HasOptions);
			}

			internal bool MatchesIsin(PreloadedSymbolData symbolData)
			{
				return MatchesText(GetColumnFilterValue(Column, '\u0147', 376), symbolData.Isin);
			}

			internal bool MatchesLotSize(PreloadedSymbolData symbolData)
			{
				// LotSize and PointValue are the two properties compared with MatchesDouble.
				return MatchesDouble(GetColumnFilterValue(Column, '\u02D0', 751), symbolData.LotSize);
			}

			internal bool MatchesMarketName(PreloadedSymbolData symbolData)
			{
				return MatchesText(GetColumnFilterValue(Column, '\u01DE', 481), symbolData.MarketName);
			}

			internal bool MatchesMarketId(PreloadedSymbolData symbolData)
			{
				return MatchesInt(GetColumnFilterValue(Column, '\0', 63), symbolData.MarketID);
			}

			internal bool MatchesName(PreloadedSymbolData symbolData)
			{
				return MatchesText(GetColumnFilterValue(Column, '\u02CB', 756), symbolData.Name);
			}

			internal bool MatchesOwner(PreloadedSymbolData symbolData)
			{
				return MatchesInt(GetColumnFilterValue(Column, 'v', 73), symbolData.Owner);
			}

			internal bool MatchesPointValue(PreloadedSymbolData symbolData)
			{
				return MatchesDouble(GetColumnFilterValue(Column, '\u0310', 815), symbolData.PointValue);
			}

			internal bool MatchesSectorName(PreloadedSymbolData symbolData)
			{
				return MatchesText(GetColumnFilterValue(Column, '\u0142', 381), symbolData.SectorName);
			}

			internal bool MatchesSectorId(PreloadedSymbolData symbolData)
			{
				return MatchesInt(GetColumnFilterValue(Column, '\u03FE', 961), symbolData.SectorID);
			}

			internal bool MatchesSymbol(PreloadedSymbolData symbolData)
			{
				return MatchesText(GetColumnFilterValue(Column, '\u0127', 280), symbolData.Symbol);
			}

			internal bool MatchesTickName(PreloadedSymbolData symbolData)
			{
				return MatchesText(GetColumnFilterValue(Column, '\u032E', 785), symbolData.TickName);
			}

			internal bool MatchesTickId(PreloadedSymbolData symbolData)
			{
				return MatchesInt(GetColumnFilterValue(Column, '\u01E0', 479), symbolData.TickID);
			}

			internal bool MatchesUseBidAsk(PreloadedSymbolData symbolData)
			{
				return MatchesBool(GetColumnFilterValue(Column, '\u03BC', 899), symbolData.UseBidAsk);
			}

			internal bool MatchesTotalReturn(PreloadedSymbolData symbolData)
			{
				return MatchesBool(GetColumnFilterValue(Column, '\u0177', 328), symbolData.TotalReturn);
			}
		}

		/// <summary>
		/// Carries a panel and a row into a parameterless void call, which fits Action or
		/// MethodInvoker. It keeps the result in Selection so the caller can read it after the call
		/// returns.
		/// </summary>
		internal sealed class RowSelector
		{
			public SymbolGridPanel Panel;

			public GridRow Row;

			public SymbolSelection Selection;

			internal void SelectSymbol()
			{
				// Selection is overwritten on every call and keeps its default value until
				// SelectSymbol has run at least once.
				Selection = Panel.GetSelectedSymbol(Row);
			}
		}
	}
}
