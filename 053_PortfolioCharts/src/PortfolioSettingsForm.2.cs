/*
 * Builds a tabbed settings dialog for one PortfolioData object. The constructor creates nine panel
 * controls, passes each the same portfolio, and docks each into its own tab panel. OK calls a save
 * or refresh method on every panel, raises Applied and closes with DialogResult.OK. Reset instead
 * calls Reset on the portfolio's ChartsViewSettings, then raises Applied and closes the same way,
 * while Cancel only closes. The click handlers use the panel fields, which exist only between the
 * constructor and Dispose.
 */
namespace PortfolioCharts
{
    using galdaLio;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.Rendering;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Security.Principal;
    using System.Windows.Forms;
    using galdaLio.Portfolio;

    internal sealed partial class PortfolioSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Raised by the OK and Reset handlers just before the form closes; Cancel never raises it.
        /// </summary>
        public event EventHandler<EventArgs> Applied;

        /// <summary>
        /// InitializeComponent must run first because the later steps read tabMain and fill panels
        /// it creates; the portfolio is stored before the panels are built so each receives the
        /// same object.
        /// </summary>
        public PortfolioSettingsForm(PortfolioData objPortfolio)
        {
            string iconPath;

            this.InitializeComponent();

            // The icon file is looked up under the application base directory and loaded only when
            // it exists, so a missing file leaves the current icon unchanged.
            iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App", "AppFormIcon");
            if (File.Exists(iconPath))
            {
                base.Icon = new Icon(iconPath);
            }

            SuperTabLinearGradientColorTable panelMainColorTable;
            Color[] panelMainBackColors;
            MetroColorGeneratorParameters colorParameters;

            // Replaces the tab strip background with one color, the style manager's canvas color.
            panelMainColorTable = this.tabMain.TabStripColor.Background;
            panelMainBackColors = new Color[1];
            colorParameters = StyleManager.MetroColorGeneratorParameters;
            panelMainBackColors[0] = colorParameters.CanvasColor;
            panelMainColorTable.Colors = panelMainBackColors;

            SuperTabControlBoxStateColorTable controlBoxColorTable;
            Color canvasColor;

            controlBoxColorTable = this.tabMain.TabStripColor.ControlBoxDefault;
            colorParameters = StyleManager.MetroColorGeneratorParameters;
            canvasColor = colorParameters.CanvasColor;
            // Chooses the control box image color from canvas brightness, using integer weights
            // that sum to 1000 so the result stays in 0..255. A white canvas (255,255,255) gives
            // 255, which is above 127, so Black; a dark canvas (30,30,30) gives 30, so White.
            controlBoxColorTable.Image = (canvasColor.R * 299 + canvasColor.G * 587 + canvasColor.B * 114) / 1000 > 127 ? Color.Black : Color.White;

            // Index 0 in the Tabs list is itmPayoff, so the dialog opens on that tab.
            this.tabMain.SelectedTabIndex = 0;

            this.objPortfolio = objPortfolio;

            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            // Only members of the Windows Administrators role see the portfolio colors tab, but
            // its panel is still created and still saved on OK.
            this.itmPortfolioColors.Visible = principal.IsInRole(WindowsBuiltInRole.Administrator);

            this.ctlPayoffSettings = new PayoffSettingsPanel(this.objPortfolio);
            this.ctlPayoffSettings.Dock = DockStyle.Fill;
            this.panelPayoff.Controls.Add(this.ctlPayoffSettings);

            this.ctlLegendSettings = new PortfolioSettingsPanel3(this.objPortfolio);
            this.ctlLegendSettings.Dock = DockStyle.Fill;
            this.panelLegend.Controls.Add(this.ctlLegendSettings);

            this.ctlPortfolioView = new PortfolioView(this.objPortfolio);
            this.ctlPortfolioView.Dock = DockStyle.Fill;
            this.panelView.Controls.Add(this.ctlPortfolioView);

            this.ctlPortfolioView2 = new PortfolioView2(this.objPortfolio);
            this.ctlPortfolioView2.Dock = DockStyle.Fill;
            this.panelView2.Controls.Add(this.ctlPortfolioView2);

            this.ctlPortfolioTabView = new PortfolioTabView(this.objPortfolio);
            this.ctlPortfolioTabView.Dock = DockStyle.Fill;
            this.panelTabView.Controls.Add(this.ctlPortfolioTabView);

            this.ctlColorSettings = new ColorSettingsControl(this.objPortfolio) { Dock = DockStyle.Fill };
            this.panelColorSettings.Controls.Add(this.ctlColorSettings);

            this.ctlPayoffChartSettings = new PayoffChartSettingsControl(this.objPortfolio) { Dock = DockStyle.Fill };
            this.panelPayoffChart.Controls.Add(this.ctlPayoffChartSettings);

            this.ctlPortfolioSettings = new PortfolioSettingsPanel4(this.objPortfolio) { Dock = DockStyle.Fill };
            this.panelPortfolioSettings.Controls.Add(this.ctlPortfolioSettings);

            this.ctlPortfolioColorSettings = new PortfolioColorSettingsPanel(this.objPortfolio) { Dock = DockStyle.Fill };
            this.panelPortfolioColors.Controls.Add(this.ctlPortfolioColorSettings);
        }

