/*
 * Hosts two left-aligned tabs, one holding a cointegration panel and one holding an order grid,
 * and sends monitor updates to whichever tab is currently selected. ShowFirstTabMonitor and
 * ShowSecondTabMonitor both move onto the UI thread, remember the last non-null monitor in
 * currentMonitor, and then either refresh the selected view or rebuild and rebind it. Switching
 * tabs queues a refresh that reuses the stored monitor. ShowPair removes a pair's rows from both
 * views. The static helpers at the end each read or set a single property on a framework object.
 */
namespace Cointegration
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Security;
    using System.Windows.Forms;
    using lorriTix;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.Rendering;

    internal sealed class CointegrationTabsControl : UserControl
    {
        /// <summary>
        /// Last non-null monitor passed to either Show method; the tab-change refresh reuses it.
        /// </summary>
        private ctlCointegrationMonitor currentMonitor;
        private SuperTabControlPanel cointegrationTabPanel;
        private SuperTabItem cointegrationTabItem;
        private SuperTabControlPanel ordersTabPanel;
        private SuperTabItem ordersTabItem;
        private MarketOrderGridView orderGridView;
        private PanelEx mainPanel;
        private SuperTabControl tabControl;
        private CointegrationPanel cointegrationPanel;
        private IContainer components = null;

        public CointegrationTabsControl()
        {
            this.InitializeComponent();
            CointegrationMonitorForm.ForceControlRefresh<Control>(this, 118, 'W');
            // The window handle must exist before BeginInvoke or Invoke is called on this control,
            // including from the tab-change handler.
            if (!base.IsHandleCreated)
            {
                this.CreateHandle();
            }
            IntPtr handle = base.Handle;
            SuperTabLinearGradientColorTable colorTable = this.tabControl.TabStripColor.Background;
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            Color[] colors = new Color[] { parameters.CanvasColor };
            colorTable.Colors = colors;
            SuperTabControlBoxStateColorTable controlBoxColors = this.tabControl.TabStripColor.ControlBoxDefault;
            parameters = StyleManager.MetroColorGeneratorParameters;
            // The close and menu glyphs contrast with the canvas: a canvas luminance of 200 is
            // above 127 and gives black glyphs, while 40 gives white ones.
            controlBoxColors.Image = (calneVo.Extensions.Luminance(parameters.CanvasColor) > 0x7f) ? Color.Black : Color.White;
            this.tabControl.SelectedTabIndex = 0;
            // The handler is attached after index 0 is set, so that initial assignment queues no
            // refresh.
            this.tabControl.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(this.OnSelectedTabChanged);
        }

        /// <summary>
        /// BeginInvoke posts the refresh to the message queue, so it runs after the selection
        /// change has finished instead of inside the event.
        /// </summary>
        private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            System.Windows.Forms.MethodInvoker delegateMethod = new System.Windows.Forms.MethodInvoker(this.RefreshCurrentMonitor);
            base.BeginInvoke(delegateMethod);
        }

        /// <summary>
        /// If called from another thread, the invoker re-enters this method through a blocking
        /// Invoke; on the UI thread InvokeRequired is false, so the body runs. A null monitor keeps
        /// the previous one. Index 0 updates the pair rows, index 1 refreshes the order rows, and
        /// any other index does nothing.
        /// </summary>
        public void ShowFirstTabMonitor(ctlCointegrationMonitor cm)
        {
            FirstTabInvoker invoker = new FirstTabInvoker();
            invoker.Host = this;
            invoker.Monitor = cm;
            if (base.InvokeRequired)
            {
                base.Invoke(new System.Windows.Forms.MethodInvoker(invoker.ExecuteFirstTab));
                return;
            }
            if (invoker.Monitor != null)
            {
                this.currentMonitor = invoker.Monitor;
            }
            int selectedIndex = this.tabControl.SelectedTabIndex;
            if (selectedIndex == 0)
            {
                this.cointegrationPanel.UpdatePairRows(this.currentMonitor, false);
            }
            else if (selectedIndex == 1)
            {
                this.orderGridView.RefreshRows();
            }
        }

        /// <summary>
        /// Uses the same thread handoff and null rule as ShowFirstTabMonitor, but binds the monitor
        /// again on tab 0 and rebuilds the order rows on tab 1 instead of refreshing them.
        /// </summary>
        public void ShowSecondTabMonitor(ctlCointegrationMonitor cm)
        {
            SecondTabInvoker invoker = new SecondTabInvoker();
            invoker.Host = this;
            invoker.Monitor = cm;
            if (base.InvokeRequired)
            {
                base.Invoke(new System.Windows.Forms.MethodInvoker(invoker.ExecuteSecondTab));
                return;
            }
            if (invoker.Monitor != null)
            {
                this.currentMonitor = invoker.Monitor;
            }
            int selectedIndex = this.tabControl.SelectedTabIndex;
            if (selectedIndex == 0)
            {
                this.cointegrationPanel.BindMonitor(this.currentMonitor);
            }
            else if (selectedIndex == 1)
            {
                this.orderGridView.RebuildRows();
            }
        }

        /// <summary>
        /// Removes the pair from both views whatever tab is selected; a null pair is ignored. It
        /// does not switch to the UI thread, so callers must already be on it.
        /// </summary>
        public void ShowPair(CointegrationPair cp)
        {
            if (cp == null)
            {
                return;
            }
            this.cointegrationPanel.RemovePairRow(cp);
            this.orderGridView.RemovePairRows(cp);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainPanel = new PanelEx();
            this.tabControl = new SuperTabControl();
            this.cointegrationTabPanel = new SuperTabControlPanel();
            this.cointegrationPanel = new CointegrationPanel();
            this.cointegrationTabItem = new SuperTabItem();
            this.ordersTabPanel = new SuperTabControlPanel();
            this.ordersTabItem = new SuperTabItem();
            this.orderGridView = new MarketOrderGridView();
            this.mainPanel.SuspendLayout();
            ((ISupportInitialize)this.tabControl).BeginInit();
            this.tabControl.SuspendLayout();
            this.cointegrationTabPanel.SuspendLayout();
            this.ordersTabPanel.SuspendLayout();
            base.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = Color.Empty;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.tabControl);
            this.mainPanel.DisabledBackColor = Color.Empty;
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Name = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴀ(7, 28, 1861652399, typeof(lorriTix.ctlCointegrationResult.OnCreateChartDelegate));
            this.mainPanel.Size = new Size(913, 485);
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.BackColor = PairSettingsForm2.GetColorFromCode(285, 260);
            this.tabControl.ControlBox.CloseBox.Name = lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(13, 4, 9L, 1467884499);
            this.tabControl.ControlBox.MenuBox.Name = lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(5, 8, 1L, 1467884511);
            this.tabControl.ControlBox.Name = lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(8, 6, 0L, 1467884497);
            this.tabControl.ControlBox.SubItems.AddRange(new BaseItem[] {
                this.tabControl.ControlBox.MenuBox,
                this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.cointegrationTabPanel);
            this.tabControl.Controls.Add(this.ordersTabPanel);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.ForeColor = lorriTix.Resources.Classes.AssetInternalPosition.Ⴐ('ϴ', 942);
            this.tabControl.HorizontalText = false;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = DateMath.Ⴓ(226609280, 6, null);
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabFont = new Font(lorriTix.frmSpreadGridView.ႭႥ(3, 20, 10L, 1198448414), 9f, FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Size = new Size(913, 485);
            this.tabControl.TabAlignment = eTabStripAlignment.Left;
            this.tabControl.TabFont = new Font(lorriTix.frmSpreadGridView.ႭႥ(0, 18, 9L, 1198448413), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tabControl.TabIndex = 0;
            this.tabControl.Tabs.AddRange(new BaseItem[] {
                this.cointegrationTabItem,
                this.ordersTabItem});
            this.tabControl.TabStyle = (eSuperTabStyle)3;
            this.tabControl.Text = lorriTix.frmSpreadGridView.ႭႥ(2, 4, 14L, 1198448289);
            // 
            // cointegrationTabPanel
            // 
            this.cointegrationTabPanel.Controls.Add(this.cointegrationPanel);
            this.cointegrationTabPanel.Dock = DockStyle.Fill;
            this.cointegrationTabPanel.Location = new Point(24, 0);
            this.cointegrationTabPanel.Name = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴀ(5, 19, 1861652393, typeof(lorriTix.ctlSpreadViewStatistical.ႠႤႰႤ));
            this.cointegrationTabPanel.Size = new Size(889, 485);
            this.cointegrationTabPanel.TabIndex = 1;
            this.cointegrationTabPanel.TabItem = this.cointegrationTabItem;
            // 
            // cointegrationPanel
            // 
            this.cointegrationPanel.Dock = DockStyle.Fill;
            this.cointegrationPanel.Font = new Font(lorriTix.frmSpreadGridView.ႭႥ(4, 27, 9L, 1198448409), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cointegrationPanel.Location = new Point(0, 0);
            this.cointegrationPanel.Name = DateMath.Ⴅ(0, 'Ü', 751132542);
            this.cointegrationPanel.Size = new Size(889, 485);
            this.cointegrationPanel.TabIndex = 0;
            // 
            // cointegrationTabItem
            // 
            this.cointegrationTabItem.AttachedControl = this.cointegrationTabPanel;
            this.cointegrationTabItem.GlobalItem = false;
            this.cointegrationTabItem.Name = lorriTix.Resources.Forms.frmInvalidData_it.Ⴍ(7, 'J', 1877233272);
            this.cointegrationTabItem.PredefinedColor = (eTabItemColor)16;
            this.cointegrationTabItem.Text = lorriTix.Resources.Controls.ctlSpreadViewComplete.Ⴗ(typeof(lorriTix.Resources.Controls.ctlSpreadViewControl_it), 1357968160, 7, null);
            // 
            // ordersTabPanel
            // 
            this.ordersTabPanel.Controls.Add(this.orderGridView);
            this.ordersTabPanel.Dock = DockStyle.Fill;
            this.ordersTabPanel.Location = new Point(24, 0);
            this.ordersTabPanel.Name = lorriTix.Resources.Forms.frmSpreadGridView_it.Ⴄ(null, 'î', 1133978629, 2);
            this.ordersTabPanel.Size = new Size(889, 485);
            this.ordersTabPanel.TabIndex = 0;
            this.ordersTabPanel.TabItem = this.ordersTabItem;
            // 
            // ordersTabItem
            // 
            this.ordersTabItem.AttachedControl = this.ordersTabPanel;
            this.ordersTabItem.GlobalItem = false;
            this.ordersTabItem.Name = lorriTix.frmOverspreadNotification.ႣႭ(typeof(lorriTix.Resources.Controls.ctlSpreadViewComplete_it), null, 7, 989391207);
            this.ordersTabItem.PredefinedColor = (eTabItemColor)17;
            this.ordersTabItem.Text = DateMath.ႭႰ(594285788, 15, null, 0);
            // 
            // orderGridView
            // 
            this.orderGridView.Dock = DockStyle.Fill;
            this.orderGridView.Font = new Font(lorriTix.frmSpreadGridView.ႭႥ(1, 8, 8L, 1198448412), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.orderGridView.Location = new Point(0, 0);
            this.orderGridView.Name = lorriTix.frmSpreadGridView.ႭႥ(0, 27, 4L, 1198448582);
            this.orderGridView.Size = new Size(889, 485);
            this.orderGridView.TabIndex = 0;
            // 
            // CointegrationTabsControl
            // 
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.Font = new Font(lorriTix.frmSpreadGridView.ႭႥ(5, 17, 3L, 1198448408), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            base.Name = lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(27, 0, 12L, 1467884382);
            base.Size = new Size(913, 485);
            this.mainPanel.ResumeLayout(false);
            ((ISupportInitialize)this.tabControl).EndInit();
            this.tabControl.ResumeLayout(false);
            this.cointegrationTabPanel.ResumeLayout(false);
            this.ordersTabPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Passing currentMonitor back in leaves the stored monitor as it is and only redraws the
        /// selected tab.
        /// </summary>
        private void RefreshCurrentMonitor()
        {
            this.ShowFirstTabMonitor(this.currentMonitor);
        }

        /// <summary>
        /// Copies the color into the panel's DisabledBackColor; key and salt do not affect the
        /// result.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyPanelDisabledBackColor<T0>(T0 panel, Color color, char key, int salt) where T0 : PanelEx
        {
            panel.DisabledBackColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetToolTipText<T0, T1>(T1 item, T0 text, int key, int salt) where T0 : class where T1 : ToolStripItem
        {
            item.ToolTipText = (string)(object)text;
        }

        /// <summary>
        /// Returns the application domain of the calling thread.
        /// </summary>
        [SecuritySafeCritical]
        internal static AppDomain GetCurrentAppDomain(char key, int salt)
        {
            return AppDomain.CurrentDomain;
        }

        /// <summary>
        /// Returns a new array holding the stream's contents, whatever its current position.
        /// </summary>
        [SecuritySafeCritical]
        internal static byte[] ToByteArray<T0>(T0 stream, char key, char salt) where T0 : MemoryStream
        {
            return stream.ToArray();
        }

        [SecuritySafeCritical]
        internal static int GetMouseX<T0>(T0 args, short key, short salt) where T0 : MouseEventArgs
        {
            return args.X;
        }

        [SecuritySafeCritical]
        internal static Graphics GetGraphics<T0>(T0 args, char key, short salt) where T0 : PaintEventArgs
        {
            return args.Graphics;
        }

        [SecuritySafeCritical]
        internal static void SetAxisTitleColor<T0>(T0 axis, Color color, char key, char salt) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            axis.TitleForeColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetLegendBorderDashStyle<T0>(T0 item, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle style, int key, char salt) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            item.BorderDashStyle = style;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetRibbonBackgroundStyle<T0>(T0 ribbon, char key, char salt) where T0 : RibbonControl
        {
            return ribbon.BackgroundStyle;
        }

        /// <summary>
        /// Carries the host and monitor so that ShowFirstTabMonitor can be called again on the UI
        /// thread through a parameterless MethodInvoker.
        /// </summary>
        private sealed class FirstTabInvoker
        {
            public CointegrationTabsControl Host;
            public ctlCointegrationMonitor Monitor;

            public FirstTabInvoker()
            {
            }

            internal void ExecuteFirstTab()
            {
                this.Host.ShowFirstTabMonitor(this.Monitor);
            }
        }

        /// <summary>
        /// Does the same job for ShowSecondTabMonitor, keeping its own arguments for the marshalled
        /// call.
        /// </summary>
        private sealed class SecondTabInvoker
        {
            public CointegrationTabsControl Host;
            public ctlCointegrationMonitor Monitor;

            public SecondTabInvoker()
            {
            }

            internal void ExecuteSecondTab()
            {
                this.Host.ShowSecondTabMonitor(this.Monitor);
            }
        }
    }
}
