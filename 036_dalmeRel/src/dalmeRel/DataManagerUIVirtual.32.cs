/*
 * Computes a pair of values for each watchlist item by comparing its per-bar returns with those of
 * the history behind the owner's chartSelection2, and stores each pair in CellCache. It loads the
 * reference bars from the matching data feed and runs ApplyTimeframeAndBars through Owner.Invoke.
 * It then polls until no item is downloading, picks a common length l and builds the reference
 * returns for the last l-1 bars. Each item's returns are aligned to those dates by binary search
 * and passed to CalculateRegression. A ProgressForm reports status throughout, and exceptions are
 * logged per item or for the whole scan.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using lorreRia;
using zalneBex;
using DataFeed;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        private sealed partial class CorrelationState
        {
            /// <summary>
            /// Blocks its caller in the polling loop and in Owner.Invoke, which waits until the
            /// owner's thread has run ApplyTimeframeAndBars.
            /// </summary>
            internal void ScanItems()
            {
                ProgressForm pi = null;

                try
                {
                    pi = new ProgressForm();
                    pi.SetStatusText(Resources.DataManagerUI2.LocalizedText03());
                    // The maximum is the item count, and the final loop advances progress once per
                    // item in its finally block, so skipped items still count.
                    pi.UpdateProgress(Items.Count, 0);
                    pi.Show();

                    // With no matching feed the scan ends early and no values are written; the
                    // outer finally still closes the form.
                    IDataFeed feed = global::DataFeed.AvailableDataFeeds.GetByChartSelection(Owner.chartSelection2);

                    if (feed == null)
                        return;

                    string s;
                    // The as cast yields null if the feed returns another collection type, which
                    // then ends the scan at the count check below.
                    var hs = feed.GetHistory(Owner.chartSelection2, out s, Guid.Empty) as List<Bar>;

                    if (!string.IsNullOrEmpty(s))
                        Logger.Main.Error(s);

                    if (hs == null || hs.Count < 5)
                        return;

                    if (Owner.IsDisposed || Owner.Disposing)
                        return;

                    var bs = new BarSerie();
                    bs.SetFromList(hs);

                    pi.SetStatusText(Resources.DataManagerUI2.LocalizedText04());

                    Owner.Invoke(RefreshHandler ?? (RefreshHandler = new MethodInvoker(ApplyTimeframeAndBars)));

                    bool loaded;

                    do
                    {
                        // Waits 500 ms per round and checks disposal each round, so closing the
                        // owner stops the wait.
                        Task.Delay(500).Wait();
                        loaded = true;

                        if (Owner.IsDisposed || Owner.Disposing)
                            return;

                        foreach (WatchlistItem wi in Items)
                        {
                            if (wi != null)
                            {
                                // Values are reset on every round, but only up to the first
                                // downloading item, because the break ends the pass there.
                                wi.Correlation = double.NaN;
                                wi.Beta = double.NaN;
                            }

                            if (wi != null && wi.IsDownloading)
                            {
                                loaded = false;
                                break;
                            }
                        }
                    }
                    while (!loaded);

                    pi.SetStatusText(Resources.DataManagerUI2.LocalizedText01());

                    // l starts at the reference bar count and shrinks to the shortest item
                    // history; items without a BarSerie or with fewer than five bars don't lower
                    // it. Example: reference 200 bars, items with 150 and 3 bars give l = 150.
                    int l = hs.Count;

                    if (Owner.IsDisposed || Owner.Disposing)
                        return;

                    foreach (WatchlistItem wi in Items)
                    {
                        if (wi == null)
                            continue;

                        var bs2 = DataManager.GetHistory(wi.Id) as BarSerie;

                        if (bs2 == null)
                            continue;

                        int count = bs2.Count;

                        if (count < 5)
                            continue;

                        l = Math.Min(l, count);
                    }

                    if (l < 5)
                        return;

                    // l bars yield l-1 returns, so both arrays hold l-1 entries.
                    var yn = new DateTime[l - 1];
                    var x1 = new double[l - 1];

                    // Get Return
                    var xx = DataManager.GetClose(bs, -1) as double[];
                    var xxx = DataManager.GetDateTime(bs, -1) as DateTime[];

                    if (xx == null)
                        return;

                    if (xx.Length < l)
                        return;

                    if (xxx == null)
                        return;

                    if (xxx.Length < l)
                        return;

                    if (xxx.Length != xx.Length)
                        return;

                    // i1 is chosen so that the last l-1 returns are covered. Example: 200 closes
                    // and l = 150 give i1 = 51, so x1[0] = xx[51]/xx[50] - 1 and 149 returns end
                    // at bar 199.
                    int i1 = xx.Length - l + 1;
                    int i2 = i1;

                    while (i2 < xx.Length)
                    {
                        x1[i2 - i1] = xx[i2] / xx[i2 - 1] - 1;
                        yn[i2 - i1] = xxx[i2];

                        i2++;
                    }

                    // Direction of the net change across the whole reference close series, first
                    // to last; equal ends give 0, which makes every stored Y zero.
                    int sign = Math.Sign(xx[xx.Length - 1] - xx[0]);

                    int processed = 0;

                    foreach (WatchlistItem wi in Items)
                    {
                        try
                        {
                            if (wi == null)
                                continue;

                            var cs = wi.ChartSelection;

                            if (cs == null)
                                continue;

                            if (cs.SymbolSelection == null)
                                continue;

                            pi.SetStatusText(string.Format(Resources.DataManagerUI2.LocalizedText02(), cs.SymbolSelection.Name));

                            var bs2 = DataManager.GetHistory(wi.Id) as BarSerie;

                            if (bs2 == null)
                                continue;

                            var closes = DataManager.GetClose(bs2, -1) as double[];
                            var dates = DataManager.GetDateTime(bs2, -1) as DateTime[];

                            if (closes == null)
                                continue;

                            if (closes.Length < 1)
                                continue;

                            if (dates == null)
                                continue;

                            // The item must have at least l dates, and its closes and dates must
                            // pair one to one.
                            if (dates.Length < l)
                                continue;

                            if (dates.Length != closes.Length)
                                continue;

                            var xa1 = new double[l - 1];
                            Array.Clear(xa1, 0, l - 1);

                            // Align
                            for (int i = 0; i < l - 1; i++)
                            {
                                var xxd = yn[i];
                                // BinarySearch needs dates sorted ascending. Without an exact
                                // match, the complement is the index of the next later date, so
                                // that bar's return is used. Index 0 or past the end leaves the
                                // entry at zero.
                                var j0 = Array.BinarySearch(dates, xxd);

                                if (j0 < 0)
                                {
                                    j0 = ~j0;
                                }

                                if (j0 < 1)
                                    continue;

                                if (j0 >= closes.Length)
                                    continue;

                                xa1[i] = closes[j0] / closes[j0 - 1] - 1;
                            }

                            int itemSign = Math.Sign(closes[closes.Length - 1] - closes[0]);

                            // Compute
                            var list = new List<Vector2Swapped>();

                            for (int i = 0; i < l - 1; i++)
                            {
                                var v = new Vector2Swapped();
                                v.Y = xa1[i];
                                // X is the reference return and Y the item return for the same
                                // aligned date.
                                v.X = x1[i];

                                list.Add(v);
                            }

                            double a, b0, r;
                            ctlWatchlist.CalculateRegression(list, out a, out b0, out r);

                            // Example: a = 1.5 gives X = 0.67 * 1.5 + 0.33 = 1.335; Y carries r
                            // with its sign flipped when the reference and item moved in opposite
                            // net directions.
                            var value = new Vector2()
                            {
                                X = 0.67 * a + 0.33,
                                Y = r * sign * itemSign
                            };

                            // Replaces any value stored for this item by an earlier scan.
                            CellCache.AddOrUpdate(wi, value, (key, old) => value);
                        }
                        catch (Exception ex)
                        {
                            // A failure on one item is logged and the loop moves on; the finally
                            // block still counts that item as processed.
                            Logger.Main.Error(ex);
                        }
                        finally
                        {
                            processed++;
                            pi.UpdateProgress(Items.Count, processed);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
                finally
                {
                    // Runs on every exit, including each early return above.
                    pi.RequestClose();
                    pi.Dispose();
                    pi = null;
                }
            }
        }
    }
}
