/*
 * Builds a filled chart above a bottom-docked table panel and range slider, and starts a 150 ms
 * timer.
 */
#pragma warning disable CA1416 // Validate platform compatibility

namespace IxroLio.Volatility.Controls.Charts
{
  public partial class CtlRealTimeImpliedVolatility : global::IxroLio.UI.AbstractPartControl
  {
    private void InitializeComponent()
    {
      this.viewState.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
      System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
      System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
      System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
      System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
      System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
      System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlRealTimeImpliedVolatility));
      this.viewState.mainPanel = new DevComponents.DotNetBar.PanelEx();
      this.volatilityChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
      this.chartContextMenu = new System.Windows.Forms.ContextMenuStrip(this.viewState.components);
      this.viewState.layoutPanel = new beeUI.beeTableLayoutPanel();
      this.viewState.rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
      this.refreshTimer = new System.Windows.Forms.Timer(this.viewState.components);
      this.viewState.mainPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.volatilityChart)).BeginInit();
      this.SuspendLayout();

      this.viewState.mainPanel.CanvasColor = System.Drawing.Color.Empty;
      this.viewState.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.viewState.mainPanel.Controls.Add(this.volatilityChart);
      this.viewState.mainPanel.Controls.Add(this.viewState.layoutPanel);
      this.viewState.mainPanel.Controls.Add(this.viewState.rangeSlider);
      this.viewState.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
      this.viewState.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.viewState.mainPanel.Location = new System.Drawing.Point(0, 0);
      this.viewState.mainPanel.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263693, typeof(global::VolatilityCharts.ImpliedVolatilityChart));
      this.viewState.mainPanel.Size = new System.Drawing.Size(1231, 580);
      this.viewState.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.viewState.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.viewState.mainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.viewState.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.viewState.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.viewState.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.viewState.mainPanel.Style.GradientAngle = 90;
      this.viewState.mainPanel.TabIndex = 7;

      this.volatilityChart.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
      this.volatilityChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
      this.volatilityChart.BackSecondaryColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ͥ', 836);

      chartArea1.AxisX.IsLabelAutoFit = false;
      chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673225), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisX.LabelStyle.ForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ζ', 950);
      chartArea1.AxisX.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ƭ', 396);
      chartArea1.AxisX.MajorGrid.LineColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ϋ', 918);
      chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
      chartArea1.AxisX.MajorTickMark.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ó', 243);
      global::VolatilityCharts.UiPropertyHelpers.SetStripLineColor<System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine1, global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('B', 98), 756, 656);
      global::StringTable.SetStripLineColors<System.Windows.Forms.DataVisualization.Charting.StripLine>(stripLine1, global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('˺', 730), 'Ƞ', 520);
      stripLine1.Font = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673230), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      stripLine1.ForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ö', 246);
      chartArea1.AxisX.StripLines.Add(stripLine1);
      chartArea1.AxisX.TitleFont = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673227), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisX.TitleForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('̐', 816);

      chartArea1.AxisX2.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('¥', 131);
      chartArea1.AxisX2.MajorGrid.LineColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('Ǌ', 407);
      chartArea1.AxisX2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
      chartArea1.AxisX2.MajorTickMark.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0001', 33);

      chartArea1.AxisY.IsLabelAutoFit = false;
      chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673216), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisY.LabelStyle.ForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u00AD', 141);
      chartArea1.AxisY.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ˠ', 704);
      chartArea1.AxisY.MajorGrid.LineColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ľ', 355);
      chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
      chartArea1.AxisY.MajorTickMark.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ȉ', 552);
      chartArea1.AxisY.Title = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673298);
      chartArea1.AxisY.TitleFont = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673224), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisY.TitleForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('~', 94);

      chartArea1.AxisY2.IsLabelAutoFit = false;
      chartArea1.AxisY2.IsLogarithmic = true;
      global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureAxisFlags<System.Windows.Forms.DataVisualization.Charting.Axis>(chartArea1.AxisY2, false, 639, 'Ȧ');
      chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673216), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisY2.LabelStyle.ForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ų', 339);
      chartArea1.AxisY2.LabelStyle.Format = global::StringTable.LookupString(5L, 6, 1668618781, null);
      chartArea1.AxisY2.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Õ', 245);
      chartArea1.AxisY2.LogarithmBase = 2D;
      chartArea1.AxisY2.MajorGrid.LineColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('u', 40);
      chartArea1.AxisY2.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
      chartArea1.AxisY2.MajorTickMark.LineColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('N', 110);
      chartArea1.AxisY2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
      chartArea1.AxisY2.Title = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673281);
      chartArea1.AxisY2.TitleFont = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673229), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisY2.TitleForeColor = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('̜', 828);

      global::IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetChartAreaColors<System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('Ϡ', 959), 687, 765);
      global::IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetChartAreaColors<System.Windows.Forms.DataVisualization.Charting.ChartArea>(chartArea1, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('Ǘ', 392), 94, 13);
      chartArea1.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673143);
      this.volatilityChart.ChartAreas.Add(chartArea1);
      this.volatilityChart.ContextMenuStrip = this.chartContextMenu;
      this.volatilityChart.Dock = System.Windows.Forms.DockStyle.Fill;

      legend1.Alignment = System.Drawing.StringAlignment.Center;
      legend1.BackColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('4', 107);
      global::VolatilityCharts.ImpliedVolatilityChart.StyleLegend<System.Windows.Forms.DataVisualization.Charting.Legend>(legend1, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('̲', 877), 'G', 30);
      legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
      legend1.Font = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673230), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      global::VolatilityCharts.ImpliedVolatilityChart.StyleLegend<System.Windows.Forms.DataVisualization.Charting.Legend>(legend1, global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ȼ', 540), 'ă', 347);
      legend1.IsTextAutoFit = false;
      legend1.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(3, null, 684263638, typeof(CtlSkewness.SkewnessBucket));
      this.volatilityChart.Legends.Add(legend1);
      this.volatilityChart.Location = new System.Drawing.Point(0, 0);
      this.volatilityChart.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(5, null, 684263735, typeof(global::VolatilityCharts.ImpliedVolatilityPanel));

      series1.BorderWidth = 2;
      series1.ChartArea = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673137);
      series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
      series1.Legend = global::IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263635, typeof(global::IxroLio.Volatility.Classes.TVolatilityViewData));
      series1.Name = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761301, 2, 3);
      this.volatilityChart.Series.Add(series1);
      this.volatilityChart.Size = new System.Drawing.Size(1231, 497);
      this.volatilityChart.TabIndex = 0;
      this.volatilityChart.Text = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761927, 3, 7);

      title1.Alignment = System.Drawing.ContentAlignment.BottomLeft;
      title1.DockedToChartArea = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673142);
      title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
      title1.Font = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673230), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      title1.ForeColor = System.Drawing.Color.White;
      title1.Name = global::StringTable.LookupString(10L, 7, 1668619000, null);
      title1.Text = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673082);

      title2.Alignment = System.Drawing.ContentAlignment.TopLeft;
      title2.DockedToChartArea = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673136);
      title2.Font = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673231), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      title2.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
      title2.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263647, typeof(global::IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.AxisStyler));
      title2.Text = global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761944, 7, 9);

      title3.Alignment = System.Drawing.ContentAlignment.TopLeft;
      title3.DockedToChartArea = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673144);
      title3.Font = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673227), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      title3.ForeColor = System.Drawing.Color.FromArgb(32, 255, 255, 255);
      title3.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673066);
      title3.Text = global::StringTable.LookupString(9L, 2, 1668619119, null);
      this.volatilityChart.Titles.Add(title1);
      this.volatilityChart.Titles.Add(title2);
      this.volatilityChart.Titles.Add(title3);

      this.chartContextMenu.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673322);
      this.chartContextMenu.Size = new System.Drawing.Size(61, 4);

      this.viewState.layoutPanel.BackColor = System.Drawing.Color.Black;
      this.viewState.layoutPanel.ColumnCount = 2;
      this.viewState.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.viewState.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.viewState.layoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.viewState.layoutPanel.ForeColor = System.Drawing.Color.White;
      this.viewState.layoutPanel.Location = new System.Drawing.Point(0, 497);
      this.viewState.layoutPanel.Name = global::IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263729, typeof(global::VolatilityCharts.ImpliedVolatilityChart2));
      this.viewState.layoutPanel.RowCount = 3;
      this.viewState.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.viewState.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
      this.viewState.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.viewState.layoutPanel.Size = new System.Drawing.Size(1231, 66);
      this.viewState.layoutPanel.TabIndex = 1;

      this.viewState.rangeSlider.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.viewState.rangeSlider.LargeChange = 10D;
      this.viewState.rangeSlider.Location = new System.Drawing.Point(0, 563);
      this.viewState.rangeSlider.Maximum = 100D;
      this.viewState.rangeSlider.Minimum = 0D;
      this.viewState.rangeSlider.MinimumSize = new System.Drawing.Size(34, 17);
      this.viewState.rangeSlider.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604672532);
      this.viewState.rangeSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject(global::IxroLio.Volatility.Properties.Resources.LookupString(2, null, 684263742, typeof(IVCompareData)))));
      this.viewState.rangeSlider.Size = new System.Drawing.Size(1231, 17);
      this.viewState.rangeSlider.SmallChange = 1D;
      this.viewState.rangeSlider.TabIndex = 5;
      this.viewState.rangeSlider.Text = global::IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263468, typeof(global::VolatilityCharts.RealTimeVolatilityPanel.AxisRangeState));
      this.viewState.rangeSlider.Value = 0D;

      this.refreshTimer.Enabled = true;
      this.refreshTimer.Interval = 150;

      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.viewState.mainPanel);
      this.Font = new System.Drawing.Font(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673230), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604672531);
      this.Size = new System.Drawing.Size(1231, 580);
      this.viewState.mainPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.volatilityChart)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
