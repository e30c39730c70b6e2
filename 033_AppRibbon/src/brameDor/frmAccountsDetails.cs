/*
 * Builds a window with one tab per connected data feed that supports account details, taken in key
 * order. Each matching tab gets a color from a small cycling palette and is filled with the feed's
 * own account control, or with a notice panel when the feed returns none. The tab strip is then
 * styled from the current canvas color, and the first tab is selected.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace brameDor
{
    public partial class frmAccountsDetails : DevComponents.DotNetBar.Metro.MetroForm
    {
        public frmAccountsDetails()
        {
            InitializeComponent();

            // Icon
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
            // The icon is only replaced when the file exists, so a missing file leaves the default
            // icon.
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);

            int i = 0;
            // Feeds that are null or lack the AccountDetails flag are skipped. Ordering by key
            // keeps the color assignment the same from run to run.
            foreach (var df in DataFeed.DataManager.ConnectedDataFeeds.OrderBy(id => id.Key))
                if (df.Value != null && df.Value.CONFIG.Features.HasFlag(DataFeed.DatafeedFeatures.AccountDetails))
                {
                    var tab = this.ribbonWatchlist.STC.Tabs[df.Key];
                    // The counter only advances for tabs that are SuperTabItem instances, so
                    // skipped feeds use up no palette entry.
                    if (tab is SuperTabItem)
                    {
                        (tab as SuperTabItem).PredefinedColor = TabColorPalette.GetColor(i++);
                        (tab as SuperTabItem).Tag = null;
                        // The tab is selected first so that SelectedPanel on the next line returns
                        // this tab's panel, and the content is added to the right tab.
                        this.ribbonWatchlist.STC.SelectedTab = tab as SuperTabItem;
                        var p = this.ribbonWatchlist.STC.SelectedPanel;
                        if (p is SuperTabControlPanel)
                            (p as SuperTabControlPanel).Tag = null;

                        var control = df.Value.GetAccountDetailsControl();
                        // When there is no control, a docked notice panel fills the tab instead,
                        // so the tab is never left empty.
                        if(control == null)
                        {
                            PanelEx mainCtl = new PanelEx()
                            {
                                Dock = DockStyle.Fill,
                                Text = brameDor.Resources.Forms.Common.GetNoticeText()
                            };
                            mainCtl.Font = new System.Drawing.Font("", 18, FontStyle.Bold);
                            (p as SuperTabControlPanel).Controls.Add(mainCtl);
                        }
                        else
                        {
                            (control as UserControl).Dock = DockStyle.Fill;
                            (p as SuperTabControlPanel).Controls.Add(control as UserControl);
                        }

                    }
                }


            this.ribbonWatchlist.STC.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // A luminance above 127 gives black control-box glyphs, otherwise white. For example,
            // a luminance of 200 gives black.
            this.ribbonWatchlist.STC.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;

            // The loop leaves the last feed's tab selected, so selection is reset to the first tab
            // when any tab exists.
            if (this.ribbonWatchlist.STC.Tabs.Count > 0)
                this.ribbonWatchlist.STC.SelectedTabIndex = 0;

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccountsDetails));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.ribbonWatchlist.STC = new DevComponents.DotNetBar.SuperTabControl();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonWatchlist.STC)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.ribbonWatchlist.STC);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ribbonWatchlist.STC
            // 
            // 
            // 
            // 
            this.ribbonWatchlist.STC.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.ribbonWatchlist.STC.ControlBox.MenuBox.Name = "";
            this.ribbonWatchlist.STC.ControlBox.Name = "";
            this.ribbonWatchlist.STC.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonWatchlist.STC.ControlBox.MenuBox,
            this.ribbonWatchlist.STC.ControlBox.CloseBox});
            resources.ApplyResources(this.ribbonWatchlist.STC, "ribbonWatchlist.STC");
            this.ribbonWatchlist.STC.Name = "";
            this.ribbonWatchlist.STC.ReorderTabsEnabled = true;
            this.ribbonWatchlist.STC.SelectedTabIndex = -1;
            this.ribbonWatchlist.STC.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // frmAccountsDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "frmAccountsDetails";
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonWatchlist.STC)).EndInit();
            this.ResumeLayout(false);

        }

        private static class TabColorPalette
        {
            private static DevComponents.DotNetBar.eTabItemColor[] colors = {
                (eTabItemColor)16, (eTabItemColor)17, (eTabItemColor)18, (eTabItemColor)19,
                (eTabItemColor)20, (eTabItemColor)21, (eTabItemColor)22, (eTabItemColor)23 };

            public static DevComponents.DotNetBar.eTabItemColor GetColor(int index)
            {
                // The modulo wraps the index around the 8 entries. For example, index 9 maps to
                // entry 1.
                return colors[index % colors.Length];
            }
        }

        private System.ComponentModel.IContainer components = null;
        DevComponents.DotNetBar.PanelEx panelEx1;
        #endregion
        brameDor.Resources.Forms.Ribbon.RibbonWatchlist.TabControlHolder ribbonWatchlist;
    }
}
