/*
 * A settings panel that shows the colors of a portfolio's history chart in nineteen color pickers
 * and writes them back on request. Giving it a portfolio, through the constructor or the Portfolio
 * property, runs LoadSettings, which copies colors from ChartsViewSettings.HistoryChart into the
 * pickers. Edits stay in the pickers until a caller runs SaveSettings, which copies them the other
 * way. Both directions act only when the portfolio and its chart settings exist and the history
 * chart is a PortfolioViewHistoryDataSettings. InitializeComponent builds the pickers and places
 * each one beside its label in a grid inside a bordered panel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ColorSettingsControl : UserControl
    {
        private IContainer components = null;

        /// <summary>
        /// Shared by LoadSettings and SaveSettings; when it is null, both return without touching
        /// the pickers or the settings.
        /// </summary>
        protected PortfolioData CurrentPortfolio;

        /// <summary>
        /// Columns 1 and 3 hold labels and columns 2 and 4 hold the matching pickers, so each
        /// picker sits to the right of its label in the same row.
        /// </summary>
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Host panel that draws the border and background around the grid.
        /// </summary>
        private PanelEx panelEx;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label crosshairLabel;
        private System.Windows.Forms.Label positiveLabel;
        private System.Windows.Forms.Label negativeLabel;
        private System.Windows.Forms.Label markToMarketLabel;
        private System.Windows.Forms.Label valueAtRiskLabel;
        private System.Windows.Forms.Label deltaLabel;
        private System.Windows.Forms.Label gammaLabel;
        private System.Windows.Forms.Label thetaLabel;
        private System.Windows.Forms.Label vegaLabel;
        private System.Windows.Forms.Label rhoLabel;

        /// <summary>
        /// Pickers 1 to 9 are read and written through helper calls rather than settings
        /// properties; picker N sits beside labelN in the grid.
        /// </summary>
        private ColorPickerButton colorPickerButton1;
        private ColorPickerButton colorPickerButton2;
        private ColorPickerButton colorPickerButton3;
        private ColorPickerButton colorPickerButton4;
        private ColorPickerButton colorPickerButton5;
        private ColorPickerButton colorPickerButton6;
        private ColorPickerButton colorPickerButton7;
        private ColorPickerButton colorPickerButton8;
        private ColorPickerButton colorPickerButton9;
        /// <summary>
        /// The other ten pickers each map one-to-one onto a named color property of the history
        /// settings.
        /// </summary>
        private ColorPickerButton crosshairColorPicker;
        private ColorPickerButton positiveColorPicker;
        private ColorPickerButton negativeColorPicker;
        private ColorPickerButton markToMarketColorPicker;
        private ColorPickerButton valueAtRiskColorPicker;
        private ColorPickerButton deltaColorPicker;
        private ColorPickerButton gammaColorPicker;
        private ColorPickerButton thetaColorPicker;
        private ColorPickerButton vegaColorPicker;
        private ColorPickerButton rhoColorPicker;

        /// <summary>
        /// Hidden from designer serialization and the property grid, so the designer never stores a
        /// portfolio. The setter reloads the pickers at once and does not save edits made for the
        /// previous portfolio, so call SaveSettings first if those edits matter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public PortfolioData Portfolio
        {
            get { return CurrentPortfolio; }
            set { CurrentPortfolio = value; LoadSettings(); }
        }


        public ColorSettingsControl(PortfolioData portfolio)
        {
            // Must run first, because LoadSettings writes to pickers that are created here;
            // running it later would hit null controls.
            InitializeComponent();

            CurrentPortfolio = portfolio;
            LoadSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                // Drops the reference so the disposed control no longer keeps the portfolio
                // reachable.
                CurrentPortfolio = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the two null guards, the type pattern fails on a null HistoryChart or any other
        /// settings type. In that case the pickers keep their earlier colors, such as designer
        /// defaults or the previous portfolio's values.
        /// </summary>
        private void LoadSettings()
        {
            if (CurrentPortfolio == null)
                return;

            if (CurrentPortfolio.ChartsViewSettings == null)
                return;

            switch (CurrentPortfolio.ChartsViewSettings.HistoryChart)
            {
                case PortfolioViewHistoryDataSettings settings:
                    // Pickers 1 to 9 are filled by static helpers that take the settings object;
                    // each call is paired with a setter call for the same picker in SaveSettings.
                    colorPickerButton1.SelectedColor = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴍ(settings, 817, '̟');
                    colorPickerButton2.SelectedColor = IxroLio.Portfolio.Import.GallalorImport.GetHistoryDataColor(settings, 588, 629);
                    colorPickerButton3.SelectedColor = PortfolioLegColorsControl.GetForegroundColor(settings, 932, 'έ');
                    colorPickerButton4.SelectedColor = PortfolioForm.GetHistoryColor(settings, 971, 'Ϡ');
                    colorPickerButton5.SelectedColor = ChartSettingsHelper.GetDisabledColor(settings, 187, 'Ö');
                    colorPickerButton6.SelectedColor = IxroLio.Portfolio.Import.GallalorImportPhysical.GetAtNow(settings, 667, 686);
                    colorPickerButton7.SelectedColor = PortfolioSettingsControl2.GetHistoryColor(settings, 172, '¾');
                    colorPickerButton8.SelectedColor = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴍ(settings, 946, 'Ν');
                    colorPickerButton9.SelectedColor = PortfolioLegColorsControl.GetCommitmentColor(settings, 779, 'Ϳ');

                    // Direct property copies with matching assignments in SaveSettings. Adding a
                    // color means adding a field, placing a picker in InitializeComponent and
                    // adding a line in both methods.
                    valueAtRiskColorPicker.SelectedColor = settings.ValueAtRisk;
                    markToMarketColorPicker.SelectedColor = settings.MarkToMarket;
                    deltaColorPicker.SelectedColor = settings.DeltaColor;
                    gammaColorPicker.SelectedColor = settings.GammaColor;
                    thetaColorPicker.SelectedColor = settings.ThetaColor;
                    vegaColorPicker.SelectedColor = settings.VegaColor;
                    rhoColorPicker.SelectedColor = settings.RhoColor;
                    crosshairColorPicker.SelectedColor = settings.CrosshairColor;
                    positiveColorPicker.SelectedColor = settings.PositiveColor;
                    negativeColorPicker.SelectedColor = settings.NegativeColor;

                    break;
            }
        }

        /// <summary>
        /// Writes the picker colors into the same settings object that LoadSettings read, changing
        /// it in place.
        /// </summary>
        public void SaveSettings()
        {
            if (CurrentPortfolio == null)
                return;

            if (CurrentPortfolio.ChartsViewSettings == null)
                return;

            // Same guards as LoadSettings; if HistoryChart is any other type, no color is written
            // and the edits are dropped without notice.
            switch (CurrentPortfolio.ChartsViewSettings.HistoryChart)
            {
                case PortfolioViewHistoryDataSettings settings:
                    // Pickers 1 to 9 go back through helper setters, the counterparts of the
                    // getters used in LoadSettings.
                    StrategyGridForm.SetChartColors(settings, colorPickerButton1.SelectedColor, 'έ', 'ΰ');
                    IxroLio.Portfolio.Resources.Controls.CtlAnalysis.SetBackgroundBottomColor(settings, colorPickerButton2.SelectedColor, 665, 'ʅ');
                    StrategyGridForm.SetChartColors(settings, colorPickerButton3.SelectedColor, '̽', '̣');
                    PayoffChartControl.ApplyHistoryColors(settings, colorPickerButton4.SelectedColor, 916, 'ϸ');
                    PayoffChartControl.ApplyHistoryColors(settings, colorPickerButton5.SelectedColor, 786, 'Ϳ');
                    PayoffChartControl.ApplyHistoryColors(settings, colorPickerButton6.SelectedColor, 235, '\u0085');
                    CurrencyRateControl.SetUnRealizedColor(settings, colorPickerButton7.SelectedColor, 'r', '\u000E');
                    CurrencyRateControl.SetRealizedColor(settings, colorPickerButton8.SelectedColor, 735, '˪');
                    PayoffChartControl.ApplyHistoryColors(settings, colorPickerButton9.SelectedColor, 79, ' ');

                    settings.ValueAtRisk = valueAtRiskColorPicker.SelectedColor;
                    settings.MarkToMarket = markToMarketColorPicker.SelectedColor;
                    settings.DeltaColor = deltaColorPicker.SelectedColor;
                    settings.GammaColor = gammaColorPicker.SelectedColor;
                    settings.ThetaColor = thetaColorPicker.SelectedColor;
                    settings.VegaColor = vegaColorPicker.SelectedColor;
                    settings.RhoColor = rhoColorPicker.SelectedColor;
                    settings.CrosshairColor = crosshairColorPicker.SelectedColor;
                    settings.PositiveColor = positiveColorPicker.SelectedColor;
                    settings.NegativeColor = negativeColorPicker.SelectedColor;

                    break;
            }
        }

        /// <summary>
        /// Builds every child and applies layout and text from the resource file by name. It then
        /// adds the grid to panelEx and panelEx to the control, suspending layout while controls
        /// are added and resuming it at the end so the grid lays out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorSettingsControl));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.markToMarketLabel = new System.Windows.Forms.Label();
            this.deltaLabel = new System.Windows.Forms.Label();
            this.gammaLabel = new System.Windows.Forms.Label();
            this.thetaLabel = new System.Windows.Forms.Label();
            this.vegaLabel = new System.Windows.Forms.Label();
            this.rhoLabel = new System.Windows.Forms.Label();
            this.crosshairLabel = new System.Windows.Forms.Label();
            this.positiveLabel = new System.Windows.Forms.Label();
            this.negativeLabel = new System.Windows.Forms.Label();
            this.colorPickerButton1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton3 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton4 = new DevComponents.DotNetBar.ColorPickerButton();
            this.crosshairColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton5 = new DevComponents.DotNetBar.ColorPickerButton();
            this.positiveColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.negativeColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton6 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton7 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton8 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton9 = new DevComponents.DotNetBar.ColorPickerButton();
            this.markToMarketColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.deltaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.gammaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.thetaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.vegaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.rhoColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.valueAtRiskLabel = new System.Windows.Forms.Label();
            this.valueAtRiskColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.tableLayoutPanel.SuspendLayout();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, PortfolioRecord.DecodeString(null, 8, 491054631, '\u0013'));
            this.tableLayoutPanel.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.label2, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.label3, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.label4, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.label5, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.label6, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.label7, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.label8, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.label9, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.markToMarketLabel, 3, 5);
            this.tableLayoutPanel.Controls.Add(this.deltaLabel, 3, 7);
            this.tableLayoutPanel.Controls.Add(this.gammaLabel, 3, 8);
            this.tableLayoutPanel.Controls.Add(this.thetaLabel, 3, 9);
            this.tableLayoutPanel.Controls.Add(this.vegaLabel, 3, 10);
            this.tableLayoutPanel.Controls.Add(this.rhoLabel, 3, 11);
            this.tableLayoutPanel.Controls.Add(this.crosshairLabel, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.positiveLabel, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.negativeLabel, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.colorPickerButton1, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.colorPickerButton2, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.colorPickerButton3, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.colorPickerButton4, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.crosshairColorPicker, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.colorPickerButton5, 2, 6);
            this.tableLayoutPanel.Controls.Add(this.positiveColorPicker, 2, 7);
            this.tableLayoutPanel.Controls.Add(this.negativeColorPicker, 2, 8);
            this.tableLayoutPanel.Controls.Add(this.colorPickerButton6, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.colorPickerButton7, 4, 2);
            this.tableLayoutPanel.Controls.Add(this.colorPickerButton8, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.colorPickerButton9, 4, 4);
            this.tableLayoutPanel.Controls.Add(this.markToMarketColorPicker, 4, 5);
            this.tableLayoutPanel.Controls.Add(this.deltaColorPicker, 4, 7);
            this.tableLayoutPanel.Controls.Add(this.gammaColorPicker, 4, 8);
            this.tableLayoutPanel.Controls.Add(this.thetaColorPicker, 4, 9);
            this.tableLayoutPanel.Controls.Add(this.vegaColorPicker, 4, 10);
            this.tableLayoutPanel.Controls.Add(this.rhoColorPicker, 4, 11);
            this.tableLayoutPanel.Controls.Add(this.valueAtRiskLabel, 3, 6);
            this.tableLayoutPanel.Controls.Add(this.valueAtRiskColorPicker, 4, 6);
            this.tableLayoutPanel.Name = PortfolioRecord.DecodeString(null, 5, 491054634, 'É');
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, ItemPickerForm.LookUpString(null, 1379919312, null, 0));
            this.label1.Name = ItemPickerForm.LookUpString(null, 1379919319, null, 7);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, PortfolioWorkspaceControl.LookupStringB('y', 0, 864652862));
            this.label2.Name = PortfolioWorkspaceControl.LookupStringB('\u0008', 3, 864652861);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(20, 692730785, null, 1));
            this.label3.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(31, 692730792, null, 8);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, PortfolioWorkspaceControl.LookupString(2016742633, 7, null, 'l'));
            this.label4.Name = PortfolioWorkspaceControl.LookupString(2016742639, 1, null, 'ù');
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, PortfolioRecord.DecodeString(null, 6, 491055053, 'ý'));
            this.label5.Name = PortfolioRecord.DecodeString(null, 0, 491055051, '«');
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(2, 1365470070, typeof(PortfolioChartControl2.Callbacks)));
            this.label6.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(1, 1365470069, typeof(PayoffChartControl.CacheInitializer));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, PortfolioWorkspaceControl.LookupString(2016743278, 8, null, 'D'));
            this.label7.Name = PortfolioWorkspaceControl.LookupString(2016743267, 5, null, 'Ô');
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365470933, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.ႰႰႤႥ)));
            this.label8.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(5, 1365470935, typeof(StrategyPartControl.WorkflowGridPanel.AlertHolder));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, PortfolioRecord.DecodeString(null, 7, 491054762, '\u008D'));
            this.label9.Name = PortfolioRecord.DecodeString(null, 2, 491054767, '\u001F');
            // 
            // markToMarketLabel
            // 
            resources.ApplyResources(this.markToMarketLabel, ItemPickerForm.LookUpString(null, 1379918918, null, 1));
            this.markToMarketLabel.Name = ItemPickerForm.LookUpString(null, 1379918927, null, 8);
            // 
            // deltaLabel
            // 
            resources.ApplyResources(this.deltaLabel, PortfolioWorkspaceControl.LookupStringB('m', 2, 864652624));
            this.deltaLabel.Name = PortfolioWorkspaceControl.LookupStringB('\u009E', 8, 864652634);
            // 
            // gammaLabel
            // 
            resources.ApplyResources(this.gammaLabel, HedgeSettingsPanel.DecryptString(1272593224, 5, typeof(StrategyPartControl.WorkflowGridPanel.AlertEditState)));
            this.gammaLabel.Name = HedgeSettingsPanel.DecryptString(1272593221, 8, typeof(IxroLio.Portfolio.Forms.FrmPortfolioAllStrategiesQuickAlerts.ColumnId));
            // 
            // thetaLabel
            // 
            resources.ApplyResources(this.thetaLabel, PortfolioWorkspaceControl.LookupStringB('½', 5, 864652551));
            this.thetaLabel.Name = PortfolioWorkspaceControl.LookupStringB('(', 5, 864652551);
            // 
            // vegaLabel
            // 
            resources.ApplyResources(this.vegaLabel, ItemPickerForm.LookUpString(null, 1379917871, null, 7));
            this.vegaLabel.Name = ItemPickerForm.LookUpString(null, 1379917871, null, 7);
            // 
            // rhoLabel
            // 
            resources.ApplyResources(this.rhoLabel, HedgeSettingsPanel.DecryptString(1272594110, 7, typeof(CurrencyRateControl)));
            this.rhoLabel.Name = HedgeSettingsPanel.DecryptString(1272594111, 6, typeof(PortfolioChartPart.StrategyValueAccumulator));
            // 
            // crosshairLabel
            // 
            resources.ApplyResources(this.crosshairLabel, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(5, 1365469412, typeof(PortfolioWorkspaceControl)));
            this.crosshairLabel.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365469414, typeof(ChartZoomPanel.CalcWorker));
            // 
            // positiveLabel
            // 
            resources.ApplyResources(this.positiveLabel, ImportHelper.DecodeText(840861090, 8, null, typeof(PortfolioGridControl)));
            this.positiveLabel.Name = ImportHelper.DecodeText(840861096, 2, null, typeof(IxroLio.Portfolio.Import.GallalorImport));
            // 
            // negativeLabel
            // 
            resources.ApplyResources(this.negativeLabel, ItemPickerForm.LookUpString(null, 1379919050, null, 0));
            this.negativeLabel.Name = ItemPickerForm.LookUpString(null, 1379919049, null, 3);
            // 
            // colorPickerButton1
            // 
            this.colorPickerButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerButton1, HedgeSettingsPanel.DecryptString(1272593959, 1, typeof(SimulationOptions)));
            this.colorPickerButton1.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel.DecryptString(1272592630, 1, typeof(HedgeSummaryPanel.ChartHolder)));
            this.colorPickerButton1.Name = HedgeSettingsPanel.DecryptString(1272593953, 7, typeof(PortfolioChartControl2.GreekAccumulator));
            this.colorPickerButton1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton2
            // 
            this.colorPickerButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerButton2, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(20, 692730103, null, 6));
            this.colorPickerButton2.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel.DecryptString(1272592618, 6, typeof(ExposureChartControl.ThresholdCalculator)));
            this.colorPickerButton2.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(21, 692730096, null, 1);
            this.colorPickerButton2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton3
            // 
            this.colorPickerButton3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerButton3, PortfolioRecord.DecodeString(null, 8, 491054190, '\u00A0'));
            this.colorPickerButton3.Image = (System.Drawing.Image)resources.GetObject(CorrelationPartControl.ResolveText(26, null, 5, 659708674));
            this.colorPickerButton3.Name = PortfolioRecord.DecodeString(null, 1, 491054183, '\u009E');
            this.colorPickerButton3.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton4
            // 
            this.colorPickerButton4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerButton4, HedgeHistoryPanel.DecodeString(null, 1, 1728778967, '»'));
            this.colorPickerButton4.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365470728, typeof(StrategyPartControl.WorkflowGridPanel.AlertHolder2)));
            this.colorPickerButton4.Name = HedgeHistoryPanel.DecodeString(null, 7, 1728778961, 'b');
            this.colorPickerButton4.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // crosshairColorPicker
            // 
            this.crosshairColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.crosshairColorPicker, CorrelationPartControl.ResolveText(1, null, 4, 659709353));
            this.crosshairColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(1, 1365470778, typeof(StrategyPartControl.WorkflowGridPanel)));
            this.crosshairColorPicker.Name = CorrelationPartControl.ResolveText(13, null, 4, 659709353);
            this.crosshairColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.crosshairColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton5
            // 
            this.colorPickerButton5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerButton5, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(14, 692729878, null, 3));
            this.colorPickerButton5.Image = (System.Drawing.Image)resources.GetObject(HedgeHistoryPanel.DecodeString(null, 4, 1728779566, '\u009A'));
            this.colorPickerButton5.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(11, 692729879, null, 2);
            this.colorPickerButton5.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // positiveColorPicker
            // 
            this.positiveColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.positiveColorPicker, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(18, 692730105, null, 5));
            this.positiveColorPicker.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel.DecryptString(1272592534, 2, typeof(PortfolioWorkspaceControl)));
            this.positiveColorPicker.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(5, 692730109, null, 1);
            this.positiveColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.positiveColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // negativeColorPicker
            // 
            this.negativeColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.negativeColorPicker, ImportHelper.DecodeText(840861092, 4, null, typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ႰႰႤႨ)));
            this.negativeColorPicker.Image = (System.Drawing.Image)resources.GetObject(ItemPickerForm.LookUpString(null, 1379917836, null, 6));
            this.negativeColorPicker.Name = ImportHelper.DecodeText(840861096, 8, null, typeof(HedgeSummaryPanel.WindowClosingHandler));
            this.negativeColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.negativeColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton6
            // 
            this.colorPickerButton6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerButton6, HedgeSettingsPanel.DecryptString(1272594091, 1, typeof(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings)));
            this.colorPickerButton6.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(0, 1365470752, typeof(RenameStrategyDialog)));
            this.colorPickerButton6.Name = HedgeSettingsPanel.DecryptString(1272594095, 5, typeof(MessageTypeRef));
            this.colorPickerButton6.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton7
            // 
            this.colorPickerButton7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerButton7, HedgeSettingsPanel.DecryptString(1272594087, 2, typeof(StrategyPartControl.WorkflowGridPanel.AlertResourceKey)));
            this.colorPickerButton7.Image = (System.Drawing.Image)resources.GetObject(PortfolioWorkspaceControl.LookupStringB('}', 4, 864652148));
            this.colorPickerButton7.Name = HedgeSettingsPanel.DecryptString(1272594083, 6, typeof(StrategyPartControl.WorkflowGridPanel.ColumnKind));
            this.colorPickerButton7.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton8
            // 
            this.colorPickerButton8.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerButton8, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(19, 692729879, null, 7));
            this.colorPickerButton8.Image = (System.Drawing.Image)resources.GetObject(CorrelationPartControl.ResolveText(4, null, 1, 659708685));
            this.colorPickerButton8.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(10, 692729874, null, 2);
            this.colorPickerButton8.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton9
            // 
            this.colorPickerButton9.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerButton9, PortfolioWorkspaceControl.LookupStringB(',', 6, 864652874));
            this.colorPickerButton9.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(3, 1365470745, typeof(PortfolioPanel2)));
            this.colorPickerButton9.Name = PortfolioWorkspaceControl.LookupStringB('7', 2, 864652878);
            this.colorPickerButton9.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // markToMarketColorPicker
            // 
            this.markToMarketColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.markToMarketColorPicker, HedgeSettingsPanel.DecryptString(1272594350, 5, typeof(BarrierState)));
            this.markToMarketColorPicker.Image = (System.Drawing.Image)resources.GetObject(ImportHelper.DecodeText(840860553, 0, null, typeof(StrategyPartControl.WorkflowGridPanel.ItemHolderK)));
            this.markToMarketColorPicker.Name = HedgeSettingsPanel.DecryptString(1272594350, 5, typeof(HedgeSummaryPanel.WindowClosingHandler));
            this.markToMarketColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.markToMarketColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // deltaColorPicker
            // 
            this.deltaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.deltaColorPicker, PortfolioWorkspaceControl.LookupStringB('¤', 6, 864653163));
            this.deltaColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(5, 1365470760, typeof(ႭႥႥ)));
            this.deltaColorPicker.Name = PortfolioWorkspaceControl.LookupStringB('h', 8, 864653157);
            this.deltaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.deltaColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gammaColorPicker
            // 
            this.gammaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.gammaColorPicker, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(2, 692730770, null, 3));
            this.gammaColorPicker.Image = (System.Drawing.Image)resources.GetObject(CorrelationPartControl.ResolveText(14, null, 6, 659708816));
            this.gammaColorPicker.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(1, 692730768, null, 1);
            this.gammaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.gammaColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // thetaColorPicker
            // 
            this.thetaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.thetaColorPicker, PortfolioWorkspaceControl.LookupStringB('Ü', 6, 864653263));
            this.thetaColorPicker.Image = (System.Drawing.Image)resources.GetObject(ImportHelper.DecodeText(840860490, 7, null, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioSaver)));
            this.thetaColorPicker.Name = PortfolioWorkspaceControl.LookupStringB('v', 4, 864653261);
            this.thetaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.thetaColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // vegaColorPicker
            // 
            this.vegaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.vegaColorPicker, PortfolioWorkspaceControl.LookupStringB('\u0005', 8, 864653203));
            this.vegaColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(1, 1365467616, typeof(ChartZoomPanel.ItemId)));
            this.vegaColorPicker.Name = PortfolioWorkspaceControl.LookupStringB('·', 0, 864653211);
            this.vegaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.vegaColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // rhoColorPicker
            // 
            this.rhoColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.rhoColorPicker, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(25, 692729958, null, 6));
            this.rhoColorPicker.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365467625, typeof(PortfolioChartPart)));
            this.rhoColorPicker.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(10, 692729958, null, 6);
            this.rhoColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.rhoColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayoutPanel);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx, HedgeSettingsPanel.DecryptString(1272593958, 7, typeof(ChartPointRangeForm.SortKeyCache)));
            this.panelEx.Name = HedgeSettingsPanel.DecryptString(1272593961, 8, typeof(HedgeSettingsPanel2));
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // valueAtRiskLabel
            // 
            resources.ApplyResources(this.valueAtRiskLabel, CorrelationPartControl.ResolveText(3, null, 6, 659709295));
            this.valueAtRiskLabel.Name = CorrelationPartControl.ResolveText(26, null, 7, 659709294);
            // 
            // valueAtRiskColorPicker
            // 
            this.valueAtRiskColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.valueAtRiskColorPicker, ImportHelper.DecodeText(840860741, 5, null, typeof(PortfolioChartControl2.DeltaAccumulator)));
            this.valueAtRiskColorPicker.Image = (System.Drawing.Image)resources.GetObject(ItemPickerForm.LookUpString(null, 1379918294, null, 6));
            this.valueAtRiskColorPicker.Name = ImportHelper.DecodeText(840860738, 2, null, typeof(StrategyPartControl.WorkflowGridPanel.AlertHolder));
            this.valueAtRiskColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.valueAtRiskColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorSettingsControl
            // 
            resources.ApplyResources(this, PortfolioWorkspaceControl.LookupString(2016743205, 2, null, '÷'));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(3, 1365467608, typeof(ExposureChartControl.CalculationState));
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
