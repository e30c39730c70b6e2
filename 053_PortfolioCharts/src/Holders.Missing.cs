using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // State holders the portfolio window's controls keep in a field typed as a class nested in another
    // class the files name; no file held them. Each member is typed by what the owning control's
    // pieces assign to it or do with it.

    internal static partial class JsonNetSerializer
    {
        /// <summary>The ticker, description and ratio behind a BloombergRateEntry (BloombergRateEntry.cs).</summary>
        internal sealed class LabelAmount
        {
            public string Label;
            public string Description;
            public double Amount;
        }

        /// <summary>CashFlowChartControl's series, colours, host control and container (its chartData).</summary>
        internal sealed class ChartControls
        {
            public Series BreakEvenSeries;
            public Series ForecastSeries;
            public Series LossSeries;
            public Series ProfitSeries;
            public Series StrikeSeries;
            public Color UpColor;
            public Color DownColor;
            public Control ChartHost;
            public IContainer Components;
        }
    }

    internal static partial class ChartCollectionHelper
    {
        /// <summary>
        /// CashFlowChartPart's portfolio (its Portfolio property), the chart's series it fills and
        /// pairs, the fill colour and its host control (its chartModel).
        /// </summary>
        internal sealed partial class ChartModel
        {
            public PortfolioData Portfolio;
            public Series AverageSeries;
            public Series HighSeries;
            public Series LowSeries;
            public Series VolumeSeries;
            public Series MaxXSeries;
            public Series MaxYSeries;
            public Series MinXSeries;
            public Series MinYSeries;
            public Series OffsetSeries;
            public Series ScaleSeries;
            public Series SeriesDcAxisX;
            public Series SeriesDcCall;
            public Series SeriesDcPut;
            public Series SeriesDcStock;
            public Series SeriesDcStocks;
            public Series SeriesDteCall;
            public Series SeriesDteCalls;
            public Series SeriesDtePut;
            public Series SeriesDtePuts;
            public Series SeriesPseudoFunction;
            public Color FillColor;
            public Control HostControl;
        }
    }

    internal sealed partial class SeriesAccessor
    {
        /// <summary>
        /// The strategy and grid container a GridPartControl alert panel shows, and whether it owns
        /// its font (GridPartControl.AlertPanelSetup.cs; .AlertEditing passes Strategy by ref).
        /// </summary>
        internal sealed class StrategyHost
        {
            public StrategyContext Context;
            public StrategyContext Strategy;
            public GridContainer Container;
            public bool OwnsFont;
        }
    }

    internal sealed partial class PortfolioColorSettingsControl
    {
        /// <summary>ChartPartControl3's two colours, labels, tool tip, table and panel (its layout, set before InitializeComponent; the designer names the labels and tip Ⴄ/Ⴀ/Ⴓ).</summary>
        internal struct ControlPalette
        {
            public Color BackColor;
            public Color ForeColor;
            public Label CaptionLabel;
            public Label HintLabel;
            public ToolTip ToolTip;
            public beeUI.beeTableLayoutPanel Ⴈ;
            public DevComponents.DotNetBar.PanelEx Ⴍ;
            public Label Ⴄ { get { return CaptionLabel; } set { CaptionLabel = value; } }
            public Label Ⴀ { get { return HintLabel; } set { HintLabel = value; } }
            public ToolTip Ⴓ { get { return ToolTip; } set { ToolTip = value; } }
        }
    }

    internal sealed partial class HistogramSettingsControl
    {
        /// <summary>
        /// The flag an AlertsPartControl grid panel sets when it falls back to its own font
        /// (AlertsPartControl.21.cs).
        /// </summary>
        internal sealed class PackedFlags
        {
            public bool Enabled;
        }
    }
}
