using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calneVo;
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // Classes the portfolio window's files name and no file holds (the settings controls and parts their
    // callers create, the bases of the .4 importer pieces, and the holders other classes nest).
    // Each is written from its callers: the constructor they call, the members they read; the
    // controls have no designer in any file, so they hold no child controls.

    /// <summary>The workspace tab of PortfolioSettingsForm (created over the portfolio; Apply calls RefreshViews).</summary>
    internal sealed partial class PortfolioWorkspace : UserControl
    {
        private PortfolioData portfolioData;

        public PortfolioWorkspace(PortfolioData portfolio)
        {
            this.portfolioData = portfolio;
        }

        public void RefreshViews()
        {
        }
    }

    /// <summary>The tabs page of PortfolioSettingsForm (created over the portfolio; Apply calls SaveSettings).</summary>
    internal sealed partial class PortfolioTabsControl : UserControl
    {
        private PortfolioData portfolioData;

        public PortfolioTabsControl(PortfolioData portfolio)
        {
            this.portfolioData = portfolio;
        }

        public void SaveSettings()
        {
        }

        /// <summary>The text pair RateRow keeps (its members are named by no caller).</summary>
        internal sealed class TextPair
        {
            internal string Title;
            internal string Description;
        }
    }

    /// <summary>The advanced page of PortfolioSettingsForm (created over the portfolio; Apply calls SaveSettings).</summary>
    internal sealed partial class ControlDockHelper : UserControl
    {
        private PortfolioData portfolioData;

        public ControlDockHelper(PortfolioData portfolio)
        {
            this.portfolioData = portfolio;
        }

        public void SaveSettings()
        {
        }
    }

    /// <summary>The portfolio colours page PortfolioForm creates over the portfolio.</summary>
    internal sealed partial class PortfolioColorPanel : UserControl
    {
        private PortfolioData portfolioData;

        public PortfolioColorPanel(PortfolioData portfolio)
        {
            this.portfolioData = portfolio;
        }

        /// <summary>The chart state ChartDashboardPart keeps (its portfolio).</summary>
        internal sealed class ControlBindings
        {
            internal PortfolioData Portfolio;
            internal List<Label> Labels;
            internal bool Loaded;
            internal double Scale;
            internal int SelectedIndex;
            internal PictureBox IconPicture;
            internal Label HeaderLabel;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label NoteLabel;
            internal Label FooterLabel;
            internal Label MenuLabel0;
            internal Label MenuLabel1;
            internal Label MenuLabel4;
            internal Label MenuLabel6;
            internal Label MenuLabel7;
            internal beeUI.beeTableLayoutPanel MenuTable;
        }
    }

    /// <summary>The second tab view PortfolioForm creates over the portfolio.</summary>
    internal sealed partial class PortfolioTabView2 : UserControl
    {
        private PortfolioData portfolioData;

        public PortfolioTabView2(PortfolioData portfolio)
        {
            this.portfolioData = portfolio;
        }
    }

    /// <summary>The payoff chart style page PortfolioForm creates over the portfolio.</summary>
    internal sealed partial class PayoffChartStyleEditor : UserControl
    {
        private PortfolioData portfolioData;

        public PayoffChartStyleEditor(PortfolioData portfolio)
        {
            this.portfolioData = portfolio;
        }
    }

    /// <summary>The cash-flow page PortfolioDashboard creates over the portfolio.</summary>
    internal sealed partial class CashFlowSettingsControl : UserControl
    {
        private PortfolioData portfolioData;

        public CashFlowSettingsControl(PortfolioData portfolio)
        {
            this.portfolioData = portfolio;
        }
    }

    /// <summary>The payoff chart page PortfolioSettingsForm's other version creates over the portfolio.</summary>
    internal sealed partial class PayoffChartSettingsControl : UserControl
    {
        private PortfolioData portfolioData;

        public PayoffChartSettingsControl(PortfolioData portfolio)
        {
            this.portfolioData = portfolio;
        }
    }

    /// <summary>The chart panel PortfolioWorkspaceControl creates.</summary>
    internal sealed partial class PortfolioChartPanel : UserControl
    {
    }

    /// <summary>The second part of ctlIxroLioPortfolio (created with Dock and Portfolio, then AutoSizePart).</summary>
    internal sealed partial class ImportHelper : IxroLio.UI.AbstractPartControl
    {
        private PortfolioData portfolioData;

        public PortfolioData Portfolio
        {
            get { return this.portfolioData; }
            set { this.portfolioData = value; }
        }

        // What ctlIxroLioPortfolio calls on its portfolio tab's part (its zoom button, ApplyTemplate) and
        // its designers read for the tab strip's text colour. The shell holds no chart: nothing to zoom or redraw.
        public void ZoomChartIn()
        {
        }

        public void RefreshChart()
        {
        }

        internal static System.Drawing.Color GetForeColor(int key1, char key2)
        {
            return System.Drawing.SystemColors.ControlText;
        }
    }

    /// <summary>The third part of ctlIxroLioPortfolio (created with Dock and PortfolioData, then AutoSizePart).</summary>
    internal sealed partial class HedgeSettingsPanel : IxroLio.UI.AbstractPartControl
    {
        private PortfolioData portfolioData;

        public PortfolioData PortfolioData
        {
            get { return this.portfolioData; }
            set { this.portfolioData = value; }
        }

        // What ctlIxroLioPortfolio calls on its header tab's part (its zoom button, ApplyTemplate). The
        // shell holds no parts: nothing to update.
        public void UpdateParts()
        {
        }

        public void RefreshParts()
        {
        }
    }

    /// <summary>The history window ctlViewHistoryMesh keeps a list of (it handles their FormClosing).</summary>
    internal sealed partial class PortfolioHistoryForm : Form
    {
    }

    /// <summary>The exposure panels PortfolioSimulationView holds.</summary>
    internal sealed partial class ExposureSettingsView : UserControl
    {
        /// <summary>The controls PayoffColorPanel's designer assigns into.</summary>
        internal sealed class ControlSet
        {
            internal ColorPickerButton expiryColorPicker;
            internal ColorPickerButton greeksColorPicker;
            internal ColorPickerButton histogramColorPicker;
            internal ColorPickerButton outcomeColorPicker;
            internal Label headerLabel;
            internal Label incomeLabel;
            internal Label outcomeCallLabel;
            internal Label outcomePutLabel;
            internal Label riskLabel;
            internal Label transparencyLabel;
            internal PanelEx previewPanel;
            internal beeUI.beeTableLayoutPanel tableLayout;
        }
    }

    /// <summary>The extra control PortfolioViewSettingsPanel's holder keeps.</summary>
    internal sealed partial class PortfolioHistogramControl : UserControl
    {
    }

    /// <summary>The class whose nested control group RenameStrategyDialog keeps.</summary>
    internal sealed partial class CashFlowSettingsPanel
    {
        internal sealed class ControlGroup
        {
            internal ButtonX Button;
            internal PanelEx Panel;
            internal DevComponents.DotNetBar.Controls.TextBoxX TextBox;
        }
    }

    /// <summary>The commitment pie chart SecurityPricer's holder keeps.</summary>
    internal sealed partial class CommitmentPieChartPart : UserControl
    {
    }

    /// <summary>The title control OptionsDialog's holder keeps.</summary>
    internal sealed partial class MontecarloSettingsPanel : UserControl
    {
    }

    /// <summary>The pricer BloombergSecurityImporter's run state keeps.</summary>
    internal sealed partial class AxisAccess
    {
    }

    /// <summary>The class whose nested holders OptionsDialog and HedgeHistoryChartPart keep.</summary>
    internal sealed partial class BloombergRateRow
    {
        // The decoder in the other argument order ctlIxroLioPortfolio's designer calls; its table is not in
        // the source, so it returns no text.
        internal static string DecodeString(System.Type owner, long key, int length, int index)
        {
            return null;
        }

        internal sealed class ButtonPanelControls
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel ButtonLayout;
            internal PanelEx ButtonPanel;
            internal Label MessageLabel;
            internal ButtonX OkButton;
        }

        internal sealed class ChartPanelControls
        {
            internal Panel BottomPanel;
            internal Panel TopPanel;
            internal beeUI.beeTableLayoutPanel BottomTable;
            internal beeUI.beeTableLayoutPanel TopTable;
            internal Label CashLabel;
            internal Label DeltaLabel;
            internal Label DeltaValueLabel;
            internal Label GammaLabel;
            internal Label GammaValueLabel;
            internal Label LambdaLabel;
            internal Label LambdaValueLabel;
            internal Label MessageLabel;
            internal Label PortfolioDeltaLabel;
            internal Label ThetaLabel;
            internal Label ThetaValueLabel;
            internal Label ChangeLabel;
            internal Label CloseLabel;
            internal Label DateLabel;
            internal Label HighLabel;
            internal Label LowLabel;
            internal Label OpenLabel;
            internal Label PriceLabel;
            internal Label StatusLabel;
            internal Label TitleLabel;
            internal Label VolumeLabel;
            internal Label NoteLabel;
            internal ToolStripMenuItem ClearFilterItem;
            internal ToolStripMenuItem ExportMenuItem;
            internal ToolStripMenuItem ExposuresItem;
            internal ToolStripMenuItem FixedAxisItem;
            internal ToolStripMenuItem PrintMenuItem;
            internal ToolStripMenuItem ScaleItem;
            internal ToolStripMenuItem ZoomMenuItem;
            internal ToolStripMenuItem ResetMenuItem;
            internal ToolTip LabelToolTip;
            internal DataFeed.PeriodicityPair Periodicity;
            internal PortfolioData Portfolio;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine ReferenceLine;
            internal System.Windows.Forms.DataVisualization.Charting.Series BenchmarkSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series MovingAverageSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series PriceSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series VolumeSeries;
            internal string Symbol;
            internal Timer UpdateTimer;
            internal Timer RefreshTimer;
            internal System.Drawing.Color AxisColor;
            internal System.Drawing.Color GridColor;
            internal System.Drawing.Color PrimaryColor;
            internal System.Drawing.Color SecondaryColor;
            internal Control ChartPanel;
            internal Control LegendPanel;
            internal int Period;
        }
    }

    /// <summary>
    /// The base of BloombergImportApplier's and BloombergUnderlyingFactory's .4 pieces: the members
    /// they override, with the signatures the overrides pin.
    /// </summary>
    internal abstract partial class SecurityBuilder
    {
        // BloombergUnderlyingFactory's .4 piece does not override it: the least a builder that does
        // not build from the context needs is no security.
        public virtual Security CreateSecurityFromContext(ref StrategyContext context, ref galdaLio.Underlyings.Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            return null;
        }

        public abstract Security CreateSecurityByLeg(ref StrategyContext context, ref galdaLio.Underlyings.Underlying underlying, ref OptionSeriesSnapshot snapshot);

        public abstract Security CreateCash(ref galdaLio.Underlyings.Underlying underlying, ref OptionSeriesSnapshot snapshot);

        public abstract bool TryAddImport(ref HashSet<string> imports, DbBloombergData data);

        public abstract bool IsImportable(string ticker, DbBloombergData data);
    }

    /// <summary>
    /// The base of ChartSettingsHelper's .4 piece: the members it overrides, with the signatures the
    /// overrides pin.
    /// </summary>
    internal abstract partial class UnderlyingSecurityFactory
    {
        public abstract Security CreateSecurityFromContext(ref StrategyContext context, ref galdaLio.Underlyings.Underlying underlying, ref OptionLegModel leg);

        public abstract Security CreateCapSecurity(ref galdaLio.Underlyings.Underlying underlying, ref OptionLegModel leg);

        public abstract bool ValidateTickerSet(ref HashSet<string> tickers, DbBloombergData data);

        public abstract bool IsTickerImported(string ticker, DbBloombergData data);
    }

    /// <summary>The run state SimulationChartPanel keeps (named by its pieces only).</summary>
    internal sealed class SimulationPanel
    {
        internal PortfolioData PortfolioData;
        internal Control OwnerControl;
        internal List<Label> Labels;
        internal int SelectedIndex;
        internal double SelectedPrice;
        internal double CursorX;
        internal double DragStartX;
        internal double DragStartMaximum;
        internal ToolTip toolTip;
        internal Label PrimaryLabel;
        internal Label SecondaryLabel;
        internal Label QuaternaryLabel;
        internal Label QuinaryLabel;
        internal Label OctonaryLabel;
        internal Label bulkLabel;
        internal Label exportLabel;
        internal Label printLabel;
        internal Label snapFocusLabel;
        internal Label strategyLabel;
        internal PictureBox logoPicture;
        internal Panel sheetPanel;
        internal beeUI.beeTableLayoutPanel tableLayoutPanel;
    }

    internal sealed partial class PayoffSettingsPanel
    {
        /// <summary>The grid context AnalysisChartControl keeps.</summary>
        internal sealed class LoadState
        {
            internal System.ComponentModel.IContainer Components;
            internal PortfolioData Portfolio;
            internal StrategyContext Strategy;
            internal beeUI.beeSuperGrid Grid;
            internal DevComponents.DotNetBar.SuperGrid.SuperGridControl ResultsGrid;
            internal System.Threading.CancellationTokenSource CancellationSource;
            internal System.Threading.CancellationTokenSource UpdateTokenSource;
            internal ThreadSafeBool IsRunning;
            internal ThreadSafeBool HasInflectionPoint;
            internal galdaLio.Analysis.PayoffRange ExtraPayoffRange;
            internal galdaLio.Analysis.PayoffRange RiskFreeRange;
            internal galdaLio.Analysis.PayoffRange AnalysisParameters;
            internal Dictionary<string, galdaLio.Analysis.PayoffRange> StrategyRanges;
            internal Dictionary<string, galdaLio.Analysis.PayoffRange> PayoffRanges;
            internal Dictionary<string, galdaLio.Analysis.PayoffRange> UnderlyingRanges;
            internal Dictionary<string, List<galdaLio.Analysis.AnalysisPointData>> AnalysisPoints;
            internal Dictionary<string, List<galdaLio.Analysis.AnalysisPointData>> AnalysisPointsByStrategy;
            internal galdaLio.Analysis.OptionEvaluatorInput EvaluatorInput;
            internal galdaLio.Analysis.OptionEvaluatorInput SecondaryEvaluatorInput;
            internal string NegativeSection;
            internal string PositiveSection;
            internal DevComponents.DotNetBar.Controls.ProgressBarX ProgressBar;
            internal ProgressBar Progress;
            internal Control ContentPanel;
            // AnalysisChartControl.AnalysisGrid/.cs read these: the grid is the host, the sections built from the positive/negative colours are the prefixes
            internal Control Host => Grid;
            internal string PositivePrefix => PositiveSection;
            internal string NegativePrefix => NegativeSection;
            internal galdaLio.Analysis.PayoffRange PortfolioRange;
        }
    }

    internal sealed partial class PortfolioPanel
    {
        /// <summary>The host window PayoffChartControl keeps.</summary>
        internal sealed class PanelState
        {
            internal PortfolioData Portfolio;
            internal galdaLio.Analysis.OptionEvaluatorInput FirstInput;
            internal galdaLio.Analysis.OptionEvaluatorInput SecondInput;
            internal galdaLio.Analysis.OptionEvaluatorInput EvaluatorInput;
            internal galdaLio.Analysis.OptionEvaluatorInput ReferenceInput;
            internal galdaLio.Analysis.OptionEvaluatorInput XAxisInput;
            internal galdaLio.Analysis.OptionEvaluatorInput DepthAxisInput;
            internal List<galdaLio.Analysis.AnalysisPointData> Points;
            internal galdaLio.Analysis.AnalysisMeasureType MeasureType;
            internal bool IsInteracting;
            internal PanelEx HeaderPanel;
            internal PanelEx MainPanel;
            internal Label TitleLabel;
            internal Label CaptionLabel;
            internal Control BusyIndicator;
            internal Control ProgressPanel;
            internal Timer UpdateTimer;
            internal Timer RedrawTimer;
            internal System.Runtime.InteropServices.HandleRef WindowHandle;
            // The axis inputs and the second range PayoffChartControl keeps here (.2 fills AuxiliaryRange,
            // .4 reads X's and Y's bounds and Y's parameter kind).
            internal galdaLio.Analysis.OptionEvaluatorInput X;
            internal galdaLio.Analysis.OptionEvaluatorInput Y;
            internal galdaLio.Analysis.PayoffRange AuxiliaryRange;
        }
    }

    internal sealed partial class PortfolioForm
    {
        /// <summary>The state PortfolioSimulationWizard keeps.</summary>
        internal sealed class FormState
        {
            internal System.ComponentModel.IContainer Components;
            internal PortfolioData Portfolio;
            internal PortfolioSimulationParameters Parameters;
            internal Label NoteLabel;
            internal Label NoteLabel2;
            internal Label NoteLabel3;
            internal CheckBox IndividualTrendCheckBox;
            internal ComboBox UnderlyingComboBox;
            internal WizardPage EndDatePage;
            // The end-date page's date input and volatility slider, the pages' layouts and the ambient manager the
            // wizard's constructor reads (its designer, PortfolioSimulationWizard.Designer.cs, creates them).
            internal DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;
            internal DevComponents.DotNetBar.Controls.Slider VolatilitySlider;
            internal beeUI.beeTableLayoutPanel LayoutPanel1;
            internal beeUI.beeTableLayoutPanel LayoutPanel2;
            internal beeUI.beeTableLayoutPanel LayoutPanel3;
            internal StyleManagerAmbient AmbientManager;
        }
    }

    internal sealed partial class PayoffChartControl
    {
        /// <summary>The grid host StrategyPartControl keeps.</summary>
        internal sealed class PayoffViewControls
        {
            // The grid the designer (StrategyPartControl.16) creates as strategyGrid; the pieces read it as ResultGrid.
            internal beeUI.beeSuperGrid ResultGrid => strategyGrid;
            internal beeUI.beeSuperGrid strategyGrid;
            internal ToolStripMenuItem clearGridMenuItem;
            internal ToolStripMenuItem clearMenuItem;
            internal ToolStripMenuItem closeGridMenuItem;
            internal ToolStripMenuItem columnsMenuItem;
            internal ToolStripMenuItem copyGridMenuItem;
            internal ToolStripMenuItem exportCsvMenuItem;
            internal ToolStripMenuItem exportSelectionMenuItem;
            internal ToolStripMenuItem exportSubMenuItem;
            internal ToolStripMenuItem importMenuItem;
            internal ToolStripMenuItem refreshMenuItem;
            internal ToolStripMenuItem refreshSubMenuItem;
            internal ToolStripMenuItem renameStrategyMenuItem;
            internal ToolStripMenuItem settingsMenuItem;
            internal ToolStripMenuItem settingsMenuItem2;
            internal ToolStripMenuItem strategyRowsMenuItem;
            internal ToolStripMenuItem toolsMenuItem;
            internal ToolStripMenuItem HelpMenuItem;
            internal ToolStripMenuItem RefreshMenuItem;
            internal ToolStripMenuItem SaveMenuItem;
            internal ToolStripMenuItem SettingsMenuItem;
            internal ToolStripSeparator gridSeparator1;
            internal ToolStripSeparator gridSeparator2;
            internal ToolStripSeparator gridSeparator3;
            internal ColorDialog colorDialog;
            internal ColorDialog ColorPicker;
            internal Label colorLabel;
            internal Panel colorPanel;
            internal PanelEx gridPanel;
            internal ContextMenuStrip settingsContextMenu;
            internal ContextMenuStrip ContextMenu;
            internal beeUI.beeTableLayoutPanel strategyBarLayout;
            internal List<SuspendedStrategyPair> ItemList;
            internal PortfolioData Portfolio;
            internal System.Threading.Timer RefreshTimer;
        }
    }

    internal sealed partial class SuspendedStrategyPair
    {
        /// <summary>The alert settings StrategyPartControl's column cache keeps.</summary>
        internal sealed class GridContainerHolder
        {
            internal DevComponents.DotNetBar.SuperGrid.GridElement Container;
        }
    }

    internal sealed partial class PayoffChartStyleEditor
    {
        /// <summary>The chooser presenter PortfolioGridControl2's column cache creates.</summary>
        internal sealed class DisplayState
        {
            internal StrategyContext OwnerContext;
            internal System.Drawing.Font HeaderFont;
            internal bool IsActive;
        }
    }

    internal sealed partial class StrategyChartPart
    {
        /// <summary>The chart host StrategyChartPart keeps.</summary>
        internal sealed class ChartData
        {
            internal System.Windows.Forms.DataVisualization.Charting.Chart Chart;
            internal System.Windows.Forms.DataVisualization.Charting.Series Series;
            internal System.Windows.Forms.DataVisualization.Charting.Series DeltaSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series FirstSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series FourthSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series SixthSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series SeventhSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series MarginDetailSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series MarginLine;
            internal System.Windows.Forms.DataVisualization.Charting.Series PrimaryLine;
            internal System.Windows.Forms.DataVisualization.Charting.Series ResultLine;
            internal System.Windows.Forms.DataVisualization.Charting.Series ResultTotalSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series RhoSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series RiskSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series StrategyMarginSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series StrategySeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series StrategyValueSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series TargetTotalSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series ThetaSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series TotalLine;
            internal System.Windows.Forms.DataVisualization.Charting.Series TotalPrimarySeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series TotalProfitLossSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series TotalResultSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series TotalRiskSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series VegaSeries;
            internal System.Drawing.Color AccentColor;
            internal System.Drawing.Color AxisColor;
            internal System.Drawing.Color BodyForeColor;
            internal System.Drawing.Color ForeColor;
            internal System.Drawing.Color ForegroundColor;
            internal System.Drawing.Color PositiveColor;
            internal System.Drawing.Color SkinColor;
            internal System.Drawing.Color SummaryColor;
            internal System.Drawing.Color TotalLabelColor;
        }
    }
}

