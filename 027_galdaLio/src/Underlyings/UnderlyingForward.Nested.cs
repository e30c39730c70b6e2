/*
 * Computes forward payoff values over an evenly spaced grid of prices for a payoff chart, and
 * holds the colours and sizes used to draw a chart. A PayoffCalculator is filled in with the spot,
 * strike, scale, price step, step count, valuation date and owning forward. FillPayoffArrays then
 * writes either the expiry series or the valuation-date series of the chart data. ChartColorScheme
 * only stores values.
 */
using System;
using System.Drawing;
using DataFeed;
using galdaLio.Options;
using galdaLio;
using galdaLio.Options.FX;
using beeTheoreticals;
using static galdaLio.Strategies.StrategyMonetaryExchangeInfo;
using galdaLio.Strategies;

namespace galdaLio.Underlyings
{
    /// <summary>
    /// Encapsulates an underlying forward.
    /// </summary>
    public partial class UnderlyingForward : Underlying
    {
        /// <summary>
        /// Fills the payoff chart arrays of the forward, at expiry or at the valuation date.
        /// </summary>
        private sealed class PayoffCalculator
        {
            /// <summary>
            /// Starting price of the grid; each step adds priceStep to it.
            /// </summary>
            public double spotPrice;
            public PayoffChartData chartData;
            public double strike;
            public double scale;
            public double priceStep;
            /// <summary>
            /// Number of points written; both chart arrays must hold at least this many entries.
            /// </summary>
            public int stepCount;
            public DateTime valuationDate;
            public UnderlyingForward owner;

            internal void FillPayoffArrays(int index)
            {
                // Index 0 fills AtExpiry; any other index fills AtNow.
                if (index == 0)
                {
                    double price = spotPrice;
                    for (int i = 0; i < stepCount; i++)
                    {
                        double inverse = 1d / price;
                        // Payoff divided by the grid price: with spot 100, strike 90 and scale 1,
                        // the first point is (100 − 90) × 1 / 100 = 0.1.
                        chartData.AtExpiry[i] = (price - strike) * scale * inverse;
                        price += priceStep;
                    }
                }
                else
                {
                    double price = spotPrice;
                    // The time and rate term and the state value depend only on the dates and the
                    // owner, so they are computed once before the loop.
                    double timeRiskTerm = CalculateTheoreticalTimeRiskTerm(valuationDate, owner.ExpiryDate, owner.RiskFreeRate, owner.ForeignRiskFreeRate);
                    double stateValue = owner.GetStateValue();
                    for (int i = 0; i < stepCount; i++)
                    {
                        double inverse = 1d / price;
                        double forwardPrice = ApplyForwardFactors(price, timeRiskTerm, stateValue);
                        // When this check on the forward price returns true, the forward price is
                        // used; otherwise the plain grid price is used, as at expiry.
                        if (FXOptionEuropeanVanillaPut.ToInt64Value(forwardPrice, 'ƭ', 469))
                            chartData.AtNow[i] = (forwardPrice - strike) * scale * inverse;
                        else
                            chartData.AtNow[i] = (price - strike) * scale * inverse;
                        price += priceStep;
                    }
                }
            }
        }

        /// <summary>
        /// Colours and sizes used to draw a chart.
        /// </summary>
        internal sealed class ChartColorScheme
        {
            internal Color HeaderColor;
            internal int BorderWidth;
            internal Color BackColor;
            internal Color TextColor;
            internal Color GridColor;
            internal Color AxisColor;
            internal Color SelectionColor;
            internal Color HighlightColor;
            internal int Padding;
            internal Color LineColor;
            internal Color ShadowColor;
            internal int Radius;
        }
    }
}
