/*
 * Resets automatic sizing for the cash flow chart panel and defines a nested holder of chart data:
 * summary statistics, scaling values and six date-keyed series of doubles. The series use
 * concurrent dictionaries, so more than one thread can read and write them.
 */
using calneVo;
using beeUI;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPanel : AbstractPartControl
    {
        #region Private Methods
        /// <summary>
        /// Has the standard EventHandler signature, so it can be attached to any such event; it
        /// ignores sender and e.
        /// </summary>
        private void ResetAutoSize(object sender, EventArgs e)
        {
            m_autoSize = true;
        }
        #endregion

        #region Nested Types
        /// <summary>
        /// Has no logic of its own: callers fill and read these public fields directly, and the
        /// numeric fields start at zero.
        /// </summary>
        private sealed class ChartModel
        {
            public double Sum;
            public double Minimum;
            public double Maximum;
            public double Average;
            public double Offset;
            public double Scale;

            /// <summary>
            /// Each series holds at most one value per DateTime key.
            /// </summary>
            public ConcurrentDictionary<DateTime, double> PriceHistory = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> GreekHistory = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> DeltaHistory = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> GammaHistory = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> VegaHistory = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> ThetaHistory = new ConcurrentDictionary<DateTime, double>();

            /// <summary>
            /// Starts as the Greeks tab text, and each instance can replace it.
            /// </summary>
            public String Caption = UIText.USAGE_GREEKS_TAB;
        }
        #endregion

    }
}
