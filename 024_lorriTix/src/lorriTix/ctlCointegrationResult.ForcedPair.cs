/*
 * Nested helper classes for ctlCointegrationResult that carry state into background work and
 * callbacks. ForcedPairState first loads bar history for each chart selection into
 * Owner.PairCache, then builds, calculates and adds a CointegrationPair for each selection and
 * every later one. Both steps bump a shared CompletedCount that is reported through ShowProgress.
 * CreatePair only finds symbols that ProcessChartSelections has already cached, so loading must
 * come first. The small context classes hold Owner plus arguments and forward a parameterless call
 * to one Owner method. GridSortContext builds a multi-column ordering of the filtered results and
 * applies it on the UI thread once a task completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using tT = System.Threading.Tasks;
using App.Charting;
using beeUI;
using calneVo;

using Bar = DataFeed.Bar;
using BarSerie = DataFeed.BarSerie;
using BarSerieInterface = DataFeed.BarSerieInterface;
using DataManager = DataFeed.DataManager;
using IDataFeed = DataFeed.IDataFeed;
using ChartSelection = DataFeed.ChartSelection;
using SymbolSelection = DataFeed.SymbolSelection;

using Texts = lorriTix.Resources.Controls.ctlCointegrationResult;

namespace lorriTix
{
    public partial class ctlCointegrationResult : UserControl
    {
        private sealed partial class ForcedPairState
        {
            /// <summary>
            /// Loads history for one selection into Owner.PairCache unless a subscriber is already
            /// cached under its ToString() key, then counts the step for progress.
            /// </summary>
            internal void ProcessChartSelections(int index)
            {
                ChartSelection selection = ChartSelections[index];
                // These early returns skip the CompletedCount increment at the end, so selections
                // without a symbol or a connected feed are not counted in the progress.
                if (selection == null)
                    return;
                if (selection.SymbolSelection == null)
                    return;

                IDataFeed dataFeed;
                if (!DataManager.ConnectedDataFeeds.TryGetValue(selection.SymbolSelection.DataFeed, out dataFeed))
                    dataFeed = null;
                // TryGetValue already yields null on a miss; this check also stops a feed that is
                // registered with a null value.
                if (dataFeed == null)
                    return;

                ChartFeedSubscriber subscriber;
                if (!Owner.PairCache.TryGetValue(selection.ToString(), out subscriber))
                {
                    string message;
                    List<Bar> history = dataFeed.GetHistory(selection, out message, Guid.Empty);
                    // Only histories with more than three bars are cached; a symbol with none
                    // cached is reported later by CreatePair.
                    if (history != null && history.Count > 3)
                    {
                        BarSerie barSerie = new BarSerie();
                        barSerie.SetFromList(history);
                        // Data is imported from file only when the series holds fewer bars than
                        // the selection asks for and an import file is registered for that symbol;
                        // otherwise the feed history is used as is.
                        if (lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetSeriesCount<BarSerieInterface>(barSerie, '½', 156) < selection.BarsCount
                            && Owner.filesToImport != null
                            && Owner.filesToImport.ContainsKey(selection.SymbolSelection))
                        {
                            Owner.ImportDataFromFile(Owner.filesToImport[selection.SymbolSelection], barSerie, selection);
                        }

                        subscriber = new ChartFeedSubscriber(dataFeed, selection, barSerie);
                        // TryAdd keeps the entry that is already there if another call added the
                        // same key first.
                        Owner.PairCache.TryAdd(selection.ToString(), subscriber);

                        // LoopIndex counts only symbols with more bars than the score window, e.g.
                        // m_scorePeriods 100 and 150 bars counts, 100 bars does not.
                        if (history.Count > Owner.m_scorePeriods)
                            Interlocked.Increment(ref LoopIndex);
                    }
                }

                // Interlocked keeps the shared counter consistent when several indices are
                // processed on different threads.
                Interlocked.Increment(ref CompletedCount);
                Owner.ShowProgress((int)Interlocked.Read(ref CompletedCount));
                Thread.Yield();
            }

            /// <summary>
            /// Pairs the selection at index with every later selection, so calling it for each
            /// index yields each unordered pair once; with three selections, index 0 gives (0,1)
            /// and (0,2), and index 1 gives (1,2).
            /// </summary>
            internal void CreatePair(int index)
            {
                for (int next = index + 1; next < ChartSelections.Count; next++)
                {
                    CointegrationPair CurrentPair = null;
                    try
                    {
                        ChartFeedSubscriber first = null, second = null;

                        // A selection missing from the cache shows a message and skips only this
                        // partner, so a missing first symbol is reported once per later selection.
                        if (!Owner.PairCache.TryGetValue(ChartSelections[index].ToString(), out first))
                        {
                            PairChartControl.CreateForm<string, string, IWin32Window>(Texts.GetTextY(),
                                string.Format(Texts.GetTextW(), lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName<SymbolSelection>(ChartSelections[index].SymbolSelection, 412, 393)),
                                true, null, 782, 848);
                            continue;
                        }
                        if (!Owner.PairCache.TryGetValue(ChartSelections[next].ToString(), out second))
                        {
                            PairChartControl.CreateForm<string, string, IWin32Window>(Texts.GetTextY(),
                                string.Format(Texts.GetTextW(), lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName<SymbolSelection>(ChartSelections[next].SymbolSelection, 380, 361)),
                                true, null, 793, 839);
                            continue;
                        }
                        // The key exists but holds a null subscriber; each side gets its own
                        // message before the partner is skipped.
                        if (first == null)
                        {
                            PairChartControl.CreateForm<string, string, IWin32Window>(Texts.GetTextY(), Texts.GetTextX(), true, null, 995, 957);
                            continue;
                        }
                        if (second == null)
                        {
                            PairChartControl.CreateForm<string, string, IWin32Window>(Texts.GetTextY(), Texts.GetTextZ(), true, null, 107, 53);
                            continue;
                        }

                        CurrentPair = new CointegrationPair(first, second, Owner);
                        if (CurrentPair == null)
                            continue;

                        // Owner settings are copied both to the pair and to its parameters object,
                        // so both match the scan settings.
                        CurrentPair.StatisticalPeriods = Owner.m_periods;
                        CurrentPair.ScorePeriods = Owner.m_scorePeriods;
                        CurrentPair.MinCointegrationValue = Owner.m_minValue;
                        CurrentPair.parameters.paramStatisticsPeriods = Owner.m_periods;
                        CurrentPair.parameters.paramScorePeriods = Owner.m_scorePeriods;
                        // Handlers are attached before FullRecalc so the calculation can query the
                        // calculation type and request redraws.
                        CurrentPair.OnGetCalculationType += Owner.OnGetCalculationType;
                        CurrentPair.OnRedraw += Owner.OnPairRedraw;
                        CurrentPair.FullRecalc();

                        // A forced pair is kept even without cointegration: a missing result, or a
                        // factor below Double.Epsilon (zero or negative), is replaced by a zeroed
                        // result carrying the fixed ratios, and the chart is recalculated from it.
                        if (CurrentPair.Results == null || CurrentPair.Results.cointegrationFactor < Double.Epsilon)
                        {
                            CurrentPair.Results = new JohansenCointegrationResults { serie0Ratio = Serie0RatioValue, serie1Ratio = Serie1RatioValue, cointegrationRow = 0, cointegrationFactor = 0,
                                approxCointegrationConfidenceLevel = 0, halfLife = 0, meanReversionCoefficient = 0 };
                            CurrentPair.ChartRecalc();
                        }

                        Interlocked.Increment(ref TickCounter);
                        // Every tenth pair (counter 10, 20, …) the grid layout is resumed, the
                        // control is refreshed, and layout is suspended again, so rows appear
                        // during long runs without relayout after each add.
                        if (Interlocked.Read(ref TickCounter) % 10 == 0)
                        {
                            Owner.GridResumeLayout();
                            AssetActionsDialog.InvalidateControl<Control>(Owner, 792, 843);
                            lorriTix.Resources.Forms.frmSpreadGridView.RefreshControl<Control>(Owner, 164, 232);
                            SpreadChartControl4.YieldAndCheck(884, 850);
                            Owner.GridSuspendLayout();
                        }

                        // The pair is marked static before startup and before it is added to the
                        // results.
                        CurrentPair.SetAsStaticPair();
                        Owner.PairStartup(CurrentPair);
                        Owner.AddResult(CurrentPair, true, true);
                        Thread.Yield();
                    }
                    catch (Exception ex)
                    {
                        // A failure affects only this partner: it is logged, the half-built pair
                        // is disposed, and the loop moves to the next selection.
                        Console.WriteLine(ex.ExtendedMessage(-1));
                        if (CurrentPair != null)
                            CurrentPair.Dispose();
                        CurrentPair = null;
                    }
                }

                // Progress counts one step per index, not per pair created.
                Interlocked.Increment(ref CompletedCount);
                Owner.ShowProgress((int)Interlocked.Read(ref CompletedCount));
            }
        }

        /// <summary>
        /// Holds the arguments for one CalculateThread call so a parameterless Run can be handed to
        /// a thread; the third argument is always true here.
        /// </summary>
        internal sealed class CalculateState
        {
            public ctlCointegrationResult Owner;
            public List<ChartSelection> Selections;
            public OverspreadScannerData OverspreadData;
            public bool ForceRecalculation;

            internal void Run()
            {
                Owner.CalculateThread(Selections, OverspreadData, true, ForceRecalculation);
            }
        }

        /// <summary>
        /// Holds the two selections and their values so CalculateForcedPairThread can be started
        /// through a parameterless Run.
        /// </summary>
        private sealed class ForcedPairContext
        {
            public ctlCointegrationResult Owner;
            public ChartSelection FirstSelection;
            public ChartSelection SecondSelection;
            public double FirstValue;
            public double SecondValue;

            internal void Run()
            {
                Owner.CalculateForcedPairThread(FirstSelection, SecondSelection, FirstValue, SecondValue);
            }
        }

        /// <summary>
        /// Captures the arguments of FireOnCreateViewEvent so the event can be raised later through
        /// a parameterless call.
        /// </summary>
        internal sealed class CreateViewContext
        {
            public ctlCointegrationResult Owner;
            public CointegrationPair Pair;
            public TCointergationView View;
            public SpreadViewTemplate Template;
            public Guid ViewId;

            internal void FireCreateView()
            {
                Owner.FireOnCreateViewEvent(Pair, View, Template, ViewId);
            }
        }

        internal sealed class PairIdFilter
        {
            public string PairId;

            /// <summary>
            /// Matches by ordinal string equality on PairID; a null PairId matches only pairs whose
            /// PairID is also null.
            /// </summary>
            internal bool Matches(CointegrationPair pair)
            {
                return pair.PairID == PairId;
            }
        }

        /// <summary>
        /// Forwards the include-missing flag to FilterPairsWithMissingData through a parameterless
        /// Apply.
        /// </summary>
        internal sealed class MissingDataContext
        {
            public ctlCointegrationResult Owner;
            public bool IncludeMissing;

            internal void Apply()
            {
                Owner.FilterPairsWithMissingData(IncludeMissing);
            }
        }

        internal sealed class LoadFiltersContext
        {
            public ctlCointegrationResult Owner;
            public string FilePath;
            public bool Merge;

            internal void Apply()
            {
                Owner.LoadFilters(FilePath, Merge);
            }
        }

        internal sealed class FilterState
        {
            public ctlCointegrationResult Owner;
            public List<CointegrationPair> Pairs;

            internal void Notify()
            {
                Owner.OnFiltered(Pairs);
            }
        }

        /// <summary>
        /// Stores the sender and event arguments so Grd_SortChanged can be replayed later without
        /// parameters.
        /// </summary>
        internal sealed class SortChangeState
        {
            public ctlCointegrationResult Owner;
            public object Sender;
            public DevComponents.DotNetBar.SuperGrid.GridEventArgs Args;

            internal void Invoke3()
            {
                Owner.Grd_SortChanged(Sender, Args);
            }
        }

        private sealed class GridSortContext
        {
            public List<DevComponents.DotNetBar.SuperGrid.GridColumn> GridColumns;
            public IOrderedEnumerable<CointegrationPair> OrderedPairs;
            public SortChangeState SortChangedSource;
            public MethodInvoker Callback;

            /// <summary>
            /// Builds the sort from GridColumns in list order: the first usable column gives
            /// OrderBy and each later one ThenBy, so list order sets sort priority; e.g. A
            /// ascending then B descending gives OrderBy(A).ThenByDescending(B). Null or untagged
            /// columns are skipped, and a non-null OrderedPairs on entry is extended rather than
            /// replaced.
            /// </summary>
            internal void SortPairs()
            {
                foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in GridColumns)
                {
                    // A new selector per column is needed because LINQ evaluates keys lazily; one
                    // shared selector would leave every key reading the last column.
                    MeasureSelector selector = new MeasureSelector();
                    if (column == null)
                        continue;

                    GenericColumnTag tag = column.Tag as GenericColumnTag;
                    if (tag == null)
                        continue;

                    selector.Column = (TGridColumns)tag.columnID;
                    if (OrderedPairs == null)
                    {
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            OrderedPairs = SortChangedSource.Owner._filteredResults.OrderBy(selector.SelectMeasure);
                        else
                            OrderedPairs = SortChangedSource.Owner._filteredResults.OrderByDescending(selector.SelectMeasureDescending);
                    }
                    else
                    {
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            OrderedPairs = OrderedPairs.ThenBy(selector.SelectMeasureThen);
                        else
                            OrderedPairs = OrderedPairs.ThenByDescending(selector.SelectMeasureThen);
                    }
                }
            }

            /// <summary>
            /// Used as a task continuation; the callback is created once and marshalled to the
            /// owner control, so the grid is filled on the UI thread.
            /// </summary>
            internal void ContinueWithFillGrids(tT.Task task)
            {
                ctlCointegrationResult owner = SortChangedSource.Owner;
                if (Callback == null)
                    Callback = new MethodInvoker(FillGridsOnUi);
                lorriTix.Resources.Classes.Filters.InvokeOnControl<Delegate, Control>(owner, Callback, '`', 86);
            }

            internal void FillGridsOnUi()
            {
                // OrderedPairs stays null when no column had a usable tag, and then the grid is
                // left as it was; ToList runs the deferred sort here.
                if (OrderedPairs != null)
                {
                    SortChangedSource.Owner._filteredResults = OrderedPairs.ToList();
                    SortChangedSource.Owner.FillGrids();
                }
            }
        }

        private sealed partial class MeasureSelector
        {
            public TGridColumns Column;

            /// <summary>
            /// All three selectors return the same measure; the sort direction comes from the
            /// OrderBy or ThenBy call that uses them.
            /// </summary>
            internal object SelectMeasure(CointegrationPair pair)
            {
                return pair.GetMeasureValue(Column);
            }

            internal object SelectMeasureDescending(CointegrationPair pair)
            {
                return pair.GetMeasureValue(Column);
            }

            internal object SelectMeasureThen(CointegrationPair pair)
            {
                return pair.GetMeasureValue(Column);
            }
        }
    }
}
