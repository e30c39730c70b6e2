/*
 * Hosts five settings panels for one PortfolioData object, each docked to fill its own page of a
 * DevComponents SuperTabControl. The constructor builds the tab layout, styles the tab strip from
 * the StyleManager canvas color, stores the portfolio, and then creates the panels from it.
 * RefreshViews asks every panel that still exists to save its edits. Dispose releases the panels
 * and drops the portfolio, after which RefreshViews does nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Portfolio;
using DevComponents.DotNetBar;

	namespace PortfolioCharts
	{
	    internal sealed class PortfolioSimulationView: UserControl
	    {
		        /// <summary>
		        /// Shown on tabPage1, the page of the Summary tab item.
		        /// </summary>
		        private PortfolioSettingsPanel3 _scenario;
		        protected galdaLio.Portfolio.PortfolioData Portfolio;
		        /// <summary>
		        /// Built from the strategy exposure settings and shown on tabPage5, the Strategies
		        /// tab's page.
		        /// </summary>
		        private ExposureSettingsView SummaryPanel;
		        /// <summary>
		        /// Built from the underlying exposure settings and shown on tabPage4, which belongs
		        /// to the BalanceSheet tab item.
		        /// </summary>
		        private ExposureSettingsView PositionPanel;
		        /// <summary>
		        /// Shown on tabPage3, the Projection tab's page.
		        /// </summary>
		        private PortfolioSettingsPanel4 OutputPanel;
		        /// <summary>
		        /// Shown on tabPage2, the SimulationLegs tab's page.
		        /// </summary>
		        private PortfolioColorSettingsControl2 BalanceSheetPanel;
		
		        public PortfolioSimulationView(galdaLio.Portfolio.PortfolioData m)
		            : base()
		        {
		
		            //This call is required by the Component Designer.
		            InitializeComponent();
		
		            //Add any initialization after the InitializeComponent() call
		
		            this.tabSimulationSummary.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
		
		            // Picks the control-box image from one of two sources, depending on whether
		            // SuspendedContextPair.GetColorLuminance returns more than 127 for the canvas
		            // color.
		            this.tabSimulationSummary.TabStripColor.ControlBoxDefault.Image = SuspendedContextPair.GetColorLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor, '\u0181', 460) > 127
		                ? HedgeSettingsForm.GetDefaultColor(738, 750)
		                : ChartPartControl3.ResolveColor('\u035E', '\u0367');
		
		            this.tabSimulationSummary.SelectedTabIndex = 0;
		
		            // Must be set before the panels below are built, because each one is created
		            // from Portfolio or from its ChartsViewSettings; a null m makes the
		            // ChartsViewSettings access throw.
		            Portfolio = m;
		
		            _scenario = new PortfolioSettingsPanel3(Portfolio);
		            
		            _scenario.Dock = DockStyle.Fill;
		
		            this.tabPage1.Controls.Add(_scenario);
		
		
		                this.SummaryPanel = new ExposureSettingsView(Portfolio.ChartsViewSettings.ExposureByStrategy);
		
		
		                this.SummaryPanel.Dock = DockStyle.Fill;
		
		                this.tabPage5.Controls.Add(this.SummaryPanel);
		
		            
		            
		                this.PositionPanel = new ExposureSettingsView(Portfolio.ChartsViewSettings.ExposureByUnderlying);
		
		
		                this.PositionPanel.Dock = DockStyle.Fill;
		
		                this.tabPage4.Controls.Add(this.PositionPanel);
		            
		            
		                this.OutputPanel = new PortfolioSettingsPanel4(Portfolio);
		
		
		                this.OutputPanel.Dock = DockStyle.Fill;
		
		                this.tabPage3.Controls.Add(this.OutputPanel);
		            
		            
		                this.BalanceSheetPanel = new PortfolioColorSettingsControl2(Portfolio);
		
		
		                this.BalanceSheetPanel.Dock = DockStyle.Fill;
		
		                this.tabPage2.Controls.Add(this.BalanceSheetPanel);
		            
		        }


                
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                [Browsable(false)]
                public galdaLio.Portfolio.PortfolioData CurrentPortfolio { get { return Portfolio; }}

                /// <summary>
                /// Saves rather than redraws: each panel writes its current control values back
                /// through its own save method. The null checks matter because Dispose clears these
                /// fields, so a call after disposal does nothing.
                /// </summary>
                public void RefreshViews()
                {
                    if (this._scenario != null)
                    {
                        this._scenario.SaveLegendColors();
                    }
                    if (this.SummaryPanel != null)
                    {
                        this.SummaryPanel.SaveSettings();
                    }
                    if (this.PositionPanel != null)
                    {
                        this.PositionPanel.SaveSettings();
                    }
                    if (this.OutputPanel != null)
                    {
                        this.OutputPanel.SaveColors();
                    }
                    if (this.BalanceSheetPanel != null)
                    {
                        this.BalanceSheetPanel.SaveSettingsFromControls();
                    }
                }

                /// <summary>
                /// Only when m is true are the panels and components released; each field is set to
                /// null so that later RefreshViews calls skip it.
                /// </summary>
                protected override void Dispose(bool m)
                {
                    if (m)
                    {
                        if (this._scenario != null)
                        {
                            this._scenario.Dispose();
                            this._scenario = null;
                        }
                        if (this.SummaryPanel != null)
                        {
                            this.SummaryPanel.Dispose();
                            this.SummaryPanel = null;
                        }
                        if (this.PositionPanel != null)
                        {
                            this.PositionPanel.Dispose();
                            this.PositionPanel = null;
                        }
                        if (this.OutputPanel != null)
                        {
                            this.OutputPanel.Dispose();
                            this.OutputPanel = null;
                        }
                        if (this.BalanceSheetPanel != null)
                        {
                            this.BalanceSheetPanel.Dispose();
                            this.BalanceSheetPanel = null;
                        }
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
		
		                // Clears only the reference; the PortfolioData object itself is not
		                // disposed here.
		                Portfolio = null;
                    }
		
		            base.Dispose(m);
		        }

                /// <summary>
                /// BeginInit and SuspendLayout at the start pair with EndInit and ResumeLayout at
                /// the end, so settings are applied in one pass. ApplyResources loads sizes and
                /// texts from the resource file. The Tabs order (Summary, Strategies, BalanceSheet,
                /// Projection, SimulationLegs) sets the order of the strip, whatever the page
                /// numbers.
                /// </summary>
                private void InitializeComponent()
                {
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioSimulationView));
                    this.tabSimulationSummary = new SuperTabControl();
                    this.tabPage1 = new SuperTabControlPanel();
                    this.tabSummary = new SuperTabItem();
                    this.tabPage2 = new SuperTabControlPanel();
                    this.tabSimulationLegs = new SuperTabItem();
                    this.tabPage3 = new SuperTabControlPanel();
                    this.tabProjection = new SuperTabItem();
                    this.tabPage4 = new SuperTabControlPanel();
                    this.tabBalanceSheet = new SuperTabItem();
                    this.tabPage5 = new SuperTabControlPanel();
                    this.tabStrategies = new SuperTabItem();
                    this.superTabControlPanel1 = new PanelEx();
                    ((System.ComponentModel.ISupportInitialize)(this.tabSimulationSummary)).BeginInit();
                    this.tabSimulationSummary.SuspendLayout();
                    this.superTabControlPanel1.SuspendLayout();
                    this.SuspendLayout();
                    // 
                    // tabSimulationSummary
                    // 
                    this.tabSimulationSummary.ControlBox.CloseBox.Name = "";
                    this.tabSimulationSummary.ControlBox.MenuBox.Name = "";
                    this.tabSimulationSummary.ControlBox.Name = "";
                    this.tabSimulationSummary.ControlBox.SubItems.AddRange(new BaseItem[] {
            this.tabSimulationSummary.ControlBox.MenuBox,
            this.tabSimulationSummary.ControlBox.CloseBox});
                    this.tabSimulationSummary.Controls.Add(this.tabPage1);
                    this.tabSimulationSummary.Controls.Add(this.tabPage2);
                    this.tabSimulationSummary.Controls.Add(this.tabPage3);
                    this.tabSimulationSummary.Controls.Add(this.tabPage4);
                    this.tabSimulationSummary.Controls.Add(this.tabPage5);
                    resources.ApplyResources(this.tabSimulationSummary, "tabSimulationSummary");
                    this.tabSimulationSummary.Name = "tabSimulationSummary";
                    this.tabSimulationSummary.ReorderTabsEnabled = true;
                    this.tabSimulationSummary.SelectedTabIndex = 0;
                    this.tabSimulationSummary.Tabs.AddRange(new BaseItem[] {
            this.tabSummary,
            this.tabStrategies,
            this.tabBalanceSheet,
            this.tabProjection,
            this.tabSimulationLegs});
                    this.tabSimulationSummary.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
                    // 
                    // tabPage1
                    // 
                    resources.ApplyResources(this.tabPage1, "tabPage1");
                    this.tabPage1.Name = "tabPage1";
                    this.tabPage1.TabItem = this.tabSummary;
                    // 
                    // tabSummary
                    // 
                    this.tabSummary.AttachedControl = this.tabPage1;
                    this.tabSummary.GlobalItem = false;
                    this.tabSummary.Name = "tabSummary";
                    this.tabSummary.PredefinedColor = eTabItemColor.Green;
                    resources.ApplyResources(this.tabSummary, "tabSummary");
                    // 
                    // tabPage2
                    // 
                    resources.ApplyResources(this.tabPage2, "tabPage2");
                    this.tabPage2.Name = "tabPage2";
                    this.tabPage2.TabItem = this.tabSimulationLegs;
                    // 
                    // tabSimulationLegs
                    // 
                    this.tabSimulationLegs.AttachedControl = this.tabPage2;
                    this.tabSimulationLegs.GlobalItem = false;
                    this.tabSimulationLegs.Name = "tabSimulationLegs";
                    this.tabSimulationLegs.PredefinedColor = eTabItemColor.Brown;
                    resources.ApplyResources(this.tabSimulationLegs, "tabSimulationLegs");
                    // 
                    // tabPage3
                    // 
                    resources.ApplyResources(this.tabPage3, "tabPage3");
                    this.tabPage3.Name = "tabPage3";
                    this.tabPage3.TabItem = this.tabProjection;
                    // 
                    // tabProjection
                    // 
                    this.tabProjection.AttachedControl = this.tabPage3;
                    this.tabProjection.GlobalItem = false;
                    this.tabProjection.Name = "tabProjection";
                    this.tabProjection.PredefinedColor = eTabItemColor.Magenta;
                    resources.ApplyResources(this.tabProjection, "tabProjection");
                    // 
                    // tabPage4
                    // 
                    resources.ApplyResources(this.tabPage4, "tabPage4");
                    this.tabPage4.Name = "tabPage4";
                    this.tabPage4.TabItem = this.tabBalanceSheet;
                    // 
                    // tabBalanceSheet
                    // 
                    this.tabBalanceSheet.AttachedControl = this.tabPage4;
                    this.tabBalanceSheet.GlobalItem = false;
                    this.tabBalanceSheet.Name = "tabBalanceSheet";
                    this.tabBalanceSheet.PredefinedColor = eTabItemColor.DeepPurple;
                    resources.ApplyResources(this.tabBalanceSheet, "tabBalanceSheet");
                    // 
                    // tabPage5
                    // 
                    resources.ApplyResources(this.tabPage5, "tabPage5");
                    this.tabPage5.Name = "tabPage5";
                    this.tabPage5.TabItem = this.tabStrategies;
                    // 
                    // tabStrategies
                    // 
                    this.tabStrategies.AttachedControl = this.tabPage5;
                    this.tabStrategies.GlobalItem = false;
                    this.tabStrategies.Name = "tabStrategies";
                    this.tabStrategies.PredefinedColor = eTabItemColor.Pink;
                    resources.ApplyResources(this.tabStrategies, "tabStrategies");
                    // 
                    // superTabControlPanel1
                    // 
                    this.superTabControlPanel1.CanvasColor = Color.Empty;
                    this.superTabControlPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
                    this.superTabControlPanel1.Controls.Add(this.tabSimulationSummary);
                    this.superTabControlPanel1.DisabledBackColor = Color.Empty;
                    resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
                    this.superTabControlPanel1.Name = "superTabControlPanel1";
                    this.superTabControlPanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
                    this.superTabControlPanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                    this.superTabControlPanel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
                    this.superTabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                    this.superTabControlPanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                    this.superTabControlPanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                    this.superTabControlPanel1.Style.GradientAngle = 90;
                    // 
                    // PortfolioSimulationView
                    // 
                    resources.ApplyResources(this, "$this");
                    this.AutoScaleMode = AutoScaleMode.Font;
                    this.Controls.Add(this.superTabControlPanel1);
                    this.Name = "ctlSimulationSummary";
                    ((System.ComponentModel.ISupportInitialize)(this.tabSimulationSummary)).EndInit();
                    this.tabSimulationSummary.ResumeLayout(false);
                    this.superTabControlPanel1.ResumeLayout(false);
                    this.ResumeLayout(false);

                }

                /// <summary>
                /// Each SuperTabItem below is linked to the SuperTabControlPanel it shows, through
                /// AttachedControl on the item and TabItem on the panel.
                /// </summary>
                private IContainer components;
                private SuperTabControl tabSimulationSummary;
                private SuperTabControlPanel tabPage1;
                private SuperTabItem tabSummary;
                private SuperTabControlPanel tabPage2;
                private SuperTabItem tabSimulationLegs;
                private SuperTabControlPanel tabPage3;
                private SuperTabItem tabProjection;
                private SuperTabControlPanel tabPage4;
                private SuperTabItem tabBalanceSheet;
                private SuperTabControlPanel tabPage5;
                private SuperTabItem tabStrategies;
                private DevComponents.DotNetBar.PanelEx superTabControlPanel1;
	    }
	}
