/*
 * Gives each support/resistance zone length setting a display label and lists every setting, and
 * adds a last-price helper for bar series and a mutable style holder for drawing zones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using unvell.D2DLib;

namespace StockChartDX
{
    public static class SupportResistanceZonesLengthExtensions
    {
        internal static double GetLastPriceValue<T0>(T0 bars, int key, char salt) where T0 : global::DataFeed.BarSerieInterface => bars.GetLastPrice();

        public static string AsText(this SupportResistanceZonesLength length)
        {
            switch (length)
            {
                case SupportResistanceZonesLength.ToChartEnd: return "Chart end";
                case SupportResistanceZonesLength.ToNextSupportResistance: return "Next support/resistance";
                // The label follows SupportResistanceZones.DefaultLengthBars, so a value of 20
                // reads "20 bars".
                case SupportResistanceZonesLength.FixedBars: return $"{SupportResistanceZones.DefaultLengthBars} bars";
                // Values with no case get an empty label.
                default: return string.Empty;
            }
        }

        public static IEnumerable<SupportResistanceZonesLength> GetAvailableItems()
        {
            // Enum.GetValues orders members by their underlying value, so lists built from this
            // follow declaration values.
            return Enum.GetValues(typeof(SupportResistanceZonesLength)).Cast<SupportResistanceZonesLength>();
        }

        /// <summary>
        /// Every field starts at its type default until set.
        /// </summary>
        internal sealed class ZoneDrawStyle
        {
            internal D2DColor StrokeColor;
            internal D2DColor FillColor;
            internal D2DColor TextColor;
            internal float StrokeWidth;
            internal D2DDashStyle DashStyle;

            internal ZoneDrawStyle()
            {
            }
        }
    }
}
