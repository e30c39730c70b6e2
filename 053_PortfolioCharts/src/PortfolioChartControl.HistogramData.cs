/*
 * Holds part of a chart control's state: the series it draws into, a scale value shared by every
 * instance, a handler that switches on an auto-size flag, and a nested record grouping axis values
 * with per-date figures and expiry dates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using calneVo;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        private Series ChartSeries;
        /// <summary>
        /// Being static, one value is seen by every control, starting at zero.
        /// </summary>
        private static readonly ThreadSafeObject<double> sharedScale = new ThreadSafeObject<double>(0);

        /// <summary>
        /// Only sets the flag and does no resizing itself.
        /// </summary>
        private void HandleAutoSize(object sender, EventArgs e)
        {
            m_autoSize = true;
        }

        internal sealed class HistogramData
        {
            public double XAxisValue;
            public double YAxisValue;
            public double Total;
            public double ZAxisValue;
            /// <summary>
            /// Each per-date dictionary is created empty with its record.
            /// </summary>
            public ConcurrentDictionary<DateTime, double> DeltaByDate = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> GammaByDate = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> VegaByDate = new ConcurrentDictionary<DateTime, double>();
            public ConcurrentDictionary<DateTime, double> ThetaByDate = new ConcurrentDictionary<DateTime, double>();
            public HashSet<DateTime> ExpiryDates = new HashSet<DateTime>();
            public string Title = string.Empty;
        }
    }
}
