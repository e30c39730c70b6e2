namespace IxroLio.Payoff.Controls
{
    partial class ctlSimplePayoff
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void BuildPayoffChart()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ctlSimplePayoff));
            global::System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new global::System.Windows.Forms.DataVisualization.Charting.ChartArea();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine4 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine5 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine6 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine7 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine8 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine9 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine10 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine11 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.StripLine stripLine12 = new global::System.Windows.Forms.DataVisualization.Charting.StripLine();
            global::System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new global::System.Windows.Forms.DataVisualization.Charting.Legend();
            global::System.Windows.Forms.DataVisualization.Charting.Series series1 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series2 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series3 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series4 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series5 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series6 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series7 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series8 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series9 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series10 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series11 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Series series12 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.Windows.Forms.DataVisualization.Charting.Title title1 = new global::System.Windows.Forms.DataVisualization.Charting.Title();
            global::System.Windows.Forms.DataVisualization.Charting.Title title2 = new global::System.Windows.Forms.DataVisualization.Charting.Title();
            global::System.Windows.Forms.DataVisualization.Charting.Title title3 = new global::System.Windows.Forms.DataVisualization.Charting.Title();
            global::System.Windows.Forms.DataVisualization.Charting.Title title4 = new global::System.Windows.Forms.DataVisualization.Charting.Title();
            global::System.Windows.Forms.DataVisualization.Charting.Title title5 = new global::System.Windows.Forms.DataVisualization.Charting.Title();
            this.ChartContextMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.chartView.FirstMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.chartView.SecondMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new global::System.Windows.Forms.ToolStripSeparator();
            this.chartView.ThirdMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.chartView.FourthMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.saveImageDialog = new global::System.Windows.Forms.SaveFileDialog();
            this.chartView.ChartPanel = new global::System.Windows.Forms.Panel();
            this.chartView.InfoLayout = new global::beeUI.beeTableLayoutPanel();
            this.titleLabel = new global::System.Windows.Forms.Label();
            this.chartView.FirstInfoLabel = new global::System.Windows.Forms.Label();
            this.breakEvenLabel = new global::System.Windows.Forms.Label();
            this.greekLabel = new global::System.Windows.Forms.Label();
            this.chartView.SecondInfoLabel = new global::System.Windows.Forms.Label();
            this.chartView.ThirdInfoLabel = new global::System.Windows.Forms.Label();
            this.dateLabel = new global::System.Windows.Forms.Label();
            this.footerLabel = new global::System.Windows.Forms.Label();
            this.chartView.Chart = new global::System.Windows.Forms.DataVisualization.Charting.Chart();
            this.titleLabel2 = new global::System.Windows.Forms.Label();
            this.chartView.HeaderPanel = new global::DevComponents.DotNetBar.PanelEx();
            this.toolTip = new global::System.Windows.Forms.ToolTip(this.components);
            this.ChartContextMenu.SuspendLayout();
            this.chartView.ChartPanel.SuspendLayout();
            this.chartView.InfoLayout.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.chartView.Chart)).BeginInit();
            this.chartView.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChartContextMenu
            // 
            this.ChartContextMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.chartView.FirstMenuItem,
            this.chartView.SecondMenuItem,
            this.menuSeparator,
            this.chartView.ThirdMenuItem,
            this.chartView.FourthMenuItem});
            this.ChartContextMenu.Name = ctlChartsCompound.DecodeStringTable(null, 6, 12L, 925478431);
            resources.ApplyResources(this.ChartContextMenu, ctlChartsCompound.DecodeStringTable(null, 7, 6L, 925478430));
            // 
            // refreshMenuItem
            // 
            this.chartView.FirstMenuItem.Name = ctlChartsCompound.DecodeStringTable(null, 0, 0L, 925478834);
            resources.ApplyResources(this.chartView.FirstMenuItem, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201770, 4));
            this.chartView.FirstMenuItem.Click += new global::System.EventHandler(this.RaiseChanged);
            // 
            // exportMenuItem
            // 
            this.chartView.SecondMenuItem.Name = ctlXHistoryRiskReward.DecodeString(14, 2, 1851093472);
            resources.ApplyResources(this.chartView.SecondMenuItem, ctlXHistoryRiskReward.DecodeString(10, 7, 1851094143));
            this.chartView.SecondMenuItem.Click += new global::System.EventHandler(this.ExportPayoffData);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201070, 1);
            resources.ApplyResources(this.menuSeparator, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201817, 1));
            // 
            // saveImageMenuItem
            // 
            this.chartView.ThirdMenuItem.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201734, 8);
            resources.ApplyResources(this.chartView.ThirdMenuItem, ctlChartsCompound.DecodeStringTable(null, 1, 0L, 925478418));
            this.chartView.ThirdMenuItem.Click += new global::System.EventHandler(this.HandleSaveImageClick);
            // 
            // printMenuItem
            // 
            this.chartView.FourthMenuItem.Name = ctlChartsCompound.DecodeStringTable(null, 4, 15L, 925478191);
            resources.ApplyResources(this.chartView.FourthMenuItem, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201768, 1));
            this.chartView.FourthMenuItem.Click += new global::System.EventHandler(this.HandlePrintClick);
            // 
            // saveImageDialog
            // 
            ctlChartsCompound.SetFileDialogDefaultExt<global::System.Windows.Forms.FileDialog, string>(this.saveImageDialog, ctlChartsCompound.DecodeStringTable(null, 1, 4L, 925478414), 'ʗ', 747);
            resources.ApplyResources(this.saveImageDialog, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201818, 7));
            ctlXHistoryRiskReward.InfoBarData.SetSupportMultiDottedExtensions<global::System.Windows.Forms.FileDialog>(this.saveImageDialog, true, 723, 673);
            // 
            // infoPanel
            // 
            this.chartView.ChartPanel.Controls.Add(this.chartView.InfoLayout);
            resources.ApplyResources(this.chartView.ChartPanel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201799, 5));
            this.chartView.ChartPanel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201797, 7);
            // 
            // infoTable
            // 
            this.chartView.InfoLayout.BackColor = global::Support.ColorSettingsControl.ResolveSeriesColor(262, 294);
            resources.ApplyResources(this.chartView.InfoLayout, ctlChartsCompound.DecodeStringTable(null, 5, 8L, 925478171));
            this.chartView.InfoLayout.Controls.Add(this.titleLabel, 0, 0);
            this.chartView.InfoLayout.Controls.Add(this.chartView.FirstInfoLabel, 2, 0);
            this.chartView.InfoLayout.Controls.Add(this.breakEvenLabel, 4, 0);
            this.chartView.InfoLayout.Controls.Add(this.greekLabel, 6, 0);
            this.chartView.InfoLayout.Controls.Add(this.chartView.SecondInfoLabel, 1, 0);
            this.chartView.InfoLayout.Controls.Add(this.chartView.ThirdInfoLabel, 3, 0);
            this.chartView.InfoLayout.Controls.Add(this.dateLabel, 5, 0);
            this.chartView.InfoLayout.Controls.Add(this.footerLabel, 7, 0);
            this.chartView.InfoLayout.Name = ctlChartsCompound.DecodeStringTable(null, 7, 13L, 925478169);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201118, 1));
            this.titleLabel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201118, 1);
            // 
            // secondCaptionLabel
            // 
            resources.ApplyResources(this.chartView.FirstInfoLabel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201088, 4));
            this.chartView.FirstInfoLabel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201091, 7);
            // 
            // breakEvenLabel
            // 
            resources.ApplyResources(this.breakEvenLabel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201089, 8));
            this.breakEvenLabel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201099, 2);
            // 
            // greekLabel
            // 
            resources.ApplyResources(this.greekLabel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201103, 1));
            this.greekLabel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201099, 5);
            // 
            // titleValueLabel
            // 
            resources.ApplyResources(this.chartView.SecondInfoLabel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201140, 7));
            this.chartView.SecondInfoLabel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201139, 0);
            // 
            // secondValueLabel
            // 
            resources.ApplyResources(this.chartView.ThirdInfoLabel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201136, 8));
            this.chartView.ThirdInfoLabel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201146, 2);
            // 
            // dateLabel
            // 
            resources.ApplyResources(this.dateLabel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201151, 2));
            this.dateLabel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201149, 0);
            // 
            // footerLabel
            // 
            resources.ApplyResources(this.footerLabel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201125, 7));
            this.footerLabel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201125, 7);
            // 
            // payoffChart
            // 
            this.chartView.Chart.BackColor = global::Support.PayoffTemplateControl.MakeColor(40, 40, 40, 535, 589);
            this.chartView.Chart.BackGradientStyle = global::System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            this.chartView.Chart.BackImageAlignment = global::System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.Center;
            this.chartView.Chart.BackImageWrapMode = global::System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Unscaled;
            global::Support.ColorSettingsPanel.SetChartBackColor<global::System.Windows.Forms.DataVisualization.Charting.Chart>(this.chartView.Chart, global::Support.PayoffTemplateControl.MakeColor(20, 20, 20, 569, 611), '\u008A', 233);
            ctlXHistoryRiskReward.ApplyAxisOptions<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisX, false, 308, 'ġ');
            ctlXHistoryRiskReward.ApplyAxisOptions<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisX, false, 568, 'Ȯ');
            chartArea1.AxisX.LabelStyle.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201402, 7), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = ctlChartsCompound.GetLookupColor('͙', '̗');
            global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.SetAxisColors<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisX, ctlChartsCompound.GetLookupColor('ǜ', 'ƒ'), 230, 202);
            global::Support.PayoffSettingsControl.GetMajorGrid<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisX, 70, '\r').LineColor = global::Support.ColorSettingsControl.ResolveSeriesColor(662, 649);
            global::Support.PayoffSettingsControl.GetMajorGrid<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisX, 961, 'Ί').LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            global::IxroLio.Payoff.Resources.ctlSimplePayoff.GetMajorTickMark<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisX, 682, 718).LineColor = ctlChartsCompound.GetLookupColor('ũ', 'ħ');
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine1, ctlChartsCompound.GetLookupColor('Ȼ', 'ɵ'), 505, 399);
            stripLine1.BorderColor = ctlChartsCompound.GetLookupColor('ɝ', 'ȓ');
            stripLine1.BorderWidth = 2;
            ctlChartsCompound.SetStripLineOffset<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine1, 2.2D, 'Ǿ', 'ǣ');
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine2, ctlChartsCompound.GetLookupColor('Ϗ', '\u0382'), 407, 481);
            stripLine2.BorderColor = ctlChartsCompound.GetLookupColor('ɉ', 'Ȅ');
            stripLine2.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine2.BorderWidth = 2;
            ctlChartsCompound.SetStripLineOffset<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine2, 3.33D, '\\', 'A');
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine3, ctlChartsCompound.GetLookupColor('ʶ', '˻'), 262, 368);
            stripLine3.BorderColor = ctlChartsCompound.GetLookupColor('Ò', '\u009F');
            stripLine3.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine3.BorderWidth = 2;
            ctlChartsCompound.SetStripLineOffset<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine3, 6.66D, '̅', '̘');
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine4, global::Support.ColorSettingsControl.ResolveColor('̷', 883), 733, 683);
            stripLine4.BorderColor = global::Support.ColorSettingsControl.ResolveColor('\u0003', 71);
            stripLine4.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine4.BorderWidth = 2;
            ctlChartsCompound.SetStripLineOffset<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine4, 4.5D, 'Ǭ', 'Ǳ');
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine5, global::Support.ColorSettingsControl.ResolveColor('̥', 865), 295, 337);
            stripLine5.BorderColor = global::Support.ColorSettingsControl.ResolveColor('Ě', 350);
            stripLine5.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine5.BorderWidth = 2;
            ctlChartsCompound.SetStripLineOffset<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine5, 5.7D, '§', 'º');
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine6, global::Support.PayoffTemplateControl.MakeColor(192, 192, 255, 901, 991), 489, 415);
            stripLine6.BorderColor = global::Support.PayoffTemplateControl.MakeColor(192, 192, 255, 518, 604);
            stripLine6.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine6.BorderWidth = 2;
            ctlChartsCompound.SetStripLineOffset<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine6, 2.8D, 'ɺ', 'ɧ');
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine7, global::Support.PayoffTemplateControl.MakeColor(192, 192, 255, 826, 864), 910, 1016);
            stripLine7.BorderColor = global::Support.PayoffTemplateControl.MakeColor(192, 192, 255, 993, 955);
            stripLine7.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine7.BorderWidth = 2;
            ctlChartsCompound.SetStripLineOffset<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine7, 6.8D, 'ƣ', 'ƾ');
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine8, ctlChartsCompound.GetLookupColor('Ɵ', 'Ǒ'), 802, 852);
            stripLine8.BorderColor = ctlChartsCompound.GetLookupColor('Ƌ', 'ǅ');
            stripLine8.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine8.BorderWidth = 2;
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine9, ctlChartsCompound.GetLookupColor('ɚ', 'Ȕ'), 920, 1006);
            stripLine9.BorderColor = ctlChartsCompound.GetLookupColor('ǿ', 'Ʊ');
            stripLine9.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine9.BorderWidth = 2;
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine10, ctlChartsCompound.GetLookupColor('q', ' '), 111, 25);
            stripLine10.BorderColor = ctlChartsCompound.GetLookupColor('ô', '¥');
            stripLine10.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine10.BorderWidth = 2;
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine11, ctlChartsCompound.GetLookupColor('ϥ', 'δ'), 885, 771);
            stripLine11.BorderColor = ctlChartsCompound.GetLookupColor('͍', '̜');
            stripLine11.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            stripLine11.BorderWidth = 2;
            chartArea1.AxisX.StripLines.Add(stripLine1);
            chartArea1.AxisX.StripLines.Add(stripLine2);
            chartArea1.AxisX.StripLines.Add(stripLine3);
            chartArea1.AxisX.StripLines.Add(stripLine4);
            chartArea1.AxisX.StripLines.Add(stripLine5);
            chartArea1.AxisX.StripLines.Add(stripLine6);
            chartArea1.AxisX.StripLines.Add(stripLine7);
            chartArea1.AxisX.StripLines.Add(stripLine8);
            chartArea1.AxisX.StripLines.Add(stripLine9);
            chartArea1.AxisX.StripLines.Add(stripLine10);
            chartArea1.AxisX.StripLines.Add(stripLine11);
            ctlXHistoryRiskReward.ApplyAxisOptions<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'ɚ', 639), false, 735, 'ˊ');
            ctlXHistoryRiskReward.ApplyAxisOptions<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, '˨', 717), false, 378, 'Ŭ');
            global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'ȃ', 550).LabelStyle.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201397, 8), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'ȭ', 520).LabelStyle.ForeColor = ctlChartsCompound.GetLookupColor('Ç', '\u0089');
            global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.SetAxisColors<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'Ϥ', 961), ctlChartsCompound.GetLookupColor('ƹ', 'Ƿ'), 407, 443);
            global::Support.PayoffSettingsControl.GetMajorGrid<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'Ǜ', 510), 73, '\u0002').Enabled = false;
            global::Support.PayoffSettingsControl.GetMajorGrid<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, '˰', 725), 378, 'ı').LineColor = global::Support.ColorSettingsControl.ResolveSeriesColor(289, 318);
            global::Support.PayoffSettingsControl.GetMajorGrid<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'ˤ', 705), 607, 'Ȕ').LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            global::IxroLio.Payoff.Resources.ctlSimplePayoff.GetMajorTickMark<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'J', 111), 198, 162).LineColor = ctlChartsCompound.GetLookupColor('ɾ', 'Ȱ');
            global::Support.OpenInterestPayoffPanel.SetAxisTitle<global::System.Windows.Forms.DataVisualization.Charting.Axis, string>(global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'f', 67), global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201123, 4), 759, '˹');
            global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'ϱ', 980).TitleFont = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201407, 2), 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.SetAxisColors<global::System.Windows.Forms.DataVisualization.Charting.Axis>(global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.GetAxisY<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, 'ɉ', 620), ctlChartsCompound.GetLookupColor('ɒ', 'Ȝ'), 730, 759);
            chartArea1.AxisY2.IntervalAutoMode = global::System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            ctlXHistoryRiskReward.ApplyAxisOptions<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisY2, false, 296, 'ľ');
            chartArea1.AxisY2.LabelStyle.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201407, 2), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = ctlChartsCompound.GetLookupColor('ˑ', 'ʟ');
            global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.SetAxisColors<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisY2, ctlChartsCompound.GetLookupColor('Ο', 'ϑ'), 553, 517);
            global::Support.PayoffSettingsControl.GetMajorGrid<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisY2, 922, 'ϑ').LineColor = global::Support.ColorSettingsControl.ResolveSeriesColor(305, 302);
            global::Support.PayoffSettingsControl.GetMajorGrid<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisY2, 995, 'Ψ').LineDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            global::IxroLio.Payoff.Resources.ctlSimplePayoff.GetMajorTickMark<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisY2, 741, 641).LineColor = ctlChartsCompound.GetLookupColor('͜', '̒');
            ctlXHistoryRiskReward.SetStripLineColor<global::System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine12, ctlChartsCompound.GetLookupColor('ϻ', 'ε'), 237, 155);
            stripLine12.BorderColor = ctlChartsCompound.GetLookupColor('δ', 'Ϻ');
            stripLine12.BorderWidth = 2;
            chartArea1.AxisY2.StripLines.Add(stripLine12);
            chartArea1.AxisY2.TextOrientation = global::System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY2.TitleFont = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201406, 3), 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.SetAxisColors<global::System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisY2, ctlChartsCompound.GetLookupColor('̜', '͒'), 472, 501);
            ctlChartsCompound.SetChartAreaColor<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, global::Support.ColorSettingsControl.ResolveSeriesColor(63, 31), 563, 'Ț');
            chartArea1.BackGradientStyle = global::System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackImageAlignment = global::System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.Center;
            chartArea1.BackImageWrapMode = global::System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Unscaled;
            global::IxroLio.Payoff.Forms.ctlPayoffTemplateGammaExposure.SetBackSecondaryColor<global::System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, global::Support.ColorSettingsControl.ResolveSeriesColor(151, 183), 407, 425);
            chartArea1.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201390, 4);
            this.chartView.Chart.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.chartView.Chart, ctlChartsCompound.DecodeStringTable(null, 6, 2L, 925478173));
            global::IxroLio.Payoff.Forms.frmPayoffTemplateSettings.SetLegendAlignment<global::System.Windows.Forms.DataVisualization.Charting.Legend>(legend1, global::System.Drawing.StringAlignment.Center, 217, 172);
            ctlChartsCompound.SetLegendBackColor<global::System.Windows.Forms.DataVisualization.Charting.Legend>(legend1, global::Support.ColorSettingsControl.ResolveSeriesColor(33, 1), 168, '\u0099');
            legend1.Docking = global::System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201401, 4), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            global::IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.ApplyLegendColors<global::System.Windows.Forms.DataVisualization.Charting.Legend>(legend1, ctlChartsCompound.GetLookupColor('ų', 'Ľ'), 435, 'ƨ');
            global::Support.PayoffTemplateSettings.SetLegendEnabled<global::System.Windows.Forms.DataVisualization.Charting.Legend>(legend1, false, 381, 363);
            legend1.Name = ctlChartsCompound.DecodeStringTable(null, 1, 14L, 925478765);
            this.chartView.Chart.Legends.Add(legend1);
            this.chartView.Chart.Name = ctlChartsCompound.DecodeStringTable(null, 1, 1L, 925478170);
            ctlXHistoryRiskReward.SetDataPointBorderColors<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series1, global::Support.ColorSettingsControl.ResolveColor('ϻ', 959), 149, 232);
            global::Support.PayoffSettingsControl2.ApplyMarkerStyle<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series1, 2, 810, 800);
            global::IxroLio.Payoff.Resources.ctlSimplePayoff.SetSeriesChartArea<string, global::System.Windows.Forms.DataVisualization.Charting.Series>(series1, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201388, 6), '̧', 844);
            series1.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            ctlXHistoryRiskReward.SetDataPointColors<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series1, global::IxroLio.Payoff.Forms.frmPayoffTemplateSettings.CreateColor(32, 0, 255, 0, 787, 891), 'ș', 537);
            ctlChartsCompound.SetSeriesLegend<string, global::System.Windows.Forms.DataVisualization.Charting.Series>(series1, ctlChartsCompound.DecodeStringTable(null, 4, 3L, 925478760), 687, 680);
            global::Support.OpenInterestPayoffPanel.SetDataPointText<string, global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series1, ctlXHistoryRiskReward.DecodeString(1, 5, 1851094945), 'í', 136);
            series1.Name = ctlChartsCompound.DecodeStringTable(null, 6, 5L, 925478146);
            ctlXHistoryRiskReward.SetDataPointBorderColors<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series2, global::Support.ColorSettingsControl.ResolveSeriesColor(726, 759), 889, 772);
            global::Support.PayoffSettingsControl2.ApplyMarkerStyle<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series2, 2, 799, 789);
            global::IxroLio.Payoff.Resources.ctlSimplePayoff.SetSeriesChartArea<string, global::System.Windows.Forms.DataVisualization.Charting.Series>(series2, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201389, 7), 'ƶ', 477);
            series2.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            ctlXHistoryRiskReward.SetDataPointColors<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series2, global::IxroLio.Payoff.Forms.frmPayoffTemplateSettings.CreateColor(32, 0, 255, 255, 955, 979), 'é', 233);
            series2.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201407, 2), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            ctlChartsCompound.SetSeriesLegend<string, global::System.Windows.Forms.DataVisualization.Charting.Series>(series2, ctlChartsCompound.DecodeStringTable(null, 7, 11L, 925478763), 946, 949);
            global::Support.OpenInterestPayoffPanel.SetDataPointText<string, global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series2, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200996, 5), 'ˠ', 645);
            series2.Name = ctlChartsCompound.DecodeStringTable(null, 1, 5L, 925478159);
            ctlXHistoryRiskReward.SetDataPointBorderColors<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series3, global::Support.PayoffTemplateControl.MakeColor(192, 192, 255, 769, 859), 870, 795);
            series3.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            global::Support.PayoffSettingsControl2.ApplyMarkerStyle<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series3, 2, 520, 514);
            global::IxroLio.Payoff.Resources.ctlSimplePayoff.SetSeriesChartArea<string, global::System.Windows.Forms.DataVisualization.Charting.Series>(series3, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201378, 8), 'ψ', 931);
            series3.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            ctlXHistoryRiskReward.SetDataPointColors<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series3, global::Support.PayoffTemplateControl.MakeColor(192, 192, 255, 650, 720), 'ɒ', 594);
            ctlChartsCompound.SetSeriesLegend<string, global::System.Windows.Forms.DataVisualization.Charting.Series>(series3, ctlChartsCompound.DecodeStringTable(null, 8, 14L, 925478756), 814, 809);
            global::Support.OpenInterestPayoffPanel.SetDataPointText<string, global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series3, ctlXHistoryRiskReward.DecodeString(0, 1, 1851094739), '́', 868);
            series3.Name = ctlChartsCompound.DecodeStringTable(null, 7, 14L, 925478257);
            global::Support.OpenInterestPayoffPanel.SetSeriesYAxisType<global::System.Windows.Forms.DataVisualization.Charting.Series>(series3, global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary, 490, 389);
            ctlXHistoryRiskReward.SetDataPointBorderColors<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series4, global::Support.ColorSettingsControl.ResolveColor('δ', 1022), 874, 791);
            global::Support.PayoffSettingsControl2.ApplyMarkerStyle<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series4, 2, 502, 508);
            global::IxroLio.Payoff.Resources.ctlSimplePayoff.SetSeriesChartArea<string, global::System.Windows.Forms.DataVisualization.Charting.Series>(series4, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201388, 6), 'ϴ', 927);
            series4.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            ctlXHistoryRiskReward.SetDataPointColors<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series4, global::Support.ColorSettingsControl.ResolveColor('N', 4), 'Ϧ', 998);
            ctlChartsCompound.SetSeriesLegend<string, global::System.Windows.Forms.DataVisualization.Charting.Series>(series4, ctlChartsCompound.DecodeStringTable(null, 0, 8L, 925478764), 94, 89);
            global::Support.OpenInterestPayoffPanel.SetDataPointText<string, global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series4, ctlXHistoryRiskReward.DecodeString(12, 4, 1851094777), 'Ƞ', 581);
            series4.Name = ctlXHistoryRiskReward.DecodeString(12, 5, 1851094336);
            global::Support.PayoffColorSettingsPanel.SetSeriesXValueType<global::System.Windows.Forms.DataVisualization.Charting.Series>(series4, global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double, 735, 696);
            global::Support.OpenInterestPayoffPanel.SetSeriesYAxisType<global::System.Windows.Forms.DataVisualization.Charting.Series>(series4, global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary, 256, 367);
            global::Support.PayoffSettingsControl2.SetYValueType<global::System.Windows.Forms.DataVisualization.Charting.Series>(series4, global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double, 'Y', 66);
            ctlXHistoryRiskReward.SetDataPointBorderColors<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series5, global::Support.ColorSettingsControl.ResolveSeriesColor(145, 143), 159, 226);
            global::Support.PayoffSettingsControl2.ApplyMarkerStyle<global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties>(series5, 3, 452, 462);
            global::IxroLio.Payoff.Resources.ctlSimplePayoff.SetSeriesChartArea<string, global::System.Windows.Forms.DataVisualization.Charting.Series>(series5, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201388, 6), 'ǈ', 419);
            series5.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Color = global::System.Drawing.Color.Yellow;
            series5.Legend = ctlChartsCompound.DecodeStringTable(null, 3, 1L, 925478767);
            series5.LegendText = ctlXHistoryRiskReward.DecodeString(6, 2, 1851094724);
            series5.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201480, 6);
            series5.XValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series5.YAxisType = global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series5.YValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series6.BorderColor = global::System.Drawing.Color.Red;
            series6.BorderWidth = 3;
            series6.ChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201384, 2);
            series6.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Color = global::System.Drawing.Color.Red;
            series6.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201401, 4), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series6.Legend = ctlChartsCompound.DecodeStringTable(null, 0, 10L, 925478764);
            series6.LegendText = ctlXHistoryRiskReward.DecodeString(1, 8, 1851094743);
            series6.Name = ctlXHistoryRiskReward.DecodeString(0, 4, 1851093482);
            series6.XValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series6.YAxisType = global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series6.YValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series7.BorderColor = global::System.Drawing.Color.Lime;
            series7.BorderWidth = 3;
            series7.ChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201388, 6);
            series7.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series7.Color = global::System.Drawing.Color.Lime;
            series7.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201400, 5), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series7.Legend = ctlChartsCompound.DecodeStringTable(null, 5, 11L, 925478761);
            series7.LegendText = ctlXHistoryRiskReward.DecodeString(2, 1, 1851094702);
            series7.Name = ctlChartsCompound.DecodeStringTable(null, 7, 3L, 925478270);
            series7.XValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series7.YAxisType = global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series7.YValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series8.BackSecondaryColor = global::System.Drawing.Color.Red;
            series8.BorderColor = global::System.Drawing.Color.Red;
            series8.BorderWidth = 8;
            series8.ChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201391, 5);
            series8.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series8.IsVisibleInLegend = false;
            series8.Legend = ctlChartsCompound.DecodeStringTable(null, 8, 14L, 925478756);
            series8.LegendText = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201168, 3);
            series8.MarkerBorderColor = global::System.Drawing.Color.Red;
            series8.MarkerBorderWidth = 4;
            series8.MarkerColor = global::System.Drawing.Color.Transparent;
            series8.MarkerSize = 10;
            series8.MarkerStyle = global::System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series8.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201153, 1);
            series8.XValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series8.YAxisType = global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series8.YValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series9.BorderColor = global::System.Drawing.Color.Lime;
            series9.ChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201386, 0);
            series9.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series9.IsVisibleInLegend = false;
            series9.Legend = ctlChartsCompound.DecodeStringTable(null, 4, 10L, 925478760);
            series9.LegendText = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201164, 1);
            series9.MarkerBorderColor = global::System.Drawing.Color.Lime;
            series9.MarkerBorderWidth = 4;
            series9.MarkerColor = global::System.Drawing.Color.Transparent;
            series9.MarkerSize = 10;
            series9.MarkerStyle = global::System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Diamond;
            series9.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201194, 3);
            series9.XValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series9.YAxisType = global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series9.YValueType = global::System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series10.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(152)))));
            series10.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            series10.BorderWidth = 2;
            series10.ChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201386, 0);
            series10.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series10.Color = global::System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(152)))));
            series10.Legend = ctlChartsCompound.DecodeStringTable(null, 5, 2L, 925478761);
            series10.LegendText = ctlXHistoryRiskReward.DecodeString(12, 7, 1851094656);
            series10.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201238, 3);
            series10.YAxisType = global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series11.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            series11.BorderWidth = 2;
            series11.ChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201387, 1);
            series11.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series11.Legend = ctlChartsCompound.DecodeStringTable(null, 4, 0L, 925478760);
            series11.LegendText = ctlXHistoryRiskReward.DecodeString(13, 4, 1851094681);
            series11.Name = ctlXHistoryRiskReward.DecodeString(4, 2, 1851093503);
            series11.YAxisType = global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series12.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(152)))), ((int)(((byte)(251)))));
            series12.BorderDashStyle = global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            series12.BorderWidth = 3;
            series12.ChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201378, 8);
            series12.ChartType = global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series12.Color = global::System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(152)))), ((int)(((byte)(251)))));
            series12.Legend = ctlChartsCompound.DecodeStringTable(null, 2, 13L, 925478766);
            series12.LegendText = ctlXHistoryRiskReward.DecodeString(6, 0, 1851094640);
            series12.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201224, 8);
            series12.YAxisType = global::System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chartView.Chart.Series.Add(series1);
            this.chartView.Chart.Series.Add(series2);
            this.chartView.Chart.Series.Add(series3);
            this.chartView.Chart.Series.Add(series4);
            this.chartView.Chart.Series.Add(series5);
            this.chartView.Chart.Series.Add(series6);
            this.chartView.Chart.Series.Add(series7);
            this.chartView.Chart.Series.Add(series8);
            this.chartView.Chart.Series.Add(series9);
            this.chartView.Chart.Series.Add(series10);
            this.chartView.Chart.Series.Add(series11);
            this.chartView.Chart.Series.Add(series12);
            title1.Alignment = global::System.Drawing.ContentAlignment.BottomLeft;
            title1.DockedToChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201389, 7);
            title1.Docking = global::System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title1.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201400, 5), 11.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = global::System.Drawing.Color.White;
            title1.Name = ctlChartsCompound.DecodeStringTable(null, 4, 15L, 925478751);
            title1.Text = ctlXHistoryRiskReward.DecodeString(12, 3, 1851094350);
            title2.DockedToChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201387, 1);
            title2.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201406, 3), 24F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title2.Name = ctlChartsCompound.DecodeStringTable(null, 0, 9L, 925478720);
            title2.Text = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201266, 2);
            title3.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201397, 8), 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title3.ForeColor = global::System.Drawing.Color.White;
            title3.Name = ctlChartsCompound.DecodeStringTable(null, 3, 8L, 925478737);
            title3.Text = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201266, 5);
            title3.Visible = false;
            title4.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201397, 8), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title4.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(50)))), ((int)(((byte)(70)))));
            title4.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201254, 7);
            title4.Text = ctlChartsCompound.DecodeStringTable(null, 8, 12L, 925478242);
            title4.Visible = false;
            title5.DockedToChartArea = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201389, 7);
            title5.Font = new global::System.Drawing.Font(global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201404, 1), 18F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title5.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            title5.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201263, 5);
            title5.Text = ctlChartsCompound.DecodeStringTable(null, 6, 2L, 925478236);
            title5.Visible = false;
            this.chartView.Chart.Titles.Add(title1);
            this.chartView.Chart.Titles.Add(title2);
            this.chartView.Chart.Titles.Add(title3);
            this.chartView.Chart.Titles.Add(title4);
            this.chartView.Chart.Titles.Add(title5);
            this.chartView.Chart.CustomizeLegend += new global::System.EventHandler<global::System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs>(this.BuildLegend);
            this.chartView.Chart.Paint += new global::System.Windows.Forms.PaintEventHandler(this.DrawOverlay);
            this.chartView.Chart.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.BeginMouseDrag);
            this.chartView.Chart.MouseEnter += new global::System.EventHandler(this.HandleFocusRefresh);
            this.chartView.Chart.MouseLeave += new global::System.EventHandler(this.ResetDisplay);
            this.chartView.Chart.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.HandleChartMouseAction);
            this.chartView.Chart.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.HandleChartClick);
            // 
            // titleLabel2
            // 
            this.titleLabel2.BackColor = global::System.Drawing.Color.Transparent;
            resources.ApplyResources(this.titleLabel2, ctlXHistoryRiskReward.DecodeString(6, 2, 1851094069));
            this.titleLabel2.Name = ctlXHistoryRiskReward.DecodeString(10, 3, 1851094068);
            // 
            // mainPanel
            // 
            this.chartView.HeaderPanel.CanvasColor = global::System.Drawing.Color.Empty;
            this.chartView.HeaderPanel.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chartView.HeaderPanel.Controls.Add(this.chartView.Chart);
            this.chartView.HeaderPanel.Controls.Add(this.titleLabel2);
            this.chartView.HeaderPanel.Controls.Add(this.chartView.ChartPanel);
            this.chartView.HeaderPanel.DisabledBackColor = global::System.Drawing.Color.Empty;
            resources.ApplyResources(this.chartView.HeaderPanel, global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200925, 8));
            this.chartView.HeaderPanel.Name = global::IxroLio.Payoff.Forms.frmComparisonPayoffSettings.DecodeString(null, 1854200917, 0);
            this.chartView.HeaderPanel.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.chartView.HeaderPanel.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.chartView.HeaderPanel.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.chartView.HeaderPanel.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.chartView.HeaderPanel.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.chartView.HeaderPanel.Style.GradientAngle = 90;
            // 
            // ctlSimplePayoff
            // 
            resources.ApplyResources(this, ctlXHistoryRiskReward.DecodeString(1, 2, 1851094021));
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.ChartContextMenu;
            this.Controls.Add(this.chartView.HeaderPanel);
            this.Name = ctlChartsCompound.DecodeStringTable(null, 0, 11L, 925478219);
            this.ChartContextMenu.ResumeLayout(false);
            this.chartView.ChartPanel.ResumeLayout(false);
            this.chartView.InfoLayout.ResumeLayout(false);
            this.chartView.InfoLayout.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.chartView.Chart)).EndInit();
            this.chartView.HeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
