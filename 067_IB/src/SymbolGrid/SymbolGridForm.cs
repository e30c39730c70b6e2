/*
 * Builds symbol-selection objects from rows of a securities grid, and switches row visibility in
 * that grid. ProcessGridElements walks a grid item collection recursively. It steps into
 * containers, and for each GridRowExt row it either sets visibility from two ColorHelpers checks
 * combined or forces the row visible. BuildSymbolSelection reads the row's cells into a
 * SymbolSelection, then adds detail from the Connection category and currency maps and from the
 * SymbolCacheStore lookups keyed by the row's security ID. It adds option and futures data when
 * the cache holds entries for that ID. Any exception while building is logged and the method
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SymbolManagerConnector;
using DataFeed;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using IB;

namespace SymbolGrid {
	internal sealed partial class SymbolGridForm : SymbolSelectionWindow {
		#region Methods.

        /// <summary>
        /// Walks the collection depth-first. With forward true, each GridRowExt row's visibility
        /// becomes the AND of a visibility check and a filter match. With forward false, every such
        /// row is made visible. Elements that are neither rows nor containers are skipped.
        /// </summary>
        private void ProcessGridElements(GridItemsCollection collection, bool forward)
        {
            foreach (GridElement elem in collection)
            {
                INotifyPropertyChanged el = elem;
                GridRowExt row = el as GridRowExt;
                if (row is GridRowExt)
                {
                    if (forward)
                    {
                        // The non-short-circuit & evaluates both checks for every row, so
                        // GetRowMatchesFilter runs even when GetElementVisible already returned
                        // false.
                        MarketDataState.SetElementVisible(
                            row,
                            ColorHelpers.GetElementVisible(row, 660, '\u02A2') &
                            ColorHelpers.GetRowMatchesFilter(row, '\u02DD', 735),
                            '\u01D1',
                            450);
                    }
                    else
                    {
                        // In the reverse pass the checks are not consulted at all: the row is
                        // shown unconditionally.
                        MarketDataState.SetElementVisible(row, true, '\u0282', 657);
                    }
                }
                else
                {
                    // A container that is not a GridRowExt is never switched itself; only its Rows
                    // are processed, through the recursive call, so rows at any nesting depth are
                    // reached.
                    GridContainer gc = el as GridContainer;
                    if (gc is GridContainer)
                    {
                        ProcessGridElements(gc.Rows, forward);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the row is not a GridRowExt or when any step throws. Otherwise it
        /// returns a SymbolSelection whose ID, as a string, and SecurityID both come from the row's
        /// security ID.
        /// </summary>
        private SymbolSelection BuildSymbolSelection(GridRow row)
        {
            SymbolSelection ss;
            try
            {
                Object os = row as GridRowExt;
                if ((GridRowExt)os == null)
                {
                    return null;
                }

                // This ID keys every SymbolCacheStore lookup below, so a wrong ID silently drops
                // the cache-based exchange, options and futures data.
                int ID = MarketDataState.GetSecurityId((GridRowExt) os, '\u02F7', '\u0280');

                // Stays empty when no data feed is attached. The same name is also copied into the
                // option sub-symbol's DataFeed.
                String dataFeedName = string.Empty;
                if (dataFeed != null)
                {
                    dataFeedName = dataFeed.DataFeedName;
                }

                // The account text is taken from the form's account control rather than from the
                // row, and is written into both the main and the option broker parameters.
                string account = (string)ColorHelpers.GetControlText(gridState.AccountControl, 485, 440);

                string symbol =
                    CellValueReader.GetCellValue(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.SecuritiesColumn_Symbol,
                        '\u01B5',
                        '\u01C3') as string;
                // Strike and right are never read from the row; every selection built here has
                // strike 0 and an empty right.
                double strike = 0;
                string right = string.Empty;
                double pointValue =
                    ComboLegWriters.GetDoubleCellValue(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.SecuritiesColumn_Value, 1d, '\u01A0', 384);
                double lotSize =
                    ComboLegWriters.GetDoubleCellValue(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.SecuritiesColumn_ContractSize, 1d, 'k', 75);
                var tickStadia =
                    SymbolSelectionSerializer.GetRowIntCell(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.SecuritiesColumn_TickStadiums, -1, 496, '\u0186');
                var isin =
                    (string)CellValueReader.GetCellValue(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.SecuritiesColumn_ISIN,
                        '\u01FD',
                        '\u018B');
                // The market cell is read as one int and turned into text, so
                // GetMarketIDsFromString builds the MarketIDs list from that single value.
                var markets =
                    SymbolSelectionSerializer.GetRowIntCell(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.SecuritiesColumn_MarketIDs, 0, 199, '\u00B1').ToString();
                var categoryId =
                    SymbolSelectionSerializer.GetRowIntCell(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.SecuritiesColumn_CategoryID, -1, 494, '\u0198');
                var currencyId =
                    SymbolSelectionSerializer.GetRowIntCell(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.SecuritiesColumn_CurrencyID, -1, 625, '\u0207');
                var sectorId =
                    SymbolSelectionSerializer.GetRowIntCell(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.SecuritiesColumn_SectorID, -1, 905, '\u03FF');
                var useBidAskForRealtime =
                    ResourceBootstrap.GetBoolCellValue(
                        symbolGrid,
                        row,
                        (object)UnderlyingGrid.SecuritiesColumns.
                                       SecuritiesColumn_RealtimeOfferType,
                        false, 810, 883);
                // ETF ratio is fixed at 1 for every row.
                double etfRatio = 1d;
                // Symbol comes from the grid, and Exchange and PrimaryExchange start empty. All
                // three are replaced below when the symbol cache has an entry for ID.
                ss = new SymbolSelection
                {
                    ID = ID.ToString(),
                    Symbol = symbol,
                    Strike = strike,
                    Right = right,

                    LocalSymbol = string.Empty,
                    PointValue = pointValue,
                    LotSize = lotSize,

                    TickID = tickStadia,

                    IncludeExpired = false,

                    DataFeed = dataFeedName,

                    MarketIDs = GetMarketIDsFromString(markets),

                    CategoryID = categoryId,
                    CurrencyID = currencyId,
                    SectorID = sectorId,
                    ETFRatio = etfRatio,
                    ISIN = isin,
                    SecurityID = ID,
                    Exchange = string.Empty,
                    PrimaryExchange = string.Empty,
                    UseBidAskForRealtime = useBidAskForRealtime
                };

                CategoryDescription cd;

                // A categoryId with no entry in the categories map leaves SecurityType as
                // constructed. Likewise an unknown currencyId below leaves Currency untouched.
                if (!Connection.categories.TryGetValue(categoryId, out cd))
                {
                    cd = null;
                }

                if (cd != null)
                {
                    ss.SecurityType = cd.Abbreviation;
                }

                CurrencyDescription cccd;
                if (!Connection.currencies.TryGetValue(currencyId, out cccd))
                {
                    cccd = null;
                }

                if (cccd != null)
                {
                    ss.Currency = cccd.Name;
                }

                SymbolCacheStore.SymbolDetails fde;
                // A cache entry overrides the grid symbol and adds exchange, expiry text,
                // multiplier and broker cost ID. Multiplier is formatted with invariant culture,
                // so 0.5 is always written as "0.5" whatever the user's locale.
                if (!SymbolCacheStore.SymbolByIdMap.TryGetValue(ID, out fde))
                {
                    fde = null;
                }

                if (fde != null)
                {
                    ss.Symbol = fde.Symbol;
                    ss.Exchange = fde.Exchange;
                    ss.PrimaryExchange = fde.PrimaryExchange;
                    ss.strExpiry = fde.ExpiryText;
                    ss.Multiplier = fde.Multiplier.ToString(CultureInfo.InvariantCulture);
                    ss.BrokerCostsID = fde.BrokerCostsID;
                }
                // Only the first entry of this list is used. An empty list gives null from
                // FirstOrDefault, so no OptionsData is created.
                List<SymbolCacheStore.OptionChainRow> lodx;
                if (!SymbolCacheStore.ComboListsById.TryGetValue(ID, out lodx))
                {
                    lodx = null;
                }

                if (lodx != null)
                {
                    SymbolCacheStore.OptionChainRow ode = lodx.FirstOrDefault();

                    if (ode != null)
                    {
                        // OptionsData and its IB_Symbol are created fresh and then filled from
                        // ode. Point value, lot size, tick ID and broker cost ID are set on
                        // OptionsData first and then copied to IB_Symbol, so both levels hold the
                        // same values.
                        ss.OptionsData = new OptionsSymbol
                        {
                            IW_Symbol = string.Empty
                        };
                        // Both lists are cleared right after construction, so they start empty
                        // whatever the constructor put in them.
                        ss.OptionsData.T3_Exclude.Clear();
                        ss.OptionsData.T3_Search.Clear();
                        ss.OptionsData.IB_Symbol = new SymbolSelection
                        {
                            Currency = string.Empty,
                            CurrencyID = -1,
                            DataFeed = dataFeedName,
                            Expiry = DateTime.MinValue,
                            IncludeExpired = false,
                            LocalSymbol = string.Empty,
                            OptionsData = null,
                            OrderType = 0,
                            Right = string.Empty,
                            SecurityType = string.Empty,
                            CategoryID = -1,
                            strExpiry = string.Empty,
                            Strike = 0,
                            Timezone = string.Empty,
                            Weight = 1,
                            Exchange = string.Empty,
                            PrimaryExchange = string.Empty
                        };
                        ss.OptionsData.IB_Symbol.BrokerOrderParameters.Account = account;
                        StreamHelpers.SetBrokerParameterText(ss.OptionsData.IB_Symbol.BrokerOrderParameters, string.Empty, 707, 640);
                        // IB_Symbol's market list is left empty. The market is recorded only on
                        // OptionsData, as a one-element list holding ode.MarketID.
                        ss.OptionsData.IB_Symbol.MarketIDs.Clear();
                        ss.OptionsData.IB_Symbol.CategoryID = ode.CategoryID;
                        ss.OptionsData.IB_Symbol.SecurityType = ode.SecurityType;
                        ss.OptionsData.PointValue = ode.PointValue;
                        ss.OptionsData.IB_Symbol.PointValue = ss.OptionsData.PointValue;
                        ss.OptionsData.LotSize = ode.LotSize;
                        ss.OptionsData.IB_Symbol.LotSize = ss.OptionsData.LotSize;
                        // Called with ode's SymbolManagerID and UnderlyingID after point value and
                        // lot size are already set on OptionsData.
                        ApplyStyleFromDatabase(ss.OptionsData, ode.SymbolManagerID, ode.UnderlyingID, '\u0325', 773);
                        ss.OptionsData.TickID = ode.TicksID;
                        ss.OptionsData.MarketIDs = new List<int> {ode.MarketID};
                        ss.OptionsData.IB_Symbol.CurrencyID = ode.CurrencyID;
                        ss.OptionsData.IB_Symbol.Currency = ode.Currency;
                        ss.OptionsData.IB_Symbol.TickID = ss.OptionsData.TickID;
                        ss.OptionsData.IB_Symbol.Symbol = ode.Symbol;
                        ss.OptionsData.IB_Symbol.Exchange = ode.Exchange;
                        ss.OptionsData.IB_Symbol.PrimaryExchange = ode.PrimaryExchange;
                        ss.OptionsData.IB_Symbol.Multiplier = ode.Multiplier.ToString(CultureInfo.InvariantCulture);
                        ss.OptionsData.IB_Symbol.TradingClass = ode.TradingClass;
                        ss.OptionsData.BrokerCostsID = ode.BrokerCostsID;
                        ss.OptionsData.IB_Symbol.BrokerCostsID = ss.OptionsData.BrokerCostsID;
                        ss.OptionsData.IB_Symbol.StrikeMultiplier = ode.StrikeMultiplier;
                    }
                }
                // Each non-null row in this list becomes one FuturesSymbol appended to
                // FuturesData. FuturesData is only replaced by a new list when it is null, so with
                // no rows, or only null rows, it keeps whatever value the constructor gave it.
                List<SymbolCacheStore.FuturesContractRow> ldxf;
                if (!SymbolCacheStore.OptionListsById.TryGetValue(ID, out ldxf))
                {
                    ldxf = null;
                }

                if (ldxf != null)
                {
                    foreach (SymbolCacheStore.FuturesContractRow fx in ldxf)
                    {
                        if (fx == null)
                        {
                            continue;
                        }

                        var fs = new FuturesSymbol
                        {
                            IW_Market = string.Empty,
                            IW_Search = null,
                            IW_Type = string.Empty,
                            Zenvirel_MarketCode = string.Empty,
                            Zenvirel_UnderlyingMarketCode = string.Empty,
                            Zenvirel_UnderlyingStockCode = string.Empty,
                            T3_Group = string.Empty
                        };
                        fs.SymbolManagerID = fx.SymbolManagerID;
                        fs.PointValue = fx.PointValue;
                        fs.LotSize = fx.LotSize;
                        fs.MarketID = fx.MarketIDs;
                        fs.IB_Currency = fx.Currency;
                        fs.TickID = fx.TicksID;
                        fs.IB_Symbol = fx.Symbol;
                        fs.IB_Exchange = fx.Exchange;
                        fs.IB_PrimaryExchange = fx.PrimaryExchange;
                        // Invariant culture is used here too, matching the multiplier formatting
                        // on the main and option symbols.
                        fs.IB_Multiplier = fx.Multiplier.ToString(CultureInfo.InvariantCulture);
                        fs.IB_TradingClass = fx.TradingClass;
                        fs.BrokerCostsID = fx.BrokerCostsID;

                        if (ss.FuturesData == null)
                        {
                            ss.FuturesData = new List<FuturesSymbol>();
                        }

                        ss.FuturesData.Add(fs);
                    }
                }
                // The account is set on the main symbol after all lookups. AdjustFTMIBFutures runs
                // last, so it receives the fully populated selection, including any FuturesData
                // and OptionsData.
                ss.BrokerOrderParameters.Account = account;
                IBDataFeed.AdjustFTMIBFutures(ss);
            }
            catch (Exception ex)
            {
                // Any failure is logged through the DFIB logger, and ss is reset so the caller
                // receives null instead of a partly built selection.
                Object o = ex;
                Logger.DFIB.Error(o as Exception);
                ss = null;
            }
            return ss;
        }
		#endregion

		/// <summary>
		/// Releases the components container only when disposing is true and the container exists,
		/// then always defers to the base class.
		/// </summary>
		protected override void Dispose(bool disposing) {
            
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
