/*
 * Pairs the selection at one index with every later entry in ChartSelections, building a
 * cointegration pair for each and handing it to the owning monitor. Feed subscribers for both
 * sides come from Owner.PairCache. Each pair takes the owner's period and threshold settings and
 * event handlers before it is recalculated, graded and added as a result. The job shares
 * CurrentPair, the Tick counter and ProcessedCount across calls, and the two counters are updated
 * through atomic calls. Progress is reported once per finished index.
 */
using App.Charting;
using DataFeed;
using System;
using System.Threading;
using System.Windows.Forms;

namespace lorriTix
{
    public partial class ctlCointegrationMonitor : ctlCointegrationResult
    {
        private sealed partial class CointegrationJob
        {
            /// <summary>
            /// Runs once, before the job type is first used, so the InitializeResolver call comes
            /// before any resource helper below.
            /// </summary>
            static CointegrationJob()
            {
                lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
            }

            internal void RunPairCalculation(int index)
            {
                try
                {
                    // Only later entries are paired with the given index. With four selections,
                    // index 1 pairs with 2 and 3, so calling this for every index covers each
                    // unordered pair once. The last index runs no iterations but still counts as
                    // processed.
                    for (int next = index + 1; next < ChartSelections.Count; next++)
                    {
                        ChartFeedSubscriber selectedSpreads;
                        ChartFeedSubscriber newSpreads;

                        // If either side's key is not in the cache, CreateForm is called and only
                        // this pair is skipped.
                        if (!Owner.PairCache.TryGetValue(lorriTix.Resources.Controls.ctlCointegrationMonitor_it.GetItemText<object>(ChartSelections[index], 311, 330), out selectedSpreads))
                        {
                            PairChartControl.CreateForm<string, string, IWin32Window>(lorriTix.Resources.Controls.ctlCointegrationResult.GetTextY(), lorriTix.Resources.Controls.ctlSpreadViewStatistical.FormatText<object, string>(lorriTix.Resources.Controls.ctlCointegrationResult.GetTextW(), lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName<SymbolSelection>(ChartSelections[index].SymbolSelection, 736, 757), 'ƻ', 446), true, null, 522, 596);
                            continue;
                        }

                        if (!Owner.PairCache.TryGetValue(lorriTix.Resources.Controls.ctlCointegrationMonitor_it.GetItemText<object>(ChartSelections[next], 536, 613), out newSpreads))
                        {
                            PairChartControl.CreateForm<string, string, IWin32Window>(lorriTix.Resources.Controls.ctlCointegrationResult.GetTextY(), lorriTix.Resources.Controls.ctlSpreadViewStatistical.FormatText<object, string>(lorriTix.Resources.Controls.ctlCointegrationResult.GetTextW(), lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName<SymbolSelection>(ChartSelections[next].SymbolSelection, 397, 408), 'ƍ', 392), true, null, 985, 903);
                            continue;
                        }

                        // A key that is present but maps to null is also skipped.
                        if ((selectedSpreads == null) || (newSpreads == null))
                        {
                            PairChartControl.CreateForm<string, string, IWin32Window>(lorriTix.Resources.Controls.ctlCointegrationResult.GetTextY(), lorriTix.Resources.Controls.ctlCointegrationResult.GetTextX(), true, null, 113, 47);
                            continue;
                        }

                        // CurrentPair is a field that is overwritten on every pass, so after the
                        // loop it holds the last pair built.
                        CurrentPair = new CointegrationPair(selectedSpreads, newSpreads, Owner);

                        // Settings and handlers are attached before FullRecalc, so the calculation
                        // and its events already use the owner's values.
                        CurrentPair.StatisticalPeriods = Owner.m_periods;
                        CurrentPair.ScorePeriods = Owner.m_scorePeriods;
                        CurrentPair.MinCointegrationValue = Owner.m_minValue;
                        CurrentPair.parameters.paramStatisticsPeriods = Owner.m_periods;
                        CurrentPair.parameters.paramScorePeriods = Owner.m_scorePeriods;

                        // handlers...
                        CurrentPair.OnGetCalculationType += Owner.OnGetCalculationType;
                        CurrentPair.OnRedraw += Owner.OnPairRedraw;
                        CurrentPair.OnRealMarketUpdated += Owner.OnPairChanged;

                        CurrentPair.FullRecalc();

                        // A missing result, or a factor below double.Epsilon (zero or negative),
                        // is replaced by a zeroed result that keeps this job's series ratios.
                        // ChartRecalc then runs on those placeholder values.
                        if ((CurrentPair.Results == null) || (CurrentPair.Results.cointegrationFactor < double.Epsilon))
                        {
                            CurrentPair.Results = new JohansenCointegrationResults();

                            CurrentPair.Results.serie0Ratio = Serie0Ratio;
                            CurrentPair.Results.serie1Ratio = Serie1Ratio;

                            CurrentPair.Results.cointegrationRow = 0;
                            CurrentPair.Results.cointegrationFactor = 0;
                            CurrentPair.Results.approxCointegrationConfidenceLevel = 0;

                            CurrentPair.Results.halfLife = 0;
                            CurrentPair.Results.meanReversionCoefficient = 0;

                            CurrentPair.ChartRecalc();
                        }

                        // mark spread as added from Watchlist
                        CurrentPair.IsFromWatchlist = true;
                        // Tick is updated and read back. When the value read is a multiple of 10
                        // (10, 20, …), the owner's grid layout is resumed and the owner is
                        // refreshed.
                        lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.IncrementCounter(ref Tick, '\u031D', '\u0336');

                        if ((Resources.Controls.ctlSpreadViewStatistical.ReadLongAtomic(ref Tick, 'G', 61) % 10) == 0)
                        {
                            // Layout is resumed and then suspended again, so the grid stays
                            // suspended between refreshes, as it is expected to be on entry.
                            Owner.GridResumeLayout();
                            AssetActionsDialog.InvalidateControl<Control>(Owner, 942, 1021);
                            lorriTix.Resources.Forms.frmSpreadGridView.RefreshControl<Control>(Owner, 246, 186);
                            SpreadChartControl4.YieldAndCheck(798, 824);
                            Owner.GridSuspendLayout();
                        }

                        // Grid results are computed before the pair is started and added.
                        CurrentPair.CalculateGridResults(GridColumns);
                        Owner.PairStartup(CurrentPair);
                        Owner.AddResult(CurrentPair, true, true);

                        // Lets other ready threads run between pairs.
                        Thread.Yield();
                    }

                    // Counts finished indexes, not pairs. An exception skips this step, so a
                    // failed index never advances the progress.
                    Interlocked.Increment(ref ProcessedCount);
                    long processed = Interlocked.Read(ref ProcessedCount);
                    Owner.ShowProgress((int)processed);
                }
                catch (Exception ex)
                {
                    // Any exception ends this index: pairs for the remaining later entries are not
                    // tried, and only the last pair built is disposed.
                    Console.WriteLine(calneVo.Extensions.ExtendedMessage(ex, -1));

                    if (CurrentPair != null)
                        CurrentPair.Dispose();

                    CurrentPair = null;
                }
            }

            /// <summary>
            /// Both arguments are ignored; the stored SelectionPair is returned.
            /// </summary>
            internal Tuple<ChartSelection, ChartSelection> GetSelectionPair(string description, Tuple<ChartSelection, ChartSelection> data)
            {
                return SelectionPair;
            }
        }
    }
}
