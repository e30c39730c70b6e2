using System.Drawing;
using System.Windows.Forms;

namespace beeChart
{
    public partial class ctlChart2
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlChart2));
            this.imageList1 = new ImageList(components);
            this.lblLoadStatus = new Label();
            this.StockChartX1 = new AxSTOCKCHARTXLib.AxStockChartX();
            this.rsScroll = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.lblDiagnostics = new Label();
            this.ctmDeleteObject2 = new ContextMenuStrip(components);
            this.mnuFormatObject2 = new ToolStripMenuItem();
            this.mnuDeleteObject2 = new ToolStripMenuItem();
            this.ctmFormatChart2 = new ContextMenuStrip(components);
            this.mnuFormatChart2 = new ToolStripMenuItem();
            this.mnuReloadChart = new ToolStripMenuItem();
            this.ctmLines2 = new ContextMenuStrip(components);
            this.mnuWarningTick = new ToolStripMenuItem();
            this.mnuBuyHere2 = new ToolStripMenuItem();
            this.mnuSellHere2 = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.mnuBuyAtMarket2 = new ToolStripMenuItem();
            this.mnuSellAtMarket2 = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.chartMenuItem = new ToolStripMenuItem();
            this.backtest.mnuBuyHereSub = new ToolStripMenuItem();
            this.contextMenuItem = new ToolStripMenuItem();
            this.backtest.mnuBuyStop2 = new ToolStripMenuItem();
            this.backtest.mnuSellLimit2 = new ToolStripMenuItem();
            this.backtest.mnuSellStop2 = new ToolStripSeparator();
            this.mnuClearOrders2 = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.mnuHorizontalLine2 = new ToolStripMenuItem();
            this.menuSeparator = new ToolStripSeparator();
            this.backtest.mnuLineOptions2 = new ToolStripMenuItem();
            this.mnuPercentLine = new ToolStripMenuItem();
            this.mnuVerticalLine2 = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.mnuEmailChart2 = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.mnuOpenSidebar = new ToolStripMenuItem();
            this.ctmDeleteSeries2 = new ContextMenuStrip(components);
            this.mnuEditSeries2 = new ToolStripMenuItem();
            this.mnuDeleteSeries2 = new ToolStripMenuItem();
            this.mnuOpenIndicatorScript = new ToolStripMenuItem();
            this.folderChooser = new FolderBrowserDialog();
            this.chartPanel = new DevComponents.DotNetBar.PanelEx();
            this.backtest.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.backtest.panelStockChart = new DevComponents.DotNetBar.PanelEx();
            this.backtest.panelLoadStatus = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.StockChartX1)).BeginInit();
            ctmDeleteObject2.SuspendLayout();
            ctmFormatChart2.SuspendLayout();
            ctmLines2.SuspendLayout();
            ctmDeleteSeries2.SuspendLayout();
            backtest.panelEx1.SuspendLayout();
            backtest.panelStockChart.SuspendLayout();
            backtest.panelLoadStatus.SuspendLayout();
            SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "->");
            imageList1.Images.SetKeyName(1, "x");
            imageList1.Images.SetKeyName(2, "^");
            // 
            // lblLoadStatus
            // 
            resources.ApplyResources(lblLoadStatus, "lblLoadStatus");
            lblLoadStatus.Name = "lblLoadStatus";
            // 
            // StockChartX1
            // 
            resources.ApplyResources(StockChartX1, "StockChartX1");
            StockChartX1.Name = "StockChartX1";
            StockChartX1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("StockChartX1.OcxState")));
            // 
            // rsScroll
            // 
            resources.ApplyResources(rsScroll, "rsScroll");
            rsScroll.LargeChange = 10D;
            rsScroll.Maximum = 100D;
            rsScroll.Minimum = 0D;
            rsScroll.Name = "rsScroll";
            rsScroll.SmallChange = 1D;
            rsScroll.Value = 0D;
            rsScroll.RangeSliderEvent += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.OnValueChanged);
            rsScroll.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.OnRangeChanged);
            // 
            // lblDiagnostics
            // 
            lblDiagnostics.AutoEllipsis = true;
            resources.ApplyResources(lblDiagnostics, "lblDiagnostics");
            lblDiagnostics.Name = "lblDiagnostics";
            // 
            // ctmDeleteObject2
            // 
            ctmDeleteObject2.Items.AddRange(new ToolStripItem[] {
            this.mnuFormatObject2,
            this.mnuDeleteObject2});
            ctmDeleteObject2.Name = "contextMenuStrip2";
            resources.ApplyResources(ctmDeleteObject2, "ctmDeleteObject2");
            // 
            // mnuFormatObject2
            // 
            resources.ApplyResources(this.mnuFormatObject2, "mnuFormatObject2");
            this.mnuFormatObject2.Name = "mnuFormatObject2";
            this.mnuFormatObject2.Click += new System.EventHandler(this.OnEditObjectClick);
            // 
            // mnuDeleteObject2
            // 
            resources.ApplyResources(this.mnuDeleteObject2, "mnuDeleteObject2");
            this.mnuDeleteObject2.Name = "mnuDeleteObject2";
            this.mnuDeleteObject2.Click += new System.EventHandler(this.OnRemoveObjectClick);
            // 
            // ctmFormatChart2
            // 
            ctmFormatChart2.Items.AddRange(new ToolStripItem[] {
            this.mnuFormatChart2,
            this.mnuReloadChart});
            ctmFormatChart2.Name = "contextMenuStrip2";
            resources.ApplyResources(ctmFormatChart2, "ctmFormatChart2");
            // 
            // mnuFormatChart2
            // 
            resources.ApplyResources(this.mnuFormatChart2, "mnuFormatChart2");
            this.mnuFormatChart2.Name = "mnuFormatChart2";
            this.mnuFormatChart2.Click += new System.EventHandler(this.OnChartSettingsClick);
            // 
            // mnuReloadChart
            // 
            resources.ApplyResources(this.mnuReloadChart, "mnuReloadChart");
            this.mnuReloadChart.Name = "mnuReloadChart";
            this.mnuReloadChart.Click += new System.EventHandler(this.OnReloadChartClick);
            // 
            // ctmLines2
            // 
            ctmLines2.Items.AddRange(new ToolStripItem[] {
            this.mnuWarningTick,
            this.mnuBuyHere2,
            this.mnuSellHere2,
            this.toolStripMenuItem1,
            this.mnuBuyAtMarket2,
            this.mnuSellAtMarket2,
            this.toolStripMenuItem2,
            this.chartMenuItem,
            this.backtest.mnuBuyStop2,
            this.backtest.mnuSellLimit2,
            this.backtest.mnuSellStop2,
            this.mnuClearOrders2,
            this.toolStripMenuItem3,
            this.mnuHorizontalLine2,
            this.menuSeparator,
            this.backtest.mnuLineOptions2,
            this.mnuPercentLine,
            this.mnuVerticalLine2,
            this.toolStripMenuItem4,
            this.mnuEmailChart2,
            this.toolStripMenuItem5,
            this.mnuOpenSidebar});
            ctmLines2.Name = "contextMenuStrip2";
            resources.ApplyResources(ctmLines2, "ctmLines2");
            ctmLines2.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            // 
            // mnuWarningTick
            // 
            this.mnuWarningTick.BackColor = System.Drawing.Color.Red;
            this.mnuWarningTick.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.mnuWarningTick, "mnuWarningTick");
            this.mnuWarningTick.Name = "mnuWarningTick";
            // 
            // mnuBuyHere2
            // 
            resources.ApplyResources(this.mnuBuyHere2, "mnuBuyHere2");
            this.mnuBuyHere2.Name = "mnuBuyHere2";
            this.mnuBuyHere2.Click += new System.EventHandler(this.OnBuyOrderClick);
            // 
            // mnuSellHere2
            // 
            resources.ApplyResources(this.mnuSellHere2, "mnuSellHere2");
            this.mnuSellHere2.Name = "mnuSellHere2";
            this.mnuSellHere2.Click += new System.EventHandler(this.OnSellOrderClick);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // mnuBuyAtMarket2
            // 
            resources.ApplyResources(this.mnuBuyAtMarket2, "mnuBuyAtMarket2");
            this.mnuBuyAtMarket2.Name = "mnuBuyAtMarket2";
            this.mnuBuyAtMarket2.Click += new System.EventHandler(this.OnBuyOrderEntryClick);
            // 
            // mnuSellAtMarket2
            // 
            resources.ApplyResources(this.mnuSellAtMarket2, "mnuSellAtMarket2");
            this.mnuSellAtMarket2.Name = "mnuSellAtMarket2";
            this.mnuSellAtMarket2.Click += new System.EventHandler(this.OnSellOrderEntryClick);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // chartMenuItem
            // 
            this.chartMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.backtest.mnuBuyHereSub,
            this.contextMenuItem});
            resources.ApplyResources(this.chartMenuItem, "mnuBuyLimit2");
            this.chartMenuItem.Name = "mnuBuyLimit2";
            // 
            // mnuBuyHereSub
            // 
            resources.ApplyResources(this.backtest.mnuBuyHereSub, "mnuBuyHereSub");
            this.backtest.mnuBuyHereSub.Name = "mnuBuyHereSub";
            this.backtest.mnuBuyHereSub.Click += new System.EventHandler(this.OnBuyOrderClick);
            // 
            // contextMenuItem
            // 
            resources.ApplyResources(this.contextMenuItem, "mnuSellHereSub");
            this.contextMenuItem.Name = "mnuSellHereSub";
            this.contextMenuItem.Click += new System.EventHandler(this.OnSellOrderClick);
            // 
            // mnuBuyStop2
            // 
            resources.ApplyResources(this.backtest.mnuBuyStop2, "mnuBuyStop2");
            this.backtest.mnuBuyStop2.Name = "mnuBuyStop2";
            this.backtest.mnuBuyStop2.Click += new System.EventHandler(this.HandleChartAction);
            // 
            // mnuSellLimit2
            // 
            resources.ApplyResources(this.backtest.mnuSellLimit2, "mnuSellLimit2");
            this.backtest.mnuSellLimit2.Name = "mnuSellLimit2";
            this.backtest.mnuSellLimit2.Click += new System.EventHandler(this.mnuSellLimit2_Click);
            // 
            // mnuSellStop2
            // 
            resources.ApplyResources(this.backtest.mnuSellStop2, "mnuSellStop2");
            this.backtest.mnuSellStop2.Name = "mnuSellStop2";
            // 
            // mnuClearOrders2
            // 
            resources.ApplyResources(this.mnuClearOrders2, "mnuClearOrders2");
            this.mnuClearOrders2.Name = "mnuClearOrders2";
            this.mnuClearOrders2.Click += new System.EventHandler(this.OnClearOrdersClick);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // mnuHorizontalLine2
            // 
            resources.ApplyResources(this.mnuHorizontalLine2, "mnuHorizontalLine2");
            this.mnuHorizontalLine2.Name = "mnuHorizontalLine2";
            this.mnuHorizontalLine2.Click += new System.EventHandler(this.OnDrawHorizontalLineClick);
            // 
            // menuSeparator
            // 
            resources.ApplyResources(this.menuSeparator, "toolStripMenuItem6");
            this.menuSeparator.Name = "toolStripMenuItem6";
            // 
            // mnuLineOptions2
            // 
            resources.ApplyResources(this.backtest.mnuLineOptions2, "mnuLineOptions2");
            this.backtest.mnuLineOptions2.Name = "mnuLineOptions2";
            this.backtest.mnuLineOptions2.Click += new System.EventHandler(this.mnuLineOptions2_Click);
            // 
            // mnuPercentLine
            // 
            resources.ApplyResources(this.mnuPercentLine, "mnuPercentLine");
            this.mnuPercentLine.Name = "mnuPercentLine";
            this.mnuPercentLine.Click += new System.EventHandler(this.OnDrawPercentLineClick);
            // 
            // mnuVerticalLine2
            // 
            resources.ApplyResources(this.mnuVerticalLine2, "mnuVerticalLine2");
            this.mnuVerticalLine2.Name = "mnuVerticalLine2";
            this.mnuVerticalLine2.Click += new System.EventHandler(this.OnDrawVerticalLineClick);
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // mnuEmailChart2
            // 
            resources.ApplyResources(this.mnuEmailChart2, "mnuEmailChart2");
            this.mnuEmailChart2.Name = "mnuEmailChart2";
            this.mnuEmailChart2.Click += new System.EventHandler(this.mnuEmailChart2_Click);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // mnuOpenSidebar
            // 
            resources.ApplyResources(this.mnuOpenSidebar, "mnuOpenSidebar");
            this.mnuOpenSidebar.Name = "mnuOpenSidebar";
            this.mnuOpenSidebar.Click += new System.EventHandler(this.OnToggleSidebarClick);
            // 
            // ctmDeleteSeries2
            // 
            ctmDeleteSeries2.Items.AddRange(new ToolStripItem[] {
            this.mnuEditSeries2,
            this.mnuDeleteSeries2,
            this.mnuOpenIndicatorScript});
            ctmDeleteSeries2.Name = "contextMenuStrip3";
            resources.ApplyResources(ctmDeleteSeries2, "ctmDeleteSeries2");
            // 
            // mnuEditSeries2
            // 
            resources.ApplyResources(this.mnuEditSeries2, "mnuEditSeries2");
            this.mnuEditSeries2.Name = "mnuEditSeries2";
            this.mnuEditSeries2.Click += new System.EventHandler(this.OnEditIndicatorClick);
            // 
            // mnuDeleteSeries2
            // 
            resources.ApplyResources(this.mnuDeleteSeries2, "mnuDeleteSeries2");
            this.mnuDeleteSeries2.Name = "mnuDeleteSeries2";
            this.mnuDeleteSeries2.Click += new System.EventHandler(this.OnDeleteIndicatorClick);
            // 
            // mnuOpenIndicatorScript
            // 
            resources.ApplyResources(this.mnuOpenIndicatorScript, "mnuOpenIndicatorScript");
            this.mnuOpenIndicatorScript.Name = "mnuOpenIndicatorScript";
            this.mnuOpenIndicatorScript.Click += new System.EventHandler(this.OnEditIndicatorScriptClick);
            // 
            // folderChooser
            // 
            folderChooser.ShowNewFolderButton = false;
            // 
            // chartPanel
            // 
            chartPanel.CanvasColor = System.Drawing.SystemColors.Control;
            chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(chartPanel, "panelSidebarSettingsGroup1");
            chartPanel.DisabledBackColor = System.Drawing.Color.Empty;
            chartPanel.Name = "panelSidebarSettingsGroup1";
            chartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            chartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            chartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            chartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            chartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            chartPanel.Style.GradientAngle = 90;
            // 
            // panelEx1
            // 
            backtest.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            backtest.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            backtest.panelEx1.Controls.Add(this.backtest.panelStockChart);
            backtest.panelEx1.Controls.Add(this.lblDiagnostics);
            resources.ApplyResources(backtest.panelEx1, "panelEx1");
            backtest.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            backtest.panelEx1.Name = "panelEx1";
            backtest.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            backtest.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            backtest.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            backtest.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            backtest.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            backtest.panelEx1.Style.GradientAngle = 90;
            // 
            // panelStockChart
            // 
            backtest.panelStockChart.CanvasColor = System.Drawing.SystemColors.Control;
            backtest.panelStockChart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            backtest.panelStockChart.Controls.Add(this.backtest.panelLoadStatus);
            backtest.panelStockChart.Controls.Add(StockChartX1);
            backtest.panelStockChart.Controls.Add(rsScroll);
            backtest.panelStockChart.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(backtest.panelStockChart, "panelStockChart");
            backtest.panelStockChart.Name = "panelStockChart";
            backtest.panelStockChart.Style.Alignment = System.Drawing.StringAlignment.Center;
            backtest.panelStockChart.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            backtest.panelStockChart.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            backtest.panelStockChart.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            backtest.panelStockChart.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            backtest.panelStockChart.Style.GradientAngle = 90;
            // 
            // panelLoadStatus
            // 
            backtest.panelLoadStatus.CanvasColor = System.Drawing.SystemColors.Control;
            backtest.panelLoadStatus.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            backtest.panelLoadStatus.Controls.Add(this.lblLoadStatus);
            backtest.panelLoadStatus.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(backtest.panelLoadStatus, "panelLoadStatus");
            backtest.panelLoadStatus.Name = "panelLoadStatus";
            backtest.panelLoadStatus.Style.Alignment = System.Drawing.StringAlignment.Center;
            backtest.panelLoadStatus.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            backtest.panelLoadStatus.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            backtest.panelLoadStatus.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            backtest.panelLoadStatus.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            backtest.panelLoadStatus.Style.GradientAngle = 90;
            // 
            // ctlChart2
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(backtest.panelEx1);
            Controls.Add(chartPanel);
            DoubleBuffered = true;
            Name = "ctlChart2";
            Resize += new System.EventHandler(this.OnChartEvent);
            ((System.ComponentModel.ISupportInitialize)(this.StockChartX1)).EndInit();
            ctmDeleteObject2.ResumeLayout(false);
            ctmFormatChart2.ResumeLayout(false);
            ctmLines2.ResumeLayout(false);
            ctmDeleteSeries2.ResumeLayout(false);
            backtest.panelEx1.ResumeLayout(false);
            backtest.panelEx1.PerformLayout();
            backtest.panelStockChart.ResumeLayout(false);
            backtest.panelLoadStatus.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
