/*
 * Holds a handler that turns on the chart part's auto-size flag, and ChartState, which keeps chart
 * bounds, scale, offset and date-keyed series in concurrent dictionaries usable across threads.
 */
using System;
using System.Collections.Concurrent;

using calneVo;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPart : AbstractPartControl
    {
        /// <summary>
        /// Sender and event data are ignored, so any event wired here just turns auto-size on.
        /// </summary>
        private void HandleAutoSize(object sender, EventArgs e)
        {
            m_autoSize = true;
        }

        internal sealed class ChartState
        {
            public double MinX;

            public double MinY;

            public double MaxX;

            public double MaxY;

            public double Scale;

            public double Offset;

            /// <summary>
            /// Keys are unique per series, so a second value for the same DateTime either replaces
            /// the first or is rejected, depending on the call used.
            /// </summary>
            public ConcurrentDictionary<DateTime, double> Samples = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> Averages = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> Lows = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> Highs = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> Volumes = new ConcurrentDictionary<DateTime, double>();

            public ConcurrentDictionary<DateTime, double> Closes = new ConcurrentDictionary<DateTime, double>();

            public string Label = ChartElementHelper.ႥႷ(14, 5, typeof(ႤႰႣ), 27350246);
        }
    }
}
