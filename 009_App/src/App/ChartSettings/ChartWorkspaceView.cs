/*
 * A WinForms user control, built on DotNetBar, that shows five tabs (Chart, Optimization,
 * Backtest, Properties, Order Book), each a SuperTabControlPanel wrapping a scrolling PanelEx
 * host. Outside the designer, the constructor creates four content panels and docks each into a
 * host. The chart host starts empty and gets its book control from ApplySymbolSelection, which
 * raises Finished whenever a new book is produced. Dispose removes each control it created from
 * its host and disposes it. InitializeComponent must run before the constructor touches any host
 * panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace App.ChartSettings
{
    internal sealed class ChartWorkspaceView : UserControl
    {
        public AlertsPanel OptimizationPanel;
        public BacktestPanel ChartPanel;
        public CtlBaseBook OrderBookView;
        public ExpertAdvisorPanel PropertiesPanel;
        public BacktestSidebar BacktestPanel;

        private SuperTabControlPanel chartTabPanel;
        public SuperTabItem ChartTab;
        public SuperTabItem OrderBookTab;
        public SuperTabItem PropertiesTab;
        public SuperTabItem BacktestTab;
        public SuperTabItem OptimizationTab;
        public SuperTabControl MainTabs;
        private PanelEx chartHostPanel;
        private PanelEx propertiesHostPanel;
        private PanelEx orderBookHostPanel;

        private IContainer components = null;
        private SuperTabControlPanel orderBookTabPanel;
        private SuperTabControlPanel propertiesTabPanel;
        private SuperTabControlPanel backtestTabPanel;
        private PanelEx backtestHostPanel;
        private SuperTabControlPanel optimizationTabPanel;
        private PanelEx optimizationHostPanel;
        private PanelEx mainPanel;

        public event EventHandler Finished;

        public ChartWorkspaceView()
        {
            InitializeComponent();
            // In the designer, no runtime panels are created, so every host panel stays empty
            // there.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                ChartPanel = new BacktestPanel
                {
                    Dock = DockStyle.Fill,
                    AutoScroll = true,
                    MinimumSize = new Size(0, 380)
                };
                // The fields pair with tabs through these host panels, not through their names:
                // ChartPanel shows under the Optimization tab, BacktestPanel under Backtest,
                // OptimizationPanel under Properties and PropertiesPanel under Order Book.
                optimizationHostPanel.Controls.Add(ChartPanel);

                BacktestPanel = new BacktestSidebar
                {
                    Dock = DockStyle.Fill,
                    AutoScroll = true,
                    MinimumSize = new Size(0, 380)
                };
                backtestHostPanel.Controls.Add(BacktestPanel);

                OptimizationPanel = new AlertsPanel { Dock = DockStyle.Fill };
                propertiesHostPanel.Controls.Add(OptimizationPanel);

                PropertiesPanel = new ExpertAdvisorPanel { Dock = DockStyle.Fill };
                orderBookHostPanel.Controls.Add(PropertiesPanel);
            }
            MainTabs.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // The close box glyph is black when the canvas luminance exceeds 127 and white
            // otherwise, so it keeps contrast with the tab strip background set above.
            MainTabs.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
            // Index 0 is ChartTab, because Tabs.AddRange lists it first.
            MainTabs.SelectedTabIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each control is removed from its host before it is disposed, so the host never
                // holds a disposed child.
                if (OrderBookView != null)
                {
                    chartHostPanel.Controls.Remove(OrderBookView);
                    OrderBookView.Dispose();
                    OrderBookView = null;
                }
                if (ChartPanel != null)
                {
                    optimizationHostPanel.Controls.Remove(ChartPanel);
                    ChartPanel.Dispose();
                    ChartPanel = null;
                }
                if (BacktestPanel != null)
                {
                    backtestHostPanel.Controls.Remove(BacktestPanel);
                    BacktestPanel.Dispose();
                    BacktestPanel = null;
                }
                if (OptimizationPanel != null)
                {
                    propertiesHostPanel.Controls.Remove(OptimizationPanel);
                    OptimizationPanel.Dispose();
                    OptimizationPanel = null;
                }
                if (PropertiesPanel != null)
                {
                    orderBookHostPanel.Controls.Remove(PropertiesPanel);
                    PropertiesPanel.Dispose();
                    PropertiesPanel = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        public void ApplySymbolSelection(SymbolSelection selection)
        {
            // It returns without work in the designer, or when the control is disposed or being
            // disposed.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has finished the re-entrant
                // call.
                Invoke(new MethodInvoker(() => ApplySymbolSelection(selection)));
                return;
            }
            try
            {
                // Painting of the chart host is suspended while the book is swapped, and the
                // finally block turns it back on even if the swap throws.
                chartHostPanel.SuspendPaint = true;
                bool isChartTabVisible = Visible && MainTabs.SelectedTab == ChartTab;
                CtlBaseBook newBook = null;
                // OrderBookView is passed by ref, so the helper may replace or clear it. A
                // non-null newBook means a new control was created.
                HeikinAshiStyleForm.ChangeSymbolPair(selection, chartHostPanel, ref OrderBookView, ref newBook, isChartTabVisible, 262, '\u013C');
                if (newBook != null)
                {
                    OrderBookView = newBook;
                    // Finished is raised on the UI thread, only after OrderBookView holds the new
                    // book.
                    Finished?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers get no signal that the swap
                // failed.
                zalneBex.Logger.Main.Error(ex);
            }
            finally
            {
                chartHostPanel.SuspendPaint = false;
            }
        }

        private void InitializeComponent()
        {
            SuperTabColorTable tabColorTable = new SuperTabColorTable();
            SuperTabLinearGradientColorTable tabGradientTable = new SuperTabLinearGradientColorTable();
            this.MainTabs = new SuperTabControl();
            this.chartTabPanel = new SuperTabControlPanel();
            this.chartHostPanel = new PanelEx();
            this.ChartTab = new SuperTabItem();
            this.orderBookTabPanel = new SuperTabControlPanel();
            this.orderBookHostPanel = new PanelEx();
            this.OrderBookTab = new SuperTabItem();
            this.propertiesTabPanel = new SuperTabControlPanel();
            this.propertiesHostPanel = new PanelEx();
            this.PropertiesTab = new SuperTabItem();
            this.backtestTabPanel = new SuperTabControlPanel();
            this.backtestHostPanel = new PanelEx();
            this.BacktestTab = new SuperTabItem();
            this.optimizationTabPanel = new SuperTabControlPanel();
            this.optimizationHostPanel = new PanelEx();
            this.OptimizationTab = new SuperTabItem();
            this.mainPanel = new PanelEx();
            ((ISupportInitialize)this.MainTabs).BeginInit();
            this.MainTabs.SuspendLayout();
            this.chartTabPanel.SuspendLayout();
            this.orderBookTabPanel.SuspendLayout();
            this.propertiesTabPanel.SuspendLayout();
            this.backtestTabPanel.SuspendLayout();
            this.optimizationTabPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTabs
            // 
            this.MainTabs.BackColor = Color.White;
            this.MainTabs.CloseButtonOnTabsAlwaysDisplayed = false;
            this.MainTabs.ControlBox.CloseBox.Name = "";
            this.MainTabs.ControlBox.CloseBox.Visible = true;
            this.MainTabs.ControlBox.MenuBox.Name = "";
            this.MainTabs.ControlBox.Name = "";
            this.MainTabs.ControlBox.SubItems.AddRange(new BaseItem[] {
                this.MainTabs.ControlBox.MenuBox,
                this.MainTabs.ControlBox.CloseBox});
            this.MainTabs.Controls.Add(this.chartTabPanel);
            this.MainTabs.Controls.Add(this.optimizationTabPanel);
            this.MainTabs.Controls.Add(this.backtestTabPanel);
            this.MainTabs.Controls.Add(this.propertiesTabPanel);
            this.MainTabs.Controls.Add(this.orderBookTabPanel);
            this.MainTabs.Dock = DockStyle.Fill;
            this.MainTabs.ForeColor = Color.Black;
            this.MainTabs.HorizontalText = false;
            this.MainTabs.Location = new Point(0, 0);
            this.MainTabs.Name = "MainTabs";
            this.MainTabs.ReorderTabsEnabled = true;
            this.MainTabs.SelectedTabFont = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.MainTabs.SelectedTabIndex = 0;
            this.MainTabs.Size = new Size(387, 453);
            this.MainTabs.TabAlignment = eTabStripAlignment.Top;
            this.MainTabs.TabFont = new Font("Segoe UI", 9F);
            this.MainTabs.TabIndex = 18;
            this.MainTabs.TabLayoutType = eSuperTabLayoutType.MultiLine;
            this.MainTabs.Tabs.AddRange(new BaseItem[] {
                this.ChartTab,
                this.OptimizationTab,
                this.BacktestTab,
                this.PropertiesTab,
                this.OrderBookTab});
            tabGradientTable.Colors = new Color[] { Color.FromArgb(90, 90, 90) };
            tabColorTable.Background = tabGradientTable;
            this.MainTabs.TabStripColor = tabColorTable;
            this.MainTabs.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            this.MainTabs.Text = "";
            // 
            // chartTabPanel
            // 
            this.chartTabPanel.Controls.Add(this.chartHostPanel);
            this.chartTabPanel.Dock = DockStyle.Fill;
            this.chartTabPanel.Location = new Point(24, 0);
            this.chartTabPanel.Name = "chartTabPanel";
            this.chartTabPanel.Size = new Size(363, 453);
            this.chartTabPanel.TabIndex = 0;
            this.chartTabPanel.TabItem = this.ChartTab;
            // 
            // chartHostPanel
            // 
            this.chartHostPanel.AutoScroll = true;
            this.chartHostPanel.AutoScrollMinSize = new Size(0, 600);
            this.chartHostPanel.CanvasColor = SystemColors.Control;
            this.chartHostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.chartHostPanel.DisabledBackColor = Color.Empty;
            this.chartHostPanel.Dock = DockStyle.Fill;
            this.chartHostPanel.Location = new Point(0, 0);
            this.chartHostPanel.Name = "chartHostPanel";
            this.chartHostPanel.Size = new Size(363, 453);
            this.chartHostPanel.Style.Alignment = StringAlignment.Center;
            this.chartHostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.chartHostPanel.Style.Border = eBorderType.SingleLine;
            this.chartHostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.chartHostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.chartHostPanel.Style.GradientAngle = 90;
            this.chartHostPanel.TabIndex = 2;
            // 
            // ChartTab
            // 
            this.ChartTab.AttachedControl = this.chartTabPanel;
            this.ChartTab.GlobalItem = false;
            this.ChartTab.Name = "ChartTab";
            this.ChartTab.PredefinedColor = (eTabItemColor)22;
            this.ChartTab.Text = "Chart";
            // 
            // orderBookTabPanel
            // 
            this.orderBookTabPanel.Controls.Add(this.orderBookHostPanel);
            this.orderBookTabPanel.Dock = DockStyle.Fill;
            this.orderBookTabPanel.Location = new Point(24, 0);
            this.orderBookTabPanel.Name = "orderBookTabPanel";
            this.orderBookTabPanel.Size = new Size(363, 453);
            this.orderBookTabPanel.TabIndex = 0;
            this.orderBookTabPanel.TabItem = this.OrderBookTab;
            // 
            // orderBookHostPanel
            // 
            this.orderBookHostPanel.AutoScroll = true;
            this.orderBookHostPanel.AutoScrollMinSize = new Size(0, 450);
            this.orderBookHostPanel.CanvasColor = SystemColors.Control;
            this.orderBookHostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.orderBookHostPanel.DisabledBackColor = Color.Empty;
            this.orderBookHostPanel.Dock = DockStyle.Fill;
            this.orderBookHostPanel.Location = new Point(0, 0);
            this.orderBookHostPanel.Name = "orderBookHostPanel";
            this.orderBookHostPanel.Size = new Size(363, 453);
            this.orderBookHostPanel.Style.Alignment = StringAlignment.Center;
            this.orderBookHostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.orderBookHostPanel.Style.Border = eBorderType.SingleLine;
            this.orderBookHostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.orderBookHostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.orderBookHostPanel.Style.GradientAngle = 90;
            this.orderBookHostPanel.TabIndex = 0;
            // 
            // OrderBookTab
            // 
            this.OrderBookTab.AttachedControl = this.orderBookTabPanel;
            this.OrderBookTab.GlobalItem = false;
            this.OrderBookTab.Name = "OrderBookTab";
            this.OrderBookTab.PredefinedColor = (eTabItemColor)19;
            this.OrderBookTab.Text = "Order Book";
            // 
            // propertiesTabPanel
            // 
            this.propertiesTabPanel.Controls.Add(this.propertiesHostPanel);
            this.propertiesTabPanel.Dock = DockStyle.Fill;
            this.propertiesTabPanel.Location = new Point(24, 0);
            this.propertiesTabPanel.Name = "propertiesTabPanel";
            this.propertiesTabPanel.Size = new Size(363, 453);
            this.propertiesTabPanel.TabIndex = 0;
            this.propertiesTabPanel.TabItem = this.PropertiesTab;
            // 
            // propertiesHostPanel
            // 
            this.propertiesHostPanel.AutoScroll = true;
            this.propertiesHostPanel.AutoScrollMinSize = new Size(0, 450);
            this.propertiesHostPanel.CanvasColor = SystemColors.Control;
            this.propertiesHostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.propertiesHostPanel.DisabledBackColor = Color.Empty;
            this.propertiesHostPanel.Dock = DockStyle.Fill;
            this.propertiesHostPanel.Location = new Point(0, 0);
            this.propertiesHostPanel.Name = "propertiesHostPanel";
            this.propertiesHostPanel.Size = new Size(363, 453);
            this.propertiesHostPanel.Style.Alignment = StringAlignment.Center;
            this.propertiesHostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.propertiesHostPanel.Style.Border = eBorderType.SingleLine;
            this.propertiesHostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.propertiesHostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.propertiesHostPanel.Style.GradientAngle = 90;
            this.propertiesHostPanel.TabIndex = 0;
            // 
            // PropertiesTab
            // 
            this.PropertiesTab.AttachedControl = this.propertiesTabPanel;
            this.PropertiesTab.GlobalItem = false;
            this.PropertiesTab.Name = "PropertiesTab";
            this.PropertiesTab.PredefinedColor = (eTabItemColor)16;
            this.PropertiesTab.Text = "Properties";
            // 
            // backtestTabPanel
            // 
            this.backtestTabPanel.Controls.Add(this.backtestHostPanel);
            this.backtestTabPanel.Dock = DockStyle.Fill;
            this.backtestTabPanel.Location = new Point(24, 0);
            this.backtestTabPanel.Name = "backtestTabPanel";
            this.backtestTabPanel.Size = new Size(363, 453);
            this.backtestTabPanel.TabIndex = 0;
            this.backtestTabPanel.TabItem = this.BacktestTab;
            // 
            // backtestHostPanel
            // 
            this.backtestHostPanel.AutoScroll = true;
            this.backtestHostPanel.AutoScrollMinSize = new Size(0, 450);
            this.backtestHostPanel.CanvasColor = SystemColors.Control;
            this.backtestHostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.backtestHostPanel.DisabledBackColor = Color.Empty;
            this.backtestHostPanel.Dock = DockStyle.Fill;
            this.backtestHostPanel.Location = new Point(0, 0);
            this.backtestHostPanel.Name = "backtestHostPanel";
            this.backtestHostPanel.Size = new Size(363, 453);
            this.backtestHostPanel.Style.Alignment = StringAlignment.Center;
            this.backtestHostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.backtestHostPanel.Style.Border = eBorderType.SingleLine;
            this.backtestHostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.backtestHostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.backtestHostPanel.Style.GradientAngle = 90;
            this.backtestHostPanel.TabIndex = 0;
            // 
            // BacktestTab
            // 
            this.BacktestTab.AttachedControl = this.backtestTabPanel;
            this.BacktestTab.GlobalItem = false;
            this.BacktestTab.Name = "BacktestTab";
            this.BacktestTab.PredefinedColor = (eTabItemColor)18;
            this.BacktestTab.Text = "Backtest";
            // 
            // optimizationTabPanel
            // 
            this.optimizationTabPanel.Controls.Add(this.optimizationHostPanel);
            this.optimizationTabPanel.Dock = DockStyle.Fill;
            this.optimizationTabPanel.Location = new Point(24, 0);
            this.optimizationTabPanel.Name = "optimizationTabPanel";
            this.optimizationTabPanel.Size = new Size(363, 453);
            this.optimizationTabPanel.TabIndex = 0;
            this.optimizationTabPanel.TabItem = this.OptimizationTab;
            // 
            // optimizationHostPanel
            // 
            this.optimizationHostPanel.AutoScroll = true;
            this.optimizationHostPanel.AutoScrollMinSize = new Size(0, 450);
            this.optimizationHostPanel.CanvasColor = SystemColors.Control;
            this.optimizationHostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.optimizationHostPanel.DisabledBackColor = Color.Empty;
            this.optimizationHostPanel.Dock = DockStyle.Fill;
            this.optimizationHostPanel.Location = new Point(0, 0);
            this.optimizationHostPanel.Name = "optimizationHostPanel";
            this.optimizationHostPanel.Size = new Size(363, 453);
            this.optimizationHostPanel.Style.Alignment = StringAlignment.Center;
            this.optimizationHostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.optimizationHostPanel.Style.Border = eBorderType.SingleLine;
            this.optimizationHostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.optimizationHostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.optimizationHostPanel.Style.GradientAngle = 90;
            this.optimizationHostPanel.TabIndex = 0;
            // 
            // OptimizationTab
            // 
            this.OptimizationTab.AttachedControl = this.optimizationTabPanel;
            this.OptimizationTab.GlobalItem = false;
            this.OptimizationTab.Name = "OptimizationTab";
            this.OptimizationTab.PredefinedColor = (eTabItemColor)21;
            this.OptimizationTab.Text = "Optimization";
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.MainTabs);
            this.mainPanel.DisabledBackColor = Color.Empty;
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new Size(387, 453);
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 0;
            // 
            // ChartWorkspaceView
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ChartWorkspaceView";
            this.Size = new Size(387, 453);
            ((ISupportInitialize)this.MainTabs).EndInit();
            this.MainTabs.ResumeLayout(false);
            this.chartTabPanel.ResumeLayout(false);
            this.orderBookTabPanel.ResumeLayout(false);
            this.propertiesTabPanel.ResumeLayout(false);
            this.backtestTabPanel.ResumeLayout(false);
            this.optimizationTabPanel.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
