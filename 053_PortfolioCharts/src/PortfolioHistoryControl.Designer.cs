namespace PortfolioCharts {
	internal sealed partial class PortfolioHistoryControl : IxroLio.UI.AbstractPartControl {
		private void InitializeComponents() {

			//  local variable
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea;
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLineX;
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLineY;
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLineY2;
			System.Windows.Forms.DataVisualization.Charting.Legend legend;
			System.Windows.Forms.DataVisualization.Charting.Series series;
			System.Windows.Forms.DataVisualization.Charting.Title title1;
			System.Windows.Forms.DataVisualization.Charting.Title title2;
			System.Windows.Forms.DataVisualization.Charting.Title title3;
			System.ComponentModel.ComponentResourceManager resources;

			chartHost.components = new System.ComponentModel.Container();
			chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			stripLineX = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			stripLineY = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			stripLineY2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
			series = new System.Windows.Forms.DataVisualization.Charting.Series();
			title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
			title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
			title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioHistoryControl));
			chartHost.historyChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			chartHost.chartMenu = new System.Windows.Forms.ContextMenuStrip(chartHost.components);
			chartHost.periodMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			fiveMinuteMenu = new System.Windows.Forms.ToolStripMenuItem();
			copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			chartHost.periodMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			chartHost.periodMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			chartHost.periodMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			chartHost.periodMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
			exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			resetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			chartHost.periodMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
			chartHost.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			chartHost.historyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			exportMenu = new System.Windows.Forms.ToolStripMenuItem();
			chartHost.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			resetMenu = new System.Windows.Forms.ToolStripMenuItem();
			chartHost.printDialogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			chartPanel = new System.Windows.Forms.Panel();
			chartHost.headerTable = new beeUI.beeTableLayoutPanel();
			minLabel = new System.Windows.Forms.Label();
			chartHost.headerLabel2 = new System.Windows.Forms.Label();
			valueLabel = new System.Windows.Forms.Label();
			rangeLabel = new System.Windows.Forms.Label();
			chartHost.headerLabel5 = new System.Windows.Forms.Label();
			layoutPanel = new beeUI.beeTableLayoutPanel();
			captionLabel = new System.Windows.Forms.Label();
			chartHost.detailLabel = new System.Windows.Forms.Label();
			dateLabel = new System.Windows.Forms.Label();
			statusLabel = new System.Windows.Forms.Label();
			dateLabel2 = new System.Windows.Forms.Label();
			exposureLabel = new System.Windows.Forms.Label();
			refreshTimer = new System.Windows.Forms.Timer(chartHost.components);
			saveDialog = new System.Windows.Forms.SaveFileDialog();
			controlPanel = new DevComponents.DotNetBar.PanelEx();
			rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
			((System.ComponentModel.ISupportInitialize)(chartHost.historyChart)).BeginInit();
			chartHost.chartMenu.SuspendLayout();
			chartPanel.SuspendLayout();
			chartHost.headerTable.SuspendLayout();
			layoutPanel.SuspendLayout();
			controlPanel.SuspendLayout();
			base.SuspendLayout();

			//  historyChart
			chartHost.historyChart.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
			chartHost.historyChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			chartHost.historyChart.BackSecondaryColor = GridFontHelper.GetChartColor(990, 'Ϣ');
			chartArea.AxisX.IsLabelAutoFit = false;
			chartArea.AxisX.LabelStyle.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(22, null, 1, 659709415), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea.AxisX.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('ǿ', 'ƀ');
			chartArea.AxisX.LineColor = CashFlowSettingsPanel.MakeColor('Ā', 'ſ');
			chartArea.AxisX.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(684, 704);
			chartArea.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea.AxisX.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('\u0002', '}');
			stripLineX.BackColor = CashFlowSettingsPanel.MakeColor('ͺ', '̅');
			stripLineX.BorderColor = CashFlowSettingsPanel.MakeColor('Ÿ', 'ć');
			stripLineX.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(4, null, 5, 659709411), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			stripLineX.ForeColor = CashFlowSettingsPanel.MakeColor('Ɵ', 'Ǡ');
			chartArea.AxisX.StripLines.Add(stripLineX);
			chartArea.AxisX.TitleFont = new System.Drawing.Font(CorrelationPartControl.ResolveText(12, null, 3, 659709413), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea.AxisX.TitleForeColor = CashFlowSettingsPanel.MakeColor('́', ';');
			chartArea.AxisY.IsLabelAutoFit = false;
			chartArea.AxisY.LabelStyle.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(10, null, 3, 659709413), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea.AxisY.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('Ȟ', 'ɡ');
			chartArea.AxisY.LineColor = CashFlowSettingsPanel.MakeColor('̹', '͆');
			chartArea.AxisY.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(86, 58);
			chartArea.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea.AxisY.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('a', '\u001E');
			stripLineY.BackColor = CashFlowSettingsPanel.MakeColor('Ϊ', 'ϕ');
			stripLineY.BorderColor = CashFlowSettingsPanel.MakeColor('̠', '͟');
			stripLineY.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea.AxisY.StripLines.Add(stripLineY);
			chartArea.AxisY.TitleFont = new System.Drawing.Font(CorrelationPartControl.ResolveText(0, null, 5, 659709411), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea.AxisY.TitleForeColor = CashFlowSettingsPanel.MakeColor('̜', 'ͣ');
			chartArea.AxisY2.IsLabelAutoFit = false;
			chartArea.AxisY2.LabelStyle.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(23, null, 4, 659709410), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea.AxisY2.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('̓', '̼');
			chartArea.AxisY2.LineColor = CashFlowSettingsPanel.MakeColor('\u008B', 'ô');
			chartArea.AxisY2.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(541, 625);
			chartArea.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea.AxisY2.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('\u0014', 'k');
			stripLineY2.BackColor = CashFlowSettingsPanel.MakeColor('ˋ', 'ʴ');
			stripLineY2.BorderColor = CashFlowSettingsPanel.MakeColor('φ', 'ι');
			chartArea.AxisY2.StripLines.Add(stripLineY2);
			chartArea.AxisY2.TitleFont = new System.Drawing.Font(CorrelationPartControl.ResolveText(5, null, 3, 659709413), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea.AxisY2.TitleForeColor = CashFlowSettingsPanel.MakeColor('ʮ', 'ˑ');
			chartArea.BackColor = PortfolioGridControl.GetTransparentOrDefault(530, 607);
			chartArea.BackSecondaryColor = PortfolioGridControl.GetTransparentOrDefault(629, 568);
			chartArea.Name = PortfolioRecord.DecodeString(null, 0, 491054142, 'b');
			chartHost.historyChart.ChartAreas.Add(chartArea);
			chartHost.historyChart.ContextMenuStrip = chartHost.chartMenu;
			resources.ApplyResources(chartHost.historyChart, PortfolioRecord.DecodeString(null, 4, 491054178, 'z'));
			legend.Alignment = System.Drawing.StringAlignment.Center;
			legend.BackColor = PortfolioGridControl.GetTransparentOrDefault(282, 343);
			legend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			legend.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(17, null, 1, 659709415), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			legend.ForeColor = CashFlowSettingsPanel.MakeColor('ϸ', '·');
			legend.IsTextAutoFit = false;
			legend.Name = PortfolioWorkspaceControl.LookupStringB('\u000C', 5, 864652685);
			legend.TextWrapThreshold = 50;
			chartHost.historyChart.Legends.Add(legend);
			chartHost.historyChart.Name = PortfolioRecord.DecodeString(null, 3, 491054181, 'Â');
			series.ChartArea = PortfolioRecord.DecodeString(null, 0, 491054142, '-');
			series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series.Legend = PortfolioWorkspaceControl.LookupStringB('\u0016', 4, 864652684);
			series.Name = CorrelationPartControl.ResolveText(20, null, 1, 659709350);
			chartHost.historyChart.Series.Add(series);

			//  title1
			title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			title1.DockedToChartArea = PortfolioRecord.DecodeString(null, 6, 491054136, '?');
			title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			title1.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(19, null, 4, 659709410), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title1.ForeColor = CashFlowSettingsPanel.MakeColor('ȧ', 'ɘ');
			title1.Name = HedgeSettingsPanel.DecryptString(1272594169, 7, typeof(PayoffAnalysisControl.AnalysisInputs));
			title1.Text = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(8, 692729858, null, 2);

			//  title2
			title2.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			title2.DockedToChartArea = PortfolioRecord.DecodeString(null, 0, 491054142, 'Õ');
			title2.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(9, null, 6, 659709408), 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title2.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
			title2.Name = PortfolioWorkspaceControl.LookupString(2016743208, 6, null, '\u0011');
			title2.Text = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(1, 692729910, null, 0);

			//  title3
			title3.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
			title3.DockedToChartArea = PortfolioRecord.DecodeString(null, 4, 491054138, '\u000C');
			title3.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(12, null, 7, 659709409), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title3.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
			title3.Name = CorrelationPartControl.ResolveText(15, null, 1, 659709323);
			title3.Text = GridFontHelper.DecodeText(840861124, 3, null, typeof(StrategyPartControl.CellLoadHandler));

			//  historyChart Titles
			chartHost.historyChart.Titles.Add(title1);
			chartHost.historyChart.Titles.Add(title2);
			chartHost.historyChart.Titles.Add(title3);

			//  chartMenu
			chartHost.chartMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { chartHost.periodMenuItem1, fiveMinuteMenu, copyMenuItem, chartHost.periodMenuItem4, chartHost.periodMenuItem5, chartHost.periodMenuItem6, chartHost.periodMenuItem7, exportMenuItem, resetMenuItem, chartHost.periodMenuItem10, chartHost.menuSeparator1, chartHost.historyMenuItem, exportMenu, chartHost.menuSeparator2, resetMenu, chartHost.printDialogMenuItem });
			chartHost.chartMenu.Name = ItemPickerForm.LookUpString(null, 1379919050, null, 0);
			resources.ApplyResources(chartHost.chartMenu, ItemPickerForm.LookUpString(null, 1379919050, null, 0));
			chartHost.chartMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnMenuOpening);

			//  periodMenuItem1
			chartHost.periodMenuItem1.Name = ItemPickerForm.LookUpString(null, 1379919070, null, 2);
			resources.ApplyResources(chartHost.periodMenuItem1, CorrelationPartControl.ResolveText(3, null, 7, 659709354));
			chartHost.periodMenuItem1.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  fiveMinuteMenu
			fiveMinuteMenu.Name = HedgeHistoryPanel.DecodeString(null, 2, 1728778953, 'í');
			resources.ApplyResources(fiveMinuteMenu, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(3, 1365469561, typeof(IxroLio.Portfolio.Import.GallalorImport.ImportContext)));
			fiveMinuteMenu.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  copyMenuItem
			copyMenuItem.Name = CorrelationPartControl.ResolveText(7, null, 8, 659709323);
			resources.ApplyResources(copyMenuItem, PortfolioWorkspaceControl.LookupStringB('C', 1, 864652679));
			copyMenuItem.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  periodMenuItem4
			chartHost.periodMenuItem4.Name = PortfolioRecord.DecodeString(null, 7, 491054186, 'N');
			resources.ApplyResources(chartHost.periodMenuItem4, ItemPickerForm.LookUpString(null, 1379919011, null, 1));
			chartHost.periodMenuItem4.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  periodMenuItem5
			chartHost.periodMenuItem5.Name = ItemPickerForm.LookUpString(null, 1379919020, null, 1);
			resources.ApplyResources(chartHost.periodMenuItem5, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(12, 692729948, null, 2));
			chartHost.periodMenuItem5.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  periodMenuItem6
			chartHost.periodMenuItem6.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(24, 692729936, null, 3);
			resources.ApplyResources(chartHost.periodMenuItem6, GridFontHelper.DecodeText(840861180, 2, null, typeof(ChartSettingsHelper.CurrencyFilter)));
			chartHost.periodMenuItem6.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  periodMenuItem7
			chartHost.periodMenuItem7.Name = GridFontHelper.DecodeText(840861176, 3, null, typeof(ChartPointRangeForm.ChartRefreshStage));
			resources.ApplyResources(chartHost.periodMenuItem7, PortfolioWorkspaceControl.LookupStringB('ª', 0, 864652697));
			chartHost.periodMenuItem7.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  exportMenuItem
			exportMenuItem.Name = PortfolioRecord.DecodeString(null, 3, 491054197, 'B');
			resources.ApplyResources(exportMenuItem, CorrelationPartControl.ResolveText(15, null, 6, 659709328));
			exportMenuItem.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  resetMenuItem
			resetMenuItem.Name = HedgeSettingsPanel.DecryptString(1272593929, 2, typeof(PortfolioChartControl.DeviationAccumulator));
			resources.ApplyResources(resetMenuItem, PortfolioWorkspaceControl.LookupString(2016743128, 7, null, '\u0091'));
			resetMenuItem.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  periodMenuItem10
			chartHost.periodMenuItem10.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(20, 692729932, null, 7);
			resources.ApplyResources(chartHost.periodMenuItem10, GridFontHelper.DecodeText(840861152, 3, null, typeof(IxroLio.Portfolio.Properties.Resources)));
			chartHost.periodMenuItem10.Click += new System.EventHandler(this.UpdatePeriodicityChecks);

			//  menuSeparator1
			chartHost.menuSeparator1.Name = GridFontHelper.DecodeText(840861167, 7, null, typeof(PortfolioChartPart.StrategyAmountAccumulator));
			resources.ApplyResources(chartHost.menuSeparator1, PortfolioWorkspaceControl.LookupStringB('\u001D', 3, 864652703));

			//  historyMenuItem
			chartHost.historyMenuItem.Name = HedgeSettingsPanel.DecryptString(1272593924, 7, typeof(PortfolioChartControl.ControlKind));
			resources.ApplyResources(chartHost.historyMenuItem, PortfolioRecord.DecodeString(null, 7, 491054201, 'Æ'));

			//  exportMenu
			exportMenu.Name = ItemPickerForm.LookUpString(null, 1379919028, null, 6);
			resources.ApplyResources(exportMenu, HedgeHistoryPanel.DecodeString(null, 6, 1728778947, '«'));

			//  menuSeparator2
			chartHost.menuSeparator2.Name = GridFontHelper.DecodeText(840860956, 2, null, typeof(PortfolioHistoryControl.EditorHandlerState));
			resources.ApplyResources(chartHost.menuSeparator2, PortfolioWorkspaceControl.LookupStringB('\u000E', 0, 864652695));

			//  resetMenu
			resetMenu.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365469562, typeof(ChartPointRangeForm.SortKeyCache));
			resources.ApplyResources(resetMenu, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(30, 692729925, null, 6));
			resetMenu.Click += new System.EventHandler(this.OnPrintRequested);

			//  printDialogMenuItem
			chartHost.printDialogMenuItem.Name = HedgeHistoryPanel.DecodeString(null, 0, 1728778938, '\u0014');
			resources.ApplyResources(chartHost.printDialogMenuItem, HedgeSettingsPanel.DecryptString(1272593968, 5, typeof(StrategyPartControl.WorkflowGridPanel.ColumnKind)));
			chartHost.printDialogMenuItem.Click += new System.EventHandler(this.OnPrintDialogClick);

			//  chartPanel
			chartPanel.Controls.Add(chartHost.headerTable);
			chartPanel.Controls.Add(layoutPanel);
			resources.ApplyResources(chartPanel, HedgeSettingsPanel.DecryptString(1272593968, 0, typeof(CastHelper.KeyHolder)));
			chartPanel.Name = HedgeSettingsPanel.DecryptString(1272593972, 4, typeof(PortfolioViewPart));

			//  headerTable
			chartHost.headerTable.BackColor = PortfolioGridControl.GetTransparentOrDefault(865, 812);
			resources.ApplyResources(chartHost.headerTable, PortfolioWorkspaceControl.LookupString(2016743127, 3, null, 'm'));
			chartHost.headerTable.Controls.Add(minLabel, 0, 0);
			chartHost.headerTable.Controls.Add(chartHost.headerLabel2, 1, 0);
			chartHost.headerTable.Controls.Add(valueLabel, 2, 0);
			chartHost.headerTable.Controls.Add(rangeLabel, 3, 0);
			chartHost.headerTable.Controls.Add(chartHost.headerLabel5, 4, 0);
			chartHost.headerTable.Name = PortfolioWorkspaceControl.LookupString(2016743126, 2, null, '\u0083');

			//  minLabel
			resources.ApplyResources(minLabel, PortfolioWorkspaceControl.LookupString(2016743125, 4, null, '¿'));
			minLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			minLabel.Name = PortfolioWorkspaceControl.LookupString(2016743120, 1, null, '\u008C');
			minLabel.Click += new System.EventHandler(this.OnCaptionChanged);

			//  headerLabel2
			resources.ApplyResources(chartHost.headerLabel2, PortfolioRecord.DecodeString(null, 4, 491054209, '^'));
			chartHost.headerLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
			chartHost.headerLabel2.Name = PortfolioRecord.DecodeString(null, 1, 491054212, '\u008D');
			chartHost.headerLabel2.Click += new System.EventHandler(this.OnCaptionChanged);

			//  valueLabel
			resources.ApplyResources(valueLabel, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(28, 692729920, null, 4));
			valueLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			valueLabel.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(30, 692729926, null, 2);
			valueLabel.Click += new System.EventHandler(this.OnCaptionChanged);

			//  rangeLabel
			resources.ApplyResources(rangeLabel, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(18, 692729980, null, 5));
			rangeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			rangeLabel.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(19, 692729981, null, 4);
			rangeLabel.Click += new System.EventHandler(this.OnCaptionChanged);

			//  headerLabel5
			resources.ApplyResources(chartHost.headerLabel5, PortfolioWorkspaceControl.LookupString(2016743119, 1, null, 'Å'));
			chartHost.headerLabel5.Cursor = System.Windows.Forms.Cursors.Hand;
			chartHost.headerLabel5.Name = PortfolioWorkspaceControl.LookupString(2016743110, 8, null, 'Ù');
			chartHost.headerLabel5.Click += new System.EventHandler(this.OnCaptionChanged);

			//  layoutPanel
			layoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(layoutPanel, HedgeSettingsPanel.DecryptString(1272593963, 0, typeof(ChartPointRangeForm.ChartRefreshStage)));
			layoutPanel.Controls.Add(captionLabel, 0, 1);
			layoutPanel.Controls.Add(chartHost.detailLabel, 1, 1);
			layoutPanel.Controls.Add(dateLabel, 2, 1);
			layoutPanel.Controls.Add(statusLabel, 3, 1);
			layoutPanel.Controls.Add(dateLabel2, 4, 1);
			layoutPanel.Controls.Add(exposureLabel, 5, 1);
			layoutPanel.Name = HedgeSettingsPanel.DecryptString(1272593961, 2, typeof(HedgeSummaryPanel.StrategyPredicates));

			//  captionLabel
			resources.ApplyResources(captionLabel, GridFontHelper.DecodeText(840860940, 2, null, typeof(RenameStrategyForm)));
			captionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			captionLabel.Name = GridFontHelper.DecodeText(840860940, 2, null, typeof(PortfolioChartPanel.DelegateCache));
			captionLabel.Click += new System.EventHandler(this.OnCaptionChanged);

			//  detailLabel
			resources.ApplyResources(chartHost.detailLabel, HedgeHistoryPanel.DecodeString(null, 2, 1728778964, 'Ø'));
			chartHost.detailLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			chartHost.detailLabel.Name = HedgeHistoryPanel.DecodeString(null, 4, 1728778962, 'Y');
			chartHost.detailLabel.Click += new System.EventHandler(this.OnCaptionChanged);

			//  dateLabel
			resources.ApplyResources(dateLabel, HedgeSettingsPanel.DecryptString(1272593954, 4, typeof(IxroLio.Portfolio.Import.CsvImport)));
			dateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			dateLabel.Name = HedgeSettingsPanel.DecryptString(1272593959, 1, typeof(HistogramSettingsView));
			dateLabel.Click += new System.EventHandler(this.OnCaptionChanged);

			//  statusLabel
			resources.ApplyResources(statusLabel, GridFontHelper.DecodeText(840861100, 6, null, typeof(StrategyPartControl.WorkflowGridPanel.AlertRowState)));
			statusLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			statusLabel.Name = GridFontHelper.DecodeText(840861103, 5, null, typeof(CastHelper.KeyHolder));
			statusLabel.Click += new System.EventHandler(this.OnCaptionChanged);

			//  dateLabel2
			resources.ApplyResources(dateLabel2, HedgeSettingsPanel.DecryptString(1272593957, 4, typeof(IxroLio.Portfolio.Import.GallalorImport.ImportRow2)));
			dateLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
			dateLabel2.Name = HedgeSettingsPanel.DecryptString(1272593954, 3, typeof(PortfolioRecord));
			dateLabel2.Click += new System.EventHandler(this.OnCaptionChanged);

			//  exposureLabel
			resources.ApplyResources(exposureLabel, GridFontHelper.DecodeText(840861098, 7, null, typeof(StrategyPartControl.WorkflowGridPanel.AlertHolder2)));
			exposureLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			exposureLabel.Name = GridFontHelper.DecodeText(840861098, 7, null, typeof(PortfolioSettingsControl2));
			exposureLabel.Click += new System.EventHandler(this.OnCaptionChanged);

			//  refreshTimer
			refreshTimer.Enabled = true;
			refreshTimer.Tick += new System.EventHandler(this.ReleaseResources);

			//  saveDialog
			saveDialog.DefaultExt = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(8, 1365469540, typeof(PortfolioHistoryControl.SeriesKind));
			resources.ApplyResources(saveDialog, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365469598, typeof(StrategyPartControl.WorkflowGridPanel.AlertHolder2)));
			saveDialog.SupportMultiDottedExtensions = true;

			//  controlPanel
			controlPanel.CanvasColor = System.Drawing.Color.Empty;
			controlPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			controlPanel.Controls.Add(chartHost.historyChart);
			controlPanel.Controls.Add(chartPanel);
			controlPanel.Controls.Add(rangeSlider);
			controlPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(controlPanel, GridFontHelper.DecodeText(840860936, 3, null, typeof(IxroLio.Portfolio.Forms.FrmPortfolioSettings)));
			controlPanel.Name = GridFontHelper.DecodeText(840860943, 4, null, typeof(CashFlowChartControl));
			controlPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			controlPanel.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
			controlPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			controlPanel.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
			controlPanel.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
			controlPanel.Style.GradientAngle = 90;

			//  rangeSlider
			resources.ApplyResources(rangeSlider, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(1, 692729969, null, 3));
			rangeSlider.LargeChange = 10D;
			rangeSlider.Maximum = 100D;
			rangeSlider.Minimum = 0D;
			rangeSlider.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(2, 692729968, null, 2);
			rangeSlider.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject(ItemPickerForm.LookUpString(null, 1379918980, null, 0));
			rangeSlider.SmallChange = 1D;
			rangeSlider.Value = 0D;
			rangeSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(SyncChartAxisWithRange);

			//  this
			resources.ApplyResources(this, PortfolioWorkspaceControl.LookupString(2016743202, 5, null, ';'));
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(controlPanel);
			base.Name = CorrelationPartControl.ResolveText(13, null, 6, 659709333);
			((System.ComponentModel.ISupportInitialize)(chartHost.historyChart)).EndInit();
			chartHost.chartMenu.ResumeLayout(false);
			chartPanel.ResumeLayout(false);
			chartHost.headerTable.ResumeLayout(false);
			chartHost.headerTable.PerformLayout();
			layoutPanel.ResumeLayout(false);
			layoutPanel.PerformLayout();
			controlPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
