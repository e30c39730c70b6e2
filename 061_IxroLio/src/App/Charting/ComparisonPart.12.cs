/*
 * Builds a comparison strategy from the current strategy context, and loads skew data into chart
 * series. RebuildStrategyOptions disposes the pending completion event and drops the previous
 * comparison strategy. It then copies the context through a save/load stream round-trip and
 * relinks each real underlying to its counterpart in the context. Next it adds the options closest
 * to the net price for the selected expiry, then calls BuildCompareSeries. PopulateSkewSeries
 * copies four strike-keyed dictionaries into the first four chart series and updates the status
 * labels. These pieces share Owner fields such as viewState, expirySelection and completionEvent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Classes;

namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
        private sealed partial class ExpiryFilterContext
        {
            /// <summary>
            /// Exceptions are logged and swallowed, so a failure partway can leave CompareStrategy
            /// null without rebuilding the series.
            /// </summary>
            internal void RebuildStrategyOptions()
            {
                try
                {
                    // Without a completion event nothing happens, and the existing comparison
                    // strategy stays in place.
                    if (Owner.completionEvent == null)
                        return;
                    Owner.completionEvent.Dispose();

                    // The old strategy's settings are suspended before its options are cleared,
                    // and then the reference is dropped. Every early exit below therefore leaves
                    // CompareStrategy null.
                    if (Owner.viewState.CompareStrategy != null)
                    {
                        if (Owner.viewState.CompareStrategy.Settings != null)
                            Owner.viewState.CompareStrategy.Settings.Suspended = true;
                        Owner.viewState.CompareStrategy.ClearOptions();
                        Owner.viewState.CompareStrategy = null;
                    }

                    // With no context, main underlying or chain, only a repaint including children
                    // is requested.
                    if (Context == null || Context.MainUnderlying == null || Context.MainUnderlying.OptionChain == null)
                    {
                        Owner.Invalidate(true);
                        return;
                    }

                    // Saving and reloading gives a strategy object separate from Context. Only a
                    // non-empty List<byte> result is accepted.
                    object r = Context.SaveToStream(false);
                    if (!(r is List<byte>) || ((List<byte>)r).Count < 1)
                    {
                        Owner.Invalidate(true);
                        return;
                    }

                    Owner.viewState.CompareStrategy = StrategyContext.LoadFromStream((List<byte>)r);
                    if (Owner.viewState.CompareStrategy == null)
                    {
                        Owner.Invalidate(true);
                        return;
                    }

                    // The loaded copy carries the context's options. Clearing them means only the
                    // expiry-filtered set chosen below is added.
                    Owner.viewState.CompareStrategy.ClearOptions();
                    // If any of these is missing, BuildCompareSeries still runs, but with an empty
                    // strategy.
                    if (Owner.viewState.CompareStrategy.Underlyings != null && Context.Underlyings != null && Owner.expirySelection != null)
                    {
                        foreach (Underlying u in Owner.viewState.CompareStrategy.Underlyings)
                        {
                            var strikeOffset = new StrikeOffset();
                            if (u is Underlying)
                            {
                                // Synthetic underlyings and those without a symbol selection get
                                // no options.
                                if (u.IsSynthetic)
                                    continue;
                                if (u.SymbolSelection == null)
                                    continue;

                                // Unlinks, then links to the context underlying found by the
                                // selection's SID. Underlyings with no match are skipped.
                                u.IsLinked = false;
                                var target = Context.FindUnderlyingByParentId(u.SymbolSelection.SID) as Underlying;
                                if (target == null) continue;
                                u.LinkTo(target, true, true);

                                if (u.OptionChain == null)
                                    continue;

                                List<OptionChainElement> elements = u.OptionChain.GetElementsAsList();
                                // The net price for the selected trading class and expiry becomes
                                // the centre that strike distances are measured from.
                                strikeOffset.Offset = u.GetNetPrice(DateTime.Now, Owner.expirySelection.ChainTradingClass, Owner.expirySelection.ExpiryDate, u.DataFactory);
                                // Keeps RequestedData*2+4 matching strikes nearest the net price,
                                // then reorders them by strike. For example, RequestedData 3 keeps
                                // the 10 nearest strikes, ascending.
                                var existingOptions = elements.Where(MatchesExpiry).OrderBy(strikeOffset.StrikeDistance).Take(Owner.viewState.RequestedData * 2 + 4).OrderBy(d => d.Strike).ToList();

                                foreach (var sel in existingOptions)
                                {
                                    Owner.viewState.CompareStrategy.AddOption(u, sel, false, false);
                                }
                            }
                        }
                    }
                    Owner.BuildCompareSeries();
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
            }

            /// <summary>
            /// Both the trading class and the expiry must match. The caller has already checked
            /// that expirySelection is non-null.
            /// </summary>
            internal bool MatchesExpiry(OptionChainElement element)
            {
                if (Owner.expirySelection.ChainTradingClass == element.Symbol)
                    return element.Expiry == Owner.expirySelection.Expiry;
                return false;
            }

            /// <summary>
            /// Disposes the completion event and sets the skew marker format from price decimals.
            /// It then suspends the owner and flags a full redraw.
            /// </summary>
            internal void RefreshLabels(Task task)
            {
                if (Owner.completionEvent != null)
                    Owner.completionEvent.Dispose();

                if (Owner.strategy != null && Owner.strategy.MainUnderlying != null && Owner.skewMarker != null)
                {
                    int decimals = Owner.strategy.MainUnderlying.PriceDecimals;
                    // The format is the decimal count alone as a string, so 2 decimals gives "2".
                    Owner.skewMarker.Format = "" + decimals.ToString();
                }
                Owner.SetSuspended(true);
                Owner.FullRedrawRequired = true;
            }
        }

        /// <summary>
        /// StrikeDistance is the OrderBy key that ranks chain elements by absolute distance from
        /// Offset.
        /// </summary>
        private sealed class StrikeOffset
        {
            public double Offset;

            internal double StrikeDistance(OptionChainElement element)
            {
                return Math.Abs(element.Strike - Offset);
            }
        }

        /// <summary>
        /// Both methods return the absolute distance from Offset. For example, Offset 100 and value
        /// 97.5 give 2.5.
        /// </summary>
        private sealed class OffsetCalculator
        {
            public double Offset;

            internal double OffsetStrike(double value)
            {
                return Math.Abs(value - Offset);
            }

            internal double OffsetPrice(double value)
            {
                return Math.Abs(value - Offset);
            }
        }

        /// <summary>
        /// ApplyOffset returns the absolute distance of a value from Offset.
        /// </summary>
        private sealed class ChartRedrawContext
        {
            public double Offset;

            internal double ApplyOffset(double value)
            {
                return Math.Abs(value - Offset);
            }
        }

        private sealed class SkewEvaluator
        {
            public double Offset;
            public Func<double, double> Transform;

            /// <summary>
            /// Only Offset is used, giving the absolute distance.
            /// </summary>
            internal double Evaluate(double value)
            {
                return Math.Abs(value - Offset);
            }
        }

        private sealed class ChartDataBinding
        {
            public TStrikeSkewChartData SkewData;
            public ComparisonPart Owner;

            internal void PopulateSkewSeries()
            {
                // With no skew data, the series and labels stay untouched.
                if (SkewData == null) return;

                // Indices 0 to 3 hold realtime call, realtime put, call and put.
                Series callRt = Owner.chart.Series[0], putRt = Owner.chart.Series[1],
                    call = Owner.chart.Series[2], put = Owner.chart.Series[3];
                if (call == null) return;
                if (put == null) return;
                if (callRt == null) return;
                if (putRt == null) return;

                // Appends points in ascending key order, since the dictionaries are sorted.
                // Nothing is cleared first, and a null dictionary adds nothing.
                Action<Series, SortedDictionary<double, double>> addData = (s, t) =>
                {
                    if (t != null)
                        t.ToList().ForEach(f =>
                        {
                            s.Points.AddXY(f.Key, f.Value);
                        });
                };

                Owner.viewState.MarkedSkewness = SkewData.MarkedSkewness;
                Owner.lastUpdate = SkewData.MarkDateTime;
                // Labels change only when a mark time exists and the skewness is non-zero.
                // Positive skew uses positiveColor and negative uses highlightColor.
                if (Owner.lastUpdate != DateTime.MinValue && Owner.viewState.MarkedSkewness != 0)
                {
                    call.CustomProperties = "";
                    put.CustomProperties = "";
                    // Two decimals, culture-independent: 1.234 shows as "1.23".
                    Owner.statusLabel.Text = Owner.viewState.MarkedSkewness.ToString("N2", CultureInfo.InvariantCulture);
                    Owner.statusLabel.ForeColor = Owner.viewState.MarkedSkewness > 0 ? Owner.positiveColor : Owner.highlightColor;
                    Owner.timeLabel.Text = Owner.lastUpdate.ToString("yyyy/MM/dd HH:mm:ss");
                }
                addData(call, SkewData.CallData);
                addData(put, SkewData.PutData);
                addData(callRt, SkewData.CallRealtimeData);
                addData(putRt, SkewData.PutRealtimeData);
            }
        }
    }
}
