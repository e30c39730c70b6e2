using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Hedging.Properties;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;

namespace Hedging.Controls
{
    internal partial class PerformanceChartPanel
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartHedging;
        private System.Windows.Forms.Panel pnlSlider;
        private beeUI.beeTableLayoutPanel sltView;
        private System.Windows.Forms.Label lblDateCaption;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblValueCaption;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picSlider;
        private Nevron.UI.WinForm.Controls.NHRangeSlider sltTimeView;
        private DevComponents.DotNetBar.PanelEx panel;
        private System.Windows.Forms.ImageList sliderImages;

        private void InitializeComponent()
        {
            var chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            var stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
            var series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            var title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            var title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceChartPanel));
            this.chartHedging = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.pnlSlider = new System.Windows.Forms.Panel();
            this.sltView = new beeUI.beeTableLayoutPanel();
            this.lblDateCaption = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblValueCaption = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picSlider = new System.Windows.Forms.PictureBox();
            this.sltTimeView = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.sliderImages = new System.Windows.Forms.ImageList();
            ((System.ComponentModel.ISupportInitialize)this.chartHedging).BeginInit();
            Resources.SuspendControlLayout(this.pnlSlider, 557, 604);
            Resources.SuspendControlLayout(this.sltView, 275, 354);
            ((System.ComponentModel.ISupportInitialize)this.picSlider).BeginInit();
            Resources.SuspendControlLayout(this.panel, 467, 418);
            Resources.SuspendControlLayout(this, 544, 594);
            // 
            // chartHedging
            // 
            HedgeSettingsControl.SetControlColors(this.chartHedging, ctlSubviewCharts.MakeColor(40, 40, 40, 'ƫ', 451), 'Ȓ', 'ȅ');
            HedgeFrequencyControl.SetBackGradientStyle(this.chartHedging, GradientStyle.TopBottom, '˜', 'ʈ');
            ctlSubviewCharts.SetChartBackColor(this.chartHedging, ctlSubviewCharts.MakeColor(26, 26, 26, 'ɵ', 541), 'Ɛ', 495);
            HedgingSettingsPanel.SetAxisOptions(ctlSubviewSettings.GetChartAxisX(chartArea1, 37, 109), false, 'ƶ', 398);
            HedgingSettingsPanel.SetAxisOptions(ctlSubviewSettings.GetChartAxisX(chartArea1, 346, 274), false, 'ſ', 326);
            HedgeSettingsView.SetLabelFont(
                ctlViewHedging.GetAxisLabelStyle(ctlSubviewSettings.GetChartAxisX(chartArea1, 53, 125), 682, 660),
                new System.Drawing.Font(Resources.LookupString(1417207992, 15, 5, typeof(AxisScaleUpdater)), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                'Ĕ', 'Ń');
            HedgeSettingsPanel.SetLabelForeColor(
                ctlViewHedging.GetAxisLabelStyle(ctlSubviewSettings.GetChartAxisX(chartArea1, 699, 755), 828, 770),
                HedgingOptionsView.ChooseColor('ͪ', 'ͽ'), 1008, 976);
            ctlSettingsWizardOrders.SetAxisLineColor(ctlSubviewSettings.GetChartAxisX(chartArea1, 153, 209), HedgingOptionsView.ChooseColor('į', 'ĸ'), 866, 824);
            ctlViewHedging.SetGridLineColor(
                HedgeFrequencyPanel2.GetMajorGrid(ctlSubviewSettings.GetChartAxisX(chartArea1, 814, 870), 'ι', 'Α'),
                ctlSubviewCharts.MakeColor(60, 60, 60, 'ϸ', 912), 374, 'Ł');
            HedgeFrequencyPanel2.GetMajorGrid(ctlSubviewSettings.GetChartAxisX(chartArea1, 556, 612), 'ϩ', 'ρ').LineDashStyle = ChartDashStyle.Dot;
            ctlViewHedging.SetGridLineColor(
                StrategyReportPanel.GetMajorTickMark(ctlSubviewSettings.GetChartAxisX(chartArea1, 397, 453), 799, 798),
                HedgingOptionsView.ChooseColor('É', 'Þ'), 270, 'Ĺ');
            Resources.SetAxisTitleFont(
                ctlSubviewSettings.GetChartAxisX(chartArea1, 522, 578),
                new System.Drawing.Font(Resources.LookupString(1417207992, 13, 5, typeof(HedgingSettingsPanel.FuturesSelectionHandler)), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                'ʉ', 694);
            HedgeSettingsPanel2.SetAxisTitleColor(ctlSubviewSettings.GetChartAxisX(chartArea1, 190, 246), HedgingOptionsView.ChooseColor('ɻ', 'ɬ'), 353, 383);
            HedgingSettingsPanel.SetAxisOptions(HedgeFrequencyPanel.SelectAxis(chartArea1, 920, 'η'), false, 'À', 248);
            HedgeSettingsView.SetLabelFont(
                ctlViewHedging.GetAxisLabelStyle(HedgeFrequencyPanel.SelectAxis(chartArea1, 698, 'ʕ'), 194, 252),
                new System.Drawing.Font(Resources.LookupString(1417207999, 2, 2, typeof(ctlSubviewCharts)), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                'Ă', 'ŕ');
            HedgeSettingsPanel.SetLabelForeColor(
                ctlViewHedging.GetAxisLabelStyle(HedgeFrequencyPanel.SelectAxis(chartArea1, 35, '\u000C'), 304, 270),
                HedgingOptionsView.ChooseColor('͖', '́'), 286, 318);
            ctlSettingsWizardOrders.SetAxisLineColor(HedgeFrequencyPanel.SelectAxis(chartArea1, 640, 'ʯ'), HedgingOptionsView.ChooseColor('(', '?'), 738, 696);
            ctlViewHedging.SetGridLineColor(
                HedgeFrequencyPanel2.GetMajorGrid(HedgeFrequencyPanel.SelectAxis(chartArea1, 733, '˲'), 'Ϊ', '\u0382'),
                ctlSubviewCharts.MakeColor(60, 60, 60, 'ͺ', 786), 135, '°');
            HedgeFrequencyPanel2.GetMajorGrid(HedgeFrequencyPanel.SelectAxis(chartArea1, 268, 'ģ'), 'ȁ', 'ȩ').LineDashStyle = ChartDashStyle.Dot;
            ctlViewHedging.SetGridLineColor(
                StrategyReportPanel.GetMajorTickMark(HedgeFrequencyPanel.SelectAxis(chartArea1, 751, 'ˀ'), 562, 563),
                HedgingOptionsView.ChooseColor('Ç', 'Ð'), 107, '\\');
            ctlSubviewCharts.SetStripLineColors(stripLine1, HedgingOptionsView.ChooseColor('Ɍ', 'ɛ'), 347, 'Č');
            ctlSubviewCharts.SetStripLineColors(stripLine1, HedgingOptionsView.ChooseColor('ʀ', 'ʗ'), 663, 'ˏ');
            HedgingSettingsPanel2.GetChartStripLines(HedgeFrequencyPanel.SelectAxis(chartArea1, 84, '{'), 83, 70).Add(stripLine1);
            ctlViewHedging.SetAxisTextOrientation(HedgeFrequencyPanel.SelectAxis(chartArea1, 517, 'Ȫ'), TextOrientation.Rotated270, '6', 32);
            HedgeSettingsPanel.SetAxisTitle(HedgeFrequencyPanel.SelectAxis(chartArea1, 171, '\u0084'), Resources.LookupString(1417208127, 12, 6, typeof(HedgeSettingsView)), ' ', 79);
            Resources.SetAxisTitleFont(
                HedgeFrequencyPanel.SelectAxis(chartArea1, 403, 'Ƽ'),
                new System.Drawing.Font(Resources.LookupString(1417207989, 12, 8, typeof(HedgeFrequencyControl)), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                'υ', 1018);
            HedgeSettingsPanel2.SetAxisTitleColor(HedgeFrequencyPanel.SelectAxis(chartArea1, 768, '̯'), HedgingOptionsView.ChooseColor('ȓ', 'Ȅ'), 104, 118);
            ctlSubviewSettings.SetChartAreaBackColor(chartArea1, HedgingOptionsView.ChooseColor('ǿ', 'ǣ'), 801, 'ͷ');
            Resources.SetBackGradientStyle(chartArea1, GradientStyle.TopBottom, 'ɡ', 528);
            ctlSubviewSettings.SetChartAreaBackColor(chartArea1, HedgingOptionsView.ChooseColor('R', 'N'), 35, 't');
            HedgingSettingsPanel.SetCursorLineColor(SecurityChartView.GetCursorX(chartArea1, 892, 882), HedgingOptionsView.ChooseColor('Ε', '\u0382'), 380, 'ŭ');
            HedgingSettingsPanel2.SetChartElementName(chartArea1, Resources.LookupString(1417208027, 11, 5, typeof(ctlSubviewSettings.TradeEventState)), 666, '˦');
            StrategySettingsPanel.GetChartAreas(this.chartHedging, '\u038D', 'Μ').Add(chartArea1);
            HedgingOptionsView.SetDock(this.chartHedging, System.Windows.Forms.DockStyle.Fill, 'ǌ', 'ǔ');
            SecurityChartControl.SetControlLocation(this.chartHedging, new System.Drawing.Point(0, 0), 'º', '\u0088');
            ctlSettingsWizardOrders.SetControlName(this.chartHedging, HedgeSettingsPanel3.LookupResourceText(6, 543690600, null, null), 229, 'æ');
            HedgeFrequencyPanel2.ApplyPointColor(series1, HedgingOptionsView.ChooseColor('I', '_'), 'ɿ', 'Ɋ');
            Resources.SetBorderWidth(series1, 2, 'λ', 939);
            HedgeFrequencyPanel2.SetSeriesChartArea(series1, Resources.LookupString(1417208027, 13, 5, typeof(Resources)), '͆', '͌');
            HedgeSettingsPanel2.SetChartType(series1, SeriesChartType.Area, '˧', 'ʏ');
            HedgeFrequencyPanel2.ApplyPointColor(series1, HedgeFrequencyControl.ColorFromRgba(196, 152, 251, 152, 38, 100), '\u000C', ':');
            HedgingSettingsPanel2.SetChartElementName(series1, Resources.LookupString(1417208008, 7, 4, typeof(HedgeFrequencyPanel)), 871, '̛');
            ctlSettingsWizardSecurities.SetYAxisType(series1, AxisType.Secondary, '˸', 'ʽ');
            ctlSettingsWizardSecurities.GetSeries(this.chartHedging, 287, 373).Add(series1);
            SecurityChartView.SetChartSize(this.chartHedging, new System.Drawing.Size(1104, 472), 'Æ', 181);
            HedgingSettingsPanel.SetControlLayout(this.chartHedging, 1, '˻', 732);
            TradeStatisticsPanel.SetTextAndName(this.chartHedging, Resources.LookupString(1417208061, 1, 7, typeof(TradeStatisticsPanel.Selectors)), '˳', 'ʧ');
            HedgingOptionsView.SetTitleAlignment(title1, System.Drawing.ContentAlignment.BottomLeft, 712, 'ʏ');
            ctlViewHedging.SetTitleDockedToChartArea(title1, Resources.LookupString(1417208026, 6, 4, typeof(TradeQueries)), 956, 954);
            TradeStatisticsPanel.SetTitleDocking(title1, Docking.Bottom, 617, 515);
            SecurityChartControl.SetTitleFont(
                title1,
                new System.Drawing.Font(Resources.LookupString(1417207995, 8, 6, typeof(ctlSubviewSettings.TradeEventState)), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                339, 309);
            ctlSubviewSettings.SetTitleForeColor(title1, HedgingOptionsView.ChooseColor('Ϊ', 'ν'), 'γ', 994);
            HedgingSettingsPanel2.SetChartElementName(title1, HedgeSettingsPanel3.LookupResourceText(8, 543690637, null, null), 684, 'ː');
            HedgeSettingsPanel3.SetChartTitleText(title1, HedgeSettingsPanel3.LookupResourceText(3, 543690633, null, null), 173, 146);
            SecurityChartControl.SetTitleFont(
                title2,
                new System.Drawing.Font(Resources.LookupString(1417207995, 1, 6, typeof(SecurityChartControl)), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                35, 69);
            ctlSubviewSettings.SetTitleForeColor(title2, HedgingOptionsView.ChooseColor('ͅ', '͒'), '\u000F', 94);
            HedgingSettingsPanel2.SetChartElementName(title2, Resources.LookupString(1417208035, 4, 0, typeof(PositionChartPart.AxisMaxUpdater)), 484, 'Ƙ');
            HedgeSettingsPanel3.SetChartTitleText(title2, Resources.LookupString(1417208107, 6, 0, typeof(StrategyReportPanel.SecurityFilters)), 173, 146);
            HedgingSettingsPanel2.GetChartTitles(this.chartHedging, 215, 223).Add(title1);
            HedgingSettingsPanel2.GetChartTitles(this.chartHedging, 720, 728).Add(title2);
            // 
            // pnlSlider
            // 
            HedgeSettingsControl.SetControlColors(this.pnlSlider, ctlSubviewCharts.MakeColor(26, 26, 26, 'η', 991), 'Ͻ', 'Ϫ');
            ctlViewHedging.GetControlCollection(this.pnlSlider, '˰', '˺').Add(this.sltView);
            HedgingOptionsView.SetDock(this.pnlSlider, System.Windows.Forms.DockStyle.Bottom, 'ʮ', 'ʶ');
            SecurityChartControl.SetControlLocation(this.pnlSlider, new System.Drawing.Point(0, 472), 'Ώ', 'ν');
            ctlSettingsWizardOrders.SetControlName(this.pnlSlider, Resources.LookupString(1417207812, 9, 7, typeof(PositionChartPart.AxisMaxUpdater)), 320, 'Ń');
            ctlSubviewCharts.SetControlSize(this.pnlSlider, new System.Drawing.Size(1104, 28), 920, 960);
            HedgingSettingsPanel.SetControlLayout(this.pnlSlider, 2, 'Ⱥ', 541);
            // 
            // sltView
            // 
            HedgeSettingsControl.SetControlColors(this.sltView, HedgingOptionsView.ChooseColor('¿', '£'), 'ɰ', 'ɧ');
            ctlSubviewSettings.SetColumnCount(this.sltView, 8, 130, 222);
            HedgeFrequencyPanel.AddColumnStyle(HedgingOptionsView.GetColumnStyles(this.sltView, 714, 748), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F), 458, 482);
            HedgeFrequencyPanel.AddColumnStyle(HedgingOptionsView.GetColumnStyles(this.sltView, 271, 297), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17F), 806, 782);
            HedgeFrequencyPanel.AddColumnStyle(HedgingOptionsView.GetColumnStyles(this.sltView, 428, 394), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17F), 428, 388);
            HedgeFrequencyPanel.AddColumnStyle(HedgingOptionsView.GetColumnStyles(this.sltView, 338, 372), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16F), 303, 263);
            HedgeFrequencyPanel.AddColumnStyle(HedgingOptionsView.GetColumnStyles(this.sltView, 237, 203), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16F), 968, 992);
            HedgeFrequencyPanel.AddColumnStyle(HedgingOptionsView.GetColumnStyles(this.sltView, 787, 821), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17F), 356, 332);
            HedgeFrequencyPanel.AddColumnStyle(HedgingOptionsView.GetColumnStyles(this.sltView, 990, 1016), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17F), 489, 449);
            HedgeFrequencyPanel.AddColumnStyle(HedgingOptionsView.GetColumnStyles(this.sltView, 475, 509), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F), 57, 17);
            HedgeSettingsView.AddToTableLayout(ctlSubviewCharts.GetTableControls(this.sltView, '\u0019', '\u0001'), this.lblDateCaption, 3, 0, 'ʩ', 760);
            HedgeSettingsView.AddToTableLayout(ctlSubviewCharts.GetTableControls(this.sltView, '͌', '͔'), this.lblDate, 4, 0, 'Ĺ', 360);
            HedgeSettingsView.AddToTableLayout(ctlSubviewCharts.GetTableControls(this.sltView, 'Ⱥ', 'Ȣ'), this.lblValueCaption, 5, 0, 'ϔ', 901);
            HedgeSettingsView.AddToTableLayout(ctlSubviewCharts.GetTableControls(this.sltView, 'š', 'Ź'), this.lblValue, 6, 0, 'ϖ', 903);
            HedgeSettingsView.AddToTableLayout(ctlSubviewCharts.GetTableControls(this.sltView, 'ˀ', '˘'), this.lblTitle, 1, 0, 'ȫ', 634);
            HedgeSettingsView.AddToTableLayout(ctlSubviewCharts.GetTableControls(this.sltView, 'Ȇ', 'Ȟ'), this.picSlider, 2, 0, 'ͯ', 830);
            HedgingOptionsView.SetDock(this.sltView, System.Windows.Forms.DockStyle.Fill, 'Ư', 'Ʒ');
            SecurityChartControl.SetControlLocation(this.sltView, new System.Drawing.Point(0, 0), '˼', 'ˎ');
            ctlSettingsWizardOrders.SetControlName(this.sltView, Resources.LookupString(1417207826, 15, 7, typeof(SecurityChartControl.ViewportState)), 380, 'ſ');
            HedgeSettingsPanel.SetRowCount(this.sltView, 1, 'ͽ', '̦');
            HedgeFrequencyControl.AddRowStyle(HedgeSettingsControl.GetRowStyles(this.sltView, 334, 343), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F), 'Ɉ', 544);
            ctlSubviewCharts.SetControlSize(this.sltView, new System.Drawing.Size(1104, 28), 278, 334);
            HedgingSettingsPanel.SetControlLayout(this.sltView, 0, 'ʟ', 696);
            // 
            // lblDateCaption
            // 
            Resources.ApplyControlFlags(this.lblDateCaption, true, 'Ɏ', 593);
            HedgingOptionsView.SetDock(this.lblDateCaption, System.Windows.Forms.DockStyle.Fill, 'ʼ', 'ʤ');
            SecurityChartControl.SetControlLocation(this.lblDateCaption, new System.Drawing.Point(383, 0), '\u0015', '\'');
            ctlSettingsWizardOrders.SetControlName(this.lblDateCaption, HedgeSettingsPanel3.LookupResourceText(7, 543690521, null, null), 861, '͞');
            ctlSubviewCharts.SetControlSize(this.lblDateCaption, new System.Drawing.Size(163, 28), 282, 322);
            HedgingSettingsPanel.SetControlLayout(this.lblDateCaption, 0, 'Ŝ', 379);
            TradeStatisticsPanel.SetTextAndName(this.lblDateCaption, HedgeSettingsPanel3.LookupResourceText(4, 543690716, null, null), '¥', 'ñ');
            HedgeSettingsView.SetLabelAlignment(this.lblDateCaption, System.Drawing.ContentAlignment.MiddleRight, 769, '̌');
            // 
            // lblDate
            // 
            Resources.ApplyControlFlags(this.lblDate, true, 'ɢ', 637);
            HedgingOptionsView.SetDock(this.lblDate, System.Windows.Forms.DockStyle.Fill, 'Ͼ', 'Ϧ');
            SecurityChartControl.SetControlLocation(this.lblDate, new System.Drawing.Point(552, 0), 'Ǡ', 'ǒ');
            ctlSettingsWizardOrders.SetControlName(this.lblDate, HedgeSettingsPanel3.LookupResourceText(5, 543690697, null, null), 196, 'Ç');
            ctlSubviewCharts.SetControlSize(this.lblDate, new System.Drawing.Size(163, 28), 805, 893);
            HedgingSettingsPanel.SetControlLayout(this.lblDate, 1, 'Ϲ', 990);
            HedgeSettingsView.SetLabelAlignment(this.lblDate, System.Drawing.ContentAlignment.MiddleLeft, 529, 'Ȝ');
            // 
            // lblValueCaption
            // 
            Resources.ApplyControlFlags(this.lblValueCaption, true, 'Ϭ', 1011);
            HedgingOptionsView.SetDock(this.lblValueCaption, System.Windows.Forms.DockStyle.Fill, 'è', 'ð');
            this.lblValueCaption.Location = new System.Drawing.Point(721, 0);
            this.lblValueCaption.Name = Resources.LookupString(1417207858, 7, 3, typeof(HedgeSettingsControl));
            this.lblValueCaption.Size = new System.Drawing.Size(174, 28);
            this.lblValueCaption.TabIndex = 2;
            this.lblValueCaption.Text = Resources.LookupString(1417208105, 2, 2, typeof(ctlSubviewCharts));
            this.lblValueCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblValue.Location = new System.Drawing.Point(901, 0);
            this.lblValue.Name = HedgeSettingsPanel3.LookupResourceText(4, 543690701, null, null);
            this.lblValue.Size = new System.Drawing.Size(174, 28);
            this.lblValue.TabIndex = 3;
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Location = new System.Drawing.Point(23, 0);
            this.lblTitle.Name = Resources.LookupString(1417207838, 10, 0, typeof(OptionsSettingsView.PredicateCache));
            this.lblTitle.Size = new System.Drawing.Size(174, 28);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = HedgeSettingsPanel3.LookupResourceText(0, 543690418, null, null);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // picSlider
            // 
            this.picSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picSlider.Location = new System.Drawing.Point(203, 3);
            this.picSlider.Name = Resources.LookupString(1417207894, 13, 0, typeof(SecurityChartControl.TradeFilters));
            this.picSlider.Size = new System.Drawing.Size(174, 22);
            this.picSlider.TabIndex = 5;
            this.picSlider.TabStop = false;
            // 
            // sltTimeView
            // 
            this.sltTimeView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sltTimeView.LargeChange = 10D;
            this.sltTimeView.Location = new System.Drawing.Point(0, 500);
            this.sltTimeView.Maximum = 100D;
            this.sltTimeView.Minimum = 0D;
            this.sltTimeView.MinimumSize = new System.Drawing.Size(34, 17);
            this.sltTimeView.Name = HedgeSettingsPanel3.LookupResourceText(7, 543690530, null, null);
            this.sltTimeView.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject(Resources.LookupString(1417208153, 14, 1, typeof(HedgingSettingsPanel)));
            this.sltTimeView.Size = new System.Drawing.Size(1104, 17);
            this.sltTimeView.SmallChange = 1D;
            this.sltTimeView.TabIndex = 0;
            this.sltTimeView.Text = Resources.LookupString(1417207843, 11, 2, typeof(StrategySettingsPanel));
            this.sltTimeView.Value = 0D;
            this.sltTimeView.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.OnSilderRangeChanged);
            // 
            // panel
            // 
            this.panel.CanvasColor = System.Drawing.Color.Empty;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.chartHedging);
            this.panel.Controls.Add(this.pnlSlider);
            this.panel.Controls.Add(this.sltTimeView);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = Resources.LookupString(1417207812, 0, 8, typeof(ctlViewHedging.ViewMode));
            this.panel.Size = new System.Drawing.Size(1104, 517);
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            this.panel.TabIndex = 3;
            // 
            // sliderImages
            // 
            this.sliderImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(Resources.LookupString(1417208133, 9, 2, typeof(StrategyReportPanel.SecurityFilters)));
            this.sliderImages.TransparentColor = System.Drawing.Color.Transparent;
            this.sliderImages.Images.SetKeyName(0, Resources.LookupString(1417208182, 5, 2, typeof(HedgingOptionsView)));
            this.sliderImages.Images.SetKeyName(1, HedgeSettingsPanel3.LookupResourceText(4, 543690404, null, null));
            // 
            // PerformanceChartPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Font = new System.Drawing.Font(Resources.LookupString(1417207994, 2, 7, typeof(SecurityChartControl.YAxisScale)), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = HedgeSettingsPanel3.LookupResourceText(6, 543690385, null, null);
            this.Size = new System.Drawing.Size(1104, 517);
            ((System.ComponentModel.ISupportInitialize)this.chartHedging).EndInit();
            this.pnlSlider.ResumeLayout(false);
            this.sltView.ResumeLayout(false);
            this.sltView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.picSlider).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
