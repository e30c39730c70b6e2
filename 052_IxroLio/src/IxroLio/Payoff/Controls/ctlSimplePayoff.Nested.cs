/*
 * Holds nested types for the payoff control. PayoffState keeps the current price, price ranges,
 * bounds, value arrays and price caches for a payoff chart, plus a PayoffChartData model. Its
 * multi-field writes and reads take a lock on the instance, so a reader gets matching price and
 * range pairs. PayoffState2 is a plain bag of styling and range values whose defaults (NaN,
 * Color.Empty, int.MinValue) mark them as unset. PayoffPoint adds a dashed strip line to the first
 * chart area's X axis when constructed, and removes and disposes it on Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.UI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        private sealed partial class PayoffState
        {
            /// <summary>
            /// Returns the state to unset values: scalars become NaN, ranges and arrays become
            /// null, and every cache is emptied in place rather than replaced, so code already
            /// holding a dictionary reference sees it cleared. Label, ReferencePrice, MinimumProfit
            /// and MaximumProfit are not touched here.
            /// </summary>
            public void ResetState()
            {
                // Same lock as Configure, SetPriceRange and ReadValues, so a reset cannot
                // interleave with a configure or a snapshot read.
                lock (this)
                {
                    CurrentPrice = double.NaN;
                    PayoffModel.ႷႤ = double.NaN;
                    Title = string.Empty;
                    PriceRange = null;
                    PayoffModel.Range = null;
                    LowerBound = double.NaN;
                    BreakEvenPrice = double.NaN;
                    UpperBound = double.NaN;
                    PayoffModel.ႷႰ = double.NaN;
                    StartPrice = double.NaN;
                    EndPrice = double.NaN;
                    PayoffModel.Ⴓ = double.NaN;
                    PayoffModel.Ⴃ = double.NaN;
                    // These Clear calls rely on the constructor having created all six
                    // dictionaries; they are never null after construction.
                    OptionPriceCache.Clear();
                    SecurityCurves.Clear();
                    TertiaryPriceCache.Clear();
                    Cache.Clear();
                    Prices.Clear();
                    SecondaryPriceCache.Clear();
                    SpotPrices = null;
                    PayoffValues = null;
                    ProfitValues = null;
                    PayoffModel.Ⴅ = null;
                    ExpiryPrices = null;
                    PayoffModel.Ⴐ = null;
                    PayoffModel.ႷႷ = null;
                    PayoffModel.Ⴍ = null;
                }
            }

            /// <summary>
            /// Stores the values exactly as passed, and the arrays by reference, so later changes
            /// to a caller's array show up here. Bounds, break-even price and caches are left as
            /// they were, so a caller that needs them blank must call ResetState first.
            /// </summary>
            public void Configure(double currentPrice, double modelPrice, string title, string label, string modelLabel, Tuple<double, double> priceRange, Tuple<double, double> modelRange, double[] spotPrices, double[] payoffValues, double[] profitValues, double[] modelValues)
            {
                lock (this)
                {
                    CurrentPrice = currentPrice;
                    PayoffModel.ႷႤ = modelPrice;
                    Title = title;
                    Label = label;
                    PayoffModel.Label = modelLabel;
                    PriceRange = priceRange;
                    PayoffModel.Range = modelRange;
                    SpotPrices = spotPrices;
                    PayoffValues = payoffValues;
                    ProfitValues = profitValues;
                    PayoffModel.Ⴅ = modelValues;
                }
            }

            /// <summary>
            /// Replaces both ranges inside one lock, so ReadValues never returns a new price range
            /// paired with an old model range.
            /// </summary>
            public void SetPriceRange(Tuple<double, double> priceRange, Tuple<double, double> modelRange)
            {
                lock (this)
                {
                    PriceRange = priceRange;
                    PayoffModel.Range = modelRange;
                }
            }

            /// <summary>
            /// Takes a consistent four-value snapshot under the shared lock; the returned Tuple
            /// instances are immutable, so callers cannot alter the stored ranges through them.
            /// </summary>
            public void ReadValues(out double currentPrice, out double modelPrice, out Tuple<double, double> priceRange, out Tuple<double, double> modelRange)
            {
                lock (this)
                {
                    currentPrice = CurrentPrice;
                    modelPrice = PayoffModel.ႷႤ;
                    priceRange = PriceRange;
                    modelRange = PayoffModel.Range;
                }
            }

            /// <summary>
            /// Builds the model and the dictionaries, then sets every price-like scalar to NaN. The
            /// repeated BreakEvenPrice assignments only carry NaN into the model fields and
            /// CurrentPrice; BreakEvenPrice itself ends as NaN. The net result is NaN scalars,
            /// DateTime.MinValue for both model dates, IsValid true, null labels and an empty
            /// title.
            /// </summary>
            public PayoffState()
            {
                PayoffModel = new global::Support.PayoffSettingsControl2.PayoffChartData();
                Prices = new ConcurrentDictionary<double, double>();
                SecondaryPriceCache = new ConcurrentDictionary<double, double>();
                SecurityCurves = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>();
                TertiaryPriceCache = new ConcurrentDictionary<double, double>();
                Cache = new ConcurrentDictionary<double, double>();
                DateTime theDate = DateTime.MinValue;
                PayoffModel.Ⴗ = theDate;
                double num = double.NaN;
                PayoffModel.Ⴄ = num;
                ReferencePrice = double.NaN;
                LowerBound = double.NaN;
                UpperBound = double.NaN;
                StartPrice = double.NaN;
                EndPrice = double.NaN;
                DateTime theDate2 = DateTime.MinValue;
                PayoffModel.Ⴈ = theDate2;
                MinimumProfit = double.NaN;
                MaximumProfit = double.NaN;
                bool flag = true;
                // The model starts flagged valid even though none of its numbers are set yet.
                PayoffModel.IsValid = flag;
                num = double.NaN;
                PayoffModel.Ⴓ = num;
                num = double.NaN;
                PayoffModel.Ⴃ = num;
                BreakEvenPrice = double.NaN;
                BreakEvenPrice = double.NaN;
                PayoffModel.ႷႰ = BreakEvenPrice;
                Title = string.Empty;
                BreakEvenPrice = double.NaN;
                PayoffModel.ႷႤ = BreakEvenPrice;
                BreakEvenPrice = double.NaN;
                CurrentPrice = BreakEvenPrice;
                string text = null;
                PayoffModel.Label = text;
                Label = text;
                OptionPriceCache = new ConcurrentDictionary<double, double>();
            }
        }

        /// <summary>
        /// Because NaN compares false with every value, including itself, checks for an unset
        /// double here must use double.IsNaN rather than ==.
        /// </summary>
        private sealed class PayoffState2
        {
            public double MinValue = double.NaN;

            public double MaxValue = double.NaN;

            public Color LineColor = Color.Empty;

            public Color FillColor = Color.Empty;

            public Color TextColor = Color.Empty;

            public double Opacity = double.NaN;

            public double Width = double.NaN;

            /// <summary>
            /// int.MinValue marks an unset priority, since it sorts below any real priority value.
            /// </summary>
            public int Priority = int.MinValue;

            public double Offset = double.NaN;

            public double Spacing = double.NaN;

            public PayoffChartTemplate.InfoBarData InfoBar;

            public bool IsVisible;

            public int Index;
        }

        private sealed class PayoffPoint : IDisposable
        {
            /// <summary>
            /// Kept separately and also copied into the strip line's IntervalOffset when the point
            /// is built.
            /// </summary>
            private double IntervalOffset;

            private global::Support.ColorSettingsPanel.ChartBundle chartContext;

            public OptionSeries GetSeries()
            {
                return chartContext.OptionData;
            }

            private void SetSeries(OptionSeries series)
            {
                chartContext.OptionData = series;
            }

            public double GetIntervalOffset()
            {
                return IntervalOffset;
            }

            private void SetIntervalOffset(double offset)
            {
                IntervalOffset = offset;
            }

            public StripLine GetStripLine()
            {
                return chartContext.StripLineItem;
            }

            private void SetStripLine(StripLine stripLine)
            {
                chartContext.StripLineItem = stripLine;
            }

            /// <summary>
            /// Acts only when both a chart and a strip line exist. Nulling the reference after
            /// disposing makes a second Dispose call do nothing.
            /// </summary>
            public void Dispose()
            {
                if (chartContext.ChartControl != null)
                {
                    if (GetStripLine() != null)
                    {
                        // Removes the line from ChartAreas[0], the same area the constructor added
                        // it to.
                        chartContext.ChartControl.ChartAreas[0].AxisX.StripLines.Remove(GetStripLine());
                        GetStripLine().Dispose();
                        SetStripLine(null);
                    }
                }
            }

            /// <summary>
            /// If chart is null, ChartControl stays null and no strip line is created, but the
            /// series and offset are still stored, so GetStripLine then returns null.
            /// </summary>
            public PayoffPoint(Chart chart, OptionSeries series, double offset, galdaLio.Strategies.PayoffChartTemplate template)
            {
                System.Windows.Forms.Control left = chart;
                chartContext.ChartControl = (left as Chart);
                SetSeries(series);
                SetIntervalOffset(offset);
                if (chartContext.ChartControl != null)
                {
                    Color color;
                    // A template supplies the line colour; without one a fixed lookup colour is
                    // used.
                    if (template != null)
                    {
                        color = IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.GetTemplateColor<galdaLio.Strategies.PayoffChartTemplate>(template, 799, 'ͻ');
                    }
                    else
                    {
                        color = ctlChartsCompound.GetLookupColor('ǉ', 'ƙ');
                    }
                    // The strip line's Interval and StripWidth are not set, so it draws a single
                    // line at IntervalOffset rather than a repeating band.
                    StripLine stripLine = new StripLine();
                    ctlComparisonPayoff.ApplyStripLineColor<StripLine>(stripLine, color, 'Ĥ', 'œ');
                    ctlXHistoryRiskReward.SetStripLineColor<StripLine>(stripLine, color, 339, 293);
                    stripLine.BorderColor = color;
                    global::Support.OpenInterestPayoffPanel.SetStripLineBorderWidth<StripLine>(stripLine, 2, 721, '˜');
                    stripLine.BorderDashStyle = ChartDashStyle.Dash;
                    // Places the line at that X-axis value; for example, an offset of 105.5 puts
                    // the dashed line at X = 105.5.
                    stripLine.IntervalOffset = offset;
                    SetStripLine(stripLine);
                    // Added only after all styling is applied, so the chart never shows a
                    // half-configured line.
                    chartContext.ChartControl.ChartAreas[0].AxisX.StripLines.Add(GetStripLine());
                }
            }
        }
    }
}
