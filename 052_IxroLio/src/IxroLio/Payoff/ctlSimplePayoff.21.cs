/*
 * Keeps the payoff chart's state and helpers for ctlSimplePayoff. It has a lock-guarded store of
 * values, ranges and series (b), a record for info-bar items, and a disposable dashed strip line
 * that marks an option series on the chart's X axis. It also has a static polling loop. The loop
 * snapshots the controls queued in ႥႥ, tests three wait handles per control without blocking, and
 * posts window messages to the handle of each control whose handles are signaled. It runs while
 * ႥႳ.Value is positive and clears ႥႠ when it stops.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        private sealed partial class b
        {
            /// <summary>
            /// Replaces the two values, three texts, two ranges and four series inside one lock on
            /// this instance, so GetValues never sees a mix of old and new state. Some of the
            /// targets are fields of bp rather than of b itself.
            /// </summary>
            public void SetValues(double value, double secondValue, string firstText, string secondText, string thirdText, Tuple<double, double> firstRange, Tuple<double, double> secondRange, double[] firstSeries, double[] secondSeries, double[] thirdSeries, double[] fourthSeries)
            {
                lock (this)
                {
                    Ⴅ = value;
                    bp.Ⴓ = secondValue;
                    bp.Ⴃ = firstText;
                    bp.Ⴍ = secondText;
                    be = thirdText;
                    bp.Ⴈ = firstRange;
                    bf = secondRange;
                    bp.Ⴗ = firstSeries;
                    bp.Ⴅ = secondSeries;
                    bg = thirdSeries;
                    Ⴓ = fourthSeries;
                }
            }

            /// <summary>
            /// Changes only the two ranges, under the same lock as SetValues, and leaves the
            /// values, texts and series as they were.
            /// </summary>
            public void SetRanges(Tuple<double, double> firstRange, Tuple<double, double> secondRange)
            {
                lock (this)
                {
                    bp.Ⴈ = firstRange;
                    bf = secondRange;
                }
            }

            /// <summary>
            /// Reads both values and both ranges under the lock, so all four outputs come from the
            /// same completed SetValues or SetRanges call.
            /// </summary>
            public void GetValues(out double value, out double secondValue, out Tuple<double, double> firstRange, out Tuple<double, double> secondRange)
            {
                lock (this)
                {
                    value = Ⴅ;
                    secondValue = bp.Ⴓ;
                    firstRange = bp.Ⴈ;
                    secondRange = bf;
                }
            }

            /// <summary>
            /// bp must be created first because the following lines write its fields. NaN marks
            /// numbers that are not yet set, DateTime.MinValue marks times that are not yet set,
            /// and every dictionary starts empty.
            /// </summary>
            public b()
            {
                bp = new frmComparisonPayoffSettings.ႠႳ();
                bd = double.NaN;
                bp.Ⴀ = double.NaN;
                Ⴅ = double.NaN;
                bp.Ⴓ = double.NaN;
                bp.Ⴃ = string.Empty;
                bp.Ⴍ = string.Empty;
                be = "t";
                Ⴀ = double.NaN;
                Ⴐ = double.NaN;
                Ⴗ = double.NaN;
                bp.Ⴜ = double.NaN;
                Ⴈ = double.NaN;
                bp.ႳႠ = double.NaN;
                bp.ႳႳ = double.NaN;
                ႳႳ = double.NaN;
                bp.ႳႣ = double.NaN;
                bp.ႳႭ = double.NaN;
                bh = DateTime.MinValue;
                bp.ႳႨ = DateTime.MinValue;
                bi = true;
                bk = new System.Collections.Concurrent.ConcurrentDictionary<double, double>();
                bl = new System.Collections.Concurrent.ConcurrentDictionary<double, double>();
                bm = new System.Collections.Concurrent.ConcurrentDictionary<double, double>();
                // Holds one inner price-to-value dictionary for each Security.
                bn = new System.Collections.Concurrent.ConcurrentDictionary<galdaLio.Security, System.Collections.Concurrent.ConcurrentDictionary<double, double>>();
                bo = new System.Collections.Concurrent.ConcurrentDictionary<double, double>();
                Ⴍ = new System.Collections.Concurrent.ConcurrentDictionary<double, double>();
            }
        }

        /// <summary>
        /// Plain record for one info-bar item. NaN, Color.Empty and int.MinValue mark fields that
        /// have not been filled in yet.
        /// </summary>
        private sealed class InfoBarEntry
        {
            public bool Flag;

            public int Index;

            public galdaLio.PayoffChartTemplate.InfoBarData Data;

            public double FirstValue = double.NaN;

            public double SecondValue = double.NaN;

            public double ThirdValue = double.NaN;

            public double FourthValue = double.NaN;

            public Color FirstColor = Color.Empty;

            public Color SecondColor = Color.Empty;

            public Color ThirdColor = Color.Empty;

            public double FifthValue = double.NaN;

            public int Counter = int.MinValue;

            public double SixthValue = double.NaN;
        }

        /// <summary>
        /// Owns one dashed strip line on the X axis of the chart's first area, placed at the
        /// series' offset. Dispose takes it off the chart again.
        /// </summary>
        private sealed class SeriesStripLine : IDisposable
        {
            private readonly Chart chart;

            private frmComparisonPayoffSettings.ႤႰ offsetHolder = new frmComparisonPayoffSettings.ႤႰ();

            public DataFeed.OptionSeries Series { get; private set; }

            public double Offset
            {
                get { return offsetHolder.Ⴈ; }
                private set { offsetHolder.Ⴈ = value; }
            }

            public StripLine Line { get; private set; }

            /// <summary>
            /// When chart is null, no line is created and Line stays null, so Dispose then does
            /// nothing.
            /// </summary>
            public SeriesStripLine(Chart chart, DataFeed.OptionSeries series, double offset, galdaLio.PayoffChartTemplate template)
            {
                this.chart = chart;
                Series = series;
                Offset = offset;
                if (this.chart != null)
                {
                    // Without a template, the line uses a fixed dark color.
                    Color color = template != null ? template.ExpirationLineColor : Color.FromArgb(29, 28, 34);
                    Line = new StripLine
                    {
                        BackColor = color,
                        BorderColor = color,
                        ForeColor = color,
                        BorderWidth = 2,
                        BorderDashStyle = ChartDashStyle.Dash,
                        IntervalOffset = offset
                    };
                    // Requires the chart to have at least one chart area.
                    this.chart.ChartAreas[0].AxisX.StripLines.Add(Line);
                }
            }

            public void Dispose()
            {
                // Line is set to null after removal, so a second Dispose call skips this block.
                if (chart != null && Line != null)
                {
                    chart.ChartAreas[0].AxisX.StripLines.Remove(Line);
                    Line.Dispose();
                    Line = null;
                }
            }
        }

        /// <summary>
        /// Polling loop that turns signaled wait handles into posted window messages, one pass at a
        /// time.
        /// </summary>
        private static void ProcessSignaledControls()
        {
            while (ႥႳ.Value > 0)
            {
                try
                {
                    // Copies the queue and then clears it, so controls queued while this pass runs
                    // are picked up by the next pass.
                    Dictionary<ctlSimplePayoff, int> pending = new Dictionary<ctlSimplePayoff, int>(ႥႥ);
                    ႥႥ.Clear();
                    bool anyPosted = false;
                    // Controls with higher queued counts are handled first.
                    foreach (KeyValuePair<ctlSimplePayoff, int> entry in pending.OrderByDescending(pair => pair.Value))
                    {
                        ctlSimplePayoff control = entry.Key;
                        // Controls that are gone, being disposed, or have the ႥႨ flag set are
                        // skipped, and their entries are dropped with this snapshot.
                        if (control == null || control.IsDisposed || control.Disposing || control.ႥႨ.Value)
                        {
                            continue;
                        }

                        HandleRef hWnd = control.HWND;
                        try
                        {
                            bool posted = false;
                            bool signaled = false;
                            if (control.ႠႥ != null)
                            {
                                // A timeout of zero only tests the handle and returns at once.
                                signaled = control.ႠႥ.WaitOne(0);
                            }

                            posted |= signaled;
                            if (signaled)
                            {
                                Win32.PostMessage(hWnd, 1031u, IntPtr.Zero, IntPtr.Zero);
                                // Counts in ႥႷ, per control, how many times message 1031 has been
                                // posted.
                                ႥႷ.AddOrUpdate(control, 1, (key, count) => count + 1);
                            }

                            if (control.bc.ႣႷ != null)
                            {
                                signaled = control.bc.ႣႷ.WaitOne(0);
                            }

                            posted |= signaled;
                            if (signaled)
                            {
                                Win32.PostMessage(hWnd, 1032u, IntPtr.Zero, IntPtr.Zero);
                                // Counts in ႥႤ, per control, how many times message 1032 has been
                                // posted.
                                ႥႤ.AddOrUpdate(control, 1, (key, count) => count + 1);
                            }

                            if (posted)
                            {
                                // 1034 follows whenever 1031 or 1032 was posted in this step. It
                                // is decided before ႠႤ is tested, so ႠႤ alone never triggers it.
                                Win32.PostMessage(hWnd, 1034u, IntPtr.Zero, IntPtr.Zero);
                            }

                            if (control.ႠႤ != null)
                            {
                                signaled = control.ႠႤ.WaitOne(0);
                            }

                            posted |= signaled;
                            if (signaled)
                            {
                                Win32.PostMessage(hWnd, 1033u, IntPtr.Zero, IntPtr.Zero);
                            }

                            // anyPosted also includes a signal from ႠႤ, so a 1033-only control
                            // still keeps the loop from sleeping.
                            anyPosted |= posted;
                            int removed;
                            // Drops any entry for this control that was queued again while it was
                            // being handled. This runs only if the posting above did not throw.
                            ႥႥ.TryRemove(control, out removed);
                        }
                        catch (Exception ex)
                        {
                            Logger.Iceberg.Error(ex);
                        }
                    }

                    if (!anyPosted)
                    {
                        // Pauses only after a pass that posted nothing, so an idle loop checks
                        // about every 100 ms instead of spinning.
                        Thread.Sleep(100);
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    // A disposed-object error is written to the console instead of the logger, and
                    // the loop goes on with the next pass.
                    Console.WriteLine(calneVo.Extensions.ExtendedMessage(ex, -1));
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
            }

            // Reached only once ႥႳ.Value is zero or below, and clears ႥႠ.
            ႥႠ.Value = null;
        }
    }
}
