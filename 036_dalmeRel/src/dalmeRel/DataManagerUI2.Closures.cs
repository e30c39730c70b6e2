/*
 * Nested helper classes for the watchlist control, each holding the values a callback or
 * background step needs, such as the owning control, a row, a data object or a feed. Most of them
 * hand results back to the window rather than touching the grid directly: they store a value on
 * the owner (a queue, a holder or a field) and then post or send a numbered message to
 * `Owner.dataManagerState.HandleReference`. Several first check the owner's state through helper
 * calls and return early, so no message goes out once those checks say to stop. `GridResources`
 * combines per-feed position loads into one dictionary and runs a completion action when its
 * pending counter runs out.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using beeBook;
using lorreRia;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Support;
namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        private sealed partial class Cache
        {
            internal int GetColumnIndex(GridColumn column, int index)
            {
                return 0;
            }

            /// <summary>
            /// Hands back the selection it was given, unchanged, whatever the key.
            /// </summary>
            internal SymbolSelection ApplySymbolSelection(string key, SymbolSelection selection)
            {
                return selection;
            }

            /// <summary>
            /// Projects a column-map entry to its integer key, e.g. for ordering or lookup over the
            /// map.
            /// </summary>
            internal int GetColumnKey(KeyValuePair<int, DataManagerUIColumn> pair)
            {
                return pair.Key;
            }
        }

        /// <summary>
        /// Captures one row, its selected flag and the owner, so a value callback can queue a row
        /// update later without other context.
        /// </summary>
        private sealed class ProfitLossCallbackState
        {
            public DataManagerUI2 Owner;
            public GridRow Row;
            public bool Selected;

            internal void EnqueueRowUpdate(double value)
            {
                // Each of the three guards below ends the call before anything is queued; the
                // third reads the owner's closing flag.
                if (SettingsForm.IsControlReady<Control>(Owner, 620, 'ȧ'))
                {
                    return;
                }

                if (Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, 'ʯ', '˰'))
                {
                    return;
                }

                if (Resources.DataManager.GetThreadSafeBoolValue<ThreadSafeBool>(Owner.isClosing, 130, 159))
                {
                    return;
                }

                // The row, flag and value are queued first and the window is only told afterwards,
                // so a queued tuple is already present when message 1026 is handled.
                Owner.PendingRowUpdates.Enqueue(new Tuple<GridRow, bool, double>(Row, Selected, value));
                // PostMessage returns without waiting, so this can run on a thread other than the
                // window's.
                beeUI.UIExtensions.PostMessage(Owner.dataManagerState.HandleReference, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Holds the owner and one data object; each method applies one part of that data and,
        /// where needed, notifies the window.
        /// </summary>
        private sealed class ApplyState
        {
            public DataManagerUI2 Owner;
            public DataManagerUIData Data;

            internal void ApplyData()
            {
                // The data is stored in the owner's holder before message 1029 is sent, so the
                // code that handles that message can read the new value.
                Owner.uiData.Value = Data;
                ControlHelpers.SendMessage(Owner.dataManagerState.HandleReference, 1029u, IntPtr.Zero, IntPtr.Zero, 998, 'Ϋ');
            }

            internal void PostRefresh()
            {
                ControlHelpers.SendMessage(Owner.dataManagerState.HandleReference, 1030u, IntPtr.Zero, IntPtr.Zero, 642, 'ˏ');
            }

            internal void ApplyTitle()
            {
                // The title goes into the shared `SafeTitle` holder before message 1032, following
                // the same store-then-notify order.
                Owner.dataManagerState.SafeTitle.Value = Data.DocumentTitle;
                ControlHelpers.SendMessage(Owner.dataManagerState.HandleReference, 1032u, IntPtr.Zero, IntPtr.Zero, 720, 'ʝ');
            }

            internal void ApplyFilterAndBeginUpdate()
            {
                // Copies the session-time filter before the grid enters its update block, so rows
                // built during that block see the new filter.
                Owner.filterSessionTimes = Data.FilterSessionTimes;
                // Starts a SuperGrid data-update block on the primary panel; it has to be closed
                // by `EndUpdate2`, or the panel stays in update mode.
                frmDataManagerIndicatorParameters2.GetPrimaryGridPanel<SuperGridControl>(Owner.symbolGrid, 'ĉ', 321).BeginDataUpdate();
            }

            internal void EndUpdate2()
            {
                frmDataManagerIndicatorParameters2.GetPrimaryGridPanel<SuperGridControl>(Owner.symbolGrid, 'ɍ', 517).EndDataUpdate();
            }

            internal void UpdateTitle()
            {
                // Resets the primary panel's font from the owner's control font, then sets the
                // title and raises the title-changed event with the same text.
                frmDataManagerIndicatorParameters2.SetGridPanelFont<Font, GridPanel>(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel<SuperGridControl>(Owner.symbolGrid, 'ʛ', 723), ChartSelectionForm.GetControlFont<Control>(Owner, 590, 524), 'ɠ', 540);
                Owner.Title = Data.DocumentTitle;
                Owner.FireOnChangeWatchlistTitle(Data.DocumentTitle);
            }
        }

        private sealed class ChartGroupFilter
        {
            public DataManagerUIData Data;

            /// <summary>
            /// Match predicate: a group matches when the helper comparison finds its name equal to
            /// `Data.ChartGroupName`.
            /// </summary>
            internal bool MatchesChartGroup(ChartGroup group)
            {
                return ChartSelectionForm.AreEqual<string, string>(group.Name, Data.ChartGroupName, 902, 'Ϸ');
            }
        }

        private sealed class DataSnapshot
        {
            public DataManagerUI2 Owner;
            /// <summary>
            /// Filled only by `TakeSnapshot`; reading it before that call gives null.
            /// </summary>
            public object Snapshot;

            internal void TakeSnapshot()
            {
                Snapshot = Owner.GetData();
            }
        }

        private sealed class RowBuildState
        {
            public DataManagerUI2 Owner;
            public RowTag Tag;
            public GridRow Row;

            internal void FindRow()
            {
                // Stores the created row in `Row` so the caller reads it after this runs.
                Row = Owner.CreateGridRow(Tag);
            }
        }

        private sealed class SymbolRowLookup
        {
            public DataManagerUI2 Owner;
            public SymbolSelection Symbol;
            public string ChartKey;
            public RowTag Tag;

            internal void FindTag()
            {
                // Stores the created tag in `Tag`; `Symbol` and `ChartKey` must be set before the
                // call.
                Tag = Owner.CreateRowForSymbol(Symbol, ChartKey);
            }
        }

        private sealed class ChartRowState
        {
            public DataManagerUI2 Owner;
            public ChartSelection Chart;
            public string SymbolName;
            public object Result;

            internal void AddSymbol()
            {
                // Result of `AddSingleSymbol`, kept as `object` for the caller to read afterwards.
                Result = Owner.AddSingleSymbol(Chart, SymbolName);
            }
        }

        /// <summary>
        /// State shared by several position loads: the merged entries, the set of accepted ids, a
        /// pending counter and the action to run once the counter runs out.
        /// </summary>
        private sealed class GridResources
        {
            public ConcurrentDictionary<string, PortfolioLoadForm.PortfolioItem> Entries;
            public DataManagerUI2 Owner;
            public ConcurrentDictionary<Guid, int> ProcessCounts;
            public ThreadSafeLong Pending;
            public Action OnComplete;

            internal void LoadEntries()
            {
                // An empty dictionary means nothing to show, so no list is built and no message is
                // posted.
                if (Entries.Count < 1)
                {
                    return;
                }

                if (Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, 'Ŝ', 'ă'))
                {
                    return;
                }

                if (SettingsForm.IsControlReady<Control>(Owner, 313, 'Ų'))
                {
                    return;
                }

                // A list copy of the dictionary values is stored on the owner before message 1036
                // is posted.
                Owner.pendingItems.Value = Enumerable.ToList(Entries.Values);
                beeUI.UIExtensions.PostMessage(Owner.dataManagerState.HandleReference, 1036u, IntPtr.Zero, IntPtr.Zero);
            }

            internal void LoadPositions(IDataFeed feed, Guid id, ConcurrentDictionary<SymbolSelection, OpenPosition> positions)
            {
                try
                {
                    if (feed == null)
                    {
                        return;
                    }

                    if (positions == null)
                    {
                        return;
                    }

                    // Results for an id not present in `ProcessCounts` are ignored, so their
                    // positions never enter `Entries`.
                    if (!ProcessCounts.ContainsKey(id))
                    {
                        return;
                    }

                    foreach (KeyValuePair<SymbolSelection, OpenPosition> pair in positions)
                    {
                        EntryUpdater updater = new EntryUpdater();
                        // Pairs whose key compares equal to null, and pairs with a null position,
                        // are skipped.
                        if (frmDataManagerIndicatorParameters2.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(pair.Key, null, 'Φ', 'Ή'))
                        {
                            continue;
                        }

                        if (pair.Value == null)
                        {
                            continue;
                        }

                        updater.Entry = new PortfolioLoadForm.PortfolioItem
                        {
                            Feed = feed, Symbol = pair.Key, Position = pair.Value
                        };

                        // The key's broker parameters are preferred; the position's are used only
                        // when the key's are null.
                        BrokerOrderParameters parameters = pair.Key.BrokerOrderParameters ?? pair.Value.BrokerParameters;
                        if (Resources.frmWatchlistLoadFromPortfolio.CheckPathValid<string>(Resources.DataManagerUI2.GetBrokerAccount<BrokerOrderParameters>(parameters, 88, 86), '̒', 832))
                        {
                            // When the check on the account text passes, the account string is
                            // filled in from this feed.
                            ProgressForm.SetAccountString<string, BrokerOrderParameters>(parameters, feed.GetAccountString(parameters), 156, 181);
                        }

                        string key;
                        // The branch picks the dictionary key: a formatted key built from symbol
                        // name and account in one case, the bare symbol name in the other.
                        if (Resources.frmWatchlistLoadFromPortfolio.AreBrokerOrdersEqual<BrokerOrderParameters, BrokerOrderParameters>(parameters, null, 611, 'Ȫ'))
                        {
                            key = Resources.ctlChart.FormatText<object, string, object>(Resources.DataManager.DecodeString(2, 94397757, 12), Resources.frmWatchlistMoneyManagement.GetSymbolName<SymbolSelection>(pair.Key, 712, 749), Resources.DataManagerUI2.GetBrokerAccount<BrokerOrderParameters>(parameters, 125, 115), 550, 'ȹ');
                        }
                        else
                        {
                            key = Resources.frmWatchlistMoneyManagement.GetSymbolName<SymbolSelection>(pair.Key, 900, 929);
                        }

                        // A repeated key overwrites: `UpdateEntry` returns the new item, so with
                        // two positions under the same key the later one is kept.
                        Entries.AddOrUpdate(key, updater.Entry, updater.UpdateEntry);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so the `finally` block still counts this
                    // load as done.
                    Logger.Main.Error(ex);
                }
                finally
                {
                    // Each call decrements once. For example, with `Pending` at 3 for three feeds,
                    // the third finished call brings it to 0 and runs `OnComplete`; the test is
                    // `<= 0`, so a value below zero runs it too.
                    if (Pending.Decrement() <= 0L)
                    {
                        OnComplete.Invoke();
                    }
                }
            }
        }

        private sealed class EntryUpdater
        {
            public PortfolioLoadForm.PortfolioItem Entry;

            internal PortfolioLoadForm.PortfolioItem UpdateEntry(string key, PortfolioLoadForm.PortfolioItem existing)
            {
                // Ignores the existing item and returns the captured one, giving last-write-wins
                // behaviour in `AddOrUpdate`.
                return Entry;
            }
        }

        private sealed class FormProcessor
        {
            public List<FrmBaseDOM> Forms;

            internal void ProcessForms()
            {
                foreach (FrmBaseDOM form in Forms)
                {
                    // Each element is cast to `frmBook`; a form of any other runtime type makes
                    // the cast throw and stops the loop.
                    frmDataManagerIndicatorParameters2.BringBookToFront<beeBookDX.frmBook>((beeBookDX.frmBook)(object)form, 'Ɯ', 393);
                }
            }
        }

        private sealed class ComboResources
        {
            public List<GridRow> Rows;
            public DataManagerUI2 Owner;

            internal void ProcessRows()
            {
                foreach (GridRow row in Rows)
                {
                    if (row == null)
                    {
                        continue;
                    }

                    // Rows with no `RowTag` tag are skipped, as are the null rows skipped above.
                    RowTag tag = ChartSelectionForm.GetElementTag<GridElement>(row, 615, 'ɲ') as RowTag;
                    if (tag != null)
                    {
                        Resources.frmWatchlistMoneyManagement.AutoSetRangeBars<RowTag>(tag, 'ȣ', 630);
                    }
                }
            }

            internal void WaitForCompletion(Task task)
            {
                // Posts message 1038 only when neither owner-state check returns true.
                if (Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, '̄', '͛'))
                {
                    return;
                }

                if (SettingsForm.IsControlReady<Control>(Owner, 842, '́'))
                {
                    return;
                }

                beeUI.UIExtensions.PostMessage(Owner.dataManagerState.HandleReference, 1038u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private sealed partial class GridCollectionState
        {
            public bool HighlightPrices;
            /// <summary>
            /// Action applied to a grid items collection, kept alongside the `HighlightPrices` flag
            /// it goes with.
            /// </summary>
            public Action<GridItemsCollection> Apply;
        }
    }
}
