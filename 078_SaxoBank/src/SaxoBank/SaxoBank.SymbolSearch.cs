/*
 * Provides the symbol-related members of the data-feed interface for this broker: an
 * identification string, background preloading, a modal instrument search whose picks are
 * registered in Subscriptions, and orderings for realtime and order symbols. Several members are
 * empty or return null. PreloadSymbolsList starts its two background tasks and returns without
 * awaiting them. CompareOrderSymbols first applies CompareRealtimeSymbols and only then compares
 * order accounts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Streaming;
using zalneBex;
using DataFeed;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    public partial class SaxoBank : IDataFeed
    {
        /// <inheritdoc/>
        public UserControl GetOptionInfoControl(SymbolSelection symbol) => null;

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CreatePredefinedVolatilitySurfaces(SymbolSelection selection)
        {
        }

        /// <inheritdoc/>
        public string GetSymbolIdentification(SymbolSelection Selection)
        {
            // A null selection gives an empty string instead of throwing.
            if (Selection == null)
            {
                return string.Empty;
            }
            // Security type, local symbol and the broker suffix are joined with no separator; for
            // example, a type that formats as STK and the symbol AAPL give "STKAAPLSaxoBank".
            return string.Format("{0}{1}{2}", Selection.SecurityType, Selection.LocalSymbol, "SaxoBank");
        }

        /// <inheritdoc/>
        public void PreloadSymbolsList()
        {
            global::SaxoBank.Resources.SaxoBank.ReloadSharedData('\u02A2', 735);
            global::SaxoBank.Resources.SaxoBank.SetThreadSafeFlag(Preloaded, false, '\u034C', '\u034C');

            // Both tasks are fire-and-forget, so the method returns before the feed loop or the
            // reference data load finishes, and their exceptions are not observed here.
            Task.Run(new Action(RunFeedLoop));
            Task.Run(new Action(DelegateCache.Instance.LoadReferenceData));
        }

        /// <inheritdoc/>
        public List<SymbolSelection> SelectSymbols(SymbolSelectionFlags flags, SymbolSelection previousSymbol = null, List<int> filterCategories = null)
        {
            List<SymbolSelection> result = new List<SymbolSelection>();
            try
            {
                // The using block disposes the window on every exit path, including the early
                // return after a cancelled dialog.
                using (InstrumentSearchWindow searchWindow = new InstrumentSearchWindow(this, restClient))
                {
                    // Each flag is tested on its own with HasFlag, so combined flags set several
                    // options at once.
                    AccountDetailsControl.SetSelectionOption(searchWindow, flags.HasFlag(SymbolSelectionFlags.MultiSelect), '\\', 14);
                    AppHelpers.SetShowOnlyOptions(searchWindow, flags.HasFlag(SymbolSelectionFlags.OnlyOptions), 408, 470);
                    AccountDetailsControl.SetSelectionOption(searchWindow, flags.HasFlag(SymbolSelectionFlags.OnlyPredefined), '\u022B', 632);
                    AccountDetailsPanel.SetShowOnlyCustom(searchWindow, flags.HasFlag(SymbolSelectionFlags.OnlyCustom), 109, 'm');
                    // A null filter list is passed to the window as it is.
                    searchWindow.FilterCategories = filterCategories;

                    if (previousSymbol != null)
                    {
                        NotBookedDetailPanel.InitializeWindow(searchWindow, previousSymbol, 276, '\u014A');
                    }

                    // Any result other than OK returns the empty list and registers no
                    // subscriptions.
                    if (searchWindow.ShowDialog() != DialogResult.OK)
                    {
                        return result;
                    }

                    // Null entries stay in the returned list but are skipped below when
                    // subscriptions are registered.
                    result.AddRange(searchWindow.MultipleSelection);
                    foreach (SymbolSelection current in result)
                    {
                        if (current == null)
                        {
                            continue;
                        }

                        var state = new SubscriptionState();
                        state.cachedValue = new TradeRecord { Name = current.Identifier };
                        // Entries are keyed by identifier; the new record is the value to add, and
                        // state.Resolve is passed for the case where the identifier is already
                        // present.
                        Subscriptions.AddOrUpdate(current.Identifier, state.cachedValue, state.Resolve);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller gets whatever symbols were
                // collected before the failure.
                Logger.DFSaxo.Error(ex);
            }

            return result;
        }

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, BrokerOrderParameters bop) => null;

        /// <inheritdoc/>
        public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            // Null sorts before any non-null symbol, and two nulls are equal.
            if (s1 == null && s2 == null)
            {
                return 0;
            }
            if (s1 == null && s2 != null)
            {
                return -1;
            }
            if (s1 != null && s2 == null)
            {
                return 1;
            }

            // Feed name decides first; for example, on the same feed, "AAPL" against "MSFT" gives
            // a negative result from the identifier comparison.
            int result = string.Compare(s1.DataFeed, s2.DataFeed);
            if (result != 0)
            {
                return result;
            }
            return string.Compare(s1.Identifier, s2.Identifier);
        }

        /// <inheritdoc/>
        public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            // Equal feed and identifier give 0 here, and when both symbols are null this also
            // returns 0, which is returned as it is, so the dereferences below are only reached
            // with two non-null symbols.
            int num = CompareRealtimeSymbols(s1, s2);
            if (num != 0 || s1 == null)
            {
                return num;
            }

            // Missing order parameters follow the same rule: null sorts before non-null.
            if (s1.BrokerOrderParameters == null && s2.BrokerOrderParameters == null)
            {
                return 0;
            }
            if (s1.BrokerOrderParameters == null && s2.BrokerOrderParameters != null)
            {
                return -1;
            }
            if (s1.BrokerOrderParameters != null && s2.BrokerOrderParameters == null)
            {
                return 1;
            }
            // Two symbols with the same feed and identifier still differ when their accounts
            // differ.
            return string.Compare(s1.BrokerOrderParameters.Account, s2.BrokerOrderParameters.Account);
        }
    }
}
