/*
 * Holds a price-level profile, a map from price to SeriesStatistics, plus a total volume and
 * several reference prices. Its private predicates compare a level's price key against those
 * prices and can serve as filters over Levels. AccumulateLevel and ComputeLevelShare update each
 * level, and the share step divides by TotalVolume, so that total must be set first. Three static
 * helpers read or set a property on a WinForms or DotNetBar control.
 */
using DevComponents.DotNetBar;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed class TpoProfile
    {
        private readonly TPOParameters parameters;
        public ColorRgb Scale;
        /// <summary>
        /// Keyed by price; the predicates below test only these keys.
        /// </summary>
        public Dictionary<double, SeriesStatistics> Levels;
        public double TotalVolume;
        public double PivotPrice;
        public double ReferencePrice;
        public double ThresholdPrice;
        public double HighPrice;
        public double LowPrice;

        private bool IsInInitialBalance1(ResourceReader bar)
        {
            // Index zero or below never counts as inside the balance window.
            if (bar.Index > 0)
            {
                // The limit is 2 * percent / 100, rounded away from zero, in float arithmetic: 75
                // gives 1.5, which rounds to 2, so bars 1 and 2 qualify.
                return bar.Index <= (int) Math.Round(2 * parameters.InitialBalance1Percent / 100f, 0, MidpointRounding.AwayFromZero);
            }

            return false;
        }

        private bool IsInInitialBalance2(ResourceReader bar)
        {
            if (bar.Index > 0)
            {
                return bar.Index <= (int) Math.Round(2 * parameters.InitialBalance2Percent / 100f, 0, MidpointRounding.AwayFromZero);
            }

            return false;
        }

        private bool IsInInitialBalance3(ResourceReader bar)
        {
            if (bar.Index > 0)
            {
                return bar.Index <= (int) Math.Round(2 * parameters.InitialBalance3Percent / 100f, 0, MidpointRounding.AwayFromZero);
            }

            return false;
        }

        private double ShiftByHalfRange(double value)
        {
            // Subtracts half the gap between Scale.Red and Scale.Green before the call: Red 10 and
            // Green 4 shift the value down by 3.
            return AlertLineDirectionExtensions.Ⴍ(value - ((Scale.Red - Scale.Green) / 2.0), 270, 'Ă');
        }

        private double ShiftByHalfRangeAlt(double value)
        {
            return AlertLineDirectionExtensions.Ⴍ(value - ((Scale.Red - Scale.Green) / 2.0), 378, 'Ŷ');
        }

        private bool IsAbovePivotWithMultiple(KeyValuePair<double, SeriesStatistics> level)
        {
            // The comparison is strict, so a level exactly at PivotPrice passes neither this test
            // nor its below-pivot twin; it also needs more than one panel.
            return level.Key > this.PivotPrice && level.Value.Panels.Count() > 1;
        }

        private bool IsBelowPivotWithMultiple(KeyValuePair<double, SeriesStatistics> level)
        {
            return level.Key < this.PivotPrice && level.Value.Panels.Count() > 1;
        }

        private bool IsAboveReference(KeyValuePair<double, SeriesStatistics> level)
        {
            return level.Key > this.ReferencePrice;
        }

        private bool IsBelowHigh(KeyValuePair<double, SeriesStatistics> level)
        {
            return level.Key < this.HighPrice;
        }

        private void AccumulateLevel(SeriesStatistics level)
        {
            level.AccumulateTotals(parameters.MinPriceStepReal);
        }

        private void ComputeLevelShare(SeriesStatistics level)
        {
            // The cast makes this floating-point division; a TotalVolume of zero gives infinity or
            // NaN instead of an exception.
            level.Span = ((double) level.Total / this.TotalVolume);
        }

        private bool IsAboveThreshold(KeyValuePair<double, SeriesStatistics> level)
        {
            return level.Key > this.ThresholdPrice;
        }

        private bool IsBelowLow(KeyValuePair<double, SeriesStatistics> level)
        {
            return level.Key < this.LowPrice;
        }

        internal static void SetItemHeight<T0>(T0 item, int height, char key, short salt) where T0 : ComboBoxItem
        {
            item.ItemHeight = height;
        }

        internal static ToolStripItemCollection GetDropDownItems<T0>(T0 item, int key, int salt) where T0 : ToolStripDropDownItem
        {
            return item.DropDownItems;
        }

        internal static int GetSelectedIndex<T0>(T0 control, char key, int salt) where T0 : ListControl
        {
            return control.SelectedIndex;
        }
    }
}
