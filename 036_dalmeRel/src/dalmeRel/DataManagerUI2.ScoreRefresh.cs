/*
 * Recomputes a score for each watchlist row against the active chart selection while a progress
 * window is shown. RunRefresh fetches reference history from the feed and reloads the rows twice
 * through invokers handed to the owner, polling for row downloads in between. It then trims all
 * series to a common bar count and turns closes into one-bar returns. Each row's returns are
 * aligned to the reference dates and regressed against the reference returns. Each result is
 * stored per row in RowStates, and the outer finally closes and disposes the progress window after
 * early returns and caught errors.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using lorreRia;
using DataFeed;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, System.IDisposable
    {
        private sealed partial class InvokeContext
        {
            /// <summary>
            /// Each delegate is built on first use and kept in its field, so later refreshes on the
            /// same context reuse one instance.
            /// </summary>
            private MethodInvoker refreshInvoker;
            private MethodInvoker updateInvoker;
            private MethodInvoker hideInvoker;

            /// <summary>
            /// Runs on the calling thread and blocks it during the download polling below. Each
            /// guard that fails returns quietly without touching RowStates. An exception outside
            /// the per-row loop is logged and ends the run.
            /// </summary>
            internal void RunRefresh()
            {
                ProgressForm progress = null;
                try
                {
                    progress = new ProgressForm();
                    progress.SetStatusText(dalmeRel.Resources.DataManagerUI2.LocalizedText03());
                    // The bar is sized to the row count before any reload, and it only advances
                    // once per row in the scoring loop.
                    progress.UpdateProgress(Rows.Count, 0);
                    ChartSelectionForm.RefreshAndShow<Control>(progress, 493, 463);

                    // Without a feed for the active selection there is no reference series, so
                    // nothing is scored.
                    IDataFeed feed = SettingsForm.GetFeedForSelection<DataFeed.ChartSelection>(Owner.dataManagerState.ActiveChartSelection, 962, 1013);
                    if (feed == null)
                    {
                        return;
                    }

                    string message;
                    object history = feed.GetHistory(Owner.dataManagerState.ActiveChartSelection, out message, Guid.Empty);
                    // A message that fails this check is logged, but the run goes on as long as
                    // the returned history is usable.
                    if (!dalmeRel.Resources.frmWatchlistLoadFromPortfolio.CheckPathValid<string>(message, 'Ƕ', 420))
                    {
                        ChartSelectionForm.LogError<zalneBex.Logger, object>(dalmeRel.Resources.frmWatchlistMoneyManagement.GetLogger(214, 163), message, 'ǯ', 393);
                    }

                    List<Bar> list = history as List<Bar>;
                    if (list == null)
                    {
                        return;
                    }

                    // Five bars is the minimum used throughout: the reference needs it here, and a
                    // row series needs it before it can lower barCount.
                    if (list.Count < 5)
                    {
                        return;
                    }

                    // This owner-state check is repeated after each step that can take time; when
                    // it trips, the run stops before scoring.
                    if (dalmeRel.Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, 'ĥ', 'ź') || SettingsForm.IsControlReady<Control>(Owner, 1016, 'γ'))
                    {
                        return;
                    }

                    BarSerie reference = new BarSerie();
                    reference.SetFromList(list);
                    progress.SetStatusText(dalmeRel.Resources.DataManagerUI2.LocalizedText04());

                    // Rows is emptied and the invoked method is expected to refill it; if it is
                    // still empty afterwards, the run ends.
                    Rows.Clear();
                    if (dalmeRel.Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, 'Č', 'œ') || SettingsForm.IsControlReady<Control>(Owner, 671, '˔'))
                    {
                        return;
                    }

                    if (refreshInvoker == null)
                    {
                        refreshInvoker = new MethodInvoker(ReloadRowsOnChange);
                    }

                    dalmeRel.Properties.Resources.InvokeDelegate<Delegate, Control>(Owner, refreshInvoker, '̔', 809);
                    if (Rows == null || Rows.Count < 1)
                    {
                        return;
                    }

                    if (updateInvoker == null)
                    {
                        updateInvoker = new MethodInvoker(ApplyBarSettings);
                    }

                    // Bar settings are applied after the reload and before polling, so the loop
                    // below waits on downloads started with these settings.
                    dalmeRel.Properties.Resources.InvokeDelegate<Delegate, Control>(Owner, updateInvoker, 'ţ', 350);

                    bool allLoaded;
                    do
                    {
                        // Polls every 500 ms until no row reports downloading or the owner state
                        // changes. No timeout is applied, so while the owner stays open a row that
                        // keeps downloading keeps this loop and the progress window open.
                        ControlHelpers.WaitTask<Task>(dalmeRel.Resources.frmWatchlistMoneyManagement.DelayTask(500, 580, 'ɨ'), 1002, 935);
                        if (dalmeRel.Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, 'ĥ', 'ź') || SettingsForm.IsControlReady<Control>(Owner, 1016, 'γ'))
                        {
                            return;
                        }

                        allLoaded = true;
                        foreach (RowTag row in Rows)
                        {
                            if (row != null && dalmeRel.Resources.DataManagerUI2.IsRowDownloading<RowTag>(row, 251, 171))
                            {
                                allLoaded = false;
                            }
                        }
                    }
                    while (!allLoaded);

                    progress.SetStatusText(dalmeRel.Resources.DataManagerUI2.LocalizedText01());
                    int barCount = list.Count;

                    // Once downloads finish, the rows are cleared and reloaded a second time
                    // through a different method, so scoring works on freshly loaded rows.
                    Rows.Clear();
                    if (dalmeRel.Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, '̑', '͎') || SettingsForm.IsControlReady<Control>(Owner, 500, 'ƿ'))
                    {
                        return;
                    }

                    if (hideInvoker == null)
                    {
                        hideInvoker = new MethodInvoker(ReloadRowsOnRefresh);
                    }

                    dalmeRel.Properties.Resources.InvokeDelegate<Delegate, Control>(Owner, hideInvoker, '\u0088', 181);
                    if (Rows == null || Rows.Count < 1)
                    {
                        return;
                    }

                    // barCount starts at the reference length and drops to the shortest row series
                    // that has at least 5 bars; shorter series are ignored here. Example:
                    // reference 250 and rows of 120, 3 and 200 bars give 120.
                    foreach (RowTag row in Rows)
                    {
                        if (row == null)
                        {
                            continue;
                        }

                        BarSerie series = dalmeRel.Resources.ctlChart.GetBarSeries<RowTag>(row, 625, 637);
                        if (series == null)
                        {
                            continue;
                        }

                        int seriesCount = frmDataManagerIndicatorParameters2.CountBarSeries<BarSerieInterface>(series, 52, 'h');
                        if (seriesCount >= 5)
                        {
                            barCount = dalmeRel.Properties.Resources.MinOfValues(barCount, seriesCount, 666, 751);
                        }
                    }

                    if (barCount < 5)
                    {
                        return;
                    }

                    // Both arrays hold barCount - 1 one-bar returns, since each return needs a
                    // previous close.
                    DateTime[] dates = new DateTime[barCount - 1];
                    double[] returns = new double[barCount - 1];
                    int trend = 0;
                    double[] closes = dalmeRel.Resources.DataManager.GetCloseArray<BarSerieInterface>(reference, -1, '<', 8);
                    DateTime[] referenceDates = ProgressForm.GetDateArray<BarSerieInterface>(reference, -1, 944, 922);
                    // The reference closes and dates must cover barCount bars and match in length,
                    // so the same index refers to the same bar in both.
                    if (closes == null || closes.Length < barCount)
                    {
                        return;
                    }

                    if (referenceDates == null || referenceDates.Length < barCount)
                    {
                        return;
                    }

                    if (referenceDates.Length != closes.Length)
                    {
                        return;
                    }

                    // offset picks the last barCount - 1 returns. Example: 100 closes and barCount
                    // 50 give offset 51, so i runs 51..99 and fills slots 0..48 of the 49-slot
                    // arrays; dates holds the later bar of each pair.
                    int offset = closes.Length - barCount + 1;
                    for (int i = offset; i < closes.Length; i++)
                    {
                        returns[i - offset] = closes[i] / closes[i - 1] - 1d;
                        dates[i - offset] = referenceDates[i];
                    }

                    // trend compares the first and last closes of the whole reference series, not
                    // just the trimmed window.
                    trend = frmDataManagerIndicatorParameters2.GetSign(closes[closes.Length - 1] - closes[0], 'š', 'ī');

                    int processed = 0;
                    foreach (RowTag row in Rows)
                    {
                        try
                        {
                            RowUpdateContext context = new RowUpdateContext();
                            if (row == null)
                            {
                                continue;
                            }

                            // A row with no chart selection or no symbol selection is skipped; the
                            // finally block still counts it toward progress.
                            if (ChartSelectionForm.AreChartSelectionsEqual<DataFeed.ChartSelection, DataFeed.ChartSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(row, 603, 528), null, '\u0383', 997))
                            {
                                continue;
                            }

                            if (frmDataManagerIndicatorParameters2.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(row, 486, 429).SymbolSelection, null, 'ͣ', '͌'))
                            {
                                continue;
                            }

                            progress.SetStatusText(dalmeRel.Resources.ctlChart.FormatString<string, object>(dalmeRel.Resources.DataManagerUI2.LocalizedText02(), ChartSelectionForm.GetSymbolNameOrSector<SymbolSelection>(frmDataManagerIndicatorParameters2.GetChartSelection<RowTag>(row, 98, 41).SymbolSelection, 124, '2'), 376, 'Š'));

                            BarSerie series = dalmeRel.Resources.ctlChart.GetBarSeries<RowTag>(row, 722, 734);
                            if (series == null)
                            {
                                continue;
                            }

                            double[] rowCloses = dalmeRel.Resources.DataManager.GetCloseArray<BarSerieInterface>(series, -1, 'ł', 374);
                            DateTime[] rowDates = ProgressForm.GetDateArray<BarSerieInterface>(series, -1, 534, 572);
                            // The row must have at least barCount dates and matching close and
                            // date lengths; its closes are otherwise not trimmed to barCount.
                            if (rowCloses == null || rowCloses.Length < 1)
                            {
                                continue;
                            }

                            if (rowDates == null || rowDates.Length < barCount)
                            {
                                continue;
                            }

                            if (rowDates.Length != rowCloses.Length)
                            {
                                continue;
                            }

                            double[] rowReturns = new double[barCount - 1];
                            // A slot the row cannot match keeps this zero and enters the
                            // regression as a zero return.
                            dalmeRel.Resources.DataManagerUI2.ClearArray<Array>(rowReturns, 0, barCount - 1, 619, 538);
                            for (int i = 0; i < barCount - 1; i++)
                            {
                                // BinarySearch needs rowDates in ascending order. A miss returns
                                // the complement of the insertion point, and ~ turns it into the
                                // index of the first later bar. Example: with dates [d1, d3],
                                // looking up d2 gives index 1, so the return is closes[1] /
                                // closes[0] - 1.
                                int index = Array.BinarySearch<DateTime>(rowDates, dates[i]);
                                if (index < 0)
                                {
                                    index = ~index;
                                }

                                // Index 0 has no previous close, and an index past the end means
                                // the date falls after the row's last bar; both leave the slot at
                                // zero.
                                if (index < 1 || index >= rowCloses.Length)
                                {
                                    continue;
                                }

                                rowReturns[i] = rowCloses[index] / rowCloses[index - 1] - 1d;
                            }

                            // rowTrend, like trend, spans the row's whole series from first to
                            // last close.
                            int rowTrend = frmDataManagerIndicatorParameters2.GetSign(rowCloses[rowCloses.Length - 1] - rowCloses[0], 'ͻ', '̱');

                            // Reference returns go on X and the row's returns on Y, with one point
                            // per aligned slot.
                            List<Vector2Swapped> points = new List<Vector2Swapped>();
                            for (int i = 0; i < barCount - 1; i++)
                            {
                                Vector2Swapped point = default(Vector2Swapped);
                                point.Y = rowReturns[i];
                                point.X = returns[i];
                                points.Add(point);
                            }

                            double first;
                            double second;
                            double third;
                            ctlWatchlist.CalculateRegression(points, out first, out second, out third);
                            // X rescales the first regression output: 1 stays 1, 0 becomes 0.33
                            // and 2 becomes 1.67. Y scales the third output by both trend values;
                            // with signs of ±1 it flips when the row and the reference moved in
                            // opposite directions.
                            context.Resolved = new Vector2 { X = 0.67 * first + 0.33, Y = third * trend * rowTrend };
                            // A new row gets Resolved directly; for a row already present, the
                            // stored value comes from context.ResolveRowValue.
                            RowStates.AddOrUpdate(row, context.Resolved, new Func<RowTag, Vector2, Vector2>(context.ResolveRowValue));
                        }
                        catch (Exception exception)
                        {
                            // A failure in one row is logged, and the loop moves on to the next
                            // row.
                            zalneBex.Logger.Main.Error(exception);
                        }
                        finally
                        {
                            // This runs for skipped and failed rows too, so processed reaches
                            // Rows.Count when the loop ends.
                            processed++;
                            progress.UpdateProgress(Rows.Count, processed);
                        }
                    }
                }
                catch (Exception exception)
                {
                    zalneBex.Logger.Main.Error(exception);
                }
                finally
                {
                    // The window is closed before it is disposed.
                    progress.RequestClose();
                    progress.Dispose();
                    progress = null;
                }
            }
        }
    }
}
