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
        // Fields ApplyChartStyling and SaveChartImage (ChartPartControl.Styling.cs) read under obfuscated
        // names that no piece declares; they stand here as their own fields. The portfolio is the one the Portfolio
        // setter keeps (ChartPartControl.cs), read here under another name.
        private PortfolioData PortfolioData => this.portfolioData;
        private Color ႰႨ;
        private ChartViewSet jx;
        private Series Ⴍ;
        private Series Ⴅ;
        private Series Ⴃ;
        private Series Ⴓ;

        /// <summary>The chart and its series as ChartPartControl.Styling.cs reads them through jx.</summary>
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
        // Members the other ChartPartControl pieces read (the chart kinds .2.3, .2.4, .3.2, .4.3,
        // .4.4, .5.3, .5.4, .8, .9 and ctlPortfolio.ContributionMonthToMonth.cs draw), typed by use.
        public Series CallSeries;
        public Series PutSeries;
        public Series IncomeSeries;
        public Series RiskSeries;
        public Series CashflowSeries;
        public Series ExpirySeries;
        public Series ExtraSeries;
        public Series FourthSeries;
        public Series HighlightSeries;
        public Series LowerSeries;
        public Series MarkerSeries;
        public Series OpenPLSeries;
        public Series PrimarySeries;
        public Series SecondarySeries;
        public Series ReferenceSeries;
        public Series ReturnSeries;
        public Series StartSeries;
        public Series PrimaryTotalSeries;
        public Series SecondaryTotalSeries;
        public Series TertiaryTotalSeries;
        public Color HighlightColor;
        public Color LowlightColor;
        public Color LabelColor;
        public Color LineColor;
        public Color NegativeColor;
        public Color TextColor;
        public PortfolioData Portfolio;
        public PortfolioData PortfolioData;
        public Chart ResultChart;
        public Chart chartControl;
        public calneVo.ThreadSafeBool Updating;
        public calneVo.ThreadSafeBool Waiting;
        public Series CurrentSeries;
        public Control PreviousFocus;

        // ChartPartControl.Histogram.cs and .SliderEvents.cs read the designer's chart and the strategy value cache
        // (which ChartPartControl.cs creates and clears) under these names.
        public Chart Chart => this.chart;
        public ConcurrentDictionary<string, double> StrategyValues => this.cacheDictionary;
    }
}
