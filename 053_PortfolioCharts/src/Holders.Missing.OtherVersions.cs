using System;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // Members that pieces of other versions read on holders the first commit holds under the same
    // name (the holders' own members are the designer's; these pieces name another set). Each is
    // typed by its use in the files named beside it.

    internal sealed partial class PortfolioTabView
    {
        // Read by PortfolioChartControl5's pieces (its state).
        internal sealed partial class ViewControls
        {
            internal System.Windows.Forms.ToolStripMenuItem ChartFullMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ExpandCollapseMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ExportItem;
            internal System.Windows.Forms.ToolStripMenuItem PrintMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem PrintPreviewMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem SaveChartMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem SaveMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ShowHideLegendMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem FiveMinutesItem;
            internal System.Windows.Forms.ToolStripMenuItem OneDayItem;
            internal System.Windows.Forms.ToolStripMenuItem OneMinuteItem;
            internal System.Windows.Forms.ToolStripMenuItem TenMinutesItem;
            internal System.Windows.Forms.ToolStripMenuItem ThirtyMinutesItem;
            internal System.Windows.Forms.ToolStripMenuItem TwoHoursItem;
            internal DateTime CurrentMaxDate;
            internal DateTime FirstDate;
            internal DateTime currentDate;
            internal System.Collections.Generic.Dictionary<galdaLio.Strategies.StrategyContext, IxroLio.UI.Forms.Portfolio.frmPortfolioHistoryDataEditor> HistoryEditors;
            internal DevComponents.DotNetBar.PanelEx MainPanel;
            internal DataFeed.PeriodicityPair Periodicity;
            internal DataFeed.PeriodicityPair CurrentPP;
            internal DataFeed.PeriodicityPair SelectedPeriodicity;
            internal DataFeed.PeriodicityPair greekScenario;
            internal System.Threading.ManualResetEvent RedrawEvent;
            internal System.Windows.Forms.Timer RefreshTimer;
            internal System.Windows.Forms.Timer refresher;
            internal System.Windows.Forms.SaveFileDialog SaveFileDialog;
            internal System.Windows.Forms.FileDialog fileDialog;
            internal System.Windows.Forms.Label Task1Label;
            internal System.Windows.Forms.Label Task2Label;
            internal System.Windows.Forms.Label Task3Label;
            internal System.Windows.Forms.Label Task4Label;
            internal System.Windows.Forms.Label Task6Label;
            internal System.Windows.Forms.Label Task9Label;
            internal System.Windows.Forms.Label TaskLabel;
            internal System.Windows.Forms.Label DeltaLabel;
            internal System.Windows.Forms.Label ExposureLabel;
            internal System.Windows.Forms.Label MarginLabel;
            internal System.Windows.Forms.Label PnLLabel;
            internal System.Windows.Forms.Label RhoLabel;
            internal System.Windows.Forms.Label RiskLabel;
            internal System.Windows.Forms.Label VegaLabel;
            internal System.Windows.Forms.Label LegendLabel;
            internal System.Windows.Forms.Label RangeLabel;
            internal System.Windows.Forms.Label ScaleLabel;
            internal System.Windows.Forms.Label SubtitleLabel;
            internal System.Windows.Forms.Label SummaryLabel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label TotalLabel;
            internal System.Windows.Forms.Label labelText;
            internal beeUI.beeTableLayoutPanel TaskTable;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine CursorLine;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine CursorStripLine;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine categoryStrip;
            internal System.Windows.Forms.DataVisualization.Charting.LegendCell LegendHeaderCell;
            internal System.Windows.Forms.DataVisualization.Charting.LegendCell SelectedLegendCell;
            internal System.Drawing.Color LineColor;
            internal System.Drawing.Color MarkerColor;
            internal System.Drawing.Color negativeColor;
        }

        // Read by PortfolioAnalysisControl's pieces and ctlAnalysis.ui.cs (their view model).
        internal sealed partial class AnalysisState
        {
            internal Nevron.Chart.WinForm.NChartControl ChartControl;
            internal Nevron.Chart.WinForm.NChartControl Chart;
            internal galdaLio.Analysis.OptionEvaluatorInput EvaluatorInput;
            internal galdaLio.Analysis.OptionEvaluatorInput HistoryEvaluatorInput;
            internal galdaLio.Analysis.OptionEvaluatorInput OptionInput;
            internal galdaLio.Analysis.OptionEvaluatorInput XInput;
            internal galdaLio.Analysis.OptionEvaluatorInput YInput;
            internal galdaLio.Analysis.OptionEvaluatorInput DepthInput;
            internal galdaLio.Analysis.OptionEvaluatorInput ReferenceInput;
            internal galdaLio.Analysis.PayoffRange TimeRange;
            internal galdaLio.Analysis.PayoffRange VolatilityRange;
            internal galdaLio.Analysis.PayoffRange XInputType;
            internal galdaLio.Analysis.PayoffRange YInputType;
            internal System.Windows.Forms.Control ActionButton;
            internal System.Windows.Forms.Control CancelButton;
            internal System.Windows.Forms.Control StartButton;
            internal galdaLio.Chart3DTool Chart3DTool;
            internal galdaLio.Chart3DTool Tool;
            internal galdaLio.Chart3DTool ToolMode;
            internal IntPtr ChartHost;
            internal PortfolioData Portfolio;
            internal PortfolioData PortfolioData;
            internal System.Windows.Forms.ProgressBar ProgressBar;
            internal System.Windows.Forms.Label ProgressLabel;
            internal System.Runtime.InteropServices.HandleRef WindowHandle;
        }
    }

    internal sealed partial class PortfolioSettingsPanel4
    {
        // Filled by GridPartControl.ControlBuilding.cs (GridPartControl's designer).
        internal sealed partial class ControlHolder
        {
            internal System.Windows.Forms.ColorDialog colorDialog;
            internal System.ComponentModel.Container components;
            internal System.Windows.Forms.ToolStripMenuItem detailsMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem exportStrategiesMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem exportSummaryMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem gridMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem groupMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem legendMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem loadMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem openMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem redrawMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem refreshMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem renameMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem reportMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem rowRefreshMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem rowsMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem saveMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem selectionMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem sortMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem validateMenuItem;
            internal beeUI.beeSuperGrid grid;
            internal System.Windows.Forms.ContextMenuStrip legendContextMenu;
            internal beeUI.beeTableLayoutPanel legendLayoutPanel;
            internal System.Windows.Forms.Panel legendPanel;
            internal System.Windows.Forms.ToolStripSeparator legendSeparator;
            internal System.Windows.Forms.ToolStripSeparator rowsSeparator;
            internal System.Windows.Forms.ToolStripSeparator separator1;
            internal System.Windows.Forms.ToolStripSeparator separator2;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        // Read by HedgeHistoryPanel's and the quick-alert chart's pieces.
        internal sealed partial class ColorScheme
        {
            internal System.Threading.ManualResetEvent RedrawSignal;
            internal System.Drawing.Color AlternateColor;
            internal System.Drawing.Color EnabledTextColor;
            internal System.Drawing.Color ForegroundColor;
            internal System.Drawing.Color NegativeColor;
            internal System.Drawing.Color NeutralColor;
            internal System.Drawing.Color PrimaryColor;
            internal System.Drawing.Color SecondaryColor;
            internal System.Windows.Forms.Label CaptionLabel;
            internal System.Windows.Forms.Label DetailLabel;
            internal System.Windows.Forms.Label PointsValueLabel;
            internal System.Windows.Forms.Label PriceHelperValueLabel;
            internal System.Windows.Forms.Label PrimaryValueLabel;
            internal System.Windows.Forms.Label SecondaryValueLabel;
            internal System.Windows.Forms.Label TertiaryValueLabel;
            internal System.Windows.Forms.ToolStripMenuItem DailyItem;
            internal System.Windows.Forms.ToolStripMenuItem FourHourItem;
            internal System.Windows.Forms.ToolStripMenuItem MonthlyItem;
            internal System.Windows.Forms.ToolStripMenuItem OneMinuteItem;
            internal System.Windows.Forms.ToolStripMenuItem TenMinuteItem;
            internal System.Windows.Forms.ToolStripMenuItem TwoHourItem;
            internal System.Windows.Forms.ToolStripMenuItem WeeklyItem;
            internal System.Windows.Forms.ToolStripMenuItem PeriodicityItem1;
            internal System.Windows.Forms.ToolStripMenuItem PeriodicityItem2;
            internal System.Windows.Forms.ToolStripMenuItem PeriodicityItem3;
            internal System.Windows.Forms.ToolStripMenuItem PeriodicityItem4;
            internal System.Windows.Forms.ToolStripMenuItem PeriodicityItem5;
            internal int HoverX;
            internal int SelectedIndex;
            internal System.Windows.Forms.Control PrimaryPanel;
            internal System.Windows.Forms.Control SecondaryPanel;
            internal System.Windows.Forms.Timer RedrawTimer;
        }
    }
}
