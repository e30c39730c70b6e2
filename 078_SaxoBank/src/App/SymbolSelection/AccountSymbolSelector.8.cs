/*
 * Loads instrument search results into the symbol selection window and supplies the small test and
 * selector objects its queries use. The static constructor registers a resource resolver and
 * builds two asset-type tables: AssetTypes, ten option types that the exclusion tests check
 * membership in, and AssetTypeList, twenty-three types whose positions give a sort rank.
 * LoadSearchResults waits on a thread-safe flag and reads the result list from the client. It then
 * either loads those instruments or refreshes the tabs, and after that rebuilds the tree and
 * clears the loading flag. The nested classes each hold captured values (an instrument, exchange
 * ID, search text, view model, item or flag) and expose one or two test or action methods over
 * instruments, exchanges and cache pairs.
 */
namespace App.SymbolSelection
{
    internal sealed partial class AccountSymbolSelector : DataFeed.SymbolSelectionWindow
    {
        static AccountSymbolSelector()
        {
            // A static constructor runs once, before the class is first used, so the resolver is
            // registered before either table exists.
            AccountDetailsPanel.RegisterResourceResolver();
            // Ten option asset types; IsNonListedAssetType and IsExcludedOptionType return true
            // only for a set AssetType that is not one of these.
            AssetTypes = new SaxoBank.AssetType[] { SaxoBank.AssetType.CfdIndexOption, SaxoBank.AssetType.FuturesOption, SaxoBank.AssetType.FxBinaryOption, SaxoBank.AssetType.FxKnockInOption, SaxoBank.AssetType.FxKnockOutOption, SaxoBank.AssetType.FxNoTouchOption, SaxoBank.AssetType.FxOneTouchOption, SaxoBank.AssetType.FxVanillaOption, SaxoBank.AssetType.StockIndexOption, SaxoBank.AssetType.StockOption };
            // Rank comes from position here: StockIndex is 0, Stock 1, FxSpot 7, Bond 8 and Cash
            // 22, while a type absent from this list gets -1 from IndexOf.
            AssetTypeList = new System.Collections.Generic.List<SaxoBank.AssetType>() { SaxoBank.AssetType.StockIndex, SaxoBank.AssetType.Stock, SaxoBank.AssetType.ContractFutures, SaxoBank.AssetType.FuturesStrategy, SaxoBank.AssetType.CfdOnIndex, SaxoBank.AssetType.CfdOnStock, SaxoBank.AssetType.CfdOnFutures, SaxoBank.AssetType.FxSpot, SaxoBank.AssetType.Bond, SaxoBank.AssetType.StockIndexOption, SaxoBank.AssetType.StockOption, SaxoBank.AssetType.FuturesOption, SaxoBank.AssetType.CfdIndexOption, SaxoBank.AssetType.FxForwards, SaxoBank.AssetType.FxVanillaOption, SaxoBank.AssetType.FxBinaryOption, SaxoBank.AssetType.FxKnockInOption, SaxoBank.AssetType.FxKnockOutOption, SaxoBank.AssetType.FxNoTouchOption, SaxoBank.AssetType.FxOneTouchOption, SaxoBank.AssetType.ManagedFund, SaxoBank.AssetType.MutualFund, SaxoBank.AssetType.Cash };
        }

        /// <summary>
        /// Runs a fixed sequence: wait for the client's flag, read the results, load or refresh,
        /// then rebuild the tree, clear loading and run post-loading actions.
        /// </summary>
        private void LoadSearchResults()
        {
            // With no client there is nothing to wait on or read, so this method returns early and
            // leaves the loading flag untouched.
            if (this.client == null)
            {
                return;
            }

            // Blocks the calling thread, waiting on a task each pass, until the flag read from the
            // client is true; the loop ends only then or if a call throws.
            while (!LoginEnvironmentControl.GetThreadSafeValue<calneVo.ThreadSafeBool>(this.client.al, 688, 703))
            {
                AccountTabsControl.WaitTask<System.Threading.Tasks.Task>(LogFactory.ႤႨ(50, 528, 588), 329, 383);
            }

            if (this.client != null)
            {
                if (this.client.am != null)
                {
                    // A direct cast: a null result stays null, but any non-null object that is not
                    // this list type throws InvalidCastException.
                    System.Collections.Generic.List<SaxoBank.SearchInstrumentsDescription> results = (System.Collections.Generic.List<SaxoBank.SearchInstrumentsDescription>)this.client.am.Ⴐ(this.client, 15);
                    // A null or empty list counts as no results, so Count 0 refreshes the tabs
                    // instead of loading instruments.
                    if (results != null && results.Count >= 1)
                    {
                        LoadInstruments(results);
                    }
                    else
                    {
                        this.RefreshTabs();
                    }
                }
                else
                {
                    this.RefreshTabs();
                }
            }

            // Reached on every path past the first client check, so the tree is rebuilt whether
            // instruments were loaded or the tabs refreshed. Loading is cleared only after that,
            // and the post-loading actions run last.
            PopulateTree();
            loading.Value = false;
            RunPostLoadingActions();
        }