namespace IxroLio.Portfolio.Import
{
    public static partial class GallalorImport
    {
        /// <summary>The row context GallalorImport's import items keep.</summary>
        internal sealed partial class PositionRecord
        {
            internal string Counterparty;
            internal string Cusip;
            internal string Region;
            internal string Venue;
            internal double Delta;
            internal double Gamma;
            internal double Theta;
            internal double Multiplier;
            internal DateTime MaturityDate;
            internal DateTime SettledDate;
        }
    }

    public partial class GallalorImportPhysical
    {
        /// <summary>The tab parts PortfolioTabView's designer keeps.</summary>
        internal sealed class ႣႼ
        {
            internal System.ComponentModel.IContainer Ⴃ;
            internal DevComponents.DotNetBar.SuperTabItem Ⴀ;
            internal DevComponents.DotNetBar.SuperTabItem Ⴍ;
            internal DevComponents.DotNetBar.SuperTabControlPanel Ⴅ;
            internal DevComponents.DotNetBar.SuperTabControlPanel Ⴐ;
        }
    }
}

namespace PortfolioCharts
{
    internal sealed partial class StrategyChartPart
    {
        /// <summary>
        /// The redraw kind StrategyChartPart's pieces switch on; no file holds it. Its members are the
        /// ones the pieces name (.cs, .4 and .8 name three different sets).
        /// </summary>
        internal enum ChartViewMode
        {
            Standard,
            Cash,
            Normalized,
            Simulation,
            Realized,
            History,
            Greeks,
            PayoffChart,
            SpreadsRisk
        }
    }

