/*
 * Builds the chart control: thirteen line series in one chart area, plus a context menu, range
 * slider and info panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using App.OptionInfo;
using IxroLio.UI.Forms.Portfolio;

namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        /// <summary>
        /// Chart setup and layout stay suspended until every part is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var ChartArea1 = new ChartArea();
            var StripLine5 = new StripLine();
            var StripLine4 = new StripLine();
            var StripLine6 = new StripLine();
            var Legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            var Legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            var Series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series11 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series12 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Series13 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var Title1 = new Title();
            var Title2 = new Title();
            var Title3 = new Title();
            var Title4 = new Title();
            var Title5 = new Title();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlPortfolioHistoryDataChart));
            ChartPanel = new Chart();
            ContextMenuStripObject = new ContextMenuStrip(components);
            RangeToolStripMenuItem1 = new ToolStripMenuItem();
            RangeToolStripMenuItem2 = new ToolStripMenuItem();
            RangeToolStripMenuItem3 = new ToolStripMenuItem();
            RangeToolStripMenuItem4 = new ToolStripMenuItem();
            zoomMenuItem = new ToolStripMenuItem();
            RangeToolStripMenuItem5 = new ToolStripMenuItem();
            refreshMenuItem = new ToolStripMenuItem();
            RangeToolStripMenuItem6 = new ToolStripMenuItem();
            RangeToolStripMenuItem7 = new ToolStripMenuItem();
            RangeToolStripMenuItem8 = new ToolStripMenuItem();
            ToolStripSeparator1 = new ToolStripSeparator();
            contextMenuItem = new ToolStripMenuItem();
            ToolStripSeparator2 = new ToolStripSeparator();
            CopyImageToolStripMenuItem = new ToolStripMenuItem();
            removeMenuItem = new ToolStripMenuItem();
            CopyDataToClipboardToolStripMenuItem = new ToolStripMenuItem();
            menuSeparator = new ToolStripSeparator();
            SaveImageasPngToolStripMenuItem = new ToolStripMenuItem();
            SaveImageAsJpgToolStripMenuItem = new ToolStripMenuItem();
            ChartToolTip = new ToolTip(components);
            PlotArea = new DevComponents.DotNetBar.PanelEx();
            infoPanel = new ctlPortfolioHistoryDataInfoPanel();
            rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            TooltipCloseTimer = new Timer(components);
            DlgSaveFile = new SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)ChartPanel).BeginInit();
            ContextMenuStripObject.SuspendLayout();
            PlotArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChartPanel
            // 
            ChartPanel.BackColor = Color.FromArgb(31, 50, 56);
            ChartPanel.BackGradientStyle = GradientStyle.TopBottom;
            ChartPanel.BackSecondaryColor = GetThemeColor(697, '˟');
            ChartArea1.AxisX.IsLabelAutoFit = false;
            ChartArea1.AxisX.LabelStyle.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ChartArea1.AxisX.LabelStyle.ForeColor = FrmPortfolioHistorySettings.GetChartColor(581, 616);
            ChartArea1.AxisX.LineColor = FrmPortfolioHistorySettings.GetChartColor(860, 881);
            ChartArea1.AxisX.MajorGrid.LineColor = FrmPortfolioHistorySettings.GetChartColor(209, 255);
            ChartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            ChartArea1.AxisX.MajorTickMark.LineColor = FrmPortfolioHistorySettings.GetChartColor(0, 45);
            // 
            // StripLine5
            // 
            StripLine5.BackColor = FrmPortfolioHistorySettings.GetChartColor(728, 757);
            StripLine5.BorderColor = FrmPortfolioHistorySettings.GetChartColor(302, 259);
            StripLine5.BorderWidth = 2;
            StripLine5.IntervalOffset = 5;
            ChartArea1.AxisX.StripLines.Add(StripLine5);
            ChartArea1.AxisY.IsLabelAutoFit = false;
            ChartArea1.AxisY.IsStartedFromZero = false;
            ChartArea1.AxisY.LabelStyle.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ChartArea1.AxisY.LabelStyle.ForeColor = FrmPortfolioHistorySettings.GetChartColor(478, 499);
            ChartArea1.AxisY.LabelStyle.Format = "";
            ChartArea1.AxisY.LineColor = FrmPortfolioHistorySettings.GetChartColor(293, 264);
            ChartArea1.AxisY.MajorGrid.Enabled = false;
            ChartArea1.AxisY.MajorTickMark.LineColor = FrmPortfolioHistorySettings.GetChartColor(888, 853);
            // 
            // StripLine4
            // 
            StripLine4.BackColor = FrmPortfolioHistorySettings.GetChartColor(983, 1018);
            StripLine4.BorderColor = FrmPortfolioHistorySettings.GetChartColor(943, 898);
            StripLine4.BorderDashStyle = ChartDashStyle.Dot;
            ChartArea1.AxisY.StripLines.Add(StripLine4);
            ChartArea1.AxisY.Title = "";
            ChartArea1.AxisY.TitleFont = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            ChartArea1.AxisY.TitleForeColor = FrmPortfolioHistorySettings.GetChartColor(919, 954);
            ChartArea1.AxisY2.IsLabelAutoFit = false;
            ChartArea1.AxisY2.IsStartedFromZero = false;
            ChartArea1.AxisY2.LabelStyle.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ChartArea1.AxisY2.LabelStyle.ForeColor = FrmPortfolioHistorySettings.GetChartColor(433, 412);
            ChartArea1.AxisY2.LabelStyle.Format = "";
            ChartArea1.AxisY2.LineColor = FrmPortfolioHistorySettings.GetChartColor(781, 800);
            ChartArea1.AxisY2.MajorGrid.LineColor = FrmPortfolioHistorySettings.GetChartColor(717, 739);
            ChartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            ChartArea1.AxisY2.MajorTickMark.LineColor = FrmPortfolioHistorySettings.GetChartColor(838, 875);
            // 
            // StripLine6
            // 
            StripLine6.BackColor = FrmPortfolioHistorySettings.GetChartColor(911, 930);
            StripLine6.BorderColor = FrmPortfolioHistorySettings.GetChartColor(87, 122);
            ChartArea1.AxisY2.StripLines.Add(StripLine6);
            ChartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
            ChartArea1.AxisY2.Title = "";
            ChartArea1.AxisY2.TitleFont = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            ChartArea1.AxisY2.TitleForeColor = FrmPortfolioHistorySettings.GetChartColor(582, 619);
            ChartArea1.BackColor = GetThemeColor(214, '±');
            ChartArea1.Name = "ChartArea1";
            ChartPanel.ChartAreas.Add(ChartArea1);
            ChartPanel.ContextMenuStrip = ContextMenuStripObject;
            resources.ApplyResources(ChartPanel, "ChartPanel");
            // 
            // Legend1
            // 
            Legend1.Alignment = System.Drawing.StringAlignment.Center;
            Legend1.BackColor = GetThemeColor(3, 'd');
            Legend1.Docking = Docking.Top;
            Legend1.Font = new System.Drawing.Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)0));
            Legend1.ForeColor = FrmPortfolioHistorySettings.GetChartColor(268, 289);
            Legend1.IsTextAutoFit = false;
            Legend1.LegendItemOrder = LegendItemOrder.ReversedSeriesOrder;
            Legend1.Name = "Default";
            // 
            // Legend2
            // 
            Legend2.Alignment = System.Drawing.StringAlignment.Center;
            Legend2.BackColor = GetThemeColor(781, 'ͪ');
            Legend2.Docking = Docking.Top;
            Legend2.Font = new System.Drawing.Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)0));
            Legend2.ForeColor = FrmPortfolioHistorySettings.GetChartColor(114, 95);
            Legend2.IsTextAutoFit = false;
            Legend2.LegendItemOrder = LegendItemOrder.ReversedSeriesOrder;
            Legend2.Name = "Legend2";
            ChartPanel.Legends.Add(Legend1);
            ChartPanel.Legends.Add(Legend2);
            ChartPanel.Name = "ChartPanel";
            // 
            // Series1
            // 
            Series1.BorderColor = FrmPortfolioHistorySettings.GetChartColor(372, 347);
            Series1.BorderWidth = 2;
            Series1.ChartArea = "ChartArea1";
            Series1.ChartType = SeriesChartType.FastLine;
            Series1.Color = FrmPortfolioHistorySettings.GetChartColor(170, 133);
            Series1.Legend = "Default";
            Series1.Name = "UnrealPL";
            Series1.YAxisType = AxisType.Secondary;
            // 
            // Series2
            // 
            Series2.BorderColor = Color.FromArgb(251, 251, 152);
            Series2.BorderWidth = 2;
            Series2.ChartArea = "ChartArea1";
            Series2.ChartType = SeriesChartType.FastLine;
            Series2.Color = Color.FromArgb(251, 251, 152);
            Series2.Legend = "Default";
            Series2.Name = "UnrealPL2";
            Series2.YAxisType = AxisType.Secondary;
            // 
            // Series3
            // 
            Series3.BorderColor = Color.FromArgb(152, 152, 251);
            Series3.BorderWidth = 2;
            Series3.ChartArea = "ChartArea1";
            Series3.ChartType = SeriesChartType.FastLine;
            Series3.Color = Color.FromArgb(152, 152, 251);
            Series3.Legend = "Default";
            Series3.Name = "ITM";
            Series3.YAxisType = AxisType.Secondary;
            // 
            // Series4
            // 
            Series4.BorderColor = BrokerAccountsPanel.PickStatusColor(428, 'ǝ');
            Series4.BorderWidth = 2;
            Series4.ChartArea = "ChartArea1";
            Series4.ChartType = SeriesChartType.FastLine;
            Series4.Color = BrokerAccountsPanel.PickStatusColor(699, 'ˊ');
            Series4.Legend = "Default";
            Series4.Name = "OTM";
            Series4.YAxisType = AxisType.Secondary;
            // 
            // Series5
            // 
            Series5.BorderColor = Color.FromArgb(251, 152, 152);
            Series5.BorderWidth = 2;
            Series5.ChartArea = "ChartArea1";
            Series5.ChartType = SeriesChartType.FastLine;
            Series5.Color = Color.FromArgb(251, 152, 152);
            Series5.Legend = "Default";
            Series5.Name = "RealizedPPL";
            Series5.YAxisType = AxisType.Secondary;
            // 
            // Series6
            // 
            Series6.BorderColor = BrokerAccountsPanel.PickStatusColor(313, 'ŉ');
            Series6.BorderWidth = 2;
            Series6.ChartArea = "ChartArea1";
            Series6.ChartType = SeriesChartType.FastLine;
            Series6.Color = BrokerAccountsPanel.PickStatusColor(620, 'Ȝ');
            Series6.Legend = "Default";
            Series6.Name = "FeesSum";
            Series6.YAxisType = AxisType.Secondary;
            // 
            // Series7
            // 
            Series7.BorderColor = Color.FromArgb(152, 152, 152);
            Series7.BorderWidth = 2;
            Series7.ChartArea = "ChartArea1";
            Series7.ChartType = SeriesChartType.FastLine;
            Series7.Color = Color.FromArgb(152, 152, 152);
            Series7.Legend = "Default";
            Series7.Name = "CommissionsSum";
            Series7.YAxisType = AxisType.Secondary;
            // 
            // Series8
            // 
            Series8.BorderColor = Color.FromArgb(152, 152, 152);
            Series8.BorderDashStyle = ChartDashStyle.Dot;
            Series8.BorderWidth = 2;
            Series8.ChartArea = "ChartArea1";
            Series8.ChartType = SeriesChartType.FastLine;
            Series8.Color = Color.FromArgb(152, 152, 152);
            Series8.IsVisibleInLegend = false;
            Series8.Legend = "Default";
            Series8.Name = "ForexCommissionsSum";
            Series8.YAxisType = AxisType.Secondary;
            // 
            // Series9
            // 
            Series9.BorderColor = Color.FromArgb(251, 251, 152);
            Series9.ChartArea = "ChartArea1";
            Series9.ChartType = SeriesChartType.FastLine;
            Series9.Color = Color.FromArgb(64, 251, 251, 152);
            Series9.Legend = "Default";
            Series9.Name = "BPPl";
            // 
            // Series10
            // 
            Series10.BorderColor = Color.FromArgb(152, 152, 251);
            Series10.ChartArea = "ChartArea1";
            Series10.ChartType = SeriesChartType.FastLine;
            Series10.Color = Color.FromArgb(64, 152, 152, 251);
            Series10.Legend = "Default";
            Series10.Name = "OptionsCost";
            // 
            // Series11
            // 
            Series11.BorderColor = BrokerAccountsPanel.PickStatusColor(20, 'e');
            Series11.ChartArea = "ChartArea1";
            Series11.ChartType = SeriesChartType.FastLine;
            Series11.Color = Color.FromArgb(64, 136, 206, 250);
            Series11.Legend = "Default";
            Series11.Name = "OptionCostWAC";
            // 
            // Series12
            // 
            Series12.BorderColor = Color.FromArgb(251, 152, 152);
            Series12.ChartArea = "ChartArea1";
            Series12.ChartType = SeriesChartType.FastLine;
            Series12.Color = Color.FromArgb(64, 251, 152, 152);
            Series12.Legend = "Default";
            Series12.Name = "PortfolioMaintenance";
            // 
            // Series13
            // 
            Series13.BorderColor = BrokerAccountsPanel.PickStatusColor(558, 'ɞ');
            Series13.ChartArea = "ChartArea1";
            Series13.ChartType = SeriesChartType.FastLine;
            Series13.Color = Color.FromArgb(64, 152, 251, 152);
            Series13.Legend = "Default";
            Series13.Name = "Series13";
            ChartPanel.Series.Add(Series1);
            ChartPanel.Series.Add(Series2);
            ChartPanel.Series.Add(Series3);
            ChartPanel.Series.Add(Series4);
            ChartPanel.Series.Add(Series5);
            ChartPanel.Series.Add(Series6);
            ChartPanel.Series.Add(Series7);
            ChartPanel.Series.Add(Series8);
            ChartPanel.Series.Add(Series9);
            ChartPanel.Series.Add(Series10);
            ChartPanel.Series.Add(Series11);
            ChartPanel.Series.Add(Series12);
            ChartPanel.Series.Add(Series13);
            // 
            // Title1
            // 
            Title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            Title1.DockedToChartArea = "ChartArea1";
            Title1.Docking = Docking.Bottom;
            Title1.Font = new System.Drawing.Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)0));
            Title1.ForeColor = FrmPortfolioHistorySettings.GetChartColor(901, 936);
            Title1.Name = "BPPl";
            Title1.Text = "BPPl";
            // 
            // Title2
            // 
            Title2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            Title2.DockedToChartArea = "ChartArea1";
            Title2.Font = new System.Drawing.Font("Segoe UI", 36f, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
            Title2.ForeColor = Color.FromArgb(32, 255, 255, 255);
            Title2.Name = "Unrealized PPL";
            Title2.Text = "";
            Title2.Visible = false;
            // 
            // Title3
            // 
            Title3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            Title3.DockedToChartArea = "ChartArea1";
            Title3.Font = new System.Drawing.Font("Segoe UI", 18f, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
            Title3.ForeColor = Color.FromArgb(32, 255, 255, 255);
            Title3.Name = "Title1";
            Title3.Text = "SPX > $255.38 At Expiration on 3/15/2019";
            // 
            // Title4
            // 
            Title4.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            Title4.DockedToChartArea = "ChartArea1";
            Title4.Docking = Docking.Bottom;
            Title4.Font = new System.Drawing.Font("Segoe UI", 26.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
            Title4.ForeColor = Color.FromArgb(32, 255, 255, 255);
            Title4.Name = "title2";
            Title4.Text = "";
            Title4.Visible = false;
            // 
            // Title5
            // 
            Title5.Alignment = ContentAlignment.MiddleLeft;
            Title5.DockedToChartArea = "ChartArea1";
            Title5.Docking = Docking.Bottom;
            Title5.Font = new Font("Segoe UI", 26.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
            Title5.ForeColor = Color.FromArgb(32, 255, 255, 255);
            Title5.Name = "Title3";
            Title5.Text = "[XSP.X]: Option Chain";
            Title5.Visible = false;
            ChartPanel.Titles.Add(Title1);
            ChartPanel.Titles.Add(Title2);
            ChartPanel.Titles.Add(Title3);
            ChartPanel.Titles.Add(Title4);
            ChartPanel.Titles.Add(Title5);
            ChartPanel.DoubleClick += InfoPanel_DoubleClick;
            // 
            // ContextMenuStripObject
            // 
            ContextMenuStripObject.Items.AddRange(new ToolStripItem[] { RangeToolStripMenuItem1, RangeToolStripMenuItem2, RangeToolStripMenuItem3, RangeToolStripMenuItem4, zoomMenuItem, RangeToolStripMenuItem5, refreshMenuItem, RangeToolStripMenuItem6, RangeToolStripMenuItem7, RangeToolStripMenuItem8, ToolStripSeparator1, contextMenuItem, ToolStripSeparator2, CopyImageToolStripMenuItem, removeMenuItem, CopyDataToClipboardToolStripMenuItem, menuSeparator, SaveImageasPngToolStripMenuItem, SaveImageAsJpgToolStripMenuItem });
            ContextMenuStripObject.Name = "ContextMenuStripObject";
            resources.ApplyResources(ContextMenuStripObject, "ContextMenuStripObject");
            ContextMenuStripObject.Opening += ContextMenuStripObject_Opening;
            // 
            // RangeToolStripMenuItem1
            // 
            RangeToolStripMenuItem1.Name = "RangeToolStripMenuItem1";
            resources.ApplyResources(RangeToolStripMenuItem1, "RangeToolStripMenuItem1");
            RangeToolStripMenuItem1.Click += RangeToolStripMenuItem_Click;
            // 
            // RangeToolStripMenuItem2
            // 
            RangeToolStripMenuItem2.Name = "RangeToolStripMenuItem2";
            resources.ApplyResources(RangeToolStripMenuItem2, "RangeToolStripMenuItem2");
            RangeToolStripMenuItem2.Click += RangeToolStripMenuItem_Click;
            // 
            // RangeToolStripMenuItem3
            // 
            RangeToolStripMenuItem3.Name = "RangeToolStripMenuItem3";
            resources.ApplyResources(RangeToolStripMenuItem3, "RangeToolStripMenuItem3");
            RangeToolStripMenuItem3.Click += RangeToolStripMenuItem_Click;
            // 
            // RangeToolStripMenuItem4
            // 
            RangeToolStripMenuItem4.Name = "RangeToolStripMenuItem4";
            resources.ApplyResources(RangeToolStripMenuItem4, "RangeToolStripMenuItem4");
            RangeToolStripMenuItem4.Click += RangeToolStripMenuItem_Click;
            // 
            // zoomMenuItem
            // 
            zoomMenuItem.Name = "zoomMenuItem";
            resources.ApplyResources(zoomMenuItem, "zoomMenuItem");
            zoomMenuItem.Click += RangeToolStripMenuItem_Click;
            // 
            // RangeToolStripMenuItem5
            // 
            RangeToolStripMenuItem5.Name = "RangeToolStripMenuItem5";
            resources.ApplyResources(RangeToolStripMenuItem5, "RangeToolStripMenuItem5");
            RangeToolStripMenuItem5.Click += RangeToolStripMenuItem_Click;
            // 
            // refreshMenuItem
            // 
            refreshMenuItem.Name = "refreshMenuItem";
            resources.ApplyResources(refreshMenuItem, "refreshMenuItem");
            refreshMenuItem.Click += RangeToolStripMenuItem_Click;
            // 
            // RangeToolStripMenuItem6
            // 
            RangeToolStripMenuItem6.Name = "RangeToolStripMenuItem6";
            resources.ApplyResources(RangeToolStripMenuItem6, "RangeToolStripMenuItem6");
            RangeToolStripMenuItem6.Click += RangeToolStripMenuItem_Click;
            // 
            // RangeToolStripMenuItem7
            // 
            RangeToolStripMenuItem7.Name = "RangeToolStripMenuItem7";
            resources.ApplyResources(RangeToolStripMenuItem7, "RangeToolStripMenuItem7");
            RangeToolStripMenuItem7.Click += RangeToolStripMenuItem_Click;
            // 
            // RangeToolStripMenuItem8
            // 
            RangeToolStripMenuItem8.Name = "RangeToolStripMenuItem8";
            resources.ApplyResources(RangeToolStripMenuItem8, "RangeToolStripMenuItem8");
            RangeToolStripMenuItem8.Click += RangeToolStripMenuItem_Click;
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            resources.ApplyResources(ToolStripSeparator1, "ToolStripSeparator1");
            // 
            // contextMenuItem
            // 
            contextMenuItem.CheckOnClick = true;
            contextMenuItem.Name = "contextMenuItem";
            resources.ApplyResources(contextMenuItem, "contextMenuItem");
            contextMenuItem.CheckedChanged += ContextMenuItem_CheckedChanged;
            // 
            // ToolStripSeparator2
            // 
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            resources.ApplyResources(ToolStripSeparator2, "ToolStripSeparator2");
            // 
            // CopyImageToolStripMenuItem
            // 
            CopyImageToolStripMenuItem.Name = "CopyImageToolStripMenuItem";
            resources.ApplyResources(CopyImageToolStripMenuItem, "CopyImageToolStripMenuItem");
            CopyImageToolStripMenuItem.Click += CopyImageToolStripMenuItem_Click;
            // 
            // removeMenuItem
            // 
            removeMenuItem.Name = "removeMenuItem";
            resources.ApplyResources(removeMenuItem, "removeMenuItem");
            removeMenuItem.Click += RemoveMenuItem_Click;
            // 
            // CopyDataToClipboardToolStripMenuItem
            // 
            CopyDataToClipboardToolStripMenuItem.Name = "CopyDataToClipboardToolStripMenuItem";
            resources.ApplyResources(CopyDataToClipboardToolStripMenuItem, "CopyDataToClipboardToolStripMenuItem");
            CopyDataToClipboardToolStripMenuItem.Click += CopyDataToClipboardToolStripMenuItem_Click;
            // 
            // menuSeparator
            // 
            menuSeparator.Name = "menuSeparator";
            resources.ApplyResources(menuSeparator, "menuSeparator");
            // 
            // SaveImageasPngToolStripMenuItem
            // 
            SaveImageasPngToolStripMenuItem.Name = "SaveImageasPngToolStripMenuItem";
            resources.ApplyResources(SaveImageasPngToolStripMenuItem, "SaveImageasPngToolStripMenuItem");
            SaveImageasPngToolStripMenuItem.Click += SaveImageasPngToolStripMenuItem_Click;
            // 
            // SaveImageAsJpgToolStripMenuItem
            // 
            SaveImageAsJpgToolStripMenuItem.Name = "SaveImageAsJpgToolStripMenuItem";
            resources.ApplyResources(SaveImageAsJpgToolStripMenuItem, "SaveImageAsJpgToolStripMenuItem");
            SaveImageAsJpgToolStripMenuItem.Click += SaveImageAsJpgToolStripMenuItem_Click;
            // 
            // PlotArea
            // 
            PlotArea.CanvasColor = Color.Empty;
            PlotArea.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            PlotArea.Controls.Add(ChartPanel);
            PlotArea.Controls.Add(infoPanel);
            PlotArea.Controls.Add(rangeSlider);
            PlotArea.DisabledBackColor = Color.Empty;
            resources.ApplyResources(PlotArea, "PlotArea");
            PlotArea.Name = "PlotArea";
            PlotArea.Style.Alignment = System.Drawing.StringAlignment.Center;
            PlotArea.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            PlotArea.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            PlotArea.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            PlotArea.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            PlotArea.Style.GradientAngle = 90;
            // 
            // infoPanel
            // 
            resources.ApplyResources(infoPanel, "InfoPanel");
            infoPanel.Name = "InfoPanel";
            infoPanel.DoubleClick += InfoPanel_DoubleClick;
            // 
            // rangeSlider
            // 
            resources.ApplyResources(rangeSlider, "DataRange");
            rangeSlider.LargeChange = 10;
            rangeSlider.Maximum = 100;
            rangeSlider.Minimum = 0;
            rangeSlider.Name = "DataRange";
            rangeSlider.Range = (NRange1DD)resources.GetObject("DataRange.Range");
            rangeSlider.SmallChange = 1;
            rangeSlider.Value = 0;
            rangeSlider.RangeChanged += RangeSliderChanged;
            // 
            // TooltipCloseTimer
            // 
            TooltipCloseTimer.Enabled = true;
            TooltipCloseTimer.Tick += TooltipCloseTimer_Tick;
            // 
            // DlgSaveFile
            // 
            DlgSaveFile.DefaultExt = "png";
            resources.ApplyResources(DlgSaveFile, "DlgSaveFile");
            DlgSaveFile.SupportMultiDottedExtensions = true;
            // 
            // ctlPortfolioHistoryDataChart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(PlotArea);
            this.Name = "ctlPortfolioHistoryDataChart";
            ((System.ComponentModel.ISupportInitialize)ChartPanel).EndInit();
            ContextMenuStripObject.ResumeLayout(false);
            PlotArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