        private void RefreshTabsOnUiThread()
        {
            this.RefreshTabs();
        }

        private void CompleteLoad()
        {
            PopulateTree();
        }

        /// <summary>
        /// Calls the LoadInstruments overload without arguments, unlike LoadSearchResults and
        /// SelectionState, which pass a result list.
        /// </summary>
        private void RestartLoad()
        {
            LoadInstruments();
        }

        /// <summary>
        /// Stateless holder for per-item tests and selectors used in instrument, exchange and
        /// cache-pair queries. Instance is created once in the static constructor, and each static
        /// delegate field has the signature of one of the instance methods below.
        /// </summary>
        [System.Serializable]
        internal sealed class Cache
        {
            public static readonly AccountSymbolSelector.Cache Instance;
            public static System.Func<SaxoBank.AccountDetails, bool> AccountPresenceTest;
            public static System.Func<SaxoBank.AccountDetails, string> AccountTextGetter;
            public static System.Func<SaxoBank.ExchangeDescription, bool> ExchangePresenceTest;
            public static System.Func<SaxoBank.ExchangeDescription, string> ExchangeNameGetter;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, bool> NonListedAssetTest;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, int> AssetTypeRankGetter;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, string> InstrumentDescriptionGetter;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, string> ExchangeIdGetter;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, string> CurrencyCodeGetter;
            public static System.Func<System.Collections.Generic.KeyValuePair<int, CacheItem>, string> PairTextGetter;
            public static System.Func<System.Collections.Generic.KeyValuePair<int, CacheItem>, bool> PairEmptyTest;
            public static System.Func<System.Collections.Generic.KeyValuePair<int, CacheItem>, string> PairLabelGetter;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, string> InstrumentSymbolGetter;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, bool> ExcludedOptionTest;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, int> AssetTypeSortGetter;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, bool> ListingMatchTest;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, string> DescriptionLabelGetter;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, string> CurrencyLabelGetter;
            public static System.Func<SaxoBank.SearchInstrumentsDescription, string> ExchangeLabelGetter;

            static Cache()
            {
                Instance = new AccountSymbolSelector.Cache();
            }

            public Cache()
            {
            }

            internal bool IsAccountPresent(SaxoBank.AccountDetails c)
            {
                return c != null;
            }

            internal string GetAccountText(SaxoBank.AccountDetails c)
            {
                return LogFactory.Ⴐ<object>(c, 650, 730);
            }

            internal bool IsExchangePresent(SaxoBank.ExchangeDescription c)
            {
                return c != null;
            }

            internal string GetExchangeName(SaxoBank.ExchangeDescription c)
            {
                // Unlike IsExchangePresent, this does not accept null: a null argument throws
                // NullReferenceException.
                return c.Name;
            }

            internal bool IsNonListedAssetType(SaxoBank.SearchInstrumentsDescription c)
            {
                // An instrument without an asset type returns false here rather than being
                // compared with the table.
                if (!c.AssetType.HasValue)
                {
                    return false;
                }
                return !System.Linq.Enumerable.Contains<SaxoBank.AssetType>((System.Collections.Generic.IEnumerable<SaxoBank.AssetType>)AccountSymbolSelector.AssetTypes, c.AssetType.Value);
            }

            internal int GetAssetTypeRank(SaxoBank.SearchInstrumentsDescription c)
            {
                // Requires AssetType to have a value, since Nullable.Value throws
                // InvalidOperationException otherwise; a Bond gives 8 and a type missing from
                // AssetTypeList gives -1.
                return AccountSymbolSelector.AssetTypeList.IndexOf(c.AssetType.Value);
            }

            internal string GetInstrumentDescription(SaxoBank.SearchInstrumentsDescription c)
            {
                return c.Description;
            }

            internal string GetExchangeId(SaxoBank.SearchInstrumentsDescription c)
            {
                return c.ExchangeID;
            }

            internal string GetCurrencyCode(SaxoBank.SearchInstrumentsDescription c)
            {
                return c.CurrencyCode;
            }

            internal string GetPairText(System.Collections.Generic.KeyValuePair<int, CacheItem> c)
            {
                // Reads Value without the null check IsPairEmpty makes, so a pair holding a null
                // CacheItem throws here.
                return c.Value.GetName();
            }

