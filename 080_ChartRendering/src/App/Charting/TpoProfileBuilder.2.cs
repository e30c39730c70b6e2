/*
 * Keeps a TPO profile layer in step with its chart. AdvanceState checks in turn the chart, the
 * host handler, the bars, the TPO parameters, the built profiles and the session, and returns
 * false as soon as one is missing. Once all of these are present, it works out a first/last
 * visible record window and applies it only when it differs from the current one. Attach sets the
 * host and rebuilds only when the host changes, Refresh drops the cached state, and GetPriceRange
 * takes the vertical extent from every bar in the profile aggregators.
 */
using calneVo;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        /// <summary>
        /// Returns true only when it has applied a window to the chart, or when it has pinned the
        /// window to the latest data. Every other exit, including "window already correct", returns
        /// false. The ScanState starts as the chart's current visible range and is widened or moved
        /// from there.
        /// </summary>
        public override bool AdvanceState()
        {
            TpoProfileBuilder.ScanState percentageBarsRange = new TpoProfileBuilder.ScanState();
            CandleCursorHandler handler;
            bool result;
            if (base.Chart == null)
            {
                result = false;
            }
            else if ((handler = (this.Host as CandleCursorHandler)) == null)
            {
                result = false;
            }
            else
            {
                BarSerie barSerie = handler.Bars();
                // A null bar series gives a null count, which GetValueOrDefault turns into 0, so a
                // missing series and an empty one both stop here.
                if (((barSerie != null) ? new int?(CandlesFootprintParameters.GetBarCount<BarSerieInterface>(barSerie, 970, '\u03D1')) : null).GetValueOrDefault() < 1)
                {
                    result = false;
                }
                else
                {
                    object p;
                    if (!((p = this.GetTpoParameters()) is TPOParameters))
                    {
                        result = false;
                    }
                    else
                    {
                        object obj;
                        // BuildTpoBars returns object, so the type test also rejects a null result
                        // before the list is used below.
                        if (!((obj = this.BuildTpoBars(p as TPOParameters, handler)) is List<PriceAggregator>))
                        {
                            result = false;
                        }
                        else if ((obj as List<PriceAggregator>).Count < 1)
                        {
                            result = false;
                        }
                        else
                        {
                            int recordCount = base.Chart.GetRecordsCount();
                            if (recordCount < 1)
                            {
                                result = false;
                            }
                            else
                            {
                                TpoProfileBuilder.ChartSession session = this.Session;
                                if (session == null)
                                {
                                    result = false;
                                }
                                else
                                {
                                    percentageBarsRange.MinimumIndex = base.Chart.FirstVisibleRecord;
                                    percentageBarsRange.MaximumIndex = base.Chart.LastVisibleRecord;
                                    // If the visible span already equals or exceeds the session
                                    // width, the window is left alone. For example, visible
                                    // records 40..75 give a span of 35, and a session width of 30
                                    // stops here.
                                    if (percentageBarsRange.MaximumIndex - percentageBarsRange.MinimumIndex >= session.Width())
                                    {
                                        result = false;
                                    }
                                    else if (session.GetOwnerPosition() == 1)
                                    {
                                        // At least two records lie past the last visible one, so
                                        // the view is not at the live edge and can be widened to
                                        // enclose the session. For example, with 100 records,
                                        // visible 40..60 and a session running 35..65, the window
                                        // becomes 35..65.
                                        if (recordCount - percentageBarsRange.MaximumIndex >= 2)
                                        {
                                            // The window is only ever widened here: a bound
                                            // already outside the session's left or right edge is
                                            // kept.
                                            if (percentageBarsRange.MinimumIndex > session.GetLeft())
                                            {
                                                percentageBarsRange.MinimumIndex = session.GetLeft();
                                            }
                                            if (percentageBarsRange.MaximumIndex < session.GetRight())
                                            {
                                                percentageBarsRange.MaximumIndex = session.GetRight();
                                            }
                                            // Setting an unchanged window is skipped, and false
                                            // tells the caller that nothing moved.
                                            if (base.Chart.FirstVisibleRecord == percentageBarsRange.MinimumIndex && base.Chart.LastVisibleRecord == percentageBarsRange.MaximumIndex)
                                            {
                                                result = false;
                                            }
                                            else
                                            {
                                                base.Chart.SetFirstLastVisibleRecord(percentageBarsRange.MinimumIndex, percentageBarsRange.MaximumIndex, true);
                                                result = true;
                                            }
                                        }
                                        else
                                        {
                                            // At the live edge the window ends on the last record
                                            // and starts at the value PeriodLength() returns for
                                            // the last built profile. This branch reports true
                                            // even when the chart already shows that window.
                                            percentageBarsRange.MaximumIndex = recordCount - 1;
                                            List<PriceAggregator> poc = (List<PriceAggregator>)obj;
                                            PriceAggregator last = poc[poc.Count - 1];
                                            percentageBarsRange.MinimumIndex = last.PeriodLength();
                                            if (base.Chart.FirstVisibleRecord != percentageBarsRange.MinimumIndex || base.Chart.LastVisibleRecord != percentageBarsRange.MaximumIndex)
                                            {
                                                base.Chart.SetFirstLastVisibleRecord(percentageBarsRange.MinimumIndex, percentageBarsRange.MaximumIndex, true);
                                            }
                                            result = true;
                                        }
                                    }
                                    else
                                    {
                                        // No profile is visible yet, so the window grows one
                                        // record per pass until at least one profile passes
                                        // IsVisible. The last index is raised first, up to
                                        // recordCount, and only after that is the first index
                                        // lowered toward 0.
                                        List<PriceAggregator> profiles = (List<PriceAggregator>)obj;
                                        // Starts as true so that, if a profile is visible on the
                                        // first pass, the loop exits with expanded still true.
                                        bool expanded = true;
                                        while (true)
                                        {
                                            Func<PriceAggregator, bool> predicate;
                                            // The predicate delegate is created on the first pass
                                            // and stored on the ScanState, then reused on later
                                            // passes.
                                            if ((predicate = percentageBarsRange.IsVisiblePredicate) == null)
                                            {
                                                predicate = (percentageBarsRange.IsVisiblePredicate = new Func<PriceAggregator, bool>(percentageBarsRange.IsVisible));
                                            }
                                            if (profiles.Where(predicate).Count() > 0)
                                            {
                                                break;
                                            }
                                            expanded = false;
                                            if (percentageBarsRange.MaximumIndex < recordCount)
                                            {
                                                percentageBarsRange.MaximumIndex++;
                                                expanded = true;
                                            }
                                            if (!expanded && percentageBarsRange.MinimumIndex > 0)
                                            {
                                                percentageBarsRange.MinimumIndex--;
                                                expanded = true;
                                            }
                                            // Neither bound can move any more and still no profile
                                            // is visible, so the search gives up and the method
                                            // returns false.
                                            if (!expanded)
                                            {
                                                break;
                                            }
                                        }
                                        if (!expanded)
                                        {
                                            result = false;
                                        }
                                        else if (base.Chart.FirstVisibleRecord == percentageBarsRange.MinimumIndex && base.Chart.LastVisibleRecord == percentageBarsRange.MaximumIndex)
                                        {
                                            result = false;
                                        }
                                        else
                                        {
                                            base.Chart.SetFirstLastVisibleRecord(percentageBarsRange.MinimumIndex, percentageBarsRange.MaximumIndex, true);
                                            result = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        public override void Refresh()
        {
            // State is cleared before Dispose2 runs.
            this.State = null;
            this.Dispose2();
        }

        public override void Attach(StockChartControl control, ChartDrawingObject data)
        {
            // The chart reference is refreshed on every call, even when the host stays the same.
            base.Chart = control;
            // Reattaching the same drawing object skips Update, so a rebuild happens only when the
            // host changes.
            if (this.Host != data)
            {
                this.Host = data;
                this.Update();
            }
        }

        public override void GetPriceRange(out double min, out double max)
        {
            // Without built aggregators the base range is used unchanged.
            if (this.Items == null)
            {
                base.GetPriceRange(out min, out max);
                return;
            }
            // The seeds are infinities so that the first non-null bar replaces both. If no
            // non-null bar is found, they stay at positive and negative infinity, and the checks
            // after the loop decide the result.
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            foreach (PriceAggregator aggregator in this.Items)
            {
                if (aggregator != null)
                {
                    // BarsByPeriod is a dictionary of dictionaries. Both the inner dictionaries
                    // and the bars inside them can be null and are skipped.
                    foreach (KeyValuePair<int, ConcurrentDictionary<int, PriceBar>> keyValuePair in aggregator.BarsByPeriod)
                    {
                        if (keyValuePair.Value != null)
                        {
                            foreach (KeyValuePair<int, PriceBar> keyValuePair2 in keyValuePair.Value)
                            {
                                if (keyValuePair2.Value != null)
                                {
                                    // Low values are folded into min through
                                    // RectangleTool.CalculateLimit, and High values into max
                                    // through StyleFlags.GreaterOf.
                                    min = RectangleTool.CalculateLimit(min, keyValuePair2.Value.Low, 1022, 1021);
                                    max = StyleFlags.GreaterOf(max, keyValuePair2.Value.High, '+', '[');
                                }
                            }
                        }
                    }
                }
            }
            // If either extreme fails its validity check, both min and max are replaced by the
            // base range, rather than mixing one computed bound with one base bound.
            if (!OnRequestAddIndicatorArgs.IsValidValue(min, '\u0329', '\u0368') || !calneVo.Extensions.IsValidPrice(max))
            {
                base.GetPriceRange(out min, out max);
            }
        }
    }
}
