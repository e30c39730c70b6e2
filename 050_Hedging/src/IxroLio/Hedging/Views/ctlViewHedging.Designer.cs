using IxroLio.Hedging.SubViews;

namespace IxroLio.Hedging.Views
{
    partial class ctlViewHedging
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlViewHedging));
            this.tcwMain = new DevComponents.DotNetBar.SuperTabControl();
            this.pnlROUpside = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.charts = new IxroLio.Hedging.SubViews.ctlSubviewCharts();
            this.stiCharts = new DevComponents.DotNetBar.SuperTabItem();
            this.pnlSettings = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.settings = new IxroLio.Hedging.SubViews.ctlSubviewSettings();
            this.stiSettings = new DevComponents.DotNetBar.SuperTabItem();
            this.pnlRuler = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tcwMain)).BeginInit();
            this.tcwMain.SuspendLayout();
            this.pnlROUpside.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.pnlRuler.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcwMain
            // 
            this.tcwMain.ControlBox.CloseBox.Name = "";
            this.tcwMain.ControlBox.MenuBox.Name = "";
            this.tcwMain.ControlBox.Name = "";
            this.tcwMain.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tcwMain.ControlBox.MenuBox,
            this.tcwMain.ControlBox.CloseBox});
            this.tcwMain.Controls.Add(this.pnlSettings);
            this.tcwMain.Controls.Add(this.pnlROUpside);
            resources.ApplyResources(this.tcwMain, "tcwMain");
            this.tcwMain.Name = "tcwMain";
            this.tcwMain.ReorderTabsEnabled = true;
            this.tcwMain.SelectedTabIndex = 0;
            this.tcwMain.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiSettings,
            this.stiCharts});
            this.tcwMain.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.tcwMain.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.TcwMain_SelectedTabChanged);
            // 
            // pnlROUpside
            // 
            this.pnlROUpside.Controls.Add(this.charts);
            resources.ApplyResources(this.pnlROUpside, "pnlROUpside");
            this.pnlROUpside.Name = "pnlROUpside";
            this.pnlROUpside.TabItem = this.stiCharts;
            // 
            // charts
            // 
            resources.ApplyResources(this.charts, "charts");
            this.charts.Name = "charts";
            // 
            // stiCharts
            // 
            this.stiCharts.AttachedControl = this.pnlROUpside;
            this.stiCharts.GlobalItem = false;
            this.stiCharts.Name = "stiCharts";
            this.stiCharts.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.stiCharts, "stiCharts");
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.settings);
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.TabItem = this.stiSettings;
            // 
            // settings
            // 
            resources.ApplyResources(this.settings, "settings");
            this.settings.Name = "settings";
            // 
            // stiSettings
            // 
            this.stiSettings.AttachedControl = this.pnlSettings;
            this.stiSettings.GlobalItem = false;
            this.stiSettings.Name = "stiSettings";
            this.stiSettings.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.stiSettings, "stiSettings");
            // 
            // pnlRuler
            // 
            this.pnlRuler.CanvasColor = System.Drawing.Color.Empty;
            this.pnlRuler.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlRuler.Controls.Add(this.tcwMain);
            this.pnlRuler.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlRuler, "pnlRuler");
            this.pnlRuler.Name = "pnlRuler";
            this.pnlRuler.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRuler.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRuler.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRuler.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRuler.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRuler.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRuler.Style.GradientAngle = 90;
            // 
            // ctlViewHedging
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRuler);
            this.Name = "ctlViewHedging";
            ((System.ComponentModel.ISupportInitialize)(this.tcwMain)).EndInit();
            this.tcwMain.ResumeLayout(false);
            this.pnlROUpside.ResumeLayout(false);
            this.pnlSettings.ResumeLayout(false);
            this.pnlRuler.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx pnlRuler;
        private DevComponents.DotNetBar.SuperTabControl tcwMain;
        private DevComponents.DotNetBar.SuperTabControlPanel pnlSettings;
        public ctlSubviewSettings settings;
        public ctlSubviewCharts charts;
        private DevComponents.DotNetBar.SuperTabControlPanel pnlROUpside;
        private DevComponents.DotNetBar.SuperTabItem stiSettings;
        private DevComponents.DotNetBar.SuperTabItem stiCharts;

    }
}
