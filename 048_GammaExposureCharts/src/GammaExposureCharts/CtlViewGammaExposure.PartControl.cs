/*
 * Declares the control's base class and its shared state: per-expiry gamma data, a refresh handler
 * and the chart that printing renders.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using IxroLio.UI;
using IxroLio.GammaExposure.Classes;
using System.Windows.Forms.DataVisualization.Charting;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl : AbstractPartControl
    {
        /// <summary>
        /// Holds gamma data keyed by the option chain expiry selection.
        /// </summary>
        private readonly ThreadSafeObject<ConcurrentDictionary<OptionChainTradingClassExpirySelection, GammaExposureData>> gammaDataByExpiry;
        private System.EventHandler refreshHandler;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
    }
}
