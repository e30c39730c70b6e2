/*
 * Builds the control's entire visual tree in one pass. It creates a chart with two side-by-side
 * chart areas, a top legend, eight labelled series and two titles, plus a range slider, a tooltip
 * and a styled panel that holds the chart and the slider. Objects are created first, then
 * configured, then attached to their parents. The chart's ISupportInitialize bracket and the
 * suspended layout keep the chart and panel from reacting to half-set state. Names, font families,
 * label formats and most colours come from static helper calls on other types, so names that must
 * match depend on those calls returning matching strings, such as a series' ChartArea and Legend
 * against the area and legend names.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Assigns into chartHost's Chart and ToolTip members but does not create chartHost itself,
        /// so chartHost must already be set when this runs. The rangeSlider and panel fields are
        /// replaced with new instances on each call.
        /// </summary>
        private void BuildChartLayout()
        {
            // All of these locals stay detached until they are added to the chart's collections
            // further down.
            var chartArea1 = new ChartArea();
            var chartArea2 = new ChartArea();
            var legend1 = new Legend();
            var series1 = new Series();
            var series2 = new Series();
            var series3 = new Series();
            var series4 = new Series();
            var series5 = new Series();
            var series6 = new Series();
            var series7 = new Series();
            var series8 = new Series();
            var title1 = new Title();
            var title2 = new Title();
            // The resource manager is keyed on this control's type and is used only to read the
            // slider's stored Range object below.
            var resources = new ComponentResourceManager(typeof(PortfolioChartControl2));
            chartHost.Chart = new Chart();
            rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            chartHost.ToolTip = new ToolTip();
            panel = new DevComponents.DotNetBar.PanelEx();
            ((ISupportInitialize)(chartHost.Chart)).BeginInit();
            // Paired with the ResumeLayout calls at the end. Together with the chart's BeginInit
            // just above, this defers layout and chart recalculation until every property below
            // has been set.
            panel.SuspendLayout();
            this.SuspendLayout();

            // The chart background is a top-to-bottom gradient from this RGB colour to the
            // BackSecondaryColor returned by the helper two lines down.
            chartHost.Chart.BackColor = Color.FromArgb(31, 50, 56);
            chartHost.Chart.BackGradientStyle = GradientStyle.TopBottom;
            chartHost.Chart.BackSecondaryColor = ImportHelper.GetBlack(33, '\u001D');
            // PlotPosition alignment in the horizontal orientation lines up this area's inner plot
            // with the area named by AlignWithChartArea. The two side-by-side plots then share the
            // same top and bottom edges even when their axis labels differ in size.
            chartArea1.AlignmentOrientation = AreaAlignmentOrientations.Horizontal;
            chartArea1.AlignmentStyle = AreaAlignmentStyles.PlotPosition;
            chartArea1.AlignWithChartArea = PortfolioWorkspaceControl.LookupString(2016743070, 1, null, 'µ');
            // With IsLabelAutoFit off, the chart no longer shrinks or angles axis labels to fit,
            // so the 9-point font set next is kept as given.
            chartArea1.AxisX.IsLabelAutoFit = false;
            // The last Font argument is the GDI character set, where 0 selects the ANSI set; the
            // family name is whatever the helper call returns.
            chartArea1.AxisX.LabelStyle.Font = new Font(CorrelationPartControl.ResolveText(15, null, 2, 659709412), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('Š', 'ğ');
            PortfolioHistoryForm.SetLabelStyleOption(chartArea1.AxisX.LabelStyle, true, 233, 137);
            chartArea1.AxisX.LineColor = CashFlowSettingsPanel.MakeColor('ǒ', 'ƭ');
            chartArea1.AxisX.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(432, 476);
            // Dotted major grid lines; every axis whose grid is set in this method uses the same
            // dash style.
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor(']', '"');
            chartArea1.AxisX.TitleFont = new Font(CorrelationPartControl.ResolveText(3, null, 2, 659709412), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = CashFlowSettingsPanel.MakeColor('Ǣ', 'Ɲ');
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new Font(CorrelationPartControl.ResolveText(24, null, 3, 659709413), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('5', 'J');
            chartArea1.AxisY.LineColor = CashFlowSettingsPanel.MakeColor('ȓ', 'ɬ');
            chartArea1.AxisY.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(822, 858);
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('Ǆ', 'ƻ');
            // Only the first area's primary Y axis gets a title. The second area configures AxisX
            // and AxisY2 and leaves its primary Y axis at defaults.
            chartArea1.AxisY.Title = PortfolioWorkspaceControl.LookupString(2016743000, 1, null, '\u0086');
            chartArea1.AxisY.TitleFont = new Font(CorrelationPartControl.ResolveText(18, null, 4, 659709410), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.TitleForeColor = CashFlowSettingsPanel.MakeColor('Ǻ', 'ƅ');
            // series5 to series8 below plot against the secondary Y axis of whichever area their
            // ChartArea name selects, so this AxisY2 styling applies to them.
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font(CorrelationPartControl.ResolveText(28, null, 2, 659709412), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('ȁ', 'ɾ');
            chartArea1.AxisY2.LineColor = CashFlowSettingsPanel.MakeColor('\u008E', 'ñ');
            chartArea1.AxisY2.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(323, 303);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('ʪ', '˕');
            chartArea1.BackColor = PortfolioGridControl.GetTransparentOrDefault(473, 404);
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = PortfolioGridControl.GetTransparentOrDefault(226, 175);
            chartArea1.Name = PortfolioRecord.DecodeString(null, 1, 491054143, '`');
            // With automatic positioning off, the four values below are percentages of the chart
            // size, so this area spans X 3–74% and Y 11–97%. On the 846×439 chart that is about 25
            // to 626 pixels across and 48 to 426 pixels down, leaving the top 11% for the legend.
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 86F;
            chartArea1.Position.Width = 71F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 11F;
            chartArea2.AlignmentOrientation = AreaAlignmentOrientations.Horizontal;
            chartArea2.AlignmentStyle = AreaAlignmentStyles.PlotPosition;
            chartArea2.AlignWithChartArea = PortfolioRecord.DecodeString(null, 7, 491054137, 'I');
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.Font = new Font(CorrelationPartControl.ResolveText(30, null, 0, 659709414), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisX.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('ώ', 'α');
            chartArea2.AxisX.LineColor = CashFlowSettingsPanel.MakeColor('ǋ', 'ƴ');
            chartArea2.AxisX.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(15, 99);
            chartArea2.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea2.AxisX.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('˯', 'ʐ');
            chartArea2.AxisY2.IsLabelAutoFit = false;
            chartArea2.AxisY2.LabelStyle.Font = new Font(CorrelationPartControl.ResolveText(17, null, 0, 659709414), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisY2.LabelStyle.ForeColor = CashFlowSettingsPanel.MakeColor('Ÿ', 'ć');
            chartArea2.AxisY2.LineColor = CashFlowSettingsPanel.MakeColor('\u000E', 'q');
            chartArea2.AxisY2.MajorGrid.LineColor = SuspendedStrategyPair.PickHighlightColor(817, 861);
            chartArea2.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea2.AxisY2.MajorTickMark.LineColor = CashFlowSettingsPanel.MakeColor('ʂ', '˽');
            chartArea2.BackColor = PortfolioGridControl.GetTransparentOrDefault(491, 422);
            chartArea2.BackGradientStyle = GradientStyle.TopBottom;
            chartArea2.BackSecondaryColor = PortfolioGridControl.GetTransparentOrDefault(615, 554);
            chartArea2.Name = PortfolioWorkspaceControl.LookupString(2016743064, 7, null, '\u000F');
            // The same top and height as the first area, so both run from 11% to 97%. X 77% with
            // width 20% puts this narrower area at about 651–821 pixels, after a 3% gap (about 25
            // pixels) following the first area's right edge at 74%.
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 86F;
            chartArea2.Position.Width = 20F;
            chartArea2.Position.X = 77F;
            chartArea2.Position.Y = 11F;
            // Added in this order, so the first area is index 0 in ChartAreas; series, titles and
            // AlignWithChartArea refer to the areas by the names set above.
            chartHost.Chart.ChartAreas.Add(chartArea1);
            chartHost.Chart.ChartAreas.Add(chartArea2);
            // Dock Fill takes effect only once the chart is placed in the panel further down,
            // where the slider's bottom dock decides how much room is left.
            chartHost.Chart.Dock = DockStyle.Fill;
            // The legend is centred at the top, and with IsTextAutoFit off its entries keep the
            // 9-point font instead of being scaled to fit.
            legend1.Alignment = StringAlignment.Center;
            legend1.BackColor = PortfolioGridControl.GetTransparentOrDefault(126, 51);
            legend1.Docking = Docking.Top;
            legend1.Font = new Font(CorrelationPartControl.ResolveText(21, null, 8, 659709422), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            legend1.ForeColor = CashFlowSettingsPanel.MakeColor('̋', 'ʹ');
            legend1.IsTextAutoFit = false;
            legend1.Name = PortfolioWorkspaceControl.LookupStringB('£', 4, 864652684);
            chartHost.Chart.Legends.Add(legend1);
            chartHost.Chart.Location = new Point(0, 0);
            chartHost.Chart.Name = ctlViewHistoryMesh.ResolveCachedText(8, 1365469417, typeof(IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings.ResourceHolder));
            // The eight series share a pattern: target area, bold 8.25-point label font, value
            // labels rotated by -90 degrees, a label format string and a legend name. series3 and
            // series7 skip the fill and border colours.
            series1.BorderColor = PortfolioWorkspaceControl.ChooseColor(604, 597);
            series1.ChartArea = PortfolioRecord.DecodeString(null, 3, 491054141, '\u0011');
            // ARGB with alpha 196 of 255 (about 77% opaque) over the RGB of Color.PaleGreen, so
            // the background gradient shows through the fill.
            series1.Color = Color.FromArgb(196, 152, 251, 152);
            series1.Font = new Font(CorrelationPartControl.ResolveText(5, null, 7, 659709409), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // IsValueShownAsLabel prints each point's value on the chart using LabelFormat, and
            // the -90 angle turns that text vertical.
            series1.IsValueShownAsLabel = true;
            series1.LabelAngle = -90;
            series1.LabelForeColor = CashFlowSettingsPanel.MakeColor('ī', 'Ŕ');
            series1.LabelFormat = Simulation.DecodeText(26, 692729907, null, 1);
            series1.Legend = PortfolioWorkspaceControl.LookupStringB('#', 8, 864652672);
            series1.LegendText = HedgeSettingsPanel.DecryptString(1272594025, 4, typeof(StrategyPartControl.WorkflowGridPanel.ItemHolderC));
            series1.Name = HedgeSettingsPanel.DecryptString(1272594030, 3, typeof(ExposureChartControl.RateCalculator));
            series2.BorderColor = SuspendedStrategyPair.PickHighlightColor(596, 569);
            series2.ChartArea = PortfolioRecord.DecodeString(null, 8, 491054134, 't');
            // Alpha 196 over the RGB of Color.OrangeRed, the same translucency as series1.
            series2.Color = Color.FromArgb(196, 255, 69, 0);
            series2.Font = new Font(CorrelationPartControl.ResolveText(4, null, 2, 659709412), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series2.IsValueShownAsLabel = true;
            series2.LabelAngle = -90;
            series2.LabelForeColor = CashFlowSettingsPanel.MakeColor('ȸ', 'ɇ');
            series2.LabelFormat = Simulation.DecodeText(12, 692729906, null, 0);
            series2.Legend = PortfolioWorkspaceControl.LookupStringB('\u0004', 2, 864652682);
            series2.LegendText = ItemPickerForm.LookUpString(null, 1379918941, null, 4);
            series2.Name = CorrelationPartControl.ResolveText(29, null, 0, 659709302);
            // series3 sets no Color or BorderColor, so the chart palette picks its colour when it
            // is drawn.
            series3.ChartArea = PortfolioRecord.DecodeString(null, 3, 491054141, '^');
            series3.Font = new Font(CorrelationPartControl.ResolveText(27, null, 5, 659709411), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series3.IsValueShownAsLabel = true;
            series3.LabelAngle = -90;
            series3.LabelForeColor = CashFlowSettingsPanel.MakeColor('Ĭ', 'œ');
            series3.LabelFormat = Simulation.DecodeText(15, 692729907, null, 1);
            series3.Legend = PortfolioWorkspaceControl.LookupStringB('¤', 5, 864652685);
            series3.LegendText = PortfolioRecord.DecodeString(null, 6, 491054290, '×');
            series3.Name = PortfolioWorkspaceControl.LookupString(2016742977, 6, null, '\u001E');
            series4.BorderColor = PortfolioColorPanel.PickColor(558, 576);
            series4.ChartArea = PortfolioRecord.DecodeString(null, 3, 491054141, 'º');
            // Alpha 192 over the RGB of Color.LightSkyBlue, slightly more transparent than the
            // first two series.
            series4.Color = Color.FromArgb(192, 135, 206, 250);
            series4.Font = new Font(CorrelationPartControl.ResolveText(24, null, 1, 659709415), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series4.IsValueShownAsLabel = true;
            series4.LabelAngle = -90;
            series4.LabelForeColor = CashFlowSettingsPanel.MakeColor('Γ', 'Ϭ');
            series4.LabelFormat = Simulation.DecodeText(14, 692729904, null, 2);
            series4.Legend = PortfolioWorkspaceControl.LookupStringB('¿', 6, 864652686);
            series4.LegendText = ItemPickerForm.LookUpString(null, 1379918900, null, 4);
            series4.Name = ItemPickerForm.LookUpString(null, 1379918901, null, 5);
            // series5 repeats series1's translucent pale-green fill, and series6 repeats series2's
            // orange-red one. Like series7 and series8, both are hidden from the legend and use
            // the secondary Y axis.
            series5.BorderColor = Color.PaleGreen;
            series5.ChartArea = PortfolioWorkspaceControl.LookupString(2016743069, 2, null, '¨');
            series5.Color = Color.FromArgb(196, 152, 251, 152);
            series5.Font = new Font(CorrelationPartControl.ResolveText(24, null, 3, 659709413), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series5.IsValueShownAsLabel = true;
            // Hidden from the legend even though a Legend name is set, so the legend lists only
            // series1 to series4.
            series5.IsVisibleInLegend = false;
            series5.LabelAngle = -90;
            // Plain white labels here, where the first four series take their label colour from a
            // helper call.
            series5.LabelForeColor = Color.White;
            series5.LabelFormat = Simulation.DecodeText(19, 692729909, null, 7);
            series5.Legend = PortfolioWorkspaceControl.LookupStringB('R', 0, 864652680);
            series5.Name = HedgeHistoryPanel.DecodeString(null, 8, 1728779056, 'ö');
            // Values scale against AxisY2 of the assigned area, which was styled for both areas
            // above with its own label colour and dotted grid.
            series5.YAxisType = AxisType.Secondary;
            series6.BorderColor = Color.Coral;
            series6.ChartArea = PortfolioWorkspaceControl.LookupString(2016743069, 2, null, '&');
            series6.Color = Color.FromArgb(196, 255, 69, 0);
            series6.Font = new Font(CorrelationPartControl.ResolveText(26, null, 4, 659709410), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series6.IsValueShownAsLabel = true;
            series6.IsVisibleInLegend = false;
            series6.LabelAngle = -90;
            series6.LabelForeColor = Color.White;
            series6.LabelFormat = Simulation.DecodeText(31, 692729911, null, 5);
            series6.Legend = PortfolioWorkspaceControl.LookupStringB('¤', 6, 864652686);
            series6.Name = ctlViewHistoryMesh.ResolveCachedText(8, 1365469420, typeof(PortfolioChartPart.StrategyExposureAccumulator));
            series6.YAxisType = AxisType.Secondary;
            // Like series3, series7 leaves Color unset and takes its colour from the palette.
            series7.ChartArea = PortfolioWorkspaceControl.LookupString(2016743066, 5, null, 'Ü');
            series7.Font = new Font(CorrelationPartControl.ResolveText(10, null, 1, 659709415), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series7.IsValueShownAsLabel = true;
            series7.IsVisibleInLegend = false;
            series7.LabelAngle = -90;
            series7.LabelForeColor = Color.White;
            series7.LabelFormat = Simulation.DecodeText(13, 692729914, null, 8);
            series7.Legend = PortfolioWorkspaceControl.LookupStringB('£', 8, 864652672);
            series7.Name = PortfolioRecord.DecodeString(null, 0, 491054316, '\u0093');
            series7.YAxisType = AxisType.Secondary;
            series8.BorderColor = Color.FromArgb(152, 251, 251);
            series8.ChartArea = PortfolioWorkspaceControl.LookupString(2016743065, 6, null, 'U');
            // Alpha 192 over RGB 152,251,251, while the border above uses the same RGB fully
            // opaque.
            series8.Color = Color.FromArgb(192, 152, 251, 251);
            series8.Font = new Font(CorrelationPartControl.ResolveText(25, null, 3, 659709413), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            series8.IsValueShownAsLabel = true;
            series8.IsVisibleInLegend = false;
            series8.LabelAngle = -90;
            series8.LabelForeColor = Color.White;
            series8.LabelFormat = Simulation.DecodeText(29, 692729906, null, 0);
            series8.Legend = PortfolioWorkspaceControl.LookupStringB('h', 4, 864652684);
            series8.Name = Simulation.DecodeText(31, 692730054, null, 5);
            series8.YAxisType = AxisType.Secondary;
            // Added in declaration order, which fixes their indexes in chartHost.Chart.Series at 0
            // to 7.
            chartHost.Chart.Series.Add(series1);
            chartHost.Chart.Series.Add(series2);
            chartHost.Chart.Series.Add(series3);
            chartHost.Chart.Series.Add(series4);
            chartHost.Chart.Series.Add(series5);
            chartHost.Chart.Series.Add(series6);
            chartHost.Chart.Series.Add(series7);
            chartHost.Chart.Series.Add(series8);
            // 846×439 is the panel's 846×456 minus the slider's 17-pixel height, though Dock Fill
            // recomputes it at layout time.
            chartHost.Chart.Size = new Size(846, 439);
            chartHost.Chart.TabIndex = 2;
            chartHost.Chart.Text = HedgeHistoryPanel.DecodeString(null, 5, 1728778896, 'd');
            // DockedToChartArea places title1 inside the named area, anchored at its bottom left,
            // rather than on the chart's outer edge.
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = PortfolioRecord.DecodeString(null, 8, 491054134, 'Í');
            title1.Docking = Docking.Bottom;
            title1.Font = new Font(CorrelationPartControl.ResolveText(7, null, 7, 659709409), 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            title1.ForeColor = Color.White;
            title1.Name = PortfolioWorkspaceControl.LookupString(2016743212, 2, null, 'S');
            title1.Text = Simulation.DecodeText(10, 692729857, null, 1);
            title2.Alignment = ContentAlignment.TopLeft;
            title2.DockedToChartArea = PortfolioRecord.DecodeString(null, 6, 491054136, '\u0018');
            title2.Font = new Font(CorrelationPartControl.ResolveText(18, null, 7, 659709409), 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // Alpha 32 of 255 is about 13% opacity, so this 36-point bold white text is very
            // faint. With Visible false it draws nothing until it is shown.
            title2.ForeColor = Color.FromArgb(32, 255, 255, 255);
            title2.Name = HedgeSettingsPanel.DecryptString(1272594166, 8, typeof(ControlDockHelper));
            title2.Text = HedgeSettingsPanel.DecryptString(1272594374, 4, typeof(ctlViewHistoryMesh.DisplayClass));
            title2.Visible = false;
            chartHost.Chart.Titles.Add(title1);
            chartHost.Chart.Titles.Add(title2);

            // A bottom-docked strip 17 pixels high that starts at y 439, where the chart's
            // 439-pixel height ends.
            rangeSlider.Dock = DockStyle.Bottom;
            // The slider spans 0 to 100, starts at 0 and moves in steps of 1 (SmallChange) or 10
            // (LargeChange) within that span.
            rangeSlider.LargeChange = 10D;
            rangeSlider.Location = new Point(0, 439);
            rangeSlider.Maximum = 100D;
            rangeSlider.Minimum = 0D;
            rangeSlider.MinimumSize = new Size(34, 17);
            rangeSlider.Name = Simulation.DecodeText(14, 692730107, null, 7);
            // The initial Range is read from the control's resources through the manager created
            // above. The cast throws InvalidCastException if the stored object is of a different
            // type.
            rangeSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject(HedgeSettingsPanel.DecryptString(1272594418, 6, typeof(PortfolioWorkspace)))));
            rangeSlider.Size = new Size(846, 17);
            rangeSlider.SmallChange = 1D;
            rangeSlider.TabIndex = 3;
            rangeSlider.Text = HedgeHistoryPanel.DecodeString(null, 2, 1728779111, 'V');
            rangeSlider.Value = 0D;

            // Delays are in milliseconds: a tip appears after 0.5 s, stays up to 60 s, and a
            // neighbouring tip reappears after 0.1 s.
            chartHost.ToolTip.AutoPopDelay = 60000;
            chartHost.ToolTip.InitialDelay = 500;
            chartHost.ToolTip.ReshowDelay = 100;

            // Empty canvas and disabled back colours leave those to the panel's defaults. The
            // Style colours below come from DotNetBar colour scheme parts, with
            // StyleManagerControlled handing the scheme to the style manager.
            panel.CanvasColor = Color.Empty;
            panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // The chart is added before the slider. WinForms docks children from the highest index
            // down, so the slider (index 1) takes its bottom strip first and the Fill-docked chart
            // gets what remains. Swapping the two Add calls would let the chart claim the whole
            // panel first.
            panel.Controls.Add(chartHost.Chart);
            panel.Controls.Add(rangeSlider);
            panel.DisabledBackColor = Color.Empty;
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0);
            panel.Name = HedgeSettingsPanel.DecryptString(1272594088, 2, typeof(ChartNameType));
            panel.Size = new Size(846, 456);
            panel.Style.Alignment = StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            // A 90-degree gradient angle runs the PanelBackground-to-PanelBackground2 blend
            // vertically.
            panel.Style.GradientAngle = 90;
            panel.TabIndex = 4;

            // With AutoScaleMode.Font, the control compares 7×14 against the average character
            // size of its actual font at run time and scales child bounds by that ratio.
            base.AutoScaleDimensions = new SizeF(7F, 14F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(panel);
            // This 9-point font is the one that Font auto-scaling measures; its family also comes
            // from a helper call.
            this.Font = new Font(CorrelationPartControl.ResolveText(21, null, 6, 659709408), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            base.Name = ctlViewHistoryMesh.ResolveCachedText(6, 1365469400, typeof(StrategyPartControl.DelegateCache));
            // 846×456 equals the panel size, since the panel fills the control.
            base.Size = new Size(846, 456);
            ((ISupportInitialize)(chartHost.Chart)).EndInit();
            // ResumeLayout(false) ends the suspension without forcing an immediate layout pass.
            // The panel is resumed before the control that contains it.
            panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