            internal bool IsPairEmpty(System.Collections.Generic.KeyValuePair<int, CacheItem> c)
            {
                // A null item returns false, so only a real item whose start has no value counts
                // as empty.
                if (c.Value == null)
                {
                    return false;
                }
                return !c.Value.GetStart().HasValue;
            }

            internal string GetPairLabel(System.Collections.Generic.KeyValuePair<int, CacheItem> c)
            {
                return c.Value.GetName();
            }

            internal string GetInstrumentSymbol(SaxoBank.SearchInstrumentsDescription c)
            {
                return c.Symbol;
            }

            internal bool IsExcludedOptionType(SaxoBank.SearchInstrumentsDescription c)
            {
                if (!c.AssetType.HasValue)
                {
                    return false;
                }
                // Same membership test against AssetTypes as IsNonListedAssetType, with the same
                // false result for a missing asset type.
                return !System.Linq.Enumerable.Contains<SaxoBank.AssetType>((System.Collections.Generic.IEnumerable<SaxoBank.AssetType>)AccountSymbolSelector.AssetTypes, c.AssetType.Value);
            }

            internal int GetAssetTypeSortIndex(SaxoBank.SearchInstrumentsDescription c)
            {
                // Same ranking as GetAssetTypeRank, with the same need for a set AssetType.
                return AccountSymbolSelector.AssetTypeList.IndexOf(c.AssetType.Value);
            }

            internal bool HasMatchingListing(SaxoBank.SearchInstrumentsDescription c)
            {
                // Both values must be present to match; PrimaryListing 42 with Identifier 42
                // returns true, while 42 with a missing Identifier returns false.
                if (!c.PrimaryListing.HasValue || !c.Identifier.HasValue)
                {
                    return false;
                }
                return c.PrimaryListing.Value == c.Identifier.Value;
            }

            internal string GetDescriptionLabel(SaxoBank.SearchInstrumentsDescription c)
            {
                return c.Description;
            }

            internal string GetCurrencyLabel(SaxoBank.SearchInstrumentsDescription c)
            {
                return c.CurrencyCode;
            }

            internal string GetExchangeLabel(SaxoBank.SearchInstrumentsDescription c)
            {
                return c.ExchangeID;
            }
        }

        /// <summary>
        /// Captures an owner and a result list so loading can run later through Apply; both fields
        /// must be assigned first, or Apply throws on a null owner.
        /// </summary>
        private sealed class SelectionState
        {
            public AccountSymbolSelector owner;
            public System.Collections.Generic.List<SaxoBank.SearchInstrumentsDescription> instruments;

            public SelectionState()
            {
            }

            internal void Apply()
            {
                this.owner.LoadInstruments(this.instruments);
            }
        }

        /// <summary>
        /// Holds one instrument whose ExchangeID each exchange's ExchangeID is tested against;
        /// instrument must be assigned before Matches runs.
        /// </summary>
        private sealed class ExchangeIdMatcher
        {
            public SaxoBank.SearchInstrumentsDescription instrument;

            public ExchangeIdMatcher()
            {
            }

            internal bool Matches(SaxoBank.ExchangeDescription c)
            {
                return Checks.ContainsText<string, string>(c.ExchangeID, this.instrument.ExchangeID, '\u00AD', 154);
            }
        }

        private sealed class ResourceTypeMarker
        {
            public CacheItem item;
            public System.Func<System.Collections.Generic.KeyValuePair<int, CacheItem>, bool> predicate;

            public ResourceTypeMarker()
            {
            }

            /// <summary>
            /// True only when the pair has an item whose start has a value equal to the captured
            /// item's GetId(); a null item and a missing start both give false. A start of 7
            /// against an id of 7 matches.
            /// </summary>
            internal bool Matches(System.Collections.Generic.KeyValuePair<int, CacheItem> c)
            {
                if (c.Value == null)
                {
                    return false;
                }
                int? start = c.Value.GetStart();
                if (!start.HasValue)
                {
                    return false;
                }
                return start.Value == this.item.GetId();
            }
        }

        private sealed class IdentifierFilter
        {
            public SelectionViewModel viewModel;

            public IdentifierFilter()
            {
            }

            internal bool Matches(SaxoBank.SearchInstrumentsDescription c)
            {
                // An instrument with no Identifier never matches, so the view model is consulted
                // only for instruments that have one.
                if (!c.Identifier.HasValue)
                {
                    return false;
                }
                return c.Identifier.Value == this.viewModel.GetPageSize().Value;
            }
        }

        private sealed class SearchRowState
        {
            public SaxoBank.SearchInstrumentsDescription instrument;
            public System.Func<SaxoBank.SearchInstrumentsDescription, bool> predicate;

            public SearchRowState()
            {
            }

