/*
 * Holds a price-keyed map of cluster summaries along with bound and level values, and supplies
 * tests and adjustments for its entries. The comparison helpers read the public fields upperBound,
 * lowerBound, highLevel, lowLevel and minLevel, and the normalizing step reads maxVolume, so these
 * must be set before those helpers run. The initial-balance tests compare a bar's rank with limits
 * derived from the parameters given at construction. Two static helpers wrap an error dialog and
 * string joining.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using StockChartDX;

namespace ChartRendering
{
    /// <summary>
    /// Time Price Opportunity distribution.
    /// </summary>
    internal sealed class TpoLevelCalculator
    {
        #region Initialization

        readonly TPOParameters m_Parameters;

        public ChartBounds range;
        public Dictionary<double, ClusterSummary> levels;
        public double maxVolume;
        public double lowerBound;
        public double upperBound;
        public double highLevel;
        public double lowLevel;
        public double minLevel;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public TpoLevelCalculator(TPOParameters parameters)
        {
            // Rejecting null here lets every later read of m_Parameters assume a value.
            if (parameters == null)
                throw new ArgumentNullException("parameters");
            m_Parameters = parameters;
        }

        #endregion

        #region Helpers

        private bool IsInitial1Bar(ChartData bar)
        {
            if (bar.Rank <= 0)
                return false;
            // The limit is twice the percentage divided by 100, rounded half away from zero: 50
            // gives 1, and 75 gives 1.5, which rounds to 2. Ranks of zero or below never count.
            return bar.Rank <= (int)Math.Round(2 * m_Parameters.InitialBalance1Percent / 100f, 0, MidpointRounding.AwayFromZero);
        }

        private bool IsInitial2Bar(ChartData bar)
        {
            if (bar.Rank <= 0)
                return false;
            return bar.Rank <= (int)Math.Round(2 * m_Parameters.InitialBalance2Percent / 100f, 0, MidpointRounding.AwayFromZero);
        }

        private bool IsInitial3Bar(ChartData bar)
        {
            if (bar.Rank <= 0)
                return false;
            return bar.Rank <= (int)Math.Round(2 * m_Parameters.InitialBalance3Percent / 100f, 0, MidpointRounding.AwayFromZero);
        }

        private double GetMinLow(double p)
        {
            // Returns the absolute distance of p from half of (Minimum minus Maximum). With
            // Minimum 10, Maximum 20 and p 3, that is |3 - (-5)| = 8.
            return Math.Abs(p - (range.Minimum - range.Maximum) / 2d);
        }

        private double GetMaxHigh(double p)
        {
            return Math.Abs(p - (range.Minimum - range.Maximum) / 2d);
        }

        /// <summary>
        /// Keeps price levels above the lower bound that were hit by more than one bar.
        /// </summary>
        private bool IsLowOk(KeyValuePair<double, ClusterSummary> kvp)
        {
            return kvp.Key > lowerBound && kvp.Value.Items.Count() > 1;
        }

        /// <summary>
        /// Keeps price levels below the lower bound that were hit by more than one bar.
        /// </summary>
        private bool IsHighOk(KeyValuePair<double, ClusterSummary> kvp)
        {
            return kvp.Key < lowerBound && kvp.Value.Items.Count() > 1;
        }

        private bool IsAboveMaxHigh(KeyValuePair<double, ClusterSummary> kvp)
        {
            return kvp.Key > upperBound;
        }

        /// <summary>
        /// This compares with lowLevel, not minLevel; IsBelowMinLevel is the test that uses
        /// minLevel.
        /// </summary>
        private bool IsBelowMinLow(KeyValuePair<double, ClusterSummary> kvp)
        {
            return kvp.Key < lowLevel;
        }

        private bool IsAboveHighLevel(KeyValuePair<double, ClusterSummary> kvp)
        {
            return kvp.Key > highLevel;
        }

        private bool IsBelowMinLevel(KeyValuePair<double, ClusterSummary> kvp)
        {
            return kvp.Key < minLevel;
        }

        /// <summary>
        /// Recalculates the level using the minimal price step.
        /// </summary>
        private void AlignTo0_5(ClusterSummary level)
        {
            level.Recalculate(m_Parameters.MinPriceStepReal);
        }

        private void CalculateDistributionFactor(ClusterSummary level)
        {
            // Stores the level's share of maxVolume, so 50 over 200 gives 0.25. A zero maxVolume
            // yields infinity or NaN under double division.
            level.TotalBelowThreshold = level.ValueTotal / maxVolume;
        }

        #endregion

        #region Dialogs

        internal static Form ShowErrorDialog<T0, T1, T2>(T1 message, T0 caption, bool option, T2 owner, char key1, int key2)
            where T0 : class
            where T1 : class
            where T2 : IWin32Window
        {
            // Non-string arguments reach the dialog call as null, because the as casts do not
            // throw.
            object result = beeDialogs.ShowTaskError(message as string, caption as string, option, owner);
            // Returns null when the dialog result is not a Form.
            return result as Form;
        }

        internal static string ConcatText<T0, T1>(T0 first, T1 second, char key1, char key2)
            where T0 : class
            where T1 : class
        {
            // Non-string arguments become null, which string.Concat treats as empty.
            return string.Concat(first as string, second as string);
        }

        #endregion
    }
}
