/*
 * Finds instruments and answers yes-or-no questions about them for the symbol selection form. A
 * static constructor builds two asset-type tables. UpdateSearchResults waits for the connector to
 * finish loading instruments, runs a search, and either fills or clears the grid. It then rebuilds
 * the tree, clears the loading flag and runs the post-loading actions. Filters and the small
 * nested classes hold the test and lookup methods used on accounts, exchanges, instruments and
 * keyed records, and some nested classes also keep the values those tests compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank;

namespace SymbolSelection
{

    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {

        /// <summary>
        /// Runs once, before the type is first used, so both tables are ready before any Filters
        /// method reads them.
        /// </summary>
        static SymbolSelectionForm()
        {
            // These ten are option asset types. IsNonOptionInstrument and IsInstrumentNotOption
            // return false for any instrument whose asset type is in this array.
            assetTypes = new AssetType[10]
            {
                AssetType.CfdIndexOption,
                AssetType.FuturesOption,
                AssetType.FxBinaryOption,
                AssetType.FxKnockInOption,
                AssetType.FxKnockOutOption,
                AssetType.FxNoTouchOption,
                AssetType.FxOneTouchOption,
                AssetType.FxVanillaOption,
                AssetType.StockIndexOption,
                AssetType.StockOption
            };

            // The position in this list is the index returned by GetInstrumentAssetIndex and
            // GetInstrumentGroupIndex. For example, StockIndex is 0, Stock is 1, StockIndexOption
            // is 9 and Cash is 22. A type not in the list gives -1, and reordering the list
            // changes those indexes.
            AssetTypeList = new List<AssetType>
            {
                AssetType.StockIndex,
                AssetType.Stock,
                AssetType.ContractFutures,
                AssetType.FuturesStrategy,
                AssetType.CfdOnIndex,
                AssetType.CfdOnStock,
                AssetType.CfdOnFutures,
                AssetType.FxSpot,
                AssetType.Bond,
                AssetType.StockIndexOption,
                AssetType.StockOption,
                AssetType.FuturesOption,
                AssetType.CfdIndexOption,
                AssetType.FxForwards,
                AssetType.FxVanillaOption,
                AssetType.FxBinaryOption,
                AssetType.FxKnockInOption,
                AssetType.FxKnockOutOption,
                AssetType.FxNoTouchOption,
                AssetType.FxOneTouchOption,
                AssetType.ManagedFund,
                AssetType.MutualFund,
                AssetType.Cash
            };
        }

        /// <summary>
        /// If there is no connector, returns at once: the tree is not rebuilt, the loading flag
        /// stays set and no post-loading actions run.
        /// </summary>
        private void UpdateSearchResults()
        {
            if (GridControlSource.Connector == null)
            {
                return;
            }

            // Blocks the calling thread, checking every 50 ms. There is no upper bound, so the
            // method continues only once InstrumentsLoaded becomes true.
            while (!GridControlSource.Connector.InstrumentsLoaded.Value)
            {
                System.Threading.Tasks.Task.Delay(50).Wait();
            }

            // The connector is read again here. If it is null, the search is skipped, but the tree
            // is still rebuilt and loading is still cleared below.
            if (GridControlSource.Connector != null)
            {
                if (GridControlSource.Connector.Instruments != null)
                {
                    // Search returns object, so the result is cast to the list type. A null or
                    // empty result clears the grid instead of populating it.
                    object search = GridControlSource.Connector.Instruments.Search(GridControlSource.Connector, 15);
                    if (search != null && ((List<SearchInstrumentsDescription>)search).Count >= 1)
                    {
                        this.PopulateInstruments(search as List<SearchInstrumentsDescription>);
                    }
                    else
                    {
                        this.ResetGrid();
                    }
                }
            }

            // Runs whether or not the search found anything. Loading is set to false before
            // RunPostLoadingActions, so those actions see that loading has finished.
            this.RebuildTree();
            loading.Value = false;
            RunPostLoadingActions();
        }

        /// <summary>
        /// Refreshing the grid here only resets it; nothing is reloaded.
        /// </summary>
        private void RefreshGrid()
        {
            this.ResetGrid();
        }

        private void LoadData()
        {
            this.RebuildTree();
        }

        private void ReloadAccounts()
        {
            this.RefreshSearchResults();
        }

        /// <summary>
        /// A singleton, Instance, whose methods are tests and lookups matching the static delegate
        /// fields. Those fields have no initializers, so each is null until assigned.
        /// </summary>
        [Serializable]
        internal sealed class Filters
        {

            public static readonly Filters Instance = new Filters();

            public static Func<AccountDetails, bool> AccountHasValue;

            public static Func<AccountDetails, string> AccountName;

            public static Func<ExchangeDescription, bool> ExchangeHasValue;

            public static Func<ExchangeDescription, string> ExchangeName;

            public static Func<SearchInstrumentsDescription, bool> InstrumentHasAssetType;

            public static Func<SearchInstrumentsDescription, int> InstrumentAssetIndex;

            public static Func<SearchInstrumentsDescription, string> InstrumentDescription;

            public static Func<SearchInstrumentsDescription, string> InstrumentExchangeId;

            public static Func<SearchInstrumentsDescription, string> InstrumentCurrency;

            public static Func<KeyValuePair<int, Record>, string> KeyedValueName;

            public static Func<KeyValuePair<int, Record>, bool> KeyedValueHasId;

            public static Func<KeyValuePair<int, Record>, string> KeyedValueSymbol;

            public static Func<SearchInstrumentsDescription, string> InstrumentSymbol;

            public static Func<SearchInstrumentsDescription, bool> InstrumentIsOption;

            public static Func<SearchInstrumentsDescription, int> InstrumentGroupIndex;

            public static Func<SearchInstrumentsDescription, bool> InstrumentIsTradable;

            public static Func<SearchInstrumentsDescription, string> InstrumentTradableName;

            public static Func<SearchInstrumentsDescription, string> InstrumentGroupName;

            public static Func<SearchInstrumentsDescription, string> InstrumentListingName;

            public Filters()
            {

            }

            internal bool IsAccountNotNull(AccountDetails c)
            {
                return c != null;
            }

            internal string AccountToString(AccountDetails c)
            {
                // Throws on a null account. Filter with IsAccountNotNull first.
                return c.ToString();
            }

            internal bool IsExchangeNotNull(ExchangeDescription c)
            {
                return c != null;
            }

            internal string GetExchangeName(ExchangeDescription c)
            {
                return c.Name;
            }

            /// <summary>
            /// A missing asset type counts as false. Otherwise returns true only for types outside
            /// the ten option types, so Stock gives true and StockOption gives false.
            /// </summary>
            internal bool IsNonOptionInstrument(SearchInstrumentsDescription c)
            {
                AssetType? assetType;
                assetType = c.AssetType;

                if (assetType != null)
                {
                    return !SymbolSelectionForm.assetTypes.Contains(assetType.Value);
                }

                return false;
            }

            /// <summary>
            /// AssetType.Value throws when the asset type is null. Only call this on instruments
            /// that have already passed a test rejecting null asset types, such as
            /// IsNonOptionInstrument.
            /// </summary>
            internal int GetInstrumentAssetIndex(SearchInstrumentsDescription c)
            {
                return SymbolSelectionForm.AssetTypeList.IndexOf(c.AssetType.Value);
            }

            internal string GetInstrumentDescription(SearchInstrumentsDescription c)
            {
                return c.Description;
            }

            internal string GetInstrumentExchangeId(SearchInstrumentsDescription c)
            {
                return c.ExchangeID;
            }

            internal string GetInstrumentCurrency(SearchInstrumentsDescription c)
            {
                return c.CurrencyCode;
            }

            internal string GetKeyedValueName(KeyValuePair<int, Record> c)
            {
                // Throws when the pair's record is null.
                return c.Value.Label;
            }

            /// <summary>
            /// True only when a record exists and its Limit is unset. A null record gives false,
            /// not true.
            /// </summary>
            internal bool KeyedValueHasNoId(KeyValuePair<int, Record> c)
            {
                int? @int;

                if (c.Value != null)
                {
                    @int = c.Value.Limit;
                    return !@int.HasValue;
                }

                return false;
            }

            internal string GetKeyedValueSymbol(KeyValuePair<int, Record> c)
            {
                return c.Value.Label;
            }

            internal string GetInstrumentSymbol(SearchInstrumentsDescription c)
            {
                return c.Symbol;
            }

            /// <summary>
            /// Same rule as IsNonOptionInstrument: a null asset type gives false, and option types
            /// give false.
            /// </summary>
            internal bool IsInstrumentNotOption(SearchInstrumentsDescription c)
            {
                AssetType? assetType;
                assetType = c.AssetType;

                if (assetType != null)
                {
                    return !SymbolSelectionForm.assetTypes.Contains(assetType.Value);
                }

                return false;
            }

            internal int GetInstrumentGroupIndex(SearchInstrumentsDescription c)
            {
                // Same index as GetInstrumentAssetIndex. It throws on a null asset type and gives
                // -1 for types not in AssetTypeList.
                return SymbolSelectionForm.AssetTypeList.IndexOf(c.AssetType.Value);
            }

            /// <summary>
            /// Both values must be present and equal. For example, PrimaryListing 42 with
            /// Identifier 42 gives true, while either value being null gives false.
            /// </summary>
            internal bool IsListingMatchingIdentifier(SearchInstrumentsDescription c)
            {
                long? primaryListing = c.PrimaryListing;
                long? identifier = c.Identifier;

                if (primaryListing != null && identifier != null)
                {
                    return primaryListing.Value == identifier.Value;
                }

                return false;
            }

            internal string GetInstrumentDescriptionAlt(SearchInstrumentsDescription c)
            {
                return c.Description;
            }

            internal string GetInstrumentCurrencyAlt(SearchInstrumentsDescription c)
            {
                return c.CurrencyCode;
            }

            internal string GetInstrumentExchangeIdAlt(SearchInstrumentsDescription c)
            {
                return c.ExchangeID;
            }
        }

        /// <summary>
        /// Keeps a form and an instrument list together, so that Run can be handed on as a
        /// parameterless callback.
        /// </summary>
        private sealed class PopulateState
        {
            public SymbolSelectionForm Form;
            public List<SearchInstrumentsDescription> Instruments;
            internal void Run()
            {
                Form.PopulateInstruments(Instruments);
            }
        }

        private sealed class InstrumentItem
        {
            public SearchInstrumentsDescription Instrument;
            /// <summary>
            /// Plain string equality of ExchangeID with the stored instrument's ExchangeID. This is
            /// ordinal and case-sensitive.
            /// </summary>
            internal bool MatchesExchange(ExchangeDescription c)
            {
                return c.ExchangeID == Instrument.ExchangeID;
            }
        }

        private sealed class GroupItem
        {
            public Record Group;
            public Func<KeyValuePair<int, Record>, bool> Predicate;
            /// <summary>
            /// True only when the record exists, its Limit is set, and Limit equals Group.Index. A
            /// null record or unset Limit gives false.
            /// </summary>
            internal bool Matches(KeyValuePair<int, Record> c)
            {
                int? @int;
                if (c.Value != null)
                {
                    @int = c.Value.Limit;
                    if (@int.HasValue)
                    {
                        @int = c.Value.Limit;
                        return @int.Value == Group.Index;
                    }
                }

                return false;
            }
        }

        private sealed class SearchResultItem
        {
            public Order Order;
            /// <summary>
            /// Instruments with no Identifier give false. Order.Quota.Value throws if Quota is
            /// unset, and the int Quota is widened to long for the comparison.
            /// </summary>
            internal bool MatchesOrder(SearchInstrumentsDescription c)
            {
                long? @long = c.Identifier;
                if (@long.HasValue)
                {
                    @long = c.Identifier;
                    int? num = Order.Quota;
                    return @long.Value == num.Value;
                }

                return false;
            }
        }

        private sealed class SelectionContext
        {
            public SearchInstrumentsDescription Reference;
            public Func<SearchInstrumentsDescription, bool> Predicate;
            /// <summary>
            /// Reference.GroupID must be set, or this throws. A candidate passes only if it is in
            /// the same group and TradableAs is non-null and non-empty.
            /// </summary>
            internal bool IsTradableInGroup(SearchInstrumentsDescription c)
            {
                long? num = c.GroupID;
                if (num != null && num.Value == Reference.GroupID.Value && c.TradableAs != null)
                {
                    return c.TradableAs.Length != 0;
                }

                return false;
            }
        }

        private sealed class SearchFilterState
        {
            public string ExchangeId;
            public string SearchText;
            internal bool MatchesExchange(SearchInstrumentsDescription c)
            {
                return c.ExchangeID == ExchangeId;
            }

            /// <summary>
            /// Only the instrument side is upper-cased, so matching ignores case only when
            /// SearchText is already upper case. For example, "AP" matches symbol "aapl", but "ap"
            /// does not. A null Description or Symbol throws.
            /// </summary>
            internal bool MatchesText(SearchInstrumentsDescription c)
            {
                if (c.Description.ToUpper().Contains(SearchText))
                {
                    return true;
                }
                else return c.Symbol.ToUpper().Contains(SearchText);
            }
        }

        /// <summary>
        /// Holds the same exchange and text tests as SearchFilterState, plus delegate fields to
        /// store them. The text match has the same upper-case requirement on SearchText.
        /// </summary>
        private sealed class SortState
        {
            public string ExchangeId;
            public string SearchText;
            public Func<SearchInstrumentsDescription, bool> ExchangeFilter;
            public Func<SearchInstrumentsDescription, bool> TextFilter;
            internal bool MatchesExchange(SearchInstrumentsDescription c)
            {
                return c.ExchangeID == ExchangeId;
            }

            internal bool MatchesText(SearchInstrumentsDescription c)
            {
                if (c.Description.ToUpper().Contains(SearchText))
                {
                    return true;
                }

                if (c.Symbol.ToUpper().Contains(SearchText))
                {
                    return true;
                }

                return false;
            }
        }

        private sealed class InstrumentFilter
        {
            public SearchInstrumentsDescription Instrument;
            /// <summary>
            /// Null and the stored instrument itself are excluded; the check uses reference
            /// identity, not GroupID. Other instruments match when their GroupID equals the stored
            /// one. Instrument.GroupID must be set, or this throws.
            /// </summary>
            internal bool IsSameGroup(SearchInstrumentsDescription c)
            {
                if (c != null)
                {
                    if ((object)c != (object)Instrument)
                    {
                        long? gROUPID = c.GroupID;
                        return gROUPID != null &&
                        gROUPID.Value == Instrument.GroupID.Value;
                    }
                }

                return false;
            }
        }

        private sealed class ExchangeRowContext
        {
            public SearchInstrumentsDescription Instrument;
            internal bool MatchesExchange(ExchangeDescription c)
            {
                // Same ExchangeID string comparison as InstrumentItem.MatchesExchange.
                return c.ExchangeID == Instrument.ExchangeID;
            }
        }

        private sealed class SelectionState
        {
            public ThreadSafeBool Flag;
            /// <summary>
            /// Lets the setting of Flag to true be passed on as a parameterless callback.
            /// </summary>
            internal void Set()
            {
                Flag.Value = true;
            }
        }
    }
}
