using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.UI.WinForm.Controls;

namespace OpenInterestCharts
{
	internal sealed partial class OpenInterestChartPanel : IxroLio.UI.AbstractPartControl
	{
		
		private void InitializeComponent()
		{
            this.chartView.Components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenInterestChartPanel));
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.chartView.Chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartView.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.chartView.Components);
            this.chartView.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chartView.firstSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.chartView.ApplyTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.chartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chartView.infoPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.expiryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.chartView.baseLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.chartView.RangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.chartView.Components);
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartView.Chart)).BeginInit();
            this.chartView.contextMenu.SuspendLayout();
            this.chartView.infoPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelEx5
            // 
            this.headerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.headerPanel.Controls.Add(this.chartView.Chart);
            this.headerPanel.Controls.Add(this.chartView.infoPanel);
            this.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.headerPanel, "PanelEx5");
            this.headerPanel.Name = "PanelEx5";
            this.headerPanel.Style.Alignment = StringAlignment.Center;
            this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.headerPanel.Style.GradientAngle = 90;
            // 
            // Chart1
            // 
            this.chartView.Chart.BackColor = Color.DimGray;
            this.chartView.Chart.BackGradientStyle = GradientStyle.TopBottom;
            this.chartView.Chart.BorderlineColor = Color.DimGray;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.MajorGrid.LineColor = Color.DimGray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX.StripLines.Add(stripLine2);
            chartArea1.AxisX.Title = "";
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.MajorGrid.LineColor = Color.DimGray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.TextOrientation = TextOrientation.Horizontal;
            chartArea1.AxisY.Title = "";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.BackColor = Color.Black;
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = Color.DimGray;
            chartArea1.Name = "ChartArea1";
            this.chartView.Chart.ChartAreas.Add(chartArea1);
            this.chartView.Chart.ContextMenuStrip = this.chartView.contextMenu;
            resources.ApplyResources(this.chartView.Chart, "Chart1");
            legend1.Alignment = StringAlignment.Center;
            legend1.BackColor = Color.Black;
            legend1.Docking = Docking.Top;
            legend1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend2";
            this.chartView.Chart.Legends.Add(legend1);
            this.chartView.Chart.Name = "Chart1";
            series1.BackGradientStyle = GradientStyle.VerticalCenter;
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend2";
            series1.Name = "Put OI";
            series1.YAxisType = AxisType.Secondary;
            series2.BackGradientStyle = GradientStyle.VerticalCenter;
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend2";
            series2.Name = "Call OI";
            series2.YAxisType = AxisType.Secondary;
            this.chartView.Chart.Series.Add(series1);
            this.chartView.Chart.Series.Add(series2);
            title1.Alignment = ContentAlignment.TopLeft;
            title1.DockedToChartArea = "ChartArea1";
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = Color.FromArgb(64, 0, 0, 0);
            title1.Name = "Title1";
            title1.Text = "3E";
            title2.Alignment = ContentAlignment.BottomLeft;
            title2.DockedToChartArea = "ChartArea1";
            title2.Docking = Docking.Bottom;
            title2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.Name = "Title4";
            title2.Text = "4E";
            title3.Alignment = ContentAlignment.TopLeft;
            title3.DockedToChartArea = "ChartArea1";
            title3.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = Color.FromArgb(64, 0, 0, 0);
            title3.Name = "Title2";
            title3.Text = "1E";
            title4.Alignment = ContentAlignment.TopLeft;
            title4.DockedToChartArea = "ChartArea1";
            title4.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title4.ForeColor = Color.FromArgb(64, 0, 0, 0);
            title4.Name = "Title3";
            title4.Text = "2E";
            this.chartView.Chart.Titles.Add(title1);
            this.chartView.Chart.Titles.Add(title2);
            this.chartView.Chart.Titles.Add(title3);
            this.chartView.Chart.Titles.Add(title4);
            // 
            // ContextMenuStrip1
            // 
            this.chartView.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartView.CopyMenuItem,
            this.chartView.firstSeparator,
            this.chartView.ApplyTemplateMenuItem,
            this.exportMenuItem,
            this.menuSeparator,
            this.chartMenuItem});
            this.chartView.contextMenu.Name = "ContextMenuStrip1";
            resources.ApplyResources(this.chartView.contextMenu, "ContextMenuStrip1");
            // 
            // ItemOne
            // 
            this.chartView.CopyMenuItem.Name = "ItemOne";
            resources.ApplyResources(this.chartView.CopyMenuItem, "ItemOne");
            // 
            // ToolStripSeparatorOne
            // 
            this.chartView.firstSeparator.Name = "ToolStripSeparatorOne";
            resources.ApplyResources(this.chartView.firstSeparator, "ToolStripSeparatorOne");
            // 
            // ItemTwo
            // 
            this.chartView.ApplyTemplateMenuItem.Name = "ItemTwo";
            resources.ApplyResources(this.chartView.ApplyTemplateMenuItem, "ItemTwo");
            // 
            // mnuSepOne
            // 
            this.exportMenuItem.Name = "mnuSepOne";
            resources.ApplyResources(this.exportMenuItem, "mnuSepOne");
            // 
            // mnuSepTwo
            // 
            this.menuSeparator.Name = "mnuSepTwo";
            resources.ApplyResources(this.menuSeparator, "mnuSepTwo");
            // 
            // mnuClose
            // 
            this.chartMenuItem.Name = "mnuClose";
            resources.ApplyResources(this.chartMenuItem, "mnuClose");
            // 
            // Panel1
            // 
            this.chartView.infoPanel.CanvasColor = System.Drawing.Color.Empty;
            this.chartView.infoPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chartView.infoPanel.Controls.Add(this.layoutPanel);
            this.chartView.infoPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.chartView.infoPanel, "Panel1");
            this.chartView.infoPanel.Name = "Panel1";
            this.chartView.infoPanel.Style.Alignment = StringAlignment.Center;
            this.chartView.infoPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.chartView.infoPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.chartView.infoPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.chartView.infoPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.chartView.infoPanel.Style.GradientAngle = 90;
            // 
            // tlContractInfo
            // 
            resources.ApplyResources(this.layoutPanel, "tlContractInfo");
            this.layoutPanel.Controls.Add(this.titleLabel, 2, 0);
            this.layoutPanel.Controls.Add(this.expiryComboBox, 3, 0);
            this.layoutPanel.Controls.Add(this.chartView.baseLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.statusLabel, 1, 0);
            this.layoutPanel.Name = "tlContractInfo";
            // 
            // lblBaseLocal
            // 
            resources.ApplyResources(this.titleLabel, "lblBaseLocal");
            this.titleLabel.Name = "lblBaseLocal";
            // 
            // cboLocal
            // 
            this.expiryComboBox.DisplayMember = "Local";
            resources.ApplyResources(this.expiryComboBox, "cboLocal");
            this.expiryComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.expiryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.expiryComboBox.FormattingEnabled = true;
            this.expiryComboBox.Name = "cboLocal";
            this.expiryComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblBase
            // 
            resources.ApplyResources(this.chartView.baseLabel, "lblBase");
            this.chartView.baseLabel.Name = "lblBase";
            // 
            // lblTradingClass
            // 
            resources.ApplyResources(this.statusLabel, "lblTradingClass");
            this.statusLabel.Name = "lblTradingClass";
            // 
            // SliderControl1
            // 
            resources.ApplyResources(this.chartView.RangeSlider, "SliderControl1");
            this.chartView.RangeSlider.LargeChange = 10D;
            this.chartView.RangeSlider.Maximum = 100D;
            this.chartView.RangeSlider.Minimum = 0D;
            this.chartView.RangeSlider.Name = "SliderControl1";
            this.chartView.RangeSlider.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject("SliderControl1.Range");
            this.chartView.RangeSlider.SmallChange = 1D;
            this.chartView.RangeSlider.Value = 0D;
            // 
            // CtlDistribution
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.chartView.RangeSlider);
            this.Name = "CtlDistribution";
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartView.Chart)).EndInit();
            this.chartView.contextMenu.ResumeLayout(false);
            this.chartView.infoPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
	
	}
}
