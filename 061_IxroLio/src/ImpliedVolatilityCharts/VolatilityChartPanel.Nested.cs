/*
 * Nested data holders for the volatility chart panel. VolatilityPoint keeps a set of price fields
 * that start as NaN, plus an Offset and a Reference selector. ReferenceVolatility picks one field
 * through the selector, and each Compute method subtracts a second field from it, giving NaN when
 * either value is unset. ChartSettings holds eight plain doubles, and RefreshContext bundles a bar
 * series, a count, the owning panel and a list of points.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class VolatilityChartPanel : AbstractPartControl
    {
        private sealed class VolatilityPoint
        {
            public double Offset;
            public StockVolatilityReference Reference;

            /// <summary>
            /// Maps Reference to a field: VolatilityIndex to Bid, HV30 to Ask, HV50 to Spot, HV75
            /// to Strike, HV100 to Rate and HV150 to Dividend.
            /// </summary>
            public double ReferenceVolatility()
            {
                switch (Reference)
                {
                    case StockVolatilityReference.VolatilityIndex:
                        return Bid;
                    case StockVolatilityReference.HV30:
                        return Ask;
                    case StockVolatilityReference.HV50:
                        return Spot;
                    case StockVolatilityReference.HV75:
                        return Strike;
                    case StockVolatilityReference.HV100:
                        return Rate;
                    case StockVolatilityReference.HV150:
                        return Dividend;
                    // Any other Reference value falls back to Bid, the same field as
                    // VolatilityIndex.
                    default:
                        return Bid;
                }
            }

            /// <summary>
            /// Example: with Reference HV50, Spot 0.25 and Ask 0.20, this returns 0.25 - 0.20 =
            /// 0.05; with Reference HV30 the reference is Ask itself, so the result is 0 unless Ask
            /// is NaN.
            /// </summary>
            public double ComputeSkew()
            {
                double reference = ReferenceVolatility();
                // Returns NaN when either operand is unset, since these fields start as NaN rather
                // than 0.
                if (double.IsNaN(reference) || double.IsNaN(Ask))
                {
                    return double.NaN;
                }

                return reference - Ask;
            }

            public double ComputeTerm()
            {
                double reference = ReferenceVolatility();
                if (double.IsNaN(reference) || double.IsNaN(Spot))
                {
                    return double.NaN;
                }

                return reference - Spot;
            }

            public double ComputeRank()
            {
                double reference = ReferenceVolatility();
                if (double.IsNaN(reference) || double.IsNaN(Strike))
                {
                    return double.NaN;
                }

                return reference - Strike;
            }

            public double ComputeDelta()
            {
                double reference = ReferenceVolatility();
                if (double.IsNaN(reference) || double.IsNaN(Rate))
                {
                    return double.NaN;
                }

                return reference - Rate;
            }

            public double ComputeGamma()
            {
                double reference = ReferenceVolatility();
                if (double.IsNaN(reference) || double.IsNaN(Dividend))
                {
                    return double.NaN;
                }

                return reference - Dividend;
            }

            /// <summary>
            /// With Reference VolatilityIndex or an unmapped value, this subtracts Bid from itself.
            /// </summary>
            public double ComputeVega()
            {
                double reference = ReferenceVolatility();
                if (double.IsNaN(reference) || double.IsNaN(Bid))
                {
                    return double.NaN;
                }

                return reference - Bid;
            }

            /// <summary>
            /// Stays at DateTime.MinValue until some code assigns it.
            /// </summary>
            public DateTime LastUpdate = DateTime.MinValue;
            /// <summary>
            /// Every price field starts as NaN, so the Compute methods report NaN until it is
            /// filled.
            /// </summary>
            public double Bid = double.NaN;
            public double Ask = double.NaN;
            public double Spot = double.NaN;
            public double Strike = double.NaN;
            public double Rate = double.NaN;
            public double Dividend = double.NaN;
            public double Price = double.NaN;
            public double Yield = double.NaN;
        }

        /// <summary>
        /// Unlike VolatilityPoint, these doubles start at 0 because they have no initializers.
        /// </summary>
        private sealed class ChartSettings
        {
            public double Open;
            public double High;
            public double Low;
            public double Close;
            public double Volume;
            public double Mean;
            public double Variance;
            public double Deviation;
        }

        private sealed partial class RefreshContext
        {
            public BarSerie Bars;
            public int Count;
            /// <summary>
            /// Owner is the panel this context belongs to; it is null until assigned.
            /// </summary>
            public VolatilityChartPanel Owner;
            /// <summary>
            /// Count is a separate field, and nothing here keeps it equal to Entries.Count.
            /// </summary>
            public List<VolatilityChartPanel.VolatilityPoint> Entries;
        }
    }
}