            /// <summary>
            /// The captured instrument must have a GroupID, since its Value is read unguarded. A
            /// candidate matches only when it is in the same group and has at least one TradableAs
            /// entry, so a null or empty array rules it out.
            /// </summary>
            internal bool Matches(SaxoBank.SearchInstrumentsDescription c)
            {
                if (!c.GroupID.HasValue)
                {
                    return false;
                }
                if (c.GroupID.Value != this.instrument.GroupID.Value)
                {
                    return false;
                }
                return c.TradableAs != null && c.TradableAs.Length != 0;
            }
        }

        private sealed class SearchFilter
        {
            /// <summary>
            /// Holds the exchange ID and text captured for one search; MatchesText needs searchText
            /// to be non-null, as String.Contains throws ArgumentNullException on null.
            /// </summary>
            public string exchangeId;
            public string searchText;

            public SearchFilter()
            {
            }

            internal bool MatchesExchange(SaxoBank.SearchInstrumentsDescription c)
            {
                return Checks.ContainsText<string, string>(c.ExchangeID, this.exchangeId, 'Ơ', 407);
            }

            internal bool MatchesText(SaxoBank.SearchInstrumentsDescription c)
            {
                // The description is tested first, and the symbol test runs only when it fails.
                if (AccountBalanceGrid.ContainsText<string, string>(SaxoBank.Resources.SaxoBank.ႤႰ<string>(c.Description, 302, 275), this.searchText, 806, '͂'))
                {
                    return true;
                }
                // String.Contains with a string argument compares ordinally and case-sensitively,
                // so "abc" does not match "ABC".
                return SaxoBank.Resources.SaxoBank.ႤႰ<string>(c.Symbol, 320, 381).Contains(this.searchText);
            }
        }

        /// <summary>
        /// Same two tests as SearchFilter, with its own constant arguments; the two predicate
        /// fields have the signatures of its two methods.
        /// </summary>
        private sealed class TordeTroFilter
        {
            public string exchangeId;
            public string searchText;
            public System.Func<SaxoBank.SearchInstrumentsDescription, bool> exchangePredicate;
            public System.Func<SaxoBank.SearchInstrumentsDescription, bool> textPredicate;

            public TordeTroFilter()
            {
            }

            internal bool MatchesExchange(SaxoBank.SearchInstrumentsDescription c)
            {
                return Checks.ContainsText<string, string>(c.ExchangeID, this.exchangeId, 'ņ', 369);
            }

            internal bool MatchesText(SaxoBank.SearchInstrumentsDescription c)
            {
                if (AccountBalanceGrid.ContainsText<string, string>(SaxoBank.Resources.SaxoBank.ႤႰ<string>(c.Description, 514, 575), this.searchText, 962, 'Φ'))
                {
                    return true;
                }
                return SaxoBank.Resources.SaxoBank.ႤႰ<string>(c.Symbol, 855, 874).Contains(this.searchText);
            }
        }

        private sealed class FilterContext
        {
            public SaxoBank.SearchInstrumentsDescription instrument;

            public FilterContext()
            {
            }

            internal bool Matches(SaxoBank.SearchInstrumentsDescription c)
            {
                // The casts to object make these reference comparisons rather than calls to any
                // overloaded operator; excluding the captured instrument itself leaves only other
                // members of its group.
                if ((object)c == null)
                {
                    return false;
                }
                if ((object)c == (object)this.instrument)
                {
                    return false;
                }
                if (!c.GroupID.HasValue)
                {
                    return false;
                }
                // The captured instrument needs a GroupID; candidate and captured both in group 5
                // match, while groups 5 and 6 do not.
                return c.GroupID.Value == this.instrument.GroupID.Value;
            }
        }

        private sealed class InstrumentRowContext
        {
            public SaxoBank.SearchInstrumentsDescription instrument;

            public InstrumentRowContext()
            {
            }

            /// <summary>
            /// Same exchange-ID test as ExchangeIdMatcher, with its own constant arguments;
            /// instrument must be assigned first.
            /// </summary>
            internal bool Matches(SaxoBank.ExchangeDescription c)
            {
                return Checks.ContainsText<string, string>(c.ExchangeID, this.instrument.ExchangeID, 'ϙ', 1006);
            }
        }

        private sealed class LoadState
        {
            public calneVo.ThreadSafeBool flag;

            public LoadState()
            {
            }

            /// <summary>
            /// The flag must be assigned before this runs, since the call passes the stored field
            /// together with true.
            /// </summary>
            internal void SetLoaded()
            {
                SaxoBank.Resources.SaxoBank.ႤႭ<calneVo.ThreadSafeBool>(this.flag, true, 968, 966);
            }
        }

        private sealed class EmptyState
        {
            public EmptyState()
            {
            }
        }
    }
}