        /// <summary>
        /// Release allocated resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Each panel is disposed only when disposing is true and is set to null afterwards, so
            // a second Dispose call skips it.
            if (disposing)
            {
                if (this.ctlPayoffSettings != null)
                {
                    this.ctlPayoffSettings.Dispose();
                }
                this.ctlPayoffSettings = null;

                if (this.ctlLegendSettings != null)
                {
                    this.ctlLegendSettings.Dispose();
                }
                this.ctlLegendSettings = null;

                if (this.ctlPortfolioView != null)
                {
                    this.ctlPortfolioView.Dispose();
                }
                this.ctlPortfolioView = null;

                if (this.ctlPortfolioView2 != null)
                {
                    this.ctlPortfolioView2.Dispose();
                }
                this.ctlPortfolioView2 = null;

                if (this.ctlPortfolioTabView != null)
                {
                    this.ctlPortfolioTabView.Dispose();
                }
                this.ctlPortfolioTabView = null;

                if (this.ctlColorSettings != null)
                {
                    this.ctlColorSettings.Dispose();
                }
                this.ctlColorSettings = null;

                if (this.ctlPayoffChartSettings != null)
                {
                    this.ctlPayoffChartSettings.Dispose();
                }
                this.ctlPayoffChartSettings = null;

                if (this.ctlPortfolioSettings != null)
                {
                    this.ctlPortfolioSettings.Dispose();
                }
                this.ctlPortfolioSettings = null;

                if (this.ctlPortfolioColorSettings != null)
                {
                    this.ctlPortfolioColorSettings.Dispose();
                }
                this.ctlPortfolioColorSettings = null;

                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }

