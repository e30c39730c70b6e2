/*
 * Hosts a two-tab view: the first tab shows CV_SpreadViewDetails and the second shows the order
 * grid held in bundle.Details. The constructor forces a window handle so that callers on other
 * threads can be marshalled onto the UI thread. RefreshMonitor and RefreshResults each marshal
 * first, keep any non-null monitor in bundle, and then update only the control on the selected
 * tab. Switching tabs reloads from the held monitor, and Dispose also releases bundle.Container.
 */
using calneVo;
using lorriTix;
using beeUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Charting
{
    internal sealed partial class CointegrationMonitorView : UserControl
    {
        public CointegrationMonitorView()
        {
                InitializeComponent();
                CreateControl();

                // InvokeRequired returns false on every thread while no handle exists, so the
                // handle is made here to let the refresh methods marshal correctly before the
                // control is first shown.
                if (!IsHandleCreated)
                    CreateHandle();

                IntPtr ptr = this.Handle;

                tabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };

                // Picks a black control-box image on a light canvas and a white one otherwise; for
                // example, a luminance of 200 gives black.
                tabControl.TabStripColor.ControlBoxDefault.Image = (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127) ? Color.Black : Color.White;

                tabControl.SelectedTabIndex = 0;
                // BeginInvoke queues the reload, so it runs only after the tab-change event has
                // finished.
                tabControl.SelectedTabChanged += (o, e) => { BeginInvoke(new MethodInvoker(tabControl_CV_SelectedTabChanged)); };
        }

        private void tabControl_CV_SelectedTabChanged()
        {
            // Passing the held monitor makes RefreshMonitor reassign the same object before it
            // redraws the newly selected tab.
            RefreshMonitor(bundle.Monitor);
        }

        public void RefreshMonitor(ctlCointegrationMonitor _c)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => RefreshMonitor(_c)));
                return;
            }

            // A null monitor keeps the one already held, and both tabs use the held one.
            if (_c != null)
            {
                bundle.Monitor = _c;
            }
            switch (tabControl.SelectedTabIndex)
            {
                case 0:
                    CV_SpreadViewDetails.LoadPairs(bundle.Monitor, false);
                    break;
                case 1:
                    bundle.Details.PopulateGrid();
                    break;
            }
        }

        /// <summary>
        /// Updates the existing rows rather than reloading pairs, and it uses the same marshalling
        /// and tab switch as RefreshMonitor; any other tab index changes nothing.
        /// </summary>
        public void RefreshResults(ctlCointegrationMonitor _c)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => RefreshResults(_c)));
                return;
            }

            if (_c != null)
            {
                bundle.Monitor = _c;
            }
            switch (tabControl.SelectedTabIndex)
            {
                case 0:
                    CV_SpreadViewDetails.RefreshRows(bundle.Monitor);
                    break;
                case 1:
                    bundle.Details.SyncOrderRows();
                    break;
            }
        }

        /// <summary>
        /// Acts on both tabs whichever one is selected, and a null pair is ignored.
        /// </summary>
        public void AddPair(CointegrationPair _c)
        {
            if (_c == null) return;
            CV_SpreadViewDetails.SelectPair(_c);
            bundle.Details.RemovePairRows(_c);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (bundle.Container != null)
                    bundle.Container.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places CV_SpreadViewDetails on tab index 0 and bundle.Details on index 1, which is the
        /// mapping the refresh switches depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.CV_ControlPanel = new DevComponents.DotNetBar.PanelEx();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.tabPrincipal = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.CV_SpreadViewDetails = new CointegrationMonitorView2();
            this.tabMonitoraggio = new DevComponents.DotNetBar.SuperTabItem();
            
            this.bundle.TabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();

            this.tabOptimization = new DevComponents.DotNetBar.SuperTabItem();
            this.bundle.Details = new MarketOrderGrid();
            this.CV_ControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPrincipal.SuspendLayout();
            this.bundle.TabPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CV_ControlPanel
            // 
            this.CV_ControlPanel.CanvasColor = System.Drawing.Color.Empty;
            this.CV_ControlPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CV_ControlPanel.Controls.Add(this.tabControl);
            this.CV_ControlPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.CV_ControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CV_ControlPanel.Location = new System.Drawing.Point(0, 0);
            this.CV_ControlPanel.Name = "CV_ControlPanel";
            this.CV_ControlPanel.Size = new System.Drawing.Size(913, 485);
            this.CV_ControlPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.CV_ControlPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.CV_ControlPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.CV_ControlPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.CV_ControlPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.CV_ControlPanel.Style.GradientAngle = 90;
            this.CV_ControlPanel.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.White;
            this.tabControl.ControlBox.CloseBox.Name = "";
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.tabPrincipal);
            this.tabControl.Controls.Add(this.bundle.TabPanel);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ForeColor = System.Drawing.Color.White;
            this.tabControl.HorizontalText = false;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(913, 485);
            this.tabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabControl.TabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.TabIndex = 0;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabMonitoraggio,
            this.tabOptimization});
            this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.tabControl.Text = "";
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.Controls.Add(this.CV_SpreadViewDetails);
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(24, 0);
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.Size = new System.Drawing.Size(889, 485);
            this.tabPrincipal.TabIndex = 1;
            this.tabPrincipal.TabItem = this.tabMonitoraggio;
            // 
            // CV_SpreadViewDetails
            // 
            this.CV_SpreadViewDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CV_SpreadViewDetails.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CV_SpreadViewDetails.Location = new System.Drawing.Point(0, 0);
            this.CV_SpreadViewDetails.Name = "tbSpreadViewDetails";
            this.CV_SpreadViewDetails.Size = new System.Drawing.Size(889, 485);
            this.CV_SpreadViewDetails.TabIndex = 0;
            // 
            // tabMonitoraggio
            // 
            this.tabMonitoraggio.AttachedControl = this.tabPrincipal;
            this.tabMonitoraggio.GlobalItem = false;
            this.tabMonitoraggio.Name = "tabMonitoraggio";
            this.tabMonitoraggio.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.SilverMist;
            this.tabMonitoraggio.Text = "Monitoraggio";
            // 
            // TabPanel
            // 
            this.bundle.TabPanel.Controls.Add(this.bundle.Details);
            this.bundle.TabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bundle.TabPanel.Location = new System.Drawing.Point(24, 0);
            this.bundle.TabPanel.Name = "SpreadViewControlPanel";
            this.bundle.TabPanel.Size = new System.Drawing.Size(889, 485);
            this.bundle.TabPanel.TabIndex = 0;
            this.bundle.TabPanel.TabItem = this.tabOptimization;
            // 
            // tabOptimization
            // 
            this.tabOptimization.AttachedControl = this.bundle.TabPanel;
            this.tabOptimization.GlobalItem = false;
            this.tabOptimization.Name = "tabOptimization";
            this.tabOptimization.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Lime;
            this.tabOptimization.Text = "Spread";
            // 
            // Details
            // 
            this.bundle.Details.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bundle.Details.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bundle.Details.Location = new System.Drawing.Point(0, 0);
            this.bundle.Details.Name = "ctlSpreadViewMonitor";
            this.bundle.Details.Size = new System.Drawing.Size(889, 485);
            this.bundle.Details.TabIndex = 0;
            // 
            // CointegrationMonitorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CV_ControlPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlSpreadViewControl";
            this.Size = new System.Drawing.Size(913, 485);
            this.CV_ControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPrincipal.ResumeLayout(false);
            this.bundle.TabPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private PanelEx CV_ControlPanel;
        private SuperTabControl tabControl;
        private SuperTabControlPanel tabPrincipal;
        private SuperTabItem tabMonitoraggio;
        private SuperTabItem tabOptimization;
        private CointegrationMonitorView2 CV_SpreadViewDetails;
        private SpreadChartControl4.ComponentBundle bundle;

        internal sealed class ControlSet
        {
            internal Color backColorStart;
            internal Color backColorEnd;
            internal CointegrationPair pair;
            internal beeTableLayoutPanel layoutPanel;
            internal Label titleLabel;
            internal Label valueLabel;
            internal GridColumn gridColumn;
            internal PanelEx panel;
            internal Label captionLabel;
            internal StyleManagerAmbient ambient;

            internal ControlSet()
            {
            }
        }

        internal sealed class ViewSettings
        {
            internal int intervalSeconds;
            internal int windowSize;
            internal Color highlightColor;
            internal QQResult result;
            internal double threshold;
            internal IContainer components;

            internal ViewSettings()
            {
            }
        }
    }
}
