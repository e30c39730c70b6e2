/*
 * Lets the user edit the colors of a payoff chart template that belongs to a portfolio's view
 * settings, using color-picker buttons laid out in a two-column table. Construction builds the
 * controls first and then copies the template's colors into the pickers. Assigning Portfolio
 * repeats that load, and SaveSettings writes the picker colors back onto the template. Both
 * directions stop silently when there is no portfolio, no view settings or no template. The class
 * also holds static helpers that make one call, or return one value, only when their two key
 * arguments XOR to a fixed number; otherwise they do nothing or return a default.
 */
namespace PortfolioCharts
{
    using galdaLio;
    using beeUI;
    using DevComponents.DotNetBar;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using galdaLio.Portfolio;
    using galdaLio.Strategies;

    internal sealed class PayoffColorPanel : UserControl
    {
        /// <summary>
        /// The portfolio whose template is read and written. When it is null, LoadSettings and
        /// SaveSettings return without touching anything.
        /// </summary>
        protected PortfolioData CurrentPortfolio;
        private IContainer components;
        private Label chartForegroundLabel;
        private Label gridLabel;
        private Label crossedDownLabel;
        private Label underlyingLabel;
        private Label atNowLabel;
        private ColorPickerButton backgroundTopColorPicker;
        private ColorPickerButton chartForegroundColorPicker;
        private ColorPickerButton underlyingColorPicker;
        private ColorPickerButton atExpiryColorPicker;
        private ColorPickerButton atNowColorPicker;
        private ColorPickerButton stddevColorPicker;
        private ColorPickerButton bepColorPicker;

        /// <summary>
        /// Holds the labels, pickers, table and panel that are not separate fields. It is created
        /// when the field is initialized, so InitializeComponent can assign its members before
        /// LoadSettings and SaveSettings read them.
        /// </summary>
        private ExposureSettingsView.ControlSet controlSet = new ExposureSettingsView.ControlSet();

        /// <summary>
        /// Runs once, before the first instance is built, so the resolver is attached before
        /// InitializeComponent's resource lookups run.
        /// </summary>
        static PayoffColorPanel()
        {
            ChartPartControl.AttachResourceResolver();
        }

        public PayoffColorPanel(PortfolioData portfolio)
        {
            // The controls must exist before LoadSettings assigns SelectedColor on them, so this
            // order cannot be swapped.
            this.InitializeComponent();
            this.CurrentPortfolio = portfolio;
            this.LoadSettings();
        }

