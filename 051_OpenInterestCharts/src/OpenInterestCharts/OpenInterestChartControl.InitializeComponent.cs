/*
 * Builds the control's UI: a bordered panel holding a chart, a toolbar row of labels and a combo
 * box, and a range slider; both chart series are stacked columns on the secondary Y axis.
 */
namespace OpenInterestCharts
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using IxroLio.OpenInterest.Resources;

    internal sealed partial class OpenInterestChartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Layout is suspended and the chart's initialization is held open until every property is
        /// set, then resumed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            StripLine stripLine2 = new StripLine();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Title title1 = new Title();
            Title title2 = new Title();
            Title title3 = new Title();
            Title title4 = new Title();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OpenInterestChartControl));
            this.chartPanel = new DevComponents.DotNetBar.PanelEx();
            this.chartView.ChartView = new Chart();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.chartView.FileMenuItem = new ToolStripMenuItem();
            this.contextMenuSeparator = new ToolStripSeparator();
            this.contextMenuItem = new ToolStripMenuItem();
            this.exportMenuItem = new ToolStripMenuItem();
            this.chartView.Separator = new ToolStripSeparator();
            this.permissionMenuItem = new ToolStripMenuItem();
            this.toolbarPanel = new DevComponents.DotNetBar.PanelEx();
            this.chartView.TablePanel = new beeUI.beeTableLayoutPanel();
            this.statusLabel = new Label();
            this.expiryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.chartView.NoteLabel = new Label();
            this.infoLabel = new Label();
            this.chartView.Slider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.chartPanel.SuspendLayout();
            ((ISupportInitialize)this.chartView.ChartView).BeginInit();
            this.contextMenu.SuspendLayout();
            this.toolbarPanel.SuspendLayout();
            this.chartView.TablePanel.SuspendLayout();
            this.SuspendLayout();

            this.chartPanel.CanvasColor = Color.Empty;
            this.chartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chartPanel.Controls.Add(this.chartView.ChartView);
            this.chartPanel.Controls.Add(this.toolbarPanel);
            this.chartPanel.Controls.Add(this.chartView.Slider);
            this.chartPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.chartPanel, CtlTradingClassExpiry.DecodeResourceString(1116786783, null, 7));
            this.chartPanel.Name = CtlTradingClassExpiry.DecodeResourceString(1116786768, null, 8);
            this.chartPanel.Style.Alignment = StringAlignment.Center;
            this.chartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.chartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.chartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.chartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.chartPanel.Style.GradientAngle = 90;

            this.chartView.ChartView.BackColor = CtlTradingClassExpiry.GetSchemeColor(243, 131);
            this.chartView.ChartView.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787341, null, 0), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisX.MajorGrid.LineColor = CtlTradingClassExpiry.GetSchemeColor(754, 643);
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX.StripLines.Add(stripLine2);
            chartArea1.AxisX.Title = CtlTradingClassExpiry.DecodeResourceString(1116786818, null, 4);
            chartArea1.AxisX.TitleFont = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787341, null, 0), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787339, null, 6), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartArea1.AxisY2.MajorGrid.LineColor = CtlTradingClassExpiry.GetSchemeColor(17, 96);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
            chartArea1.AxisY2.Title = CtlTradingClassExpiry.DecodeResourceString(1116786774, null, 5);
            chartArea1.AxisY2.TitleFont = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787333, null, 8), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea1.BackColor = CtlTradingClassExpiry.GetSchemeColor(218, 170);
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.Name = CtlTradingClassExpiry.DecodeResourceString(1116787272, null, 6);
            this.chartView.ChartView.ChartAreas.Add(chartArea1);
            this.chartView.ChartView.ContextMenuStrip = this.contextMenu;
            resources.ApplyResources(this.chartView.ChartView, CtlTradingClassExpiry.DecodeResourceString(1116786729, null, 4));
            legend1.Alignment = StringAlignment.Center;
            legend1.BackColor = CtlTradingClassExpiry.GetSchemeColor(35, 83);
            legend1.Docking = Docking.Top;
            legend1.Font = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787337, null, 4), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            legend1.IsTextAutoFit = false;
            legend1.Name = CtlTradingClassExpiry.DecodeResourceString(1116787281, null, 8);
            this.chartView.ChartView.Legends.Add(legend1);
            this.chartView.ChartView.Name = CtlTradingClassExpiry.DecodeResourceString(1116786734, null, 3);
            series1.BackGradientStyle = GradientStyle.VerticalCenter;
            series1.ChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787277, null, 3);
            series1.ChartType = SeriesChartType.StackedColumn;
            series1.Legend = CtlTradingClassExpiry.DecodeResourceString(1116787294, null, 7);
            series1.Name = CtlTradingClassExpiry.DecodeResourceString(1116787281, null, 6);
            series1.YAxisType = AxisType.Secondary;
            series2.BackGradientStyle = GradientStyle.VerticalCenter;
            series2.ChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787275, null, 5);
            series2.ChartType = SeriesChartType.StackedColumn;
            series2.Legend = CtlTradingClassExpiry.DecodeResourceString(1116787294, null, 7);
            series2.Name = CtlTradingClassExpiry.DecodeResourceString(1116787244, null, 4);
            series2.YAxisType = AxisType.Secondary;
            this.chartView.ChartView.Series.Add(series1);
            this.chartView.ChartView.Series.Add(series2);
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787277, null, 3);
            title1.Docking = Docking.Bottom;
            title1.Font = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787341, null, 0), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            title1.Name = CtlTradingClassExpiry.DecodeResourceString(1116787238, null, 4);
            title1.Text = CtlTradingClassExpiry.DecodeResourceString(1116787262, null, 7);
            title2.Alignment = ContentAlignment.TopLeft;
            title2.DockedToChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787270, null, 8);
            title2.Font = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787333, null, 8), 36f, FontStyle.Bold, GraphicsUnit.Point, 0);
            title2.ForeColor = Color.FromArgb(64, 0, 0, 0);
            title2.Name = CtlTradingClassExpiry.DecodeResourceString(1116787209, null, 2);
            title2.Text = CtlTradingClassExpiry.DecodeResourceString(1116787204, null, 6);
            title3.Alignment = ContentAlignment.TopLeft;
            title3.DockedToChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787278, null, 0);
            title3.Font = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787342, null, 3), 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            title3.ForeColor = Color.FromArgb(64, 0, 0, 0);
            title3.Name = CtlTradingClassExpiry.DecodeResourceString(1116787230, null, 5);
            title3.Text = CtlTradingClassExpiry.DecodeResourceString(1116787216, null, 2);
            title4.Alignment = ContentAlignment.TopLeft;
            title4.DockedToChartArea = CtlTradingClassExpiry.DecodeResourceString(1116787277, null, 3);
            title4.Font = new Font(CtlTradingClassExpiry.DecodeResourceString(1116787343, null, 2), 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            title4.ForeColor = Color.FromArgb(64, 0, 0, 0);
            title4.Name = CtlTradingClassExpiry.DecodeResourceString(1116787691, null, 1);
            title4.Text = CtlTradingClassExpiry.DecodeResourceString(1116787685, null, 4);
            this.chartView.ChartView.Titles.Add(title1);
            this.chartView.ChartView.Titles.Add(title2);
            this.chartView.ChartView.Titles.Add(title3);
            this.chartView.ChartView.Titles.Add(title4);

            this.contextMenu.Items.AddRange(new ToolStripItem[] {
                this.chartView.FileMenuItem,
                this.contextMenuSeparator,
                this.contextMenuItem,
                this.exportMenuItem,
                this.chartView.Separator,
                this.permissionMenuItem
            });
            this.contextMenu.Name = CtlTradingClassExpiry.DecodeResourceString(1116786728, null, 8);
            resources.ApplyResources(this.contextMenu, CtlTradingClassExpiry.DecodeResourceString(1116786727, null, 7));
            this.chartView.FileMenuItem.Name = CtlTradingClassExpiry.DecodeResourceString(1116787650, null, 1);
            resources.ApplyResources(this.chartView.FileMenuItem, CtlTradingClassExpiry.DecodeResourceString(1116786749, null, 6));
            this.contextMenuSeparator.Name = CtlTradingClassExpiry.DecodeResourceString(1116787664, null, 0);
            resources.ApplyResources(this.contextMenuSeparator, CtlTradingClassExpiry.DecodeResourceString(1116786747, null, 5));
            this.contextMenuItem.Name = CtlTradingClassExpiry.DecodeResourceString(1116787643, null, 5);
            resources.ApplyResources(this.contextMenuItem, CtlTradingClassExpiry.DecodeResourceString(1116786742, null, 7));
            this.exportMenuItem.Name = CtlTradingClassExpiry.DecodeResourceString(1116787593, null, 8);
            resources.ApplyResources(this.exportMenuItem, CtlTradingClassExpiry.DecodeResourceString(1116786741, null, 1));
            this.chartView.Separator.Name = CtlTradingClassExpiry.DecodeResourceString(1116787601, null, 4);
            resources.ApplyResources(this.chartView.Separator, CtlTradingClassExpiry.DecodeResourceString(1116786942, null, 8));
            this.permissionMenuItem.Name = CtlTradingClassExpiry.DecodeResourceString(1116787575, null, 4);
            resources.ApplyResources(this.permissionMenuItem, CtlTradingClassExpiry.DecodeResourceString(1116786696, null, 7));

            this.toolbarPanel.CanvasColor = Color.Empty;
            this.toolbarPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolbarPanel.Controls.Add(this.chartView.TablePanel);
            this.toolbarPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.toolbarPanel, CtlTradingClassExpiry.DecodeResourceString(1116786688, null, 2));
            this.toolbarPanel.Name = CtlTradingClassExpiry.DecodeResourceString(1116786693, null, 7);
            this.toolbarPanel.Style.Alignment = StringAlignment.Center;
            this.toolbarPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.toolbarPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.toolbarPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.toolbarPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.toolbarPanel.Style.GradientAngle = 90;

            resources.ApplyResources(this.chartView.TablePanel, CtlTradingClassExpiry.DecodeResourceString(1116786692, null, 1));
            this.chartView.TablePanel.Controls.Add(this.statusLabel, 2, 0);
            this.chartView.TablePanel.Controls.Add(this.expiryComboBox, 3, 0);
            this.chartView.TablePanel.Controls.Add(this.chartView.NoteLabel, 0, 0);
            this.chartView.TablePanel.Controls.Add(this.infoLabel, 1, 0);
            this.chartView.TablePanel.Name = CtlTradingClassExpiry.DecodeResourceString(1116786694, null, 3);

            resources.ApplyResources(this.statusLabel, CtlTradingClassExpiry.DecodeResourceString(1116786718, null, 6));
            this.statusLabel.Name = CtlTradingClassExpiry.DecodeResourceString(1116786718, null, 6);

            this.expiryComboBox.DisplayMember = CtlTradingClassExpiry.DecodeResourceString(1116786835, null, 3);
            resources.ApplyResources(this.expiryComboBox, CtlTradingClassExpiry.DecodeResourceString(1116786707, null, 0));
            this.expiryComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.expiryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.expiryComboBox.FormattingEnabled = true;
            this.expiryComboBox.Name = CtlTradingClassExpiry.DecodeResourceString(1116786707, null, 0);
            this.expiryComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.chartView.NoteLabel, CtlTradingClassExpiry.DecodeResourceString(1116786706, null, 4));
            this.chartView.NoteLabel.Name = CtlTradingClassExpiry.DecodeResourceString(1116786704, null, 6);

            resources.ApplyResources(this.infoLabel, CtlTradingClassExpiry.DecodeResourceString(1116787169, null, 8));
            this.infoLabel.Name = CtlTradingClassExpiry.DecodeResourceString(1116787180, null, 5);

            resources.ApplyResources(this.chartView.Slider, CtlTradingClassExpiry.DecodeResourceString(1116786912, null, 5));
            this.chartView.Slider.LargeChange = 10d;
            this.chartView.Slider.Maximum = 100d;
            this.chartView.Slider.Minimum = 0d;
            this.chartView.Slider.Name = CtlTradingClassExpiry.DecodeResourceString(1116786917, null, 0);
            this.chartView.Slider.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject(CtlTradingClassExpiry.DecodeResourceString(1116787181, null, 1));
            this.chartView.Slider.SmallChange = 1d;
            this.chartView.Slider.Value = 0d;

            resources.ApplyResources(this, CtlTradingClassExpiry.DecodeResourceString(1116787513, null, 0));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chartPanel);
            this.Name = CtlTradingClassExpiry.DecodeResourceString(1116787196, null, 5);
            this.chartPanel.ResumeLayout(false);
            ((ISupportInitialize)this.chartView.ChartView).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.toolbarPanel.ResumeLayout(false);
            this.chartView.TablePanel.ResumeLayout(false);
            this.chartView.TablePanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
