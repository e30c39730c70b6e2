namespace PortfolioCharts
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using galdaLio;
    using galdaLio.Portfolio;
    using DevComponents.DotNetBar;

    internal sealed partial class PortfolioSettingsControl3 : UserControl
    {
        protected PortfolioData CurrentPortfolio;
        private IContainer components;

        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private PanelEx panelEx;

        private System.Windows.Forms.Label generalLabel1;
        private System.Windows.Forms.Label generalLabel2;
        private System.Windows.Forms.Label generalLabel3;
        private System.Windows.Forms.Label generalLabel4;
        private System.Windows.Forms.Label crosshairLabel;
        private System.Windows.Forms.Label generalLabel5;
        private System.Windows.Forms.Label positiveLabel;
        private System.Windows.Forms.Label negativeLabel;

        private System.Windows.Forms.Label seriesLabel1;
        private System.Windows.Forms.Label seriesLabel2;
        private System.Windows.Forms.Label seriesLabel3;
        private System.Windows.Forms.Label commitmentLabel;
        private System.Windows.Forms.Label markToMarketLabel;
        private System.Windows.Forms.Label valueAtRiskLabel;
        private System.Windows.Forms.Label deltaLabel;
        private System.Windows.Forms.Label gammaLabel;
        private System.Windows.Forms.Label thetaLabel;
        private System.Windows.Forms.Label vegaLabel;
        private System.Windows.Forms.Label rhoLabel;

        private ColorPickerButton generalColorPicker1;
        private ColorPickerButton generalColorPicker2;
        private ColorPickerButton generalColorPicker3;
        private ColorPickerButton generalColorPicker4;
        private ColorPickerButton crosshairColorPicker;
        private ColorPickerButton generalColorPicker5;
        private ColorPickerButton positiveColorPicker;
        private ColorPickerButton negativeColorPicker;

        private ColorPickerButton seriesColorPicker1;
        private ColorPickerButton seriesColorPicker2;
        private ColorPickerButton seriesColorPicker3;
        private ColorPickerButton commitmentColorPicker;
        private ColorPickerButton markToMarketColorPicker;
        private ColorPickerButton valueAtRiskColorPicker;
        private ColorPickerButton deltaColorPicker;
        private ColorPickerButton gammaColorPicker;
        private ColorPickerButton thetaColorPicker;
        private ColorPickerButton vegaColorPicker;
        private ColorPickerButton rhoColorPicker;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return CurrentPortfolio;
            }
            set
            {
                CurrentPortfolio = value;
                LoadViewSettings();
            }
        }

        public PortfolioSettingsControl3(PortfolioData portfolio)
        {
            InitializeComponent();
            CurrentPortfolio = portfolio;
            LoadViewSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                components = null;
                CurrentPortfolio = null;
            }
            base.Dispose(disposing);
        }

        private void LoadViewSettings()
        {
            if (CurrentPortfolio == null)
                return;
            if (StrategyHedgeForm.GetViewSettings(CurrentPortfolio, 246, 198) == null)
                return;

            PortfolioViewHistoryDataSettings settings = PayoffChartStyleEditor.GetHistoryDataSettings(StrategyHedgeForm.GetViewSettings(CurrentPortfolio, 267, 315), '\u01A0', 468) as PortfolioViewHistoryDataSettings;
            if (settings == null)
                return;

            generalColorPicker1.SelectedColor = IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetSettingsColor(settings, 312, 293);
            generalColorPicker2.SelectedColor = IxroLio.Portfolio.Resources.Controls.Simulation.GetSettingsColor(settings, 317, 324);
            generalColorPicker3.SelectedColor = IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetSettingsColor(settings, 691, 687);
            generalColorPicker4.SelectedColor = PortfolioSettingsControl2.GetSettingsColor(settings, 834, 806);
            generalColorPicker5.SelectedColor = ContainerInitializer.GetSettingsColor(settings, 139, 238);
            seriesColorPicker1.SelectedColor = BloombergRatesRow.GetHistoryColor(settings, 989, 978);
            seriesColorPicker2.SelectedColor = BloombergRatesRow.GetHistoryColor(settings, 252, 242);
            seriesColorPicker3.SelectedColor = JsonRestSerializer.GetHistoryColor(settings, 1008, 912);
            commitmentColorPicker.SelectedColor = JsonRestSerializer.GetHistoryColor(settings, 8, 87);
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
        }

        public void SaveViewSettings()
        {
            if (CurrentPortfolio == null)
                return;
            if (StrategyHedgeForm.GetViewSettings(CurrentPortfolio, 331, 379) == null)
                return;

            PortfolioViewHistoryDataSettings settings = PayoffChartStyleEditor.GetHistoryDataSettings(StrategyHedgeForm.GetViewSettings(CurrentPortfolio, 566, 518), '\u02D0', 676) as PortfolioViewHistoryDataSettings;
            if (settings == null)
                return;

            PortfolioGridControl.SetHistoryColor(settings, generalColorPicker1.SelectedColor, '\u01F9', 484);
            PortfolioForm.SetSettingsColor(settings, generalColorPicker2.SelectedColor, 59, 'G');
            PortfolioGridControl.SetHistoryColor(settings, generalColorPicker3.SelectedColor, '\u0159', 327);
            IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetSettingsColor(settings, generalColorPicker4.SelectedColor, 446, '\u01DD');
            IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetSettingsColor(settings, generalColorPicker5.SelectedColor, 919, '\u03F3');
            PortfolioGridControl.SetAtNowColor(settings, seriesColorPicker1.SelectedColor, '\u00B7', 1000);
            HedgeSettingsForm.SetUnRealized(settings, seriesColorPicker2.SelectedColor, 216, 252);
            IxroLio.Portfolio.Resources.Controls.CtlAnalysis.SetSettingsColor(settings, seriesColorPicker3.SelectedColor, '\u03FE', 965);
            settings.Commitment = commitmentColorPicker.SelectedColor;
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
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioSettingsControl3));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.generalLabel1 = new System.Windows.Forms.Label();
            this.generalLabel2 = new System.Windows.Forms.Label();
            this.generalLabel3 = new System.Windows.Forms.Label();
            this.generalLabel4 = new System.Windows.Forms.Label();
            this.generalLabel5 = new System.Windows.Forms.Label();
            this.seriesLabel1 = new System.Windows.Forms.Label();
            this.seriesLabel2 = new System.Windows.Forms.Label();
            this.seriesLabel3 = new System.Windows.Forms.Label();
            this.commitmentLabel = new System.Windows.Forms.Label();
            this.markToMarketLabel = new System.Windows.Forms.Label();
            this.deltaLabel = new System.Windows.Forms.Label();
            this.gammaLabel = new System.Windows.Forms.Label();
            this.thetaLabel = new System.Windows.Forms.Label();
            this.vegaLabel = new System.Windows.Forms.Label();
            this.rhoLabel = new System.Windows.Forms.Label();
            this.crosshairLabel = new System.Windows.Forms.Label();
            this.positiveLabel = new System.Windows.Forms.Label();
            this.negativeLabel = new System.Windows.Forms.Label();
            this.generalColorPicker1 = new ColorPickerButton();
            this.generalColorPicker2 = new ColorPickerButton();
            this.generalColorPicker3 = new ColorPickerButton();
            this.generalColorPicker4 = new ColorPickerButton();
            this.crosshairColorPicker = new ColorPickerButton();
            this.generalColorPicker5 = new ColorPickerButton();
            this.positiveColorPicker = new ColorPickerButton();
            this.negativeColorPicker = new ColorPickerButton();
            this.seriesColorPicker1 = new ColorPickerButton();
            this.seriesColorPicker2 = new ColorPickerButton();
            this.seriesColorPicker3 = new ColorPickerButton();
            this.commitmentColorPicker = new ColorPickerButton();
            this.markToMarketColorPicker = new ColorPickerButton();
            this.deltaColorPicker = new ColorPickerButton();
            this.gammaColorPicker = new ColorPickerButton();
            this.thetaColorPicker = new ColorPickerButton();
            this.vegaColorPicker = new ColorPickerButton();
            this.rhoColorPicker = new ColorPickerButton();
            this.panelEx = new PanelEx();
            this.valueAtRiskLabel = new System.Windows.Forms.Label();
            this.valueAtRiskColorPicker = new ColorPickerButton();
            this.tableLayoutPanel.SuspendLayout();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.BackColor = PortfolioChartControl3.PickColor(208, 194);
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.generalLabel1, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.generalLabel2, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.generalLabel3, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.generalLabel4, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.generalLabel5, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.seriesLabel1, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.seriesLabel2, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.seriesLabel3, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.commitmentLabel, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.markToMarketLabel, 3, 5);
            this.tableLayoutPanel.Controls.Add(this.deltaLabel, 3, 7);
            this.tableLayoutPanel.Controls.Add(this.gammaLabel, 3, 8);
            this.tableLayoutPanel.Controls.Add(this.thetaLabel, 3, 9);
            this.tableLayoutPanel.Controls.Add(this.vegaLabel, 3, 10);
            this.tableLayoutPanel.Controls.Add(this.rhoLabel, 3, 11);
            this.tableLayoutPanel.Controls.Add(this.crosshairLabel, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.positiveLabel, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.negativeLabel, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.generalColorPicker1, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.generalColorPicker2, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.generalColorPicker3, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.generalColorPicker4, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.crosshairColorPicker, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.generalColorPicker5, 2, 6);
            this.tableLayoutPanel.Controls.Add(this.positiveColorPicker, 2, 7);
            this.tableLayoutPanel.Controls.Add(this.negativeColorPicker, 2, 8);
            this.tableLayoutPanel.Controls.Add(this.seriesColorPicker1, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.seriesColorPicker2, 4, 2);
            this.tableLayoutPanel.Controls.Add(this.seriesColorPicker3, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.commitmentColorPicker, 4, 4);
            this.tableLayoutPanel.Controls.Add(this.markToMarketColorPicker, 4, 5);
            this.tableLayoutPanel.Controls.Add(this.deltaColorPicker, 4, 7);
            this.tableLayoutPanel.Controls.Add(this.gammaColorPicker, 4, 8);
            this.tableLayoutPanel.Controls.Add(this.thetaColorPicker, 4, 9);
            this.tableLayoutPanel.Controls.Add(this.vegaColorPicker, 4, 10);
            this.tableLayoutPanel.Controls.Add(this.rhoColorPicker, 4, 11);
            this.tableLayoutPanel.Controls.Add(this.valueAtRiskLabel, 3, 6);
            this.tableLayoutPanel.Controls.Add(this.valueAtRiskColorPicker, 4, 6);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            //
            // generalLabel1
            //
            resources.ApplyResources(this.generalLabel1, "generalLabel1");
            this.generalLabel1.Name = "generalLabel1";
            //
            // generalLabel2
            //
            resources.ApplyResources(this.generalLabel2, "generalLabel2");
            this.generalLabel2.Name = "generalLabel2";
            //
            // generalLabel3
            //
            resources.ApplyResources(this.generalLabel3, "generalLabel3");
            this.generalLabel3.Name = "generalLabel3";
            //
            // generalLabel4
            //
            resources.ApplyResources(this.generalLabel4, "generalLabel4");
            this.generalLabel4.Name = "generalLabel4";
            //
            // generalLabel5
            //
            resources.ApplyResources(this.generalLabel5, "generalLabel5");
            this.generalLabel5.Name = "generalLabel5";
            //
            // seriesLabel1
            //
            resources.ApplyResources(this.seriesLabel1, "seriesLabel1");
            this.seriesLabel1.Name = "seriesLabel1";
            //
            // seriesLabel2
            //
            resources.ApplyResources(this.seriesLabel2, "seriesLabel2");
            this.seriesLabel2.Name = "seriesLabel2";
            //
            // seriesLabel3
            //
            resources.ApplyResources(this.seriesLabel3, "seriesLabel3");
            this.seriesLabel3.Name = "seriesLabel3";
            //
            // commitmentLabel
            //
            resources.ApplyResources(this.commitmentLabel, "commitmentLabel");
            this.commitmentLabel.Name = "commitmentLabel";
            //
            // markToMarketLabel
            //
            resources.ApplyResources(this.markToMarketLabel, "markToMarketLabel");
            this.markToMarketLabel.Name = "markToMarketLabel";
            //
            // deltaLabel
            //
            resources.ApplyResources(this.deltaLabel, "deltaLabel");
            this.deltaLabel.Name = "deltaLabel";
            //
            // gammaLabel
            //
            resources.ApplyResources(this.gammaLabel, "gammaLabel");
            this.gammaLabel.Name = "gammaLabel";
            //
            // thetaLabel
            //
            resources.ApplyResources(this.thetaLabel, "thetaLabel");
            this.thetaLabel.Name = "thetaLabel";
            //
            // vegaLabel
            //
            resources.ApplyResources(this.vegaLabel, "vegaLabel");
            this.vegaLabel.Name = "vegaLabel";
            //
            // rhoLabel
            //
            resources.ApplyResources(this.rhoLabel, "rhoLabel");
            this.rhoLabel.Name = "rhoLabel";
            //
            // crosshairLabel
            //
            resources.ApplyResources(this.crosshairLabel, "crosshairLabel");
            this.crosshairLabel.Name = "crosshairLabel";
            //
            // positiveLabel
            //
            resources.ApplyResources(this.positiveLabel, "positiveLabel");
            this.positiveLabel.Name = "positiveLabel";
            //
            // negativeLabel
            //
            resources.ApplyResources(this.negativeLabel, "negativeLabel");
            this.negativeLabel.Name = "negativeLabel";
            //
            // generalColorPicker1
            //
            this.generalColorPicker1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.generalColorPicker1, "generalColorPicker1");
            this.generalColorPicker1.Image = (Image)resources.GetObject("generalColorPicker1.Image");
            this.generalColorPicker1.Name = "generalColorPicker1";
            this.generalColorPicker1.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.generalColorPicker1.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // generalColorPicker2
            //
            this.generalColorPicker2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.generalColorPicker2, "generalColorPicker2");
            this.generalColorPicker2.Image = (Image)resources.GetObject("generalColorPicker2.Image");
            this.generalColorPicker2.Name = "generalColorPicker2";
            this.generalColorPicker2.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.generalColorPicker2.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // generalColorPicker3
            //
            this.generalColorPicker3.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.generalColorPicker3, "generalColorPicker3");
            this.generalColorPicker3.Image = (Image)resources.GetObject("generalColorPicker3.Image");
            this.generalColorPicker3.Name = "generalColorPicker3";
            this.generalColorPicker3.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.generalColorPicker3.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // generalColorPicker4
            //
            this.generalColorPicker4.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.generalColorPicker4, "generalColorPicker4");
            this.generalColorPicker4.Image = (Image)resources.GetObject("generalColorPicker4.Image");
            this.generalColorPicker4.Name = "generalColorPicker4";
            this.generalColorPicker4.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.generalColorPicker4.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // crosshairColorPicker
            //
            this.crosshairColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.crosshairColorPicker, "crosshairColorPicker");
            this.crosshairColorPicker.Image = (Image)resources.GetObject("crosshairColorPicker.Image");
            this.crosshairColorPicker.Name = "crosshairColorPicker";
            this.crosshairColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.crosshairColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // generalColorPicker5
            //
            this.generalColorPicker5.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.generalColorPicker5, "generalColorPicker5");
            this.generalColorPicker5.Image = (Image)resources.GetObject("generalColorPicker5.Image");
            this.generalColorPicker5.Name = "generalColorPicker5";
            this.generalColorPicker5.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.generalColorPicker5.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // positiveColorPicker
            //
            this.positiveColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.positiveColorPicker, "positiveColorPicker");
            this.positiveColorPicker.Image = (Image)resources.GetObject("positiveColorPicker.Image");
            this.positiveColorPicker.Name = "positiveColorPicker";
            this.positiveColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.positiveColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // negativeColorPicker
            //
            this.negativeColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.negativeColorPicker, "negativeColorPicker");
            this.negativeColorPicker.Image = (Image)resources.GetObject("negativeColorPicker.Image");
            this.negativeColorPicker.Name = "negativeColorPicker";
            this.negativeColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.negativeColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // seriesColorPicker1
            //
            this.seriesColorPicker1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.seriesColorPicker1, "seriesColorPicker1");
            this.seriesColorPicker1.Image = (Image)resources.GetObject("seriesColorPicker1.Image");
            this.seriesColorPicker1.Name = "seriesColorPicker1";
            this.seriesColorPicker1.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.seriesColorPicker1.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // seriesColorPicker2
            //
            this.seriesColorPicker2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.seriesColorPicker2, "seriesColorPicker2");
            this.seriesColorPicker2.Image = (Image)resources.GetObject("seriesColorPicker2.Image");
            this.seriesColorPicker2.Name = "seriesColorPicker2";
            this.seriesColorPicker2.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.seriesColorPicker2.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // seriesColorPicker3
            //
            this.seriesColorPicker3.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.seriesColorPicker3, "seriesColorPicker3");
            this.seriesColorPicker3.Image = (Image)resources.GetObject("seriesColorPicker3.Image");
            this.seriesColorPicker3.Name = "seriesColorPicker3";
            this.seriesColorPicker3.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.seriesColorPicker3.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // commitmentColorPicker
            //
            this.commitmentColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.commitmentColorPicker, "commitmentColorPicker");
            this.commitmentColorPicker.Image = (Image)resources.GetObject("commitmentColorPicker.Image");
            this.commitmentColorPicker.Name = "commitmentColorPicker";
            this.commitmentColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.commitmentColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // markToMarketColorPicker
            //
            this.markToMarketColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.markToMarketColorPicker, "markToMarketColorPicker");
            this.markToMarketColorPicker.Image = (Image)resources.GetObject("markToMarketColorPicker.Image");
            this.markToMarketColorPicker.Name = "markToMarketColorPicker";
            this.markToMarketColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.markToMarketColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // deltaColorPicker
            //
            this.deltaColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.deltaColorPicker, "deltaColorPicker");
            this.deltaColorPicker.Image = (Image)resources.GetObject("deltaColorPicker.Image");
            this.deltaColorPicker.Name = "deltaColorPicker";
            this.deltaColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.deltaColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // gammaColorPicker
            //
            this.gammaColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.gammaColorPicker, "gammaColorPicker");
            this.gammaColorPicker.Image = (Image)resources.GetObject("gammaColorPicker.Image");
            this.gammaColorPicker.Name = "gammaColorPicker";
            this.gammaColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.gammaColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // thetaColorPicker
            //
            this.thetaColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.thetaColorPicker, "thetaColorPicker");
            this.thetaColorPicker.Image = (Image)resources.GetObject("thetaColorPicker.Image");
            this.thetaColorPicker.Name = "thetaColorPicker";
            this.thetaColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.thetaColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // vegaColorPicker
            //
            this.vegaColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.vegaColorPicker, "vegaColorPicker");
            this.vegaColorPicker.Image = (Image)resources.GetObject("vegaColorPicker.Image");
            this.vegaColorPicker.Name = "vegaColorPicker";
            this.vegaColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.vegaColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // rhoColorPicker
            //
            this.rhoColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.rhoColorPicker, "rhoColorPicker");
            this.rhoColorPicker.Image = (Image)resources.GetObject("rhoColorPicker.Image");
            this.rhoColorPicker.Name = "rhoColorPicker";
            this.rhoColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.rhoColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // panelEx
            //
            this.panelEx.CanvasColor = Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayoutPanel);
            this.panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx, "panelEx");
            this.panelEx.Name = "panelEx";
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            //
            // valueAtRiskLabel
            //
            resources.ApplyResources(this.valueAtRiskLabel, "valueAtRiskLabel");
            this.valueAtRiskLabel.Name = "valueAtRiskLabel";
            //
            // valueAtRiskColorPicker
            //
            this.valueAtRiskColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.valueAtRiskColorPicker, "valueAtRiskColorPicker");
            this.valueAtRiskColorPicker.Image = (Image)resources.GetObject("valueAtRiskColorPicker.Image");
            this.valueAtRiskColorPicker.Name = "valueAtRiskColorPicker";
            this.valueAtRiskColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.valueAtRiskColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // PortfolioSettingsControl3
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.Name = "PortfolioSettingsControl3";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
