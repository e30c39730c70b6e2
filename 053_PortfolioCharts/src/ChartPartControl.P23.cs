using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl
    {
        // Fields ApplyChartStyling and SaveChartImage (ChartPartControl.5.cs) read under obfuscated
        // names that no piece declares; they stand here as their own fields. The portfolio is the one the Portfolio
        // setter keeps (ChartPartControl.cs), read here under another name.
        private PortfolioData Ⴈ => this.portfolioData;
        private Color ႰႨ;
        private ChartViewSet jx;
        private Series Ⴍ;
        private Series Ⴅ;
        private Series Ⴃ;
        private Series Ⴓ;

        /// <summary>The chart and its series as ChartPartControl.5.cs reads them through jx.</summary>
        private sealed class ChartViewSet
        {
            public Chart ChartView;
            public Series Series;
        }
    }

    /// <summary>
    /// Holder of the chart control, its panel and the values ChartPartControl keeps beside them
    /// (ChartPartControl.cs creates it; its designer, ChartPartControl.fixed.cs, fills it). No file
    /// held the class: its members are the ones the built pieces of ChartPartControl use.
    /// </summary>
    internal sealed class HedgeSimulationModel
    {
        public IContainer components;
        public Chart chart;
        public PanelEx panel;
        public ToolTip toolTip;
        public ConcurrentDictionary<string, double> cacheDictionary;
        public Series m_optionSeries;
        public Control parentControl;
        public Series CurrentSeries;
        public Control PreviousFocus;

        // ChartPartControl.2.cs and .3.cs read the designer's chart and the strategy value cache
        // (which ChartPartControl.cs creates and clears) under these names.
        public Chart Chart => this.chart;
        public ConcurrentDictionary<string, double> StrategyValues => this.cacheDictionary;
    }
}