    internal sealed partial class PortfolioChartControl5
    {
        /// <summary>
        /// The tab and label keys PortfolioChartControl5's pieces name; no file holds it. Its members
        /// are the ones the pieces name (.cs, .3, .6 and .7 name different sets).
        /// </summary>
        internal enum ChartMode
        {
            Header,
            Title,
            Subtitle,
            Status,
            Summary,
            Footer,
            Legend,
            Scale,
            Caption,
            Range,
            Total,
            IncomePL,
            OpeningValue,
            Delta,
            Payoff,
            Gamma,
            CumulativePayoff,
            DeltaExposure,
            Vega,
            Value,
            MarketValue,
            VegaExposure,
            PnL,
            Theta,
            Rho,
            Margin,
            Cash,
            Exposure,
            Risk,
            ProfitLoss,
            Npv,
            ImpliedVolatility,
            Commissions,
            DaysToExpiry,
            DaysToOptionExpiry
        }
    }
    // Nested types the decoders take as keys in ctlIxroLioPortfolio's files (.10 and the designer); no file
    // holds them, and the decoders whose tables are not in the source ignore the key.
    internal sealed partial class BloombergImportForm
    {
        internal sealed class RatesRefreshState
        {
        }
    }

    internal sealed partial class AlertsPartControl
    {
        internal sealed partial class AlertGridPanel
        {
            internal sealed class AlertEditState
            {
            }
        }
    }
}
