namespace App.Charting
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	using App.Charting;

	internal sealed partial class ComparisonPart : IxroLio.UI.AbstractPartControl
	{
		private void InitializeComponent()
		{
			this.viewState.ႰႰ = new System.ComponentModel.Container();
			ChartArea chartArea1 = new ChartArea();
			StripLine stripLine1 = new StripLine();
			StripLine stripLine2 = new StripLine();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			Series series2 = new Series();
			Series series3 = new Series();
			Series series4 = new Series();
			Title title1 = new Title();
			Title title2 = new Title();
			Title title3 = new Title();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ComparisonPart));
			this.chart = new Chart();
			this.viewState.ႰႨ = new System.Windows.Forms.Panel();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.titleLabel = new System.Windows.Forms.Label();
			this.headerLabel = new System.Windows.Forms.Label();
			this.viewState.ႰႤ = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.timeLabel = new System.Windows.Forms.Label();
			this.viewState.ႰႳ = new System.Windows.Forms.Label();
			this.viewState.p = new System.Windows.Forms.Label();
			this.footerLabel = new System.Windows.Forms.Label();
			this.logoBox = new System.Windows.Forms.PictureBox();
			this.viewState.ႰႣ = new System.Windows.Forms.ToolTip(this.viewState.ႰႰ);
			this.headerPanel = new DevComponents.DotNetBar.PanelEx();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.viewState.ႰႰ);
			this.contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((ISupportInitialize)this.chart).BeginInit();
			this.viewState.ႰႨ.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			((ISupportInitialize)this.logoBox).BeginInit();
			this.headerPanel.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// chart
			// 
			this.chart.BackColor = Color.FromArgb(31, 50, 56);
			this.chart.BackGradientStyle = GradientStyle.TopBottom;
			this.chart.BackSecondaryColor = ChartAccessor.ႼႳ('Ź', 362);
			chartArea1.AxisX.IsStartedFromZero = false;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(8, 1L, 780993177), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			chartArea1.AxisX.LabelStyle.ForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(327, 273);
			chartArea1.AxisX.LineColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(609, 567);
			chartArea1.AxisX.MajorGrid.Enabled = false;
			chartArea1.AxisX.MajorGrid.LineColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.ႣႰ('Ϧ', 'Ͼ');
			chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea1.AxisX.MajorTickMark.LineColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(795, 845);
			stripLine1.BorderColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(526, 600);
			stripLine1.BorderWidth = 2;
			stripLine2.BorderColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.ႣႰ('ſ', 'š');
			stripLine2.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(1, 4L, 780993168), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			stripLine2.ForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(303, 377);
			stripLine2.TextAlignment = StringAlignment.Near;
			chartArea1.AxisX.StripLines.Add(stripLine1);
			chartArea1.AxisX.StripLines.Add(stripLine2);
			chartArea1.AxisX.TitleFont = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(4, 7L, 780993173), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			chartArea1.AxisX.TitleForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(793, 847);
			chartArea1.AxisY.IsLabelAutoFit = false;
			chartArea1.AxisY.IsStartedFromZero = false;
			chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(3, 6L, 780993170), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			chartArea1.AxisY.LabelStyle.ForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(510, 424);
			chartArea1.AxisY.LineColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(437, 483);
			chartArea1.AxisY.LogarithmBase = 2D;
			chartArea1.AxisY.MajorGrid.Enabled = false;
			chartArea1.AxisY.MajorGrid.LineColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.ႣႰ('Ğ', 'Ć');
			chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea1.AxisY.MajorTickMark.LineColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(34, 116);
			chartArea1.AxisY.Title = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409220, 2, null);
			chartArea1.AxisY.TitleFont = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(2, 5L, 780993171), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			chartArea1.AxisY.TitleForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(899, 981);
			chartArea1.AxisY2.IsLabelAutoFit = false;
			chartArea1.AxisY2.IsLogarithmic = true;
			chartArea1.AxisY2.IsStartedFromZero = false;
			chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(8, 5L, 780993177), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			chartArea1.AxisY2.LabelStyle.ForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(1001, 959);
			chartArea1.AxisY2.LineColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(532, 578);
			chartArea1.AxisY2.LogarithmBase = 2D;
			chartArea1.AxisY2.MajorGrid.LineColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.ႣႰ('Ǝ', 'Ɩ');
			chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
			chartArea1.AxisY2.MajorTickMark.LineColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(655, 729);
			chartArea1.AxisY2.TextOrientation = TextOrientation.Rotated270;
			chartArea1.AxisY2.Title = FormatStrings.Ⴓ(1390264345, 0, 2, 4);
			chartArea1.AxisY2.TitleFont = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(3, 5L, 780993170), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			chartArea1.AxisY2.TitleForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(510, 424);
			chartArea1.BackColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.ႣႰ('¦', 'º');
			chartArea1.BackGradientStyle = GradientStyle.TopBottom;
			chartArea1.BackSecondaryColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.ႣႰ('O', 'S');
			chartArea1.Name = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(8, 9L, 780993057);
			this.chart.ChartAreas.Add(chartArea1);
			this.chart.ContextMenuStrip = this.contextMenu;
			this.chart.Dock = DockStyle.Fill;
			legend1.Alignment = StringAlignment.Center;
			legend1.BackColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.ႣႰ('Ś', 'ņ');
			legend1.Docking = Docking.Top;
			legend1.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(1, 14L, 780993168), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			legend1.ForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(701, 747);
			legend1.IsTextAutoFit = false;
			legend1.Name = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(global::ComponentTypeCatalog.ChartLabelKey), 240738996, null, 8);
			this.chart.Legends.Add(legend1);
			this.chart.Location = new System.Drawing.Point(0, 0);
			this.chart.Name = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(2, 7L, 780993366);
			series1.BorderWidth = 2;
			series1.ChartArea = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(0, 14L, 780993065);
			series1.ChartType = SeriesChartType.Line;
			series1.Color = Color.FromArgb(253, 158, 38);
			series1.Legend = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(LookupTables), 240739006, null, 2);
			series1.MarkerColor = Color.FromArgb(253, 158, 38);
			series1.MarkerSize = 5;
			series1.MarkerStyle = MarkerStyle.Circle;
			series1.Name = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(3, 15L, 780993362);
			series2.BorderWidth = 2;
			series2.ChartArea = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(1, 3L, 780993064);
			series2.ChartType = SeriesChartType.Line;
			series2.Color = Color.FromArgb(247, 50, 70);
			series2.Legend = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.ႨႭႳ), 240739003, null, 7);
			series2.MarkerColor = Color.FromArgb(247, 50, 70);
			series2.MarkerSize = 5;
			series2.MarkerStyle = MarkerStyle.Triangle;
			series2.Name = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(4, 5L, 780993381);
			series3.BorderWidth = 2;
			series3.ChartArea = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(2, 7L, 780993067);
			series3.ChartType = SeriesChartType.Line;
			series3.Color = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(854, 769);
			series3.Legend = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(global::ComponentTypeCatalog), 240739003, null, 7);
			series3.MarkerColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(192, 151);
			series3.MarkerSize = 5;
			series3.MarkerStyle = MarkerStyle.Circle;
			series3.Name = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(4, 15L, 780993158);
			series4.BorderWidth = 2;
			series4.ChartArea = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(1, 5L, 780993064);
			series4.ChartType = SeriesChartType.Line;
			series4.Color = Color.FromArgb(152, 152, 251);
			series4.Legend = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(ComparisonPart.ChartDataBinding), 240739003, null, 7);
			series4.MarkerColor = Color.FromArgb(152, 152, 251);
			series4.MarkerSize = 5;
			series4.MarkerStyle = MarkerStyle.Triangle;
			series4.Name = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409074, 3, null);
			this.chart.Series.Add(series1);
			this.chart.Series.Add(series2);
			this.chart.Series.Add(series3);
			this.chart.Series.Add(series4);
			this.chart.Size = new System.Drawing.Size(1116, 490);
			this.chart.TabIndex = 1;
			this.chart.Text = FormatStrings.Ⴓ(1390264796, 30, 7, 6);
			title1.Alignment = ContentAlignment.BottomLeft;
			title1.DockedToChartArea = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(4, 14L, 780993069);
			title1.Docking = Docking.Bottom;
			title1.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(4, 1L, 780993173), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			title1.ForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(332, 282);
			title1.Name = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409016, 1, null);
			title1.Text = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(4, 14L, 780993101);
			title2.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(0, 7L, 780993169), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			title2.ForeColor = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.ႷႠ(267, 349);
			title2.Name = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(IxroLio.Volatility.Properties.Resources), 240738950, null, 4);
			title2.Text = FormatStrings.Ⴓ(1390265314, 30, 2, 6);
			title3.Alignment = ContentAlignment.TopLeft;
			title3.DockedToChartArea = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(7, 1L, 780993070);
			title3.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(3, 1L, 780993170), 24f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			title3.ForeColor = Color.FromArgb(32, 255, 255, 255);
			title3.Name = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(6, 1L, 780993117);
			title3.Text = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(0, 8L, 780993519);
			this.chart.Titles.Add(title1);
			this.chart.Titles.Add(title2);
			this.chart.Titles.Add(title3);
			// 
			// bottom panel
			// 
			this.viewState.ႰႨ.BackColor = ChartAccessor.ႼႳ('\u0085', 150);
			this.viewState.ႰႨ.Controls.Add(this.layoutPanel);
			this.viewState.ႰႨ.Dock = DockStyle.Bottom;
			this.viewState.ႰႨ.Location = new System.Drawing.Point(0, 490);
			this.viewState.ႰႨ.Name = FormatStrings.Ⴓ(1390265224, 18, 6, 5);
			this.viewState.ႰႨ.Size = new System.Drawing.Size(1116, 70);
			this.viewState.ႰႨ.TabIndex = 2;
			this.viewState.ႰႨ.Text = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(8, 8L, 780993400);
			// 
			// layoutPanel
			// 
			this.layoutPanel.BackColor = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.ႣႰ('ϫ', 'Ϸ');
			this.layoutPanel.ColumnCount = 4;
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34f));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 29f));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
			this.layoutPanel.Controls.Add(this.titleLabel, 1, 0);
			this.layoutPanel.Controls.Add(this.headerLabel, 1, 1);
			this.layoutPanel.Controls.Add(this.viewState.ႰႤ, 0, 0);
			this.layoutPanel.Controls.Add(this.statusLabel, 0, 1);
			this.layoutPanel.Controls.Add(this.timeLabel, 0, 2);
			this.layoutPanel.Controls.Add(this.viewState.ႰႳ, 1, 2);
			this.layoutPanel.Controls.Add(this.viewState.p, 2, 0);
			this.layoutPanel.Controls.Add(this.footerLabel, 2, 1);
			this.layoutPanel.Controls.Add(this.logoBox, 3, 2);
			this.layoutPanel.Dock = DockStyle.Fill;
			this.layoutPanel.Location = new System.Drawing.Point(0, 0);
			this.layoutPanel.Name = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(8, 10L, 780992652);
			this.layoutPanel.RowCount = 4;
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.layoutPanel.Size = new System.Drawing.Size(1116, 70);
			this.layoutPanel.TabIndex = 0;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Dock = DockStyle.Fill;
			this.titleLabel.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(1, 9L, 780993168), 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.titleLabel.Location = new System.Drawing.Point(361, 0);
			this.titleLabel.Name = FormatStrings.Ⴓ(1390265292, 2, 4, 15);
			this.titleLabel.Size = new System.Drawing.Size(363, 22);
			this.titleLabel.TabIndex = 4;
			this.titleLabel.Text = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(3, 3L, 780992642);
			this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// headerLabel
			// 
			this.headerLabel.AutoSize = true;
			this.headerLabel.Dock = DockStyle.Fill;
			this.headerLabel.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(6, 11L, 780993175), 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.headerLabel.ForeColor = Color.Black;
			this.headerLabel.Location = new System.Drawing.Point(361, 22);
			this.headerLabel.Name = FormatStrings.Ⴓ(1390265333, 0, 6, 6);
			this.headerLabel.Size = new System.Drawing.Size(363, 22);
			this.headerLabel.TabIndex = 5;
			this.headerLabel.Text = FormatStrings.Ⴓ(1390265225, 31, 2, 4);
			this.headerLabel.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// viewState.ႰႤ
			// 
			this.viewState.ႰႤ.AutoSize = true;
			this.viewState.ႰႤ.Dock = DockStyle.Fill;
			this.viewState.ႰႤ.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(4, 3L, 780993173), 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.viewState.ႰႤ.Location = new System.Drawing.Point(3, 0);
			this.viewState.ႰႤ.Name = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409595, 8, null);
			this.viewState.ႰႤ.Size = new System.Drawing.Size(352, 22);
			this.viewState.ႰႤ.TabIndex = 6;
			this.viewState.ႰႤ.Text = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409449, 6, null);
			this.viewState.ႰႤ.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Dock = DockStyle.Fill;
			this.statusLabel.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(4, 11L, 780993173), 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.statusLabel.Location = new System.Drawing.Point(3, 22);
			this.statusLabel.Name = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409589, 3, null);
			this.statusLabel.Size = new System.Drawing.Size(352, 22);
			this.statusLabel.TabIndex = 7;
			this.statusLabel.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// timeLabel
			// 
			this.timeLabel.AutoSize = true;
			this.timeLabel.Dock = DockStyle.Fill;
			this.timeLabel.Location = new System.Drawing.Point(3, 44);
			this.timeLabel.Name = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(2, 0L, 780993284);
			this.timeLabel.Size = new System.Drawing.Size(352, 22);
			this.timeLabel.TabIndex = 10;
			this.timeLabel.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// viewState.ႰႳ
			// 
			this.viewState.ႰႳ.AutoSize = true;
			this.viewState.ႰႳ.Dock = DockStyle.Fill;
			this.viewState.ႰႳ.Location = new System.Drawing.Point(361, 44);
			this.viewState.ႰႳ.Name = IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(7, 5L, 780992667);
			this.viewState.ႰႳ.Size = new System.Drawing.Size(363, 22);
			this.viewState.ႰႳ.TabIndex = 11;
			this.viewState.ႰႳ.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// viewState.p
			// 
			this.viewState.p.AutoSize = true;
			this.viewState.p.Dock = DockStyle.Fill;
			this.viewState.p.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(0, 2L, 780993169), 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.viewState.p.Location = new System.Drawing.Point(730, 0);
			this.viewState.p.Name = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(ComparisonPart.ExpiryFilterContext), 240739259, null, 8);
			this.viewState.p.Size = new System.Drawing.Size(352, 22);
			this.viewState.p.TabIndex = 12;
			this.viewState.p.Text = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409580, 1, null);
			this.viewState.p.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// footerLabel
			// 
			this.footerLabel.AutoSize = true;
			this.footerLabel.Dock = DockStyle.Fill;
			this.footerLabel.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(0, 15L, 780993169), 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.footerLabel.Location = new System.Drawing.Point(730, 22);
			this.footerLabel.Name = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ႨႳႭ), 240739261, null, 3);
			this.footerLabel.Size = new System.Drawing.Size(352, 22);
			this.footerLabel.TabIndex = 13;
			this.footerLabel.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// logoBox
			// 
			this.logoBox.Image = (System.Drawing.Image)resources.GetObject(FormatStrings.Ⴓ(1390265225, 19, 8, 3));
			this.logoBox.Location = new System.Drawing.Point(1088, 47);
			this.logoBox.Name = IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(ႤႥႣ), 240738849, null, 0);
			this.logoBox.Size = new System.Drawing.Size(16, 16);
			this.logoBox.SizeMode = PictureBoxSizeMode.CenterImage;
			this.logoBox.TabIndex = 15;
			this.logoBox.TabStop = false;
			this.viewState.ႰႣ.SetToolTip(this.logoBox, IxroLio.Volatility.Controls.Charts.ctlHistoryProbabilityVolatilityCone.Ⴅ(typeof(ႼႰ.ႨႰႣ), 240739260, null, 5));
			// 
			// headerPanel
			// 
			this.headerPanel.CanvasColor = Color.Empty;
			this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.headerPanel.Controls.Add(this.chart);
			this.headerPanel.Controls.Add(this.viewState.ႰႨ);
			this.headerPanel.DisabledBackColor = Color.Empty;
			this.headerPanel.Dock = DockStyle.Fill;
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = FormatStrings.Ⴓ(1390265234, 12, 6, 12);
			this.headerPanel.Size = new System.Drawing.Size(1116, 560);
			this.headerPanel.Style.Alignment = StringAlignment.Center;
			this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.headerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.headerPanel.Style.GradientAngle = 90;
			this.headerPanel.TabIndex = 3;
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new ToolStripItem[]
			{
				this.resetMenuItem,
				this.contextMenuItem
			});
			this.contextMenu.Name = FormatStrings.Ⴓ(1390265239, 25, 6, 8);
			this.contextMenu.Size = new System.Drawing.Size(207, 48);
			// 
			// contextMenuItem
			// 
			this.contextMenuItem.Name = FormatStrings.Ⴓ(1390265194, 1, 4, 1);
			this.contextMenuItem.Size = new System.Drawing.Size(206, 22);
			this.contextMenuItem.Text = FormatStrings.Ⴓ(1390265214, 23, 8, 8);
			// 
			// resetMenuItem
			// 
			this.resetMenuItem.Name = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409552, 8, null);
			this.resetMenuItem.Size = new System.Drawing.Size(206, 22);
			this.resetMenuItem.Text = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409541, 7, null);
			// 
			// ComparisonPart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.headerPanel);
			this.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.ctlStockVolatility2.Ⴄ(2, 7L, 780993171), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.ForeColor = Color.White;
			this.Name = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard_it.Ⴜ(1898409518, 2, null);
			this.Size = new System.Drawing.Size(1116, 560);
			((ISupportInitialize)this.chart).EndInit();
			this.viewState.ႰႨ.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			((ISupportInitialize)this.logoBox).EndInit();
			this.headerPanel.ResumeLayout(false);
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