                // The form drops its reference to the portfolio but does not dispose it, since the
                // caller supplied it.
                this.objPortfolio = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// All nine panel calls finish before Applied is raised, so handlers run after every panel
        /// has saved or refreshed.
        /// </summary>
        private void btnOKClick(object sender, EventArgs e)
        {
            this.ctlPayoffSettings.SaveToPortfolio();
            this.ctlLegendSettings.SaveLegendColors();
            this.ctlPortfolioView.RefreshLayout();
            this.ctlPortfolioView2.RefreshPanels();
            this.ctlPortfolioTabView.RefreshViews();
            this.ctlColorSettings.SaveColors();
            this.ctlPayoffChartSettings.SaveColors();
            this.ctlPortfolioSettings.SaveColorSettings();
            this.ctlPortfolioColorSettings.SaveViewSettings();

            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot leave a null to invoke.
            EventHandler<EventArgs> applied = this.Applied;
            if (applied != null)
            {
                applied(this, EventArgs.Empty);
            }

            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        private void btnResetClick(object sender, EventArgs e)
        {
            // This path does not call the panels, so edits made in them are not written before the
            // view settings are reset.
            this.objPortfolio.ChartsViewSettings.Reset();

            EventHandler<EventArgs> applied = this.Applied;
            if (applied != null)
            {
                applied(this, EventArgs.Empty);
            }

            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// No DialogResult is set here and Applied is not raised; the designer gives btnCancel a
        /// DialogResult of Cancel.
        /// </summary>
        private void btnCancelClick(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Builds the layout: a table panel inside pnlMain holds the tab control and the three
        /// buttons, and each of the nine tab items is attached to its panel. Text and sizes come
        /// from the form's resources. SetColumnSpan on tabMain is called twice, and the later value
        /// of 2 is the one in effect. Tabs show in the order given to Tabs.AddRange, not the order
        /// the panels are added to Controls.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources;

            resources = new ComponentResourceManager(typeof(PortfolioSettingsForm));
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            this.tabMain = new DevComponents.DotNetBar.SuperTabControl();
            this.panelPayoff = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itmPayoff = new DevComponents.DotNetBar.SuperTabItem();
            this.panelPortfolioColors = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itmPortfolioColors = new DevComponents.DotNetBar.SuperTabItem();
            this.panelColorSettings = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itmColorSettings = new DevComponents.DotNetBar.SuperTabItem();
            this.panelTabView = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itmTabView = new DevComponents.DotNetBar.SuperTabItem();
            this.panelView2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itmView2 = new DevComponents.DotNetBar.SuperTabItem();
            this.panelView = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itmView = new DevComponents.DotNetBar.SuperTabItem();
            this.panelPortfolioSettings = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itmPortfolioSettings = new DevComponents.DotNetBar.SuperTabItem();
            this.panelLegend = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itmLegend = new DevComponents.DotNetBar.SuperTabItem();
            this.panelPayoffChart = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itmPayoffChart = new DevComponents.DotNetBar.SuperTabItem();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnReset = new DevComponents.DotNetBar.ButtonX();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.tabMain).BeginInit();
            this.tabMain.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.tabMain, 0, 0);
            this.tlpMain.Controls.Add(this.btnOK, 3, 3);
            this.tlpMain.Controls.Add(this.btnCancel, 4, 3);
            this.tlpMain.Controls.Add(this.btnReset, 1, 3);
            this.tlpMain.Name = "tlpMain";
            // 
            // tabMain
            // 
            this.tabMain.AutoCloseTabs = false;
            this.tabMain.BackColor = System.Drawing.Color.White;
            this.tabMain.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tlpMain.SetColumnSpan(this.tabMain, 6);
            // 
            // 
            // 
            this.tabMain.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabMain.ControlBox.MenuBox.Name = "";
            this.tabMain.ControlBox.Name = "";
            this.tabMain.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabMain.ControlBox.MenuBox,
            this.tabMain.ControlBox.CloseBox});
            this.tabMain.Controls.Add(this.panelPayoff);
            this.tabMain.Controls.Add(this.panelPortfolioColors);
            this.tabMain.Controls.Add(this.panelColorSettings);
            this.tabMain.Controls.Add(this.panelTabView);
            this.tabMain.Controls.Add(this.panelView2);
            this.tabMain.Controls.Add(this.panelView);
            this.tabMain.Controls.Add(this.panelPortfolioSettings);
            this.tabMain.Controls.Add(this.panelLegend);
            this.tabMain.Controls.Add(this.panelPayoffChart);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.ForeColor = System.Drawing.Color.Black;
            this.tabMain.HorizontalText = false;
            this.tabMain.Name = "tabMain";
            this.tabMain.ReorderTabsEnabled = false;
            this.tlpMain.SetColumnSpan(this.tabMain, 2);
            this.tabMain.SelectedTabIndex = 0;
            this.tabMain.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabMain.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabMain.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itmPayoff,
            this.itmPayoffChart,
            this.itmLegend,
            this.itmPortfolioSettings,
            this.itmView,
            this.itmView2,
            this.itmTabView,
            this.itmColorSettings,
            this.itmPortfolioColors});
            this.tabMain.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // panelPayoff
            // 
            resources.ApplyResources(this.panelPayoff, "panelPayoff");
            this.panelPayoff.Name = "panelPayoff";
            this.panelPayoff.TabItem = this.itmPayoff;
            // 
            // itmPayoff
            // 
            this.itmPayoff.AttachedControl = this.panelPayoff;
            this.itmPayoff.GlobalItem = false;
            this.itmPayoff.Name = "itmPayoff";
            this.itmPayoff.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.itmPayoff, "itmPayoff");
            // 
            // panelPortfolioColors
            // 
            resources.ApplyResources(this.panelPortfolioColors, "panelPortfolioColors");
            this.panelPortfolioColors.Name = "panelPortfolioColors";
            this.panelPortfolioColors.TabItem = this.itmPortfolioColors;
            // 
            // itmPortfolioColors
            // 
            this.itmPortfolioColors.AttachedControl = this.panelPortfolioColors;
            this.itmPortfolioColors.GlobalItem = false;
            this.itmPortfolioColors.Name = "itmPortfolioColors";
            this.itmPortfolioColors.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.itmPortfolioColors, "itmPortfolioColors");
            // 
            // panelColorSettings
            // 
            resources.ApplyResources(this.panelColorSettings, "panelColorSettings");
            this.panelColorSettings.Name = "panelColorSettings";
            this.panelColorSettings.TabItem = this.itmColorSettings;
            // 
            // itmColorSettings
            // 
            this.itmColorSettings.AttachedControl = this.panelColorSettings;
            this.itmColorSettings.GlobalItem = false;
            this.itmColorSettings.Name = "itmColorSettings";
            this.itmColorSettings.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)23;
            resources.ApplyResources(this.itmColorSettings, "itmColorSettings");
            // 
            // panelTabView
            // 
            resources.ApplyResources(this.panelTabView, "panelTabView");
            this.panelTabView.Name = "panelTabView";
            this.panelTabView.TabItem = this.itmTabView;
            // 
            // itmTabView
            // 
            this.itmTabView.AttachedControl = this.panelTabView;
            this.itmTabView.GlobalItem = false;
            this.itmTabView.Name = "itmTabView";
            this.itmTabView.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)22;
            resources.ApplyResources(this.itmTabView, "itmTabView");
            // 
            // panelView2
            // 
            resources.ApplyResources(this.panelView2, "panelView2");
            this.panelView2.Name = "panelView2";
            this.panelView2.TabItem = this.itmView2;
            // 
            // itmView2
            // 
            this.itmView2.AttachedControl = this.panelView2;
            this.itmView2.GlobalItem = false;
            this.itmView2.Name = "itmView2";
            this.itmView2.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)21;
            resources.ApplyResources(this.itmView2, "itmView2");
            // 
            // panelView
            // 
            resources.ApplyResources(this.panelView, "panelView");
            this.panelView.Name = "panelView";
            this.panelView.TabItem = this.itmView;
            // 
            // itmView
            // 
            this.itmView.AttachedControl = this.panelView;
            this.itmView.GlobalItem = false;
            this.itmView.Name = "itmView";
            this.itmView.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)20;
            resources.ApplyResources(this.itmView, "itmView");
            // 
            // panelPortfolioSettings
            // 
            resources.ApplyResources(this.panelPortfolioSettings, "panelPortfolioSettings");
            this.panelPortfolioSettings.Name = "panelPortfolioSettings";
            this.panelPortfolioSettings.TabItem = this.itmPortfolioSettings;
            // 
            // itmPortfolioSettings
            // 
            this.itmPortfolioSettings.AttachedControl = this.panelPortfolioSettings;
            this.itmPortfolioSettings.GlobalItem = false;
            this.itmPortfolioSettings.Name = "itmPortfolioSettings";
            this.itmPortfolioSettings.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.itmPortfolioSettings, "itmPortfolioSettings");
            // 
            // panelLegend
            // 
            resources.ApplyResources(this.panelLegend, "panelLegend");
            this.panelLegend.Name = "panelLegend";
            this.panelLegend.TabItem = this.itmLegend;
            // 
            // itmLegend
            // 
            this.itmLegend.AttachedControl = this.panelLegend;
            this.itmLegend.GlobalItem = false;
            this.itmLegend.Name = "itmLegend";
            this.itmLegend.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.itmLegend, "itmLegend");
            // 
            // panelPayoffChart
            // 
            resources.ApplyResources(this.panelPayoffChart, "panelPayoffChart");
            this.panelPayoffChart.Name = "panelPayoffChart";
            this.panelPayoffChart.TabItem = this.itmPayoffChart;
            // 
            // itmPayoffChart
            // 
            this.itmPayoffChart.AttachedControl = this.panelPayoffChart;
            this.itmPayoffChart.GlobalItem = false;
            this.itmPayoffChart.Name = "itmPayoffChart";
            this.itmPayoffChart.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.itmPayoffChart, "itmPayoffChart");
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.btnOKClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new System.EventHandler(this.btnCancelClick);
            // 
            // btnReset
            // 
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnReset.Click += new System.EventHandler(this.btnResetClick);
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.Color.Empty;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.tlpMain);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // PortfolioSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPortfolio";
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.tabMain).EndInit();
            this.tabMain.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
