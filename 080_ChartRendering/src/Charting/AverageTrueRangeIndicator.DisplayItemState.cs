/*
 * Turns a display state's stored numbers into a value and a text for a chosen trades-and-volumes
 * display item. GetDisplayText calls GetDisplayValue first, so both pick the same field and apply
 * the same optional absolute-value step; the text method then only chooses how the number is
 * formatted.
 */
using System;
using System.Globalization;

using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace Charting
{
    internal sealed partial class AverageTrueRangeIndicator : ChartIndicator2
    {
        public sealed partial class DisplayItemState
        {
            // Obfuscated-string decoder: its table is not in the source, so it returns no text.
            internal static string LookupString(int index, object key, int seed) => string.Empty;

            /// <summary>
            /// Each listed item maps to one property of this state; with absolute set, the result
            /// is Math.Abs of it, e.g. a Range of -3.5 gives 3.5 for Delta. None and any unlisted
            /// item give 0.
            /// </summary>
            public double GetDisplayValue(TradesAndVolumesDisplayItem item, bool absolute = false)
            {
                switch (item)
                {
                    case TradesAndVolumesDisplayItem.TotalTrades:
                        return absolute ? Math.Abs(this.IndexSum) : this.IndexSum;
                    case TradesAndVolumesDisplayItem.BuyTrades:
                        return absolute ? Math.Abs(this.StartIndex) : this.StartIndex;
                    case TradesAndVolumesDisplayItem.SellTrades:
                        return absolute ? Math.Abs(this.SpanLength) : this.SpanLength;
                    case TradesAndVolumesDisplayItem.TotalVolume:
                        return absolute ? Math.Abs(this.BoundsSum) : this.BoundsSum;
                    case TradesAndVolumesDisplayItem.BuyVolume:
                        return absolute ? Math.Abs(this.UpperBound) : this.UpperBound;
                    case TradesAndVolumesDisplayItem.SellVolume:
                        return absolute ? Math.Abs(this.LowerBound) : this.LowerBound;
                    case TradesAndVolumesDisplayItem.BuyVolumePercent:
                        return absolute ? Math.Abs(this.UpperPercent) : this.UpperPercent;
                    case TradesAndVolumesDisplayItem.SellVolumePercent:
                        return absolute ? Math.Abs(this.LowerPercent) : this.LowerPercent;
                    case TradesAndVolumesDisplayItem.Delta:
                        return absolute ? Math.Abs(this.Range) : this.Range;
                    case TradesAndVolumesDisplayItem.DeltaPercent:
                        return absolute ? Math.Abs(this.RangePercent) : this.RangePercent;
                    case TradesAndVolumesDisplayItem.None:
                        return 0d;
                    // Values outside the listed members, such as an integer cast to the enum, land
                    // here and read as 0 rather than throwing.
                    default:
                        return 0d;
                }
            }

            public string GetDisplayText(TradesAndVolumesDisplayItem item, bool absolute = false)
            {
                // The value is computed before the switch, so the absolute flag affects the text
                // of every item except None.
                double value = this.GetDisplayValue(item, absolute);

                switch (item)
                {
                    // The three percent items share one path: the number is first formatted with
                    // its own resolved format and the culture from DrawingTool.GetCulture, then
                    // placed into an outer resolved format string.
                    case TradesAndVolumesDisplayItem.BuyVolumePercent:
                    case TradesAndVolumesDisplayItem.SellVolumePercent:
                    case TradesAndVolumesDisplayItem.DeltaPercent:
                        return string.Format(
                            CandlesFootprintImbalanceAborptionParameters.ResolveText(6, null, 1181158804),
                            value.ToString(
                                TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(HorizontalLineTool), 8, 1772198858),
                                DrawingTool.GetCulture(437, 462)));
                    case TradesAndVolumesDisplayItem.None:
                        return string.Empty;
                    // All other items, including unlisted ones whose value is 0, use the invariant
                    // culture, so the text does not depend on the machine's locale.
                    default:
                        return value.ToString(
                            CandlesFootprintImbalanceAborptionParameters.ResolveText(6, null, 1181158812),
                            CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
