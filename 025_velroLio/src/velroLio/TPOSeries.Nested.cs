/*
 * Small helper objects hold the state for TPOSeries predicates and accumulators: a time window
 * test with a bar value collector, grouping of TPO points by price inside a profit group, a bar
 * date cutoff, a nearest view point search and a price level match. Each helper keeps the fields
 * its methods read, so those fields must be set before any method is called.
 */
using App.Formatting;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace velroLio
{
    public partial class TPOSeries : INCustomSeriesCallback
    {
        private sealed partial class BarWindowCollector
        {
            internal bool IsTimeInWindow(TPOPoint point)
            {
                // Both date checks must pass; either one failing puts the point outside the
                // window.
                return WatermarkPainter.CompareDates(point.Time, StartTime, 0, 0)
                    && WatermarkPainter.CompareDates(point.Time, EndTime, 17, 0);
            }

            internal void CollectBarValues(TPOPoint point)
            {
                // Four values are added per point in the order High, Low, Open, Close, and repeats
                // are kept.
                BarValues.Add(point.Bar.High);
                BarValues.Add(point.Bar.Low);
                BarValues.Add(point.Bar.Open);
                BarValues.Add(point.Bar.Close);
            }
        }

        private sealed class SeriesDefaults
        {
        }

        private sealed class ProfitGroupContext
        {
            public TPOProfitGroupInfo ProfitGroup;
        }

        private sealed class PointAssignment
        {
            public TPOPointInfo PointInfo;
            public ProfitGroupContext Context;

            internal void AddPointToPriceLevel(double price)
            {
                TPOPriceLevelGroupInfo levelInfo;
                // Levels are keyed by the exact double price, so prices that differ only slightly
                // get separate levels.
                if (!Context.ProfitGroup.InfoByPrice.TryGetValue(price, out levelInfo))
                {
                    levelInfo = new TPOPriceLevelGroupInfo(Context.ProfitGroup)
                    {
                        PointInfos = new List<TPOPointInfo>(),
                        Price = price
                    };
                    // InfoByPrice and Prices are updated together, so each new price enters Prices
                    // once, when its level is created.
                    Context.ProfitGroup.InfoByPrice.Add(price, levelInfo);
                    Context.ProfitGroup.Prices.Add(price);
                }
                levelInfo.PointInfos.Add(PointInfo);
            }
        }

        private sealed class BarAfterFilter
        {
            public DateTime Threshold;

            internal bool IsBarAfterThreshold(BarInterface bar)
            {
                DateTime barDate = TpoOptionsPanel2.GetBarDate(bar);
                // The comparison is strict, so a bar whose date equals Threshold is excluded.
                return TpoOptionsPanel2.CopyDate(ref barDate, 0, '\0') > Threshold;
            }
        }

        private sealed class PointSelection
        {
            public NPointF Origin;
            public TPOSeries Owner;
            public Func<TPOViewPoint, float?> Selector;

            internal float GetMinimumY(TPOPointInfo pointInfo)
            {
                // The delegate is created on the first call and reused on later calls.
                if (Selector == null)
                {
                    Selector = ComputeViewY;
                }
                // An empty ViewPoints makes Min return null, so the result becomes float.MaxValue
                // and such points rank last in a minimum search.
                return pointInfo.ViewPoints.Min(Selector).GetValueOrDefault(float.MaxValue);
            }

            internal float? ComputeViewY(TPOViewPoint viewPoint)
            {
                return TPOProfitGroupInfo.GetPointDistance(ref viewPoint.NPointF, Origin);
            }

            internal float ComputeViewValue(TPOViewPoint viewPoint)
            {
                return TPOProfitGroupInfo.GetPointDistance(ref viewPoint.NPointF, Origin);
            }
        }

        private sealed class PriceLevelFilter
        {
            public double PriceThreshold;
            public PointSelection SeriesContext;

            internal bool IsPriceLevelAboveThreshold(KeyValuePair<double, TPOPriceLevelGroupInfo> entry)
            {
                // This matches the level whose price is below PriceThreshold and whose next step
                // lies above it. With step 0.25 and threshold 10.1, key 10.0 matches but 10.25
                // does not.
                return entry.Key < PriceThreshold
                    && entry.Key + SeriesContext.Owner.options.MinPriceStepReal > PriceThreshold;
            }
        }
    }
}
