using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Resources;
using IxroLio.OpenInterest.Resources;

namespace OpenInterestCharts {
    internal sealed partial class OpenInterestPanel : IxroLio.UI.AbstractPartControl {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenInterestPanel));
            components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            Title title4 = new Title();
            chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            firstMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            secondMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            thirdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            PanelState.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            rangePanel = new DevComponents.DotNetBar.PanelEx();
            PanelState.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            PanelState.TableLayoutPanel = new beeUI.beeTableLayoutPanel();
            titleLabel = new System.Windows.Forms.Label();
            PanelState.ctlLabelHeader = new System.Windows.Forms.Label();
            statusLabel = new System.Windows.Forms.Label();
            rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.rangePanel.SuspendLayout();
            this.PanelState.panelEx1.SuspendLayout();
            this.PanelState.TableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            resources.ApplyResources(chart, CtlTradingClassExpiry.DecodeResourceString(1116787302, null, 8));
            chart.BackColor = System.Drawing.Color.Empty;
            chart.BackGradientStyle = GradientStyle.TopBottom;
            chart.BorderlineColor = System.Drawing.SystemColors.ControlDarkDark;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(CtlTradingClassExpiry.DecodeResourceString(1116787336, null, 5), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.MajorGrid.LineColor = CtlTradingClassExpiry.GetSchemeColor(829, 844);
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.Title = CtlTradingClassExpiry.DecodeResourceString(1116787302, null, 7);
            chartArea1.AxisX.TitleFont = new System.Drawing.Font(CtlTradingClassExpiry.DecodeResourceString(1116787341, null, 0), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(CtlTradingClassExpiry.DecodeResourceString(1116787341, null, 0), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.MajorGrid.LineColor = CtlTradingClassExpiry.GetSchemeColor(66, 51);
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.TextOrientation = TextOrientation.Rotated270;
            chartArea1.AxisY.Title = CtlTradingClassExpiry.DecodeResourceString(1116787321, null, 7);
            chartArea1.AxisY.TitleFont = new System.Drawing.Font(CtlTradingClassExpiry.DecodeResourceString(1116787337, null, 4), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.Name = CtlTradingClassExpiry.DecodeResourceString(1116787278, null, 0);
            chart.ChartAreas.Add(chartArea1);
            chart.ContextMenuStrip = contextMenu;
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = CtlTradingClassExpiry.GetSchemeColor(769, 881);
            legend1.Docking = Docking.Top;
            legend1.Font = new System.Drawing.Font(CtlTradingClassExpiry.DecodeResourceString(1116787338, null, 7), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            legend1.IsTextAutoFit = false;
            legend1.Name = CtlTradingClassExpiry.DecodeResourceString(1116787293, null, 4);
            chart.Legends.Add(legend1);
            chart.Name = CtlTradingClassExpiry.DecodeResourceString(1116787306, null, 4);
            series1.BackGradientStyle = GradientStyle.VerticalCenter;
            series1.BackSecondaryColor = CtlTradingClassExpiry.GetSchemeColor(109, 31);
            series1.ChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787276, null, 2);
            series1.Legend = CtlTradingClassExpiry.DecodeResourceString(1116787289, null, 0);
            series1.Name = CtlTradingClassExpiry.DecodeResourceString(1116787287, null, 0);
            series1.YAxisType = AxisType.Secondary;
            series2.BackGradientStyle = GradientStyle.VerticalCenter;
            series2.BackSecondaryColor = CtlTradingClassExpiry.GetSchemeColor(760, 650);
            series2.ChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787276, null, 2);
            series2.Legend = CtlTradingClassExpiry.DecodeResourceString(1116787281, null, 8);
            series2.Name = CtlTradingClassExpiry.DecodeResourceString(1116787241, null, 1);
            series2.YAxisType = AxisType.Secondary;
            chart.Series.Add(series1);
            chart.Series.Add(series2);
            title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787277, null, 3);
            title1.Docking = Docking.Bottom;
            title1.Font = new System.Drawing.Font(CtlTradingClassExpiry.DecodeResourceString(1116787343, null, 2), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.Name = CtlTradingClassExpiry.DecodeResourceString(1116787236, null, 6);
            title1.Text = CtlTradingClassExpiry.DecodeResourceString(1116787249, null, 8);
            title2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title2.DockedToChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787278, null, 0);
            title2.Font = new System.Drawing.Font(CtlTradingClassExpiry.DecodeResourceString(1116787339, null, 6), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0, 0);
            title2.Name = CtlTradingClassExpiry.DecodeResourceString(1116787213, null, 6);
            title2.Text = CtlTradingClassExpiry.DecodeResourceString(1116787203, null, 1);
            title3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title3.DockedToChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787272, null, 6);
            title3.Font = new System.Drawing.Font(CtlTradingClassExpiry.DecodeResourceString(1116787342, null, 3), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0, 0);
            title3.Name = CtlTradingClassExpiry.DecodeResourceString(1116787225, null, 2);
            title3.Text = CtlTradingClassExpiry.DecodeResourceString(1116787222, null, 4);
            title4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title4.DockedToChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787272, null, 6);
            title4.Font = new System.Drawing.Font(CtlTradingClassExpiry.DecodeResourceString(1116787343, null, 2), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title4.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0, 0);
            title4.Name = CtlTradingClassExpiry.DecodeResourceString(1116787693, null, 7);
            title4.Text = CtlTradingClassExpiry.DecodeResourceString(1116787682, null, 3);
            chart.Titles.Add(title1);
            chart.Titles.Add(title2);
            chart.Titles.Add(title3);
            chart.Titles.Add(title4);
            // 
            // contextMenu
            // 
            resources.ApplyResources(contextMenu, CtlTradingClassExpiry.DecodeResourceString(1116787702, null, 3));
            contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { firstMenuItem, menuSeparator, secondMenuItem, thirdMenuItem, PanelState.toolStripSeparator2, contextMenuItem });
            contextMenu.Name = "contextMenuStrip1";
            // 
            // mnuMenuItemGraph
            // 
            resources.ApplyResources(firstMenuItem, CtlTradingClassExpiry.DecodeResourceString(1116787663, null, 7));
            firstMenuItem.Name = "mnuMenuItemGraph";
            // 
            // mnuMenuItemOpenInsights
            // 
            resources.ApplyResources(secondMenuItem, CtlTradingClassExpiry.DecodeResourceString(1116787635, null, 8));
            secondMenuItem.Name = "mnuMenuItemOpenInsights";
            // 
            // mnuMenuItemOpenWebsite
            // 
            resources.ApplyResources(thirdMenuItem, CtlTradingClassExpiry.DecodeResourceString(1116787595, null, 5));
            thirdMenuItem.Name = "mnuMenuItemOpenWebsite";
            // 
            // menuSeparator
            // 
            resources.ApplyResources(menuSeparator, CtlTradingClassExpiry.DecodeResourceString(1116787676, null, 1));
            menuSeparator.Name = "toolStripSeparator1";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(PanelState.toolStripSeparator2, CtlTradingClassExpiry.DecodeResourceString(1116787606, null, 4));
            PanelState.toolStripSeparator2.Name = CtlTradingClassExpiry.DecodeResourceString(1116787606, null, 3);
            // 
            // contextMenuItem
            // 
            resources.ApplyResources(contextMenuItem, CtlTradingClassExpiry.DecodeResourceString(1116787583, null, 7));
            contextMenuItem.Name = "toolStripMenuItemExport";
            // 
            // rangePanel
            // 
            resources.ApplyResources(rangePanel, CtlTradingClassExpiry.DecodeResourceString(1116787530, null, 5));
            rangePanel.CanvasColor = System.Drawing.Color.Empty;
            rangePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            rangePanel.Controls.Add(chart);
            rangePanel.DisabledBackColor = System.Drawing.Color.Empty;
            rangePanel.Name = "ctlPanelGraph";
            rangePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            rangePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            rangePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            rangePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            rangePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            rangePanel.Style.GradientAngle = 90;
            // 
            // panelEx1
            // 
            resources.ApplyResources(PanelState.panelEx1, CtlTradingClassExpiry.DecodeResourceString(1116787524, null, 6));
            PanelState.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            PanelState.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            PanelState.panelEx1.Controls.Add(PanelState.TableLayoutPanel);
            PanelState.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            PanelState.panelEx1.Name = CtlTradingClassExpiry.DecodeResourceString(1116787526, null, 4);
            PanelState.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            PanelState.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            PanelState.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            PanelState.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            PanelState.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            PanelState.panelEx1.Style.GradientAngle = 90;
            // 
            // TableLayoutPanel
            // 
            resources.ApplyResources(PanelState.TableLayoutPanel, CtlTradingClassExpiry.DecodeResourceString(1116787525, null, 0));
            PanelState.TableLayoutPanel.Controls.Add(titleLabel, 0, 0);
            PanelState.TableLayoutPanel.Controls.Add(PanelState.ctlLabelHeader, 1, 0);
            PanelState.TableLayoutPanel.Controls.Add(statusLabel, 2, 0);
            PanelState.TableLayoutPanel.Name = "TableLayoutPanel";
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, "ctlLabelTradingClass");
            titleLabel.Name = "ctlLabelTradingClass";
            // 
            // ctlLabelHeader
            // 
            resources.ApplyResources(PanelState.ctlLabelHeader, "ctlLabelHeader");
            PanelState.ctlLabelHeader.Name = "ctlLabelHeader";
            // 
            // statusLabel
            // 
            resources.ApplyResources(statusLabel, "lblExpiryDescription");
            statusLabel.Name = "lblExpiryDescription";
            // 
            // rangeSlider
            // 
            rangeSlider.LargeChange = 10D;
            resources.ApplyResources(rangeSlider, "rangeSlider");
            rangeSlider.Maximum = 100D;
            rangeSlider.Minimum = 0D;
            rangeSlider.Name = "rangeSlider";
            rangeSlider.SmallChange = 1D;
            rangeSlider.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject("rangeSlider.Range");
            rangeSlider.Value = 0D;
            // 
            // OpenInterestPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(rangePanel);
            Controls.Add(PanelState.panelEx1);
            Controls.Add(rangeSlider);
            Name = "CtlOpenInterest";
            ((System.ComponentModel.ISupportInitialize)(chart)).EndInit();
            contextMenu.ResumeLayout(false);
            rangePanel.ResumeLayout(false);
            PanelState.panelEx1.ResumeLayout(false);
            PanelState.TableLayoutPanel.ResumeLayout(false);
            PanelState.TableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