        /// <summary>
        /// Hidden from the designer and from serialization, so design time never sets a portfolio
        /// and never triggers a load.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return this.CurrentPortfolio;
            }
            set
            {
                this.CurrentPortfolio = value;
                // Each assignment reloads the pickers from the new portfolio's template. Assigning
                // null leaves the pickers showing their previous colors.
                this.LoadSettings();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                this.components = null;
                // Drops the portfolio reference on disposal so the panel no longer keeps it
                // reachable.
                this.CurrentPortfolio = null;
            }
            base.Dispose(disposing);
        }

        private void LoadSettings()
        {
            if (this.CurrentPortfolio == null)
            {
                return;
            }
            // With no view settings there is nothing to read, so the pickers keep whatever colors
            // they already hold.
            if (IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.CurrentPortfolio, 'À', '\u009F') == null)
            {
                return;
            }
            object template = PortfolioTabsControl.GetPayoffChartTemplate<galdaLio.Portfolio.PortfolioViewSettings>(IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.CurrentPortfolio, 'ʋ', '˔'), 890, '̎');
            // A null result or any type other than PayoffChartTemplate fails this test, so the
            // pickers are left unchanged.
            if (!(template is PayoffChartTemplate))
            {
                return;
            }
            // The first five colors are read through helper calls. The rest come straight from
            // template properties.
            this.backgroundTopColorPicker.SelectedColor = EventBinder.GetTemplateColor<PayoffChartTemplate>((PayoffChartTemplate)template, '̸', 828);
            this.controlSet.expiryColorPicker.SelectedColor = ColorHelper.GetTemplateColor<PayoffChartTemplate>((PayoffChartTemplate)template, 'ɩ', 'ɺ');
            this.chartForegroundColorPicker.SelectedColor = EventBinder.GetTemplateColor<PayoffChartTemplate>((PayoffChartTemplate)template, 'Ÿ', 378);
            this.controlSet.histogramColorPicker.SelectedColor = IxroLio.Portfolio.Import.GallalorImportPhysical.GetTemplateColor<PayoffChartTemplate>((PayoffChartTemplate)template, 1023, 'ξ');
            this.controlSet.greeksColorPicker.SelectedColor = EventBinder.GetTemplateColor<PayoffChartTemplate>((PayoffChartTemplate)template, 'ň', 331);
            this.controlSet.outcomeColorPicker.SelectedColor = ((PayoffChartTemplate)template).CrossedDownBarColor;
            this.underlyingColorPicker.SelectedColor = ((PayoffChartTemplate)template).UnderlyingColor;
            this.atExpiryColorPicker.SelectedColor = ((PayoffChartTemplate)template).AtExpirySeriesColor;
            this.atNowColorPicker.SelectedColor = ((PayoffChartTemplate)template).AtNowSeriesColor;
            this.stddevColorPicker.SelectedColor = ((PayoffChartTemplate)template).StddevColor;
            this.bepColorPicker.SelectedColor = ((PayoffChartTemplate)template).BepColor;
        }

        /// <summary>
        /// Copies every picker's current color onto the portfolio's payoff template. It does
        /// nothing when the portfolio, its view settings or the template is missing.
        /// </summary>
        public void SaveSettings()
        {
            if (this.CurrentPortfolio == null)
            {
                return;
            }
            if (IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.CurrentPortfolio, 'â', '½') == null)
            {
                return;
            }
            object template = PortfolioTabsControl.GetPayoffChartTemplate<galdaLio.Portfolio.PortfolioViewSettings>(IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings<PortfolioData>(this.CurrentPortfolio, 'ĕ', 'Ŋ'), 986, 'ή');
            // A null template ends the save before any color is written, so a save either writes
            // all eleven colors or none.
            if ((PayoffChartTemplate)template == null)
            {
                return;
            }
            // These four colors are written through helper calls with key arguments. The following
            // seven are assigned directly.
            HedgeSettingsForm.SetBackgroundColorTop<PayoffChartTemplate>(template as PayoffChartTemplate, this.backgroundTopColorPicker.SelectedColor, 'ʦ', 759);
            ExposureSettingsView.SetBackgroundColorBottom<PayoffChartTemplate>(template as PayoffChartTemplate, this.controlSet.expiryColorPicker.SelectedColor, 'H', 'U');
            HistoryChartForm.SetChartForegroundColor<PayoffChartTemplate>(template as PayoffChartTemplate, this.chartForegroundColorPicker.SelectedColor, 774, 777);
            SecurityFactory.ApplyGridColor<PayoffChartTemplate>((PayoffChartTemplate)template, this.controlSet.histogramColorPicker.SelectedColor, '\u001A', 77);
            ((PayoffChartTemplate)template).CrossedUpBarColor = this.controlSet.greeksColorPicker.SelectedColor;
            ((PayoffChartTemplate)template).CrossedDownBarColor = this.controlSet.outcomeColorPicker.SelectedColor;
            ((PayoffChartTemplate)template).UnderlyingColor = this.underlyingColorPicker.SelectedColor;
            ((PayoffChartTemplate)template).AtExpirySeriesColor = this.atExpiryColorPicker.SelectedColor;
            ((PayoffChartTemplate)template).AtNowSeriesColor = this.atNowColorPicker.SelectedColor;
            ((PayoffChartTemplate)template).StddevColor = this.stddevColorPicker.SelectedColor;
            ((PayoffChartTemplate)template).BepColor = this.bepColorPicker.SelectedColor;
        }

        /// <summary>
        /// Builds the layout while layout is suspended. Labels go in column 1 and pickers in column
        /// 2, on rows 1 to 11, so each label sits beside its picker. The table sits inside the
        /// styled panel, and the panel fills this control. Each picker draws its chosen color in a
        /// 12 by 12 swatch at offset 2,2.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PayoffColorPanel));
            this.controlSet.tableLayout = new beeTableLayoutPanel();
            this.controlSet.incomeLabel = new Label();
            this.controlSet.outcomeCallLabel = new Label();
            this.chartForegroundLabel = new Label();
            this.gridLabel = new Label();
            this.controlSet.outcomePutLabel = new Label();
            this.crossedDownLabel = new Label();
            this.underlyingLabel = new Label();
            this.controlSet.headerLabel = new Label();
            this.atNowLabel = new Label();
            this.controlSet.riskLabel = new Label();
            this.controlSet.transparencyLabel = new Label();
            this.controlSet.previewPanel = new PanelEx();
            this.backgroundTopColorPicker = new ColorPickerButton();
            this.controlSet.expiryColorPicker = new ColorPickerButton();
            this.chartForegroundColorPicker = new ColorPickerButton();
            this.controlSet.histogramColorPicker = new ColorPickerButton();
            this.controlSet.greeksColorPicker = new ColorPickerButton();
            this.controlSet.outcomeColorPicker = new ColorPickerButton();
            this.underlyingColorPicker = new ColorPickerButton();
            this.atExpiryColorPicker = new ColorPickerButton();
            this.atNowColorPicker = new ColorPickerButton();
            this.stddevColorPicker = new ColorPickerButton();
            this.bepColorPicker = new ColorPickerButton();
            this.controlSet.tableLayout.SuspendLayout();
            this.controlSet.previewPanel.SuspendLayout();
            this.SuspendLayout();
            this.controlSet.tableLayout.BackColor = ColorSettingsControl.GetNamedColor(224, 'í');
            manager.ApplyResources(this.controlSet.tableLayout, ChartPartControl2.DecodeString(1, 1813050064, typeof(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram), 7L));
            this.controlSet.tableLayout.Controls.Add(this.controlSet.incomeLabel, 1, 1);
            this.controlSet.tableLayout.Controls.Add(this.controlSet.outcomeCallLabel, 1, 2);
            this.controlSet.tableLayout.Controls.Add(this.chartForegroundLabel, 1, 3);
            this.controlSet.tableLayout.Controls.Add(this.gridLabel, 1, 4);
            this.controlSet.tableLayout.Controls.Add(this.controlSet.outcomePutLabel, 1, 5);
            this.controlSet.tableLayout.Controls.Add(this.crossedDownLabel, 1, 6);
            this.controlSet.tableLayout.Controls.Add(this.underlyingLabel, 1, 7);
            this.controlSet.tableLayout.Controls.Add(this.controlSet.headerLabel, 1, 8);
            this.controlSet.tableLayout.Controls.Add(this.atNowLabel, 1, 9);
            this.controlSet.tableLayout.Controls.Add(this.controlSet.riskLabel, 1, 10);
            this.controlSet.tableLayout.Controls.Add(this.controlSet.transparencyLabel, 1, 11);
            this.controlSet.tableLayout.Controls.Add(this.backgroundTopColorPicker, 2, 1);
            this.controlSet.tableLayout.Controls.Add(this.controlSet.expiryColorPicker, 2, 2);
            this.controlSet.tableLayout.Controls.Add(this.chartForegroundColorPicker, 2, 3);
            this.controlSet.tableLayout.Controls.Add(this.controlSet.histogramColorPicker, 2, 4);
            this.controlSet.tableLayout.Controls.Add(this.controlSet.greeksColorPicker, 2, 5);
            this.controlSet.tableLayout.Controls.Add(this.controlSet.outcomeColorPicker, 2, 6);
            this.controlSet.tableLayout.Controls.Add(this.underlyingColorPicker, 2, 7);
            this.controlSet.tableLayout.Controls.Add(this.atExpiryColorPicker, 2, 8);
            this.controlSet.tableLayout.Controls.Add(this.atNowColorPicker, 2, 9);
            this.controlSet.tableLayout.Controls.Add(this.stddevColorPicker, 2, 10);
            this.controlSet.tableLayout.Controls.Add(this.bepColorPicker, 2, 11);
            this.controlSet.tableLayout.Name = ChartPartControl2.DecodeString(4, 1813050069, typeof(VarSettingsControl), 7L);
            manager.ApplyResources(this.controlSet.incomeLabel, TextDecoder.LookupString(1020529079, 3, 1));
            this.controlSet.incomeLabel.Name = TextDecoder.LookupString(1020529074, 9, 4);
            manager.ApplyResources(this.controlSet.outcomeCallLabel, ChartPartControl4.DecodeString(5, null, 1202621413, null));
            this.controlSet.outcomeCallLabel.Name = ChartPartControl4.DecodeString(5, null, 1202621413, null);
            manager.ApplyResources(this.chartForegroundLabel, ChartPartControl3.DecodeString(0, typeof(PortfolioChartControl), typeof(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings), 1105043685));
            this.chartForegroundLabel.Name = ChartPartControl3.DecodeString(4, typeof(ChartPartControl.ChartCacheContext), typeof(HistoryChartForm), 1105043681);
            manager.ApplyResources(this.gridLabel, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(2, 1271192708, null, typeof(CorrelationSettingsControl)));
            this.gridLabel.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(2, 1271192708, null, typeof(GreeksSettingsPanel));
            manager.ApplyResources(this.controlSet.outcomePutLabel, ChartPartControl2.DecodeString(5, 1813049986, typeof(IxroLio.Portfolio.Import.GallalorImportPhysical), 6L));
            this.controlSet.outcomePutLabel.Name = ChartPartControl2.DecodeString(5, 1813049986, typeof(RateRow), 5L);
            manager.ApplyResources(this.crossedDownLabel, IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806214, 5L));
            this.crossedDownLabel.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806221, 9L);
            manager.ApplyResources(this.underlyingLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(5, 0, 456480722));
            this.underlyingLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(25, 2, 456480720);
            manager.ApplyResources(this.controlSet.headerLabel, ReflectionHelper.DecodeString(13, 3, typeof(PortfolioView.SignMode), 27350455));
            this.controlSet.headerLabel.Name = ReflectionHelper.DecodeString(0, 6, typeof(SimulationAnalysisView), 27350450);
            manager.ApplyResources(this.atNowLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(17, 2, 456480717));
            this.atNowLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(25, 1, 456480718);
            manager.ApplyResources(this.controlSet.riskLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(15, 1, 456480709));
            this.controlSet.riskLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(13, 4, 456480704);
            manager.ApplyResources(this.controlSet.transparencyLabel, TextDecoder.LookupString(1020529371, 9, 2));
            this.controlSet.transparencyLabel.Name = TextDecoder.LookupString(1020529371, 4, 2);
            this.controlSet.previewPanel.CanvasColor = Color.Empty;
            this.controlSet.previewPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.controlSet.previewPanel.Controls.Add(this.controlSet.tableLayout);
            this.controlSet.previewPanel.DisabledBackColor = Color.Empty;
            manager.ApplyResources(this.controlSet.previewPanel, ChartPartControl2.DecodeString(4, 1813049655, typeof(PortfolioChartControl), 7L));
            this.controlSet.previewPanel.Name = ChartPartControl2.DecodeString(2, 1813049649, typeof(ReflectionHelper.ResourceTypeKey), 12L);
            this.controlSet.previewPanel.Style.Alignment = StringAlignment.Center;
            this.controlSet.previewPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.controlSet.previewPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.controlSet.previewPanel.Style.Border = eBorderType.SingleLine;
            this.controlSet.previewPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.controlSet.previewPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.controlSet.previewPanel.Style.GradientAngle = 90;
            this.backgroundTopColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.backgroundTopColorPicker, TextDecoder.LookupString(1020529405, 13, 1));
            this.backgroundTopColorPicker.Image = (Image)manager.GetObject(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713408183, 2, 2));
            this.backgroundTopColorPicker.Name = TextDecoder.LookupString(1020529405, 0, 1);
            this.backgroundTopColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.backgroundTopColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controlSet.expiryColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.controlSet.expiryColorPicker, BloombergSecurityImporter.DecodeString('Ø', 790973096, null, 4));
            this.controlSet.expiryColorPicker.Image = (Image)manager.GetObject(BloombergSecurityImporter.DecodeString('U', 790973857, null, 3));
            this.controlSet.expiryColorPicker.Name = BloombergSecurityImporter.DecodeString('ï', 790973101, null, 1);
            this.controlSet.expiryColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.controlSet.expiryColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chartForegroundColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.chartForegroundColorPicker, IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806150, 8L));
            this.chartForegroundColorPicker.Image = (Image)manager.GetObject(BloombergSecurityImporter.DecodeString('Q', 790973780, null, 3));
            this.chartForegroundColorPicker.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806159, 1L);
            this.chartForegroundColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.chartForegroundColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controlSet.histogramColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.controlSet.histogramColorPicker, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(0, 1271192634, null, typeof(GridPartControl.FilterPredicates)));
            this.controlSet.histogramColorPicker.Image = (Image)manager.GetObject(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(4, 1271191759, null, typeof(CashFlowChartPart.ProjectionCalculator)));
            this.controlSet.histogramColorPicker.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(8, 1271192626, null, typeof(GridPartControl.AlertGridPanel.ItemHolderTen));
            this.controlSet.histogramColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.controlSet.histogramColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controlSet.greeksColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.controlSet.greeksColorPicker, ChartPartControl3.DecodeString(0, typeof(PortfolioChartControl2.ChartDisplayMode), typeof(HistoryMeshDialog), 1105044023));
            this.controlSet.greeksColorPicker.Image = (Image)manager.GetObject(ChartPartControl4.DecodeString(7, null, 1202621673, null));
            this.controlSet.greeksColorPicker.Name = ChartPartControl3.DecodeString(5, typeof(CommitmentPieChartPart), typeof(SecurityPricer.FxVolatilityWorker), 1105044018);
            this.controlSet.greeksColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.controlSet.greeksColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controlSet.outcomeColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.controlSet.outcomeColorPicker, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(1, 1271193076, null, typeof(SimulationChartPanel.CalculationScope)));
            this.controlSet.outcomeColorPicker.Image = (Image)manager.GetObject(BloombergSecurityImporter.DecodeString('\u008F', 790974305, null, 5));
            this.controlSet.outcomeColorPicker.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(2, 1271193079, null, typeof(CommitmentPieChartPart.DelegateCache));
            this.controlSet.outcomeColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.controlSet.outcomeColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.underlyingColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.underlyingColorPicker, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(12, 0, 456479855));
            this.underlyingColorPicker.Image = (Image)manager.GetObject(BloombergSecurityImporter.DecodeString('J', 790974276, null, 1));
            this.underlyingColorPicker.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(3, 2, 456479853);
            this.underlyingColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.underlyingColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.atExpiryColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.atExpiryColorPicker, ChartPartControl3.DecodeString(1, typeof(RateRow), typeof(OptionPanelState), 1105044411));
            this.atExpiryColorPicker.Image = (Image)manager.GetObject(ChartPartControl4.DecodeString(5, null, 1202621680, null));
            this.atExpiryColorPicker.Name = ChartPartControl3.DecodeString(6, typeof(PortfolioChartControl2.CutoffDateFilter), typeof(IxroLio.Portfolio.Import.CsvImport.CsvImportKeys), 1105044412);
            this.atExpiryColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.atExpiryColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.atNowColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.atNowColorPicker, ReflectionHelper.DecodeString(6, 4, typeof(IxroLio.Portfolio.Import.GallalorImport), 27351035));
            this.atNowColorPicker.Image = (Image)manager.GetObject(IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854808051, 4L));
            this.atNowColorPicker.Name = ReflectionHelper.DecodeString(14, 3, typeof(ChartPartControl2), 27351036);
            this.atNowColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.atNowColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.stddevColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.stddevColorPicker, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(0, 1271193074, null, typeof(SecurityPricer.BarListHolder)));
            this.stddevColorPicker.Image = (Image)manager.GetObject(IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854808006, 10L));
            this.stddevColorPicker.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(2, 1271193072, null, typeof(SimulationChartPanel.CalculationScope));
            this.stddevColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.stddevColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bepColorPicker.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.bepColorPicker, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409537, 15, 0));
            this.bepColorPicker.Image = (Image)manager.GetObject(BloombergSecurityImporter.DecodeString('\\', 790974283, null, 1));
            this.bepColorPicker.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409545, 2, 8);
            this.bepColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.bepColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this, ChartPartControl2.DecodeString(6, 1813049901, typeof(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart), 11L));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.controlSet.previewPanel);
            this.DoubleBuffered = true;
            base.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713408166, 5, 8);
            this.controlSet.tableLayout.ResumeLayout(false);
            this.controlSet.tableLayout.PerformLayout();
            this.controlSet.previewPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        internal static void ClearPoints<T0>(T0 points, char keyA, char keyB) where T0 : AnalysisPointData
        {
            // With keyA 0 and keyB 87 the XOR is 87 and the difference is 0, so the points are
            // cleared. Any other pair leaves them untouched.
            if (((keyB ^ keyA) - 87) == 0)
            {
                points.Clear();
            }
        }

        internal static bool UsesCorrelation<T0>(T0 portfolio, int keyA, int keyB) where T0 : PortfolioData
        {
            // Returns false instead of the portfolio's flag unless the keys XOR to 1, for example
            // 2 and 3.
            if (((keyA ^ keyB) - 1) != 0)
            {
                return false;
            }
            return portfolio.UseCorrelationForMontecarloResults;
        }

        /// <summary>
        /// On a key mismatch it returns false without touching the flag, so the caller cannot tell
        /// that case apart from a failed test-and-set.
        /// </summary>
        internal static bool TestAndSetFlag<T0>(T0 flag, bool expected, bool value, short keyA, short keyB) where T0 : calneVo.ThreadSafeBool
        {
            if (((keyB ^ keyA) - 4) != 0)
            {
                return false;
            }
            return flag.TestAndSet(expected, value);
        }

        internal static SuperTabControlBox GetControlBox<T0>(T0 tabControl, short keyA, int keyB) where T0 : SuperTabControl
        {
            // A mismatch returns null, so callers must null-check before using the box.
            if (((keyA ^ keyB) - 7) != 0)
            {
                return null;
            }
            return tabControl.ControlBox;
        }

        internal static void RestartTimer<T0>(T0 stopwatch, int keyA, short keyB) where T0 : Stopwatch
        {
            // The stopwatch is reset and started again only when the keys XOR to 8. Otherwise it
            // keeps running or stays stopped as before.
            if (((keyB ^ keyA) - 8) == 0)
            {
                stopwatch.Restart();
            }
        }

        internal static Nevron.GraphicsCore.NRange1DD GetRange<T0>(T0 slider, char keyA, int keyB) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider
        {
            // A mismatch yields the default range value rather than the slider's range.
            if (((keyA ^ keyB) - 118) != 0)
            {
                return default(Nevron.GraphicsCore.NRange1DD);
            }
            return slider.Range;
        }

        internal static DateTime GetExpiryDate<T0>(T0 security, char keyA, char keyB) where T0 : galdaLio.Security
        {
            // A mismatch returns default(DateTime), which is DateTime.MinValue, not the security's
            // expiry.
            if (((keyB ^ keyA) - 52) != 0)
            {
                return default(DateTime);
            }
            return security.ExpiryDate;
        }

        internal static void SetMinimumSize<T0>(T0 control, Size size, short keyA, short keyB) where T0 : Control
        {
            // The minimum size is applied only when the keys XOR to 56.
            if (((keyB ^ keyA) - 56) == 0)
            {
                control.MinimumSize = size;
            }
        }

        internal static Assembly GetAssembly<T0>(T0 type, short keyA, char keyB) where T0 : Type
        {
            // Returns null unless the keys XOR to 22.
            if (((keyA ^ keyB) - 22) != 0)
            {
                return null;
            }
            return type.Assembly;
        }

        internal static void WaitForTask<T0>(T0 task, char keyA, int keyB) where T0 : Task
        {
            // Blocks the calling thread until the task finishes only when the keys XOR to 87.
            // Otherwise it returns at once without waiting.
            if (((keyA ^ keyB) - 87) == 0)
            {
                task.Wait();
            }
        }

        /// <summary>
        /// Both generic arguments are cast through object to string, so at run time each must be a
        /// string or null. Directory.GetFiles then applies the search pattern inside the given
        /// directory.
        /// </summary>
        internal static string[] GetFilesIn<T0, T1>(T1 path, T0 searchPattern, int keyA, int keyB) where T0 : class where T1 : class
        {
            if (((keyA ^ keyB) - 122) != 0)
            {
                return null;
            }
            return Directory.GetFiles((string)(object)path, (string)(object)searchPattern);
        }

        internal static void SetCurrencySymbol<T0, T1>(T1 selection, T0 symbol, char keyA, char keyB) where T0 : class where T1 : DataFeed.SymbolSelection
        {
            // The symbol is stored as a string only when the keys XOR to 83.
            if (((keyB ^ keyA) - 83) == 0)
            {
                selection.CurrencySymbol = (string)(object)symbol;
            }
        }

        internal static bool IsColumnFrozen<T0>(T0 column, int keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            // Reports false, meaning not frozen, on a key mismatch.
            if (((keyA ^ keyB) - 55) != 0)
            {
                return false;
            }
            return column.IsHFrozen;
        }

        internal static void SetTopMost<T0>(T0 form, bool topMost, char keyA, short keyB) where T0 : Form
        {
            // TopMost changes only when the keys XOR to 106.
            if (((keyB ^ keyA) - 106) == 0)
            {
                form.TopMost = topMost;
            }
        }

        internal static void SetDisabledColor<T0>(T0 settings, Color color, short keyA, char keyB) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings
        {
            // Sets the disabled color only when the keys XOR to 11.
            if (((keyB ^ keyA) - 11) == 0)
            {
                settings.DisabledColor = color;
            }
        }

        /// <summary>
        /// Wraps a single container reference in an internal field. It has no behavior of its own.
        /// </summary>
        internal sealed class ComponentHolder
        {
            internal IContainer Components;

            internal ComponentHolder()
            {
            }
        }
    }
}
