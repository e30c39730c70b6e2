/*
 * Hosts two tabbed views in a DotNetBar tab control: a "Chart" tab holding a SpreadPairsView and a
 * "Graph" tab holding a SpreadView. The constructor builds the layout, forces a window handle, and
 * colours the tab strip from the current metro canvas colour. UpdateMonitor and UpdateMonitorState
 * move themselves onto the UI thread, remember the last non-null monitor, and refresh only the
 * view on the selected tab. A tab switch replays UpdateMonitor with the remembered monitor, so the
 * newly shown view catches up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using System.Drawing;
using lorriTix;

namespace SpreadGridViews
{
    internal sealed class CointegrationMonitorPanel : UserControl
    {
        #region [Variables and Constructors]

        //Components
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelExMain;
        private DevComponents.DotNetBar.SuperTabControl superTabControlMain;
        private DevComponents.DotNetBar.SuperTabControlPanel tabControlPanelCategories;
        private DevComponents.DotNetBar.SuperTabItem superTabItemCategories;
        private DevComponents.DotNetBar.SuperTabControlPanel tabControlPanelGraph;
        private DevComponents.DotNetBar.SuperTabItem superTabItemGraph;
        private SpreadPairsView ctlSpectral1;
        private SpreadView ctlcfTrading1;
        /// <summary>
        /// Last non-null monitor passed to UpdateMonitor or UpdateMonitorState; it stays null until
        /// one of them receives a monitor.
        /// </summary>
        private ctlCointegrationMonitor monitor;
        public CointegrationMonitorPanel()
        {
            InitializeComponent();

            this.SuspendLayout();
            if (!this.IsHandleCreated)
            {
                // BeginInvoke needs a window handle, so the handle is created here so that updates
                // posted before the panel is shown have somewhere to go.
                this.CreateHandle();
            }
            IntPtr handle = this.Handle;

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            SuperTabLinearGradientColorTable background = this.superTabControlMain.TabStripColor.Background;
            background.Colors = new Color[] { parameters.CanvasColor };
            SuperTabControlBoxStateColorTable controlBoxColors = this.superTabControlMain.TabStripColor.ControlBoxDefault;
            parameters = StyleManager.MetroColorGeneratorParameters;
            // Picks the control box image colour for contrast: a canvas luminance above 127 gives
            // black, and anything at or below it gives white.
            controlBoxColors.Image = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? Color.Black : Color.White;
            #region [Tuning]

            this.superTabControlMain.SelectedTabIndex = 0;
            this.superTabControlMain.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(superTabControlMain_SelectedTabChanged);


            #endregion [Tabs]
            this.ResumeLayout(false);
        }

        void superTabControlMain_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // Posting the refresh instead of calling it directly lets it run after the selection
            // change has finished processing.
            this.BeginInvoke(new MethodInvoker(this.UpdateSelectedTab));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.panelExMain = new DevComponents.DotNetBar.PanelEx();
            this.superTabControlMain = new DevComponents.DotNetBar.SuperTabControl();
            this.tabControlPanelCategories = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ctlSpectral1 = new SpreadPairsView();
            this.superTabItemCategories = new DevComponents.DotNetBar.SuperTabItem();
            this.tabControlPanelGraph = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabItemGraph = new DevComponents.DotNetBar.SuperTabItem();
            this.ctlcfTrading1 = new SpreadView();
            this.panelExMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControlMain)).BeginInit();
            this.superTabControlMain.SuspendLayout();
            this.tabControlPanelCategories.SuspendLayout();
            this.tabControlPanelGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExMain
            // 
            this.panelExMain.CanvasColor = System.Drawing.Color.Empty;
            this.panelExMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelExMain.Controls.Add(this.superTabControlMain);
            this.panelExMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExMain.Location = new System.Drawing.Point(0, 0);
            this.panelExMain.Name = "panelExMain";
            this.panelExMain.Size = new System.Drawing.Size(913, 485);
            this.panelExMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExMain.Style.GradientAngle = 90;
            this.panelExMain.TabIndex = 0;
            // 
            // superTabControlMain
            // 
            this.superTabControlMain.BackColor = System.Drawing.Color.White;
            this.superTabControlMain.ControlBox.CloseBox.Name = "";
            this.superTabControlMain.ControlBox.MenuBox.Name = "";
            this.superTabControlMain.ControlBox.Name = "";
            this.superTabControlMain.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControlMain.ControlBox.MenuBox,
            this.superTabControlMain.ControlBox.CloseBox});
            this.superTabControlMain.Controls.Add(this.tabControlPanelCategories);
            this.superTabControlMain.Controls.Add(this.tabControlPanelGraph);
            this.superTabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlMain.ForeColor = System.Drawing.Color.Black;
            this.superTabControlMain.HorizontalText = false;
            this.superTabControlMain.Location = new System.Drawing.Point(0, 0);
            this.superTabControlMain.Name = "superTabControlMain";
            this.superTabControlMain.ReorderTabsEnabled = true;
            this.superTabControlMain.SelectedTabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.superTabControlMain.SelectedTabIndex = 0;
            this.superTabControlMain.Size = new System.Drawing.Size(913, 485);
            this.superTabControlMain.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.superTabControlMain.TabFont = new System.Drawing.Font("Segoe UI", 9F);
            this.superTabControlMain.TabIndex = 0;
            this.superTabControlMain.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItemCategories,
            this.superTabItemGraph});
            this.superTabControlMain.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.superTabControlMain.Text = "superTabControlMain";
            // 
            // tabControlPanelCategories
            // 
            this.tabControlPanelCategories.Controls.Add(this.ctlSpectral1);
            this.tabControlPanelCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelCategories.Location = new System.Drawing.Point(24, 0);
            this.tabControlPanelCategories.Name = "tabControlPanelCategories";
            this.tabControlPanelCategories.Size = new System.Drawing.Size(889, 485);
            this.tabControlPanelCategories.TabIndex = 1;
            this.tabControlPanelCategories.TabItem = this.superTabItemCategories;
            // 
            // ctlSpectral1
            // 
            this.ctlSpectral1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlSpectral1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlSpectral1.Location = new System.Drawing.Point(0, 0);
            this.ctlSpectral1.Name = "ctlSpectral1";
            this.ctlSpectral1.Size = new System.Drawing.Size(889, 485);
            this.ctlSpectral1.TabIndex = 0;
            // 
            // superTabItemCategories
            // 
            this.superTabItemCategories.AttachedControl = this.tabControlPanelCategories;
            this.superTabItemCategories.GlobalItem = false;
            this.superTabItemCategories.Name = "superTabItemCategories";
            this.superTabItemCategories.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Yellow;
            this.superTabItemCategories.Text = "Chart";
            // 
            // tabControlPanelGraph
            // 
            this.tabControlPanelGraph.Controls.Add(this.ctlcfTrading1);
            this.tabControlPanelGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelGraph.Location = new System.Drawing.Point(24, 0);
            this.tabControlPanelGraph.Name = "tabControlPanelGraph";
            this.tabControlPanelGraph.Size = new System.Drawing.Size(889, 485);
            this.tabControlPanelGraph.TabIndex = 0;
            this.tabControlPanelGraph.TabItem = this.superTabItemGraph;
            // 
            // superTabItemGraph
            // 
            this.superTabItemGraph.AttachedControl = this.tabControlPanelGraph;
            this.superTabItemGraph.GlobalItem = false;
            this.superTabItemGraph.Name = "superTabItemGraph";
            this.superTabItemGraph.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Green;
            this.superTabItemGraph.Text = "Graph";
            // 
            // ctlcfTrading1
            // 
            this.ctlcfTrading1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlcfTrading1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlcfTrading1.Location = new System.Drawing.Point(0, 0);
            this.ctlcfTrading1.Name = "ctlcfTrading1";
            this.ctlcfTrading1.Size = new System.Drawing.Size(889, 485);
            this.ctlcfTrading1.TabIndex = 0;
            // 
            // ctlCointegrationMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "ctlCointegrationMonitor";
            this.Size = new System.Drawing.Size(913, 485);
            this.panelExMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControlMain)).EndInit();
            this.superTabControlMain.ResumeLayout(false);
            this.tabControlPanelCategories.ResumeLayout(false);
            this.tabControlPanelGraph.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region [Visual]

        private void UpdateSelectedTab()
        {
            // Passes the remembered monitor; if none has arrived yet, it is null and the chart
            // view receives null.
            this.UpdateMonitor(this.monitor);
        }

        public void UpdateMonitor(ctlCointegrationMonitor monitor)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.UpdateMonitor(monitor);
                }));
                return;
            }

            // A null argument keeps the previous monitor, so callers can pass null just to redraw
            // the current tab.
            if (monitor != null)
            {
                this.monitor = monitor;
            }

            // Index 0 is the Chart tab and index 1 is the Graph tab; any other index updates
            // nothing.
            int selectedTabIndex = this.superTabControlMain.SelectedTabIndex;
            if (selectedTabIndex == 0)
            {
                this.ctlSpectral1.UpdatePairs(this.monitor, false);
            }
            else if (selectedTabIndex == 1)
            {
                this.ctlcfTrading1.RefreshGrid();
            }
        }

        /// <summary>
        /// Works like UpdateMonitor, but the selected view rebuilds its grid contents instead of
        /// refreshing them.
        /// </summary>
        public void UpdateMonitorState(ctlCointegrationMonitor monitor)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.UpdateMonitorState(monitor);
                }));
                return;
            }

            if (monitor != null)
            {
                this.monitor = monitor;
            }

            int selectedTabIndex = this.superTabControlMain.SelectedTabIndex;
            if (selectedTabIndex == 0)
            {
                this.ctlSpectral1.PopulateGrid(this.monitor);
            }
            else if (selectedTabIndex == 1)
            {
                this.ctlcfTrading1.PopulateGridRows();
            }
        }

        public void SelectPair(CointegrationPair pair)
        {
            // A null pair is ignored.
            if (pair == null)
            {
                return;
            }

            // Both views are changed whichever tab is selected, unlike the monitor updates above.
            this.ctlSpectral1.RemovePairRow(pair);
            this.ctlcfTrading1.RebuildPairRows(pair);
        }


        #endregion [Visual]
    }
}
