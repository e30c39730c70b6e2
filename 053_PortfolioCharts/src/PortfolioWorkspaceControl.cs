/*
 * Hosts six portfolio chart views in a DotNetBar tab control, one view per tab, and keeps them in
 * step with a single portfolio. Assigning Portfolio gives the same data object to every view and
 * then restyles them all through BuildLayout. Redraws from the base part control, tab switches and
 * image saves reach only the view on the selected tab, which is chosen by its tab index. Resizing
 * and full redraws raise the inherited m_autoSize flag, and INT_AutoSize clears it. Most of the
 * static helpers below wrap a single property access or call on the object passed in, and only two
 * of them use their key arguments.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioWorkspaceControl : AbstractPartControl
    {
        /// <summary>
        /// Backing store for Portfolio. The setter compares against it by reference to decide
        /// whether the child views need to be updated.
        /// </summary>
        protected PortfolioData CurrentPortfolio;

        private IContainer components = null;
        /// <summary>
        /// Holds one panel per chart view. The order of its Tabs collection, not the order of its
        /// Controls collection, sets the index values that the redraw and save switches test.
        /// </summary>
        private SuperTabControl tabControl;

        /// <summary>
        /// Each chart view comes as a triple: the view itself, the panel that docks it, and the tab
        /// item linked to that panel.
        /// </summary>
        private ChartPartControl chartPartControl;
        private SuperTabControlPanel chartPartPanel;
        private SuperTabItem chartPartTab;

        private PortfolioChartPart portfolioChartPart;
        private SuperTabControlPanel portfolioChartPartPanel;
        private SuperTabItem portfolioChartPartTab;

        private CashFlowChartControl cashFlowChart;
        private SuperTabControlPanel cashFlowPanel;
        private SuperTabItem cashFlowTab;

        private PortfolioChartControl2 portfolioChart2;
        private SuperTabControlPanel portfolioChart2Panel;
        private SuperTabItem portfolioChart2Tab;

        private ExposureChartControl exposureChart;
        private SuperTabControlPanel exposurePanel;
        private SuperTabItem exposureTab;

        private ChartPanel chartPanel;
        private SuperTabControlPanel chartPanelContainer;
        private SuperTabItem chartPanelTab;

        /// <summary>
        /// Hidden from the property grid and never serialized, so the designer does not write a
        /// portfolio assignment into InitializeComponent.
        /// </summary>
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
                // Assigning the same instance again returns early, so the six views are not
                // reassigned and restyled for no reason. Assigning null passes null to every view,
                // then BuildLayout still runs.
                if (ReferenceEquals(value, CurrentPortfolio))
                {
                    return;
                }
                CurrentPortfolio = value;
                chartPartControl.Portfolio = value;
                portfolioChartPart.Portfolio = value;
                cashFlowChart.Portfolio = value;
                chartPanel.Portfolio = value;
                portfolioChart2.Portfolio = value;
                exposureChart.Portfolio = value;
                // Runs after every view has the new portfolio, so the styling each view applies
                // can take that data into account.
                BuildLayout();
            }
        }

        /// <summary>
        /// The getter always returns null and the setter discards the value, so setting a strategy
        /// on this workspace changes nothing here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public PortfolioWorkspaceControl()
        {
            InitializeComponent();
            // Builds the tab strip background gradient from a table taken from tabControl. It then
            // fills that table with a single colour taken from the metro colour parameters.
            SuperTabLinearGradientColorTable background = ctlViewHistoryMesh.GetBackgroundGradientTable<SuperTabColorTable>(HedgeSummaryPanel.GetTabStripColor<SuperTabControl>(tabControl, 649, 713), 314, 378);
            Color[] colors = new Color[1];
            MetroColorGeneratorParameters parameters = SecurityAdjuster.ResolveColorParameters('8', '\r');
            colors[0] = CashFlowSettingsPanel.GetCanvasColor(ref parameters, 91, '^');
            ctlSimulationSummary.SetGradientColors<SuperTabLinearGradientColorTable>(background, colors, 336, 'Č');
            SuperTabControlBoxStateColorTable controlBox = PortfolioHistoryForm.GetControlBoxDefault<SuperTabColorTable>(HedgeSummaryPanel.GetTabStripColor<SuperTabControl>(tabControl, 72, 8), 301, 262);
            parameters = StyleManager.MetroColorGeneratorParameters;
            // Chooses the control box glyph colour from the brightness of the current metro
            // canvas. A luminance above 127 gives black and anything else gives white. For
            // example, a luminance of 200 gives black and 60 gives white, so the glyph stays
            // readable on light and dark themes.
            controlBox.Image = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? Color.Black : Color.White;
            tabControl.SelectedTabIndex = 0;
            // Subscribed after InitializeComponent has built the child controls, so every later
            // resize raises m_autoSize.
            Resize += new EventHandler(HandleResize);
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
                // Drops the reference to the portfolio only when disposing is true. The child
                // views are not cleared here and are disposed through the control tree by
                // base.Dispose.
                CurrentPortfolio = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears the inherited flag that HandleResize and INT_FullRedraw set. How the base class
        /// uses it is not part of this class.
        /// </summary>
        protected override void INT_AutoSize()
        {
            m_autoSize = false;
        }

        /// <summary>
        /// Redraws only the visible view. The case numbers follow the order in which
        /// InitializeComponent adds the tabs, from chartPartTab at 0 to chartPanelTab at 5. Any
        /// other index matches no case and draws nothing. Hidden views are brought up to date when
        /// their tab is selected, because that triggers a full redraw.
        /// </summary>
        protected override void INT_Redraw()
        {
            switch (tabControl.SelectedTabIndex)
            {
                case 0:
                    PortfolioDashboard.RedrawPart<AbstractPartControl>(chartPartControl, 725, 743);
                    break;
                case 1:
                    PortfolioDashboard.RedrawPart<AbstractPartControl>(portfolioChartPart, 77, 127);
                    break;
                case 2:
                    PortfolioDashboard.RedrawPart<AbstractPartControl>(cashFlowChart, 640, 690);
                    break;
                case 3:
                    PortfolioDashboard.RedrawPart<AbstractPartControl>(portfolioChart2, 321, 371);
                    break;
                case 4:
                    exposureChart.FastRedraw();
                    break;
                case 5:
                    chartPanel.FastRedraw();
                    break;
            }
        }

        /// <summary>
        /// Works like INT_Redraw but asks for a full redraw of the selected view, then raises
        /// m_autoSize even when no case matched.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            switch (tabControl.SelectedTabIndex)
            {
                case 0:
                    PortfolioChartPart.RequestFullRedraw<AbstractPartControl>(chartPartControl, 'ȓ', 568);
                    break;
                case 1:
                    PortfolioChartPart.RequestFullRedraw<AbstractPartControl>(portfolioChartPart, 'ə', 626);
                    break;
                case 2:
                    PortfolioChartPart.RequestFullRedraw<AbstractPartControl>(cashFlowChart, 'Þ', 245);
                    break;
                case 3:
                    PortfolioChartPart.RequestFullRedraw<AbstractPartControl>(portfolioChart2, 'é', 194);
                    break;
                case 4:
                    exposureChart.FullRedraw();
                    break;
                case 5:
                    chartPanel.FullRedraw();
                    break;
            }
            m_autoSize = true;
        }

        /// <summary>
        /// Switching tabs forces a full redraw, so the newly shown view does not display content
        /// left over from an earlier portfolio or size.
        /// </summary>
        private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            INT_FullRedraw();
        }

        /// <summary>
        /// Public so callers can restyle after changing settings without changing the portfolio.
        /// Each view is null-checked, although the constructor always creates all six before this
        /// can be reached.
        /// </summary>
        public void BuildLayout()
        {
            if (chartPartControl != null)
            {
                chartPartControl.ApplyChartStyling();
            }
            if (portfolioChartPart != null)
            {
                portfolioChartPart.ApplyViewSettings();
            }
            if (cashFlowChart != null)
            {
                cashFlowChart.ApplyCashFlowStyles();
            }
            if (portfolioChart2 != null)
            {
                portfolioChart2.ApplyExposureChartStyle();
            }
            if (exposureChart != null)
            {
                exposureChart.UpdateChartFromSettings();
            }
            if (chartPanel != null)
            {
                chartPanel.UpdateChartSettings();
            }
        }

        /// <summary>
        /// Despite its name, this only saves or exports the image of the chart on the selected tab.
        /// The indexes follow the same mapping as INT_Redraw, and an unmatched index does nothing.
        /// </summary>
        public void RefreshAll()
        {
            switch (tabControl.SelectedTabIndex)
            {
                case 0:
                    chartPartControl.SaveChartImage();
                    break;
                case 1:
                    portfolioChartPart.SaveChartImage();
                    break;
                case 2:
                    cashFlowChart.SaveChartImage();
                    break;
                case 3:
                    portfolioChart2.SaveChartImage();
                    break;
                case 4:
                    exposureChart.SaveChartImage();
                    break;
                case 5:
                    chartPanel.ExportChartImage();
                    break;
            }
        }

        /// <summary>
        /// Layout is suspended on the tab control, all six panels and this control until every
        /// property is set, then resumed in the same set. Each tab and its panel are linked both
        /// ways, through AttachedControl and TabItem. Panels sit at y = 25 under the tab strip, so
        /// their height is 553 - 25 = 528.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new SuperTabControl();
            this.cashFlowPanel = new SuperTabControlPanel();
            this.cashFlowChart = new CashFlowChartControl();
            this.cashFlowTab = new SuperTabItem();
            this.exposurePanel = new SuperTabControlPanel();
            this.exposureChart = new ExposureChartControl();
            this.exposureTab = new SuperTabItem();
            this.portfolioChart2Panel = new SuperTabControlPanel();
            this.portfolioChart2 = new PortfolioChartControl2();
            this.portfolioChart2Tab = new SuperTabItem();
            this.chartPanelContainer = new SuperTabControlPanel();
            this.chartPanel = new ChartPanel();
            this.chartPanelTab = new SuperTabItem();
            this.chartPartTab = new SuperTabItem();
            this.chartPartPanel = new SuperTabControlPanel();
            this.portfolioChartPartTab = new SuperTabItem();
            this.portfolioChartPartPanel = new SuperTabControlPanel();
            this.chartPartControl = new ChartPartControl();
            this.portfolioChartPart = new PortfolioChartPart();
            ((ISupportInitialize)this.tabControl).BeginInit();
            this.tabControl.SuspendLayout();
            this.cashFlowPanel.SuspendLayout();
            this.exposurePanel.SuspendLayout();
            this.portfolioChart2Panel.SuspendLayout();
            this.chartPanelContainer.SuspendLayout();
            this.chartPartPanel.SuspendLayout();
            this.portfolioChartPartPanel.SuspendLayout();
            this.SuspendLayout();

            this.tabControl.BackColor = CashFlowSettingsPanel.MakeColor('̨', '͗');
            this.tabControl.ControlBox.CloseBox.Name = "";
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new BaseItem[] {
                this.tabControl.ControlBox.MenuBox,
                this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.portfolioChartPartPanel);
            this.tabControl.Controls.Add(this.chartPartPanel);
            this.tabControl.Controls.Add(this.chartPanelContainer);
            this.tabControl.Controls.Add(this.exposurePanel);
            this.tabControl.Controls.Add(this.portfolioChart2Panel);
            this.tabControl.Controls.Add(this.cashFlowPanel);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.ForeColor = GridFontHelper.GetTextColor(198, 'ú');
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabFont = new Font("", 9f, FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Size = new Size(1062, 553);
            this.tabControl.TabFont = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tabControl.TabIndex = 1;
            this.tabControl.Tabs.AddRange(new BaseItem[] {
                this.chartPartTab,
                this.portfolioChartPartTab,
                this.cashFlowTab,
                this.portfolioChart2Tab,
                this.exposureTab,
                this.chartPanelTab});
            this.tabControl.TabStyle = (eSuperTabStyle)3;
            this.tabControl.Text = "";
            this.tabControl.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(this.OnSelectedTabChanged);

            this.cashFlowPanel.Controls.Add(this.cashFlowChart);
            this.cashFlowPanel.Dock = DockStyle.Fill;
            this.cashFlowPanel.Location = new Point(0, 25);
            this.cashFlowPanel.Name = "";
            this.cashFlowPanel.Size = new Size(1062, 528);
            this.cashFlowPanel.TabIndex = 1;
            this.cashFlowPanel.TabItem = this.cashFlowTab;

            this.cashFlowChart.Dock = DockStyle.Fill;
            this.cashFlowChart.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cashFlowChart.Location = new Point(0, 0);
            this.cashFlowChart.Name = "";
            this.cashFlowChart.Size = new Size(1062, 528);
            this.cashFlowChart.TabIndex = 0;

            this.cashFlowTab.AttachedControl = this.cashFlowPanel;
            this.cashFlowTab.GlobalItem = false;
            this.cashFlowTab.Name = "";
            this.cashFlowTab.PredefinedColor = (eTabItemColor)18;
            this.cashFlowTab.Text = "";

            this.exposurePanel.Controls.Add(this.exposureChart);
            this.exposurePanel.Dock = DockStyle.Fill;
            this.exposurePanel.Location = new Point(0, 25);
            this.exposurePanel.Name = "";
            this.exposurePanel.Size = new Size(1062, 528);
            this.exposurePanel.TabIndex = 0;
            this.exposurePanel.TabItem = this.exposureTab;

            this.exposureChart.Dock = DockStyle.Fill;
            this.exposureChart.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.exposureChart.Location = new Point(0, 0);
            this.exposureChart.Name = "";
            this.exposureChart.Size = new Size(1062, 528);
            this.exposureChart.TabIndex = 0;

            this.exposureTab.AttachedControl = this.exposurePanel;
            this.exposureTab.GlobalItem = false;
            this.exposureTab.Name = "";
            this.exposureTab.PredefinedColor = (eTabItemColor)20;
            this.exposureTab.Text = "";

            this.portfolioChart2Panel.Controls.Add(this.portfolioChart2);
            this.portfolioChart2Panel.Dock = DockStyle.Fill;
            this.portfolioChart2Panel.Location = new Point(0, 25);
            this.portfolioChart2Panel.Name = "";
            this.portfolioChart2Panel.Size = new Size(1062, 528);
            this.portfolioChart2Panel.TabIndex = 0;
            this.portfolioChart2Panel.TabItem = this.portfolioChart2Tab;

            this.portfolioChart2.Dock = DockStyle.Fill;
            this.portfolioChart2.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.portfolioChart2.Location = new Point(0, 0);
            this.portfolioChart2.Name = "";
            this.portfolioChart2.Size = new Size(1062, 528);
            this.portfolioChart2.TabIndex = 0;

            this.portfolioChart2Tab.AttachedControl = this.portfolioChart2Panel;
            this.portfolioChart2Tab.GlobalItem = false;
            this.portfolioChart2Tab.Name = "";
            this.portfolioChart2Tab.PredefinedColor = (eTabItemColor)19;
            this.portfolioChart2Tab.Text = "";

            this.chartPanelContainer.Controls.Add(this.chartPanel);
            this.chartPanelContainer.Dock = DockStyle.Fill;
            this.chartPanelContainer.Location = new Point(0, 25);
            this.chartPanelContainer.Name = "";
            this.chartPanelContainer.Size = new Size(1062, 528);
            this.chartPanelContainer.TabIndex = 0;
            this.chartPanelContainer.TabItem = this.chartPanelTab;

            this.chartPanel.Dock = DockStyle.Fill;
            this.chartPanel.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chartPanel.Location = new Point(0, 0);
            this.chartPanel.Name = "";
            this.chartPanel.Size = new Size(1062, 528);
            this.chartPanel.TabIndex = 0;

            this.chartPanelTab.AttachedControl = this.chartPanelContainer;
            this.chartPanelTab.GlobalItem = false;
            this.chartPanelTab.Name = "";
            this.chartPanelTab.PredefinedColor = (eTabItemColor)21;
            this.chartPanelTab.Text = "";

            this.chartPartTab.AttachedControl = this.chartPartPanel;
            this.chartPartTab.GlobalItem = false;
            this.chartPartTab.Name = "";
            this.chartPartTab.PredefinedColor = (eTabItemColor)16;
            this.chartPartTab.Text = "";

            this.chartPartPanel.Controls.Add(this.chartPartControl);
            this.chartPartPanel.Dock = DockStyle.Fill;
            this.chartPartPanel.Location = new Point(0, 25);
            this.chartPartPanel.Name = "";
            this.chartPartPanel.Size = new Size(1062, 528);
            this.chartPartPanel.TabIndex = 0;
            this.chartPartPanel.TabItem = this.chartPartTab;

            this.portfolioChartPartTab.AttachedControl = this.portfolioChartPartPanel;
            this.portfolioChartPartTab.GlobalItem = false;
            this.portfolioChartPartTab.Name = "";
            this.portfolioChartPartTab.PredefinedColor = (eTabItemColor)17;
            this.portfolioChartPartTab.Text = "";

            this.portfolioChartPartPanel.Controls.Add(this.portfolioChartPart);
            this.portfolioChartPartPanel.Dock = DockStyle.Fill;
            this.portfolioChartPartPanel.Location = new Point(0, 25);
            this.portfolioChartPartPanel.Name = "";
            this.portfolioChartPartPanel.Size = new Size(1062, 528);
            this.portfolioChartPartPanel.TabIndex = 0;
            this.portfolioChartPartPanel.TabItem = this.portfolioChartPartTab;

            this.chartPartControl.Dock = DockStyle.Fill;
            this.chartPartControl.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chartPartControl.Location = new Point(0, 0);
            this.chartPartControl.Name = "";
            this.chartPartControl.Size = new Size(1062, 528);
            this.chartPartControl.TabIndex = 0;

            this.portfolioChartPart.Dock = DockStyle.Fill;
            this.portfolioChartPart.Font = new Font("", 9f);
            this.portfolioChartPart.Location = new Point(0, 0);
            this.portfolioChartPart.Name = "";
            this.portfolioChartPart.Size = new Size(1062, 528);
            this.portfolioChartPart.TabIndex = 0;

            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "";
            this.Size = new Size(1062, 553);
            ((ISupportInitialize)this.tabControl).EndInit();
            this.tabControl.ResumeLayout(false);
            this.cashFlowPanel.ResumeLayout(false);
            this.exposurePanel.ResumeLayout(false);
            this.portfolioChart2Panel.ResumeLayout(false);
            this.chartPanelContainer.ResumeLayout(false);
            this.chartPartPanel.ResumeLayout(false);
            this.portfolioChartPartPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void HandleResize(object sender, EventArgs e)
        {
            m_autoSize = true;
        }

        /// <summary>
        /// The key arguments of this wrapper and most of the ones below have no effect on the
        /// result. Only ChooseColor and SetBackgroundColors read them.
        /// </summary>
        internal static void SetWhatIf<T0>(T0 settings, bool value, int key1, short key2) where T0 : StrategySettings
        {
            settings.WHATIF = value;
        }

        internal static void SetMonteCarloDays<T0>(T0 data, int days, short key1, short key2) where T0 : PortfolioData
        {
            data.MontecarloAnalysisDays = days;
        }

        /// <summary>
        /// Casts format through object to string. A non-string argument throws
        /// InvalidCastException, and a null one gives DateTime's default general format.
        /// </summary>
        internal static string FormatDate<T0>(ref DateTime date, T0 format, char key1, short key2) where T0 : class
        {
            return date.ToString((string)(object)format);
        }

        /// <summary>
        /// Picks a colour from (key1 XOR key2) minus 7. For example, key1 = 5 and key2 = 2 give 7
        /// XOR... rather 5 XOR 2 = 7, so the switch value is 0 and the result is Red. Values 1 and
        /// 2 give PaleGreen and Control, and anything else gives the empty default Color.
        /// </summary>
        internal static Color ChooseColor(short key1, short key2)
        {
            switch ((key1 ^ key2) - 7)
            {
                case 0:
                    return Color.Red;
                case 1:
                    return Color.PaleGreen;
                case 2:
                    return SystemColors.Control;
                default:
                    return default(Color);
            }
        }

        internal static System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetDataPoints<T0>(T0 series, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            return series.Points;
        }

        internal static void SetBorderWidth<T0>(T0 properties, int width, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            properties.BorderWidth = width;
        }

        internal static Graphics GetGraphics<T0>(T0 e, int key1, int key2) where T0 : System.Drawing.Printing.PrintPageEventArgs
        {
            return e.Graphics;
        }

        internal static void SetPalette<T0>(T0 chart, System.Windows.Forms.DataVisualization.Charting.ChartColorPalette palette, char key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            chart.Palette = palette;
        }

        internal static void SetMarkerStyle<T0>(T0 properties, System.Windows.Forms.DataVisualization.Charting.MarkerStyle style, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            properties.MarkerStyle = style;
        }

        internal static void SetItemSize<T0>(T0 item, Size size, int key1, char key2) where T0 : ToolStripItem
        {
            item.Size = size;
        }

        /// <summary>
        /// The handler is cast to FormClosingEventHandler, so a non-delegate argument throws
        /// InvalidCastException before anything is subscribed.
        /// </summary>
        internal static void AddFormClosing<T0, T1>(T1 form, T0 handler, char key1, int key2) where T0 : class where T1 : Form
        {
            form.FormClosing += (FormClosingEventHandler)(object)handler;
        }

        internal static int GetSliderMinimum<T0>(T0 slider, int key1, int key2) where T0 : DevComponents.DotNetBar.Controls.Slider
        {
            return slider.Minimum;
        }

        internal static void SetSingleTrend<T0>(T0 parameters, double trend, char key1, int key2) where T0 : PortfolioSimulationParameters
        {
            parameters.SingleTrend = trend;
        }

        internal static void SetHeaderIndent<T0>(T0 wizard, int indent, char key1, char key2) where T0 : Wizard
        {
            wizard.HeaderDescriptionIndent = indent;
        }

        /// <summary>
        /// Like FormatDate, the name must actually be a string or null, or the cast throws.
        /// </summary>
        internal static void SetItemName<T0, T1>(T0 data, T1 name, int key1, short key2) where T0 : galdaLio.BloombergImport.DbBloombergRatesData where T1 : class
        {
            data.Name = (string)(object)name;
        }

        internal static void SetSelectionGranularity<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity granularity, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.SelectionGranularity = granularity;
        }

        internal static void ReportProgress<T0, T1>(T0 progress, int value, int maximum, T1 message, short key1, char key2) where T0 : beeUI.frmProgress where T1 : class
        {
            progress.NotifyProgress(value, maximum, (string)(object)message);
        }

        /// <summary>
        /// (key1 XOR key2) minus 78 selects the target. For example, key1 = (char)79 and key2 = 0
        /// give 1, which sets BackgroundBottomColor. A result of 0 sets the top colour, and any
        /// other value leaves the settings unchanged.
        /// </summary>
        internal static void SetBackgroundColors<T0>(T0 settings, Color color, char key1, int key2) where T0 : PortfolioViewCashFlowSettings
        {
            switch ((key1 ^ key2) - 78)
            {
                case 0:
                    settings.BackgroundTopColor = color;
                    break;
                case 1:
                    settings.BackgroundBottomColor = color;
                    break;
            }
        }

        internal static Color GetCommitmentColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewCommitmentSettings
        {
            return settings.BackgroundTopColor;
        }

        internal static void SetFxStrategy<T0>(T0 context, bool value, char key1, int key2) where T0 : StrategyContext
        {
            context.IsFXStrategy = value;
        }

        internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 input, char key1, short key2) where T0 : DevComponents.Editors.NumericInputBase
        {
            return input.ButtonCalculator;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridTitle GetGridTitle<T0>(T0 panel, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.Title;
        }

        internal static System.Collections.IEnumerable GetSelectedRows<T0>(T0 panel, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            // The as cast yields null instead of throwing when SelectedRows is not enumerable, so
            // callers must check for null.
            return panel.SelectedRows as System.Collections.IEnumerable;
        }

        internal static Size GetLegendSymbolSize<T0>(T0 cell, char key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendCell
        {
            return cell.SeriesSymbolSize;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetActiveCell<T0>(T0 e, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellActivatedEventArgs
        {
            // Returns null when the newly active cell is null or is not a GridCell.
            return e.NewActiveCell as DevComponents.DotNetBar.SuperGrid.GridCell;
        }

        internal static bool AreSameAssembly<T0, T1>(T1 first, T0 second, char key1, short key2) where T0 : System.Reflection.Assembly where T1 : System.Reflection.Assembly
        {
            return first != second;
        }

        internal static DateTime GetAnalysisDate<T0>(T0 context, int key1, char key2) where T0 : StrategyContext
        {
            return context.GetPreferredAnalysisDate();
        }

        /// <summary>
        /// Groups a container, a tab control, a panel and a tab item in plain fields. They stay
        /// null until a caller assigns them, because the constructor sets nothing.
        /// </summary>
        internal sealed class ViewContainer
        {
            internal IContainer Container;
            internal SuperTabControl TabControl;
            internal SuperTabControlPanel StrategiesPanel;
            internal SuperTabItem CashFlowTab;

            internal ViewContainer()
            {
            }
        }
    }
}
