/*
 * Shows a settings dialog for one portfolio, with four tabs for greeks, netting, strategies and
 * correlation. The constructor hands the same PortfolioData to one control per tab. A static list
 * records every open dialog, so CloseByPortfolio can find and close the one bound to a given
 * portfolio. Clicking OK makes each tab apply its settings before closing with OK, while Cancel
 * only sets DialogResult.Cancel.
 */
using calneVo;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using PortfolioCharts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxroLio.Portfolio.Forms
{
    public class FrmPortfolioSettings : MetroForm
    {
        /// <summary>
        /// Shared by all instances: the constructor adds each dialog and Dispose removes it.
        /// </summary>
        private static List<FrmPortfolioSettings> arrOpens = new List<FrmPortfolioSettings>();
        private System.ComponentModel.IContainer components;
        private PortfolioData portfolio;
        private beeUI.beeTableLayoutPanel TlpGrid;
        private DevComponents.DotNetBar.ButtonX BtOk;
        private SuperTabControl stcData;
        private SuperTabControlPanel stcPanel0;
        private SuperTabItem stiGreek;
        private SuperTabControlPanel stcPanel1;
        private PanelEx stcPanel3;
        private SuperTabControlPanel stcPanel2;
        private SuperTabControlPanel stcPanel4;
        private DevComponents.DotNetBar.ButtonX BtCancel;
        private PortfolioPanel2 grdGreeks;
        private PortfolioForm grdStrategies;
        private VarSettingsControl grdNetting;
        private PortfolioPanel grdCorrelation;
        private SuperTabItem stiStrategies;
        private SuperTabItem stiNetting;
        private SuperTabItem stiCorrelation;

        /// <summary>
        /// Reads the baseline from the greeks panel; the OK handler calls CaptureMarginBaseline
        /// first, so read this after the dialog returns OK.
        /// </summary>
        public double TotalMargin => grdGreeks.GetMarginBaseline();

        public FrmPortfolioSettings(PortfolioData portfolio)
        {
            InitializeComponent();
            var logo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "FIRM_LOGO_ICON");
            if (File.Exists(logo))
            {
                this.Icon = new Icon(logo);
            }

            this.portfolio = portfolio;
            // InitializeComponent created grdGreeks and passed it null; this replaces that with
            // the real portfolio.
            grdGreeks.SetPortfolioData(portfolio);

            // These three tab controls are built here rather than in the designer, so each must be
            // added to its panel and given the portfolio.
            var grdNetting = new VarSettingsControl() { Dock = DockStyle.Fill };
            this.grdNetting = grdNetting;

            var sgrdStrategies = new PortfolioForm() { Dock = DockStyle.Fill };
            this.grdStrategies = sgrdStrategies;

            var grdCorrelation = new PortfolioPanel() { Dock = DockStyle.Fill };
            this.grdCorrelation = grdCorrelation;

            stcPanel1.Controls.Add(grdNetting);
            stcPanel4.Controls.Add(grdStrategies);
            stcPanel2.Controls.Add(grdCorrelation);

            grdNetting.SetPortfolio(portfolio);
            grdStrategies.SetPortfolioData(portfolio);
            grdCorrelation.SetPortfolio(portfolio);

            stcData.TabStripColor.Background.Colors = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // A canvas luminance above 127 counts as light and gets a black control box glyph; 127
            // or below gets white.
            stcData.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

            stcData.SelectedTabIndex = 0;
            // Only the tab is hidden; the correlation control still exists, and OK still calls
            // ApplyCorrelationSettings.
            stiCorrelation.Visible = UserInfo.HasPermission(UserPermissions.LoadStrategy);

            arrOpens.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unregistering here stops CloseByPortfolio from reaching a disposed form.
                arrOpens.Remove(this);
                if (components != null)
                {
                    components.Dispose();
                }
                components = null;
                this.portfolio = null;
            }
            base.Dispose(disposing);
        }

        public static void CloseByPortfolio(PortfolioData portfolio)
        {
            if (portfolio is null) return;
            FrmPortfolioSettings frm = null;
            foreach (var item in arrOpens)
            {
                // With break, only the first matching dialog is closed, even if several share the
                // portfolio.
                if (item is FrmPortfolioSettings && item.portfolio == portfolio)
                {
                    frm = item;
                    break;
                }
            }
            frm?.Close();
        }

        /// <summary>
        /// Handles BtOk.Click, and the final this.Close() calls the parameterless Form.Close, not
        /// this overload.
        /// </summary>
        private void Close(object sender, EventArgs e)
        {
            this.grdGreeks.CaptureMarginBaseline();
            this.grdNetting.ApplyVarSettings();
            this.grdStrategies.ApplySettings();
            this.grdCorrelation.ApplyCorrelationSettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Tabs are ordered Greek, Netting, Strategies, Correlation, and both buttons sit in row 2
        /// of TlpGrid.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPortfolioSettings));
            this.BtOk = new DevComponents.DotNetBar.ButtonX();
            this.BtCancel = new DevComponents.DotNetBar.ButtonX();
            this.stcData = new DevComponents.DotNetBar.SuperTabControl();
            this.stcPanel0 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.grdGreeks = new PortfolioPanel2();
            this.stiGreek = new DevComponents.DotNetBar.SuperTabItem();
            this.stcPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.stiCorrelation = new DevComponents.DotNetBar.SuperTabItem();
            this.stcPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.stiNetting = new DevComponents.DotNetBar.SuperTabItem();
            this.stcPanel3 = new DevComponents.DotNetBar.PanelEx();
            this.TlpGrid = new beeUI.beeTableLayoutPanel();
            this.stiStrategies = new DevComponents.DotNetBar.SuperTabItem();
            this.stcPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            ((System.ComponentModel.ISupportInitialize)(this.stcData)).BeginInit();
            this.stcData.SuspendLayout();
            this.stcPanel0.SuspendLayout();
            this.stcPanel3.SuspendLayout();
            this.TlpGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtOk
            // 
            this.BtOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BtOk, "BtOk");
            this.BtOk.Name = "BtOk";
            this.BtOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.BtOk.Click += new System.EventHandler(this.Close);
            // 
            // BtCancel
            // 
            this.BtCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BtCancel, "BtCancel");
            this.BtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // stcData
            // 
            this.TlpGrid.SetColumnSpan(this.stcData, 3);
            // 
            // 
            // 
            this.stcData.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.stcData.ControlBox.MenuBox.Name = "";
            this.stcData.ControlBox.Name = "";
            this.stcData.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcData.ControlBox.MenuBox,
            this.stcData.ControlBox.CloseBox});
            this.stcData.Controls.Add(this.stcPanel0);
            this.stcData.Controls.Add(this.stcPanel2);
            this.stcData.Controls.Add(this.stcPanel1);
            this.stcData.Controls.Add(this.stcPanel4);
            resources.ApplyResources(this.stcData, "stcData");
            this.stcData.Name = "stcData";
            this.stcData.ReorderTabsEnabled = true;
            this.stcData.SelectedTabIndex = 0;
            this.stcData.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiGreek,
            this.stiNetting,
            this.stiStrategies,
            this.stiCorrelation});
            this.stcData.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // stcPanel0
            // 
            this.stcPanel0.Controls.Add(this.grdGreeks);
            resources.ApplyResources(this.stcPanel0, "stcPanel0");
            this.stcPanel0.Name = "stcPanel0";
            this.stcPanel0.TabItem = this.stiGreek;
            // 
            // grdGreeks
            // 
            resources.ApplyResources(this.grdGreeks, "grdGreeks");
            this.grdGreeks.Name = "grdGreeks";
            this.grdGreeks.SetPortfolioData(null);
            // 
            // stiGreek
            // 
            this.stiGreek.AttachedControl = this.stcPanel0;
            this.stiGreek.GlobalItem = false;
            this.stiGreek.Name = "stiGreek";
            this.stiGreek.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.stiGreek, "stiGreek");
            // 
            // stcPanel2
            // 
            resources.ApplyResources(this.stcPanel2, "stcPanel2");
            this.stcPanel2.Name = "stcPanel2";
            this.stcPanel2.TabItem = this.stiCorrelation;
            // 
            // stiCorrelation
            // 
            this.stiCorrelation.AttachedControl = this.stcPanel2;
            this.stiCorrelation.GlobalItem = false;
            this.stiCorrelation.Name = "stiCorrelation";
            this.stiCorrelation.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.stiCorrelation, "stiCorrelation");
            // 
            // stcPanel1
            // 
            resources.ApplyResources(this.stcPanel1, "stcPanel1");
            this.stcPanel1.Name = "stcPanel1";
            this.stcPanel1.TabItem = this.stiNetting;
            // 
            // stiNetting
            // 
            this.stiNetting.AttachedControl = this.stcPanel1;
            this.stiNetting.GlobalItem = false;
            this.stiNetting.Name = "stiNetting";
            this.stiNetting.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.stiNetting, "stiNetting");
            // 
            // stcPanel3
            // 
            this.stcPanel3.CanvasColor = System.Drawing.Color.Empty;
            this.stcPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.stcPanel3.Controls.Add(this.TlpGrid);
            this.stcPanel3.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.stcPanel3, "stcPanel3");
            this.stcPanel3.Name = "stcPanel3";
            this.stcPanel3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.stcPanel3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.stcPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.stcPanel3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.stcPanel3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.stcPanel3.Style.GradientAngle = 90;
            // 
            // TlpGrid
            // 
            resources.ApplyResources(this.TlpGrid, "TlpGrid");
            this.TlpGrid.Controls.Add(this.BtCancel, 2, 2);
            this.TlpGrid.Controls.Add(this.BtOk, 1, 2);
            this.TlpGrid.Controls.Add(this.stcData, 0, 0);
            this.TlpGrid.Name = "TlpGrid";
            // 
            // stiStrategies
            // 
            this.stiStrategies.AttachedControl = this.stcPanel4;
            this.stiStrategies.GlobalItem = false;
            this.stiStrategies.Name = "stiStrategies";
            this.stiStrategies.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.stiStrategies, "stiStrategies");
            // 
            // stcPanel4
            // 
            resources.ApplyResources(this.stcPanel4, "stcPanel4");
            this.stcPanel4.Name = "stcPanel4";
            this.stcPanel4.TabItem = this.stiStrategies;
            // 
            // FrmPortfolioSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stcPanel3);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPortfolioSettings";
            ((System.ComponentModel.ISupportInitialize)(this.stcData)).EndInit();
            this.stcData.ResumeLayout(false);
            this.stcPanel0.ResumeLayout(false);
            this.stcPanel3.ResumeLayout(false);
            this.TlpGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
