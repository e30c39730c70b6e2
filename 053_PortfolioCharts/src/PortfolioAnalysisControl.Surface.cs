/*
 * Builds a 3D triangulated surface from analysis points and sets up the matching chart axis.
 * RenderSurface sorts the points, appends an X, a Y and a measure value per point to the surface
 * series, and tracks the measure's range. It then colours the surface with seven evenly spaced
 * palette stops across that range. Its finally block always releases the cancellation source,
 * publishes the points to the view model, refreshes the charts and clears the busy flag.
 * ConfigureAxes picks the secondary Y axis scale type and colours from the option input's
 * parameter type and the canvas brightness.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using galdaLio;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Portfolio.Forms;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioAnalysisControl : UserControl
    {
        private void RenderSurface(ChartState state)
        {
            // The range and the stop levels are computed after the loop, once every point's
            // measure value has been seen.
            double maximum, minimum, step, level;
            int count;
            try
            {
                // An early return still runs the finally block, so a cancelled or empty render
                // still resets the busy state and refreshes the charts.
                if (state == null || state.Points == null || state.SurfaceSeries == null || PortfolioSimulationWizard.IsCancelled<CancellationTokenSource>(cancellationSource, '6', '1'))
                    return;

                // The extremes start at the opposite infinities, so the first point's value
                // becomes both the maximum and the minimum.
                maximum = double.NegativeInfinity;
                minimum = double.PositiveInfinity;
                count = 0;
                // The points are ordered by four keys in turn, so the same input set is fed to the
                // triangulation in the same order whatever order it arrives in.
                foreach (AnalysisPointData point in state.Points
                    .OrderBy<AnalysisPointData, double>(SelectorCache.Instance.GetPointMargin)
                    .ThenBy<AnalysisPointData, double>(SelectorCache.Instance.GetPointExposure)
                    .ThenBy<AnalysisPointData, double>(SelectorCache.Instance.GetPointValueE)
                    .ThenBy<AnalysisPointData, double>(SelectorCache.Instance.GetPointValueF))
                {
                    double value = CsvImport.GetMeasureValue<AnalysisPointData>(point, state.MeasureType, 373, 'Ķ');

                    // The X and Y parameter types are switched on separately for every point. An
                    // input type outside these four cases appends nothing for that axis.
                    switch (state.XInputType)
                    {
                        case InputParameterType.UnderlyingPrice:
                            RenameOptions.AppendValue<NDataSeriesDouble>(GallalorImportPhysical.GetSeriesValues<NTriangulatedSurfaceSeries>(state.SurfaceSeries, 797, '͒'), PortfolioChartControl3.GetUnderlyingPrice<AnalysisPointData>(point, '\u0343', 811), 565, 'ɑ'); // key U+0343 (text tools fold it into U+0313): GetUnderlyingPrice reads the price only for its pair
                            break;
                        case InputParameterType.AnalisysDate:
                            RenameOptions.AppendValue<NDataSeriesDouble>(GallalorImportPhysical.GetSeriesValues<NTriangulatedSurfaceSeries>(state.SurfaceSeries, 715, 'ʄ'), RenameDialog2.ReadAnalysisDate<AnalysisPointData>(point, 596, 638), 385, 'ǥ');
                            break;
                        case InputParameterType.Volatility:
                            RenameOptions.AppendValue<NDataSeriesDouble>(GallalorImportPhysical.GetSeriesValues<NTriangulatedSurfaceSeries>(state.SurfaceSeries, 461, 'Ƃ'), GetVolatility<AnalysisPointData>(point, 757, 742), 143, 'ë');
                            break;
                        case InputParameterType.RiskFreeRate:
                            RenameOptions.AppendValue<NDataSeriesDouble>(GallalorImportPhysical.GetSeriesValues<NTriangulatedSurfaceSeries>(state.SurfaceSeries, 788, '͛'), GetRiskFreeRate<AnalysisPointData>(point, 581, 'Ȥ'), 411, 'ǿ');
                            break;
                    }

                    switch (state.YInputType)
                    {
                        case InputParameterType.UnderlyingPrice:
                            RenameOptions.AppendValue<NDataSeriesDouble>(GallalorImportPhysical.GetSeriesValues<NTriangulatedSurfaceSeries>(state.SurfaceSeries, 1021, 'έ'), PortfolioChartControl3.GetUnderlyingPrice<AnalysisPointData>(point, 'X', 48), 73, '-');
                            break;
                        case InputParameterType.AnalisysDate:
                            RenameOptions.AppendValue<NDataSeriesDouble>(GallalorImportPhysical.GetSeriesValues<NTriangulatedSurfaceSeries>(state.SurfaceSeries, 877, '̽'), RenameDialog2.ReadAnalysisDate<AnalysisPointData>(point, 212, 254), 103, '\u0003');
                            break;
                        case InputParameterType.Volatility:
                            RenameOptions.AppendValue<NDataSeriesDouble>(GallalorImportPhysical.GetSeriesValues<NTriangulatedSurfaceSeries>(state.SurfaceSeries, 774, '͖'), GetVolatility<AnalysisPointData>(point, 481, 498), 823, '͓');
                            break;
                        case InputParameterType.RiskFreeRate:
                            RenameOptions.AppendValue<NDataSeriesDouble>(GallalorImportPhysical.GetSeriesValues<NTriangulatedSurfaceSeries>(state.SurfaceSeries, 773, '͕'), GetRiskFreeRate<AnalysisPointData>(point, 1009, 'ΐ'), 276, 'Ű');
                            break;
                    }

                    // The measure value is appended for every point, whichever input types are in
                    // use.
                    RenameOptions.AppendValue<NDataSeriesDouble>(PortfolioExposureSettingsControl.GetSurfaceValues<NTriangulatedSurfaceSeries>(state.SurfaceSeries, 'Ó', 212), value, 605, 'ȹ');
                    maximum = PortfolioChartControl2.MaxOfValues(value, maximum, 823, 'ͱ');
                    minimum = TextBuilder.MinOfValues(value, minimum, 320, 378);

                    // After the 100th, 200th and each later hundredth point, the control is
                    // updated and refreshed while the loop is still running.
                    count++;
                    if (count % 100 == 0)
                    {
                        frmHedgeSettings.UpdateControl<Control>(this, 188, 144);
                        HedgeHistoryChartPart.RefreshControl<Control>(this, 581, 'ɸ');
                    }
                }

                // Automatic palette generation is turned off here, so the colours come only from
                // the stops added below.
                AxisScaleHelper.SetAutomaticPalette<NSurfaceSeriesBase>(state.SurfaceSeries, false, 591, 536);
                OptionsDialog.ClearPalette<NPalette>(ChartAreaPositioner.GetPalette<NSurfaceSeriesBase>(state.SurfaceSeries, 'ʄ', 750), 778, 775);

                // A flat surface, such as every point giving 100, would make step zero and put
                // every stop on one level. Scaling the bounds to 105 and 95 spreads them to a step
                // of about 1.67.
                if (PortfolioAnalysisControl2.ApplyRounding(maximum - minimum, 5, '\n') < double.Epsilon)
                {
                    maximum *= 1.05;
                    minimum *= 0.95;
                }

                // Six steps span the range, so the stops sit at minimum, minimum plus one to five
                // steps, and maximum. For example, a range of 0 to 60 gives stops at 0, 10, 20,
                // 30, 40, 50 and 60.
                step = (maximum - minimum) / 6d;
                level = minimum;
                // Only the first stop takes its colour from helpers. Every stop uses alpha 192, so
                // each colour is partly transparent.
                Simulation.AddPaletteEntry<NPalette>(ChartAreaPositioner.GetPalette<NSurfaceSeriesBase>(state.SurfaceSeries, 'Υ', 975), level, PortfolioSettingsControl3.MakeColor(192, RenameDialog.PickColor(79, 'W'), 981, 'Ώ'), 315, 330);
                level += step;
                state.SurfaceSeries.Palette.Add(level, Color.FromArgb(192, Color.Orange));
                level += step;
                state.SurfaceSeries.Palette.Add(level, Color.FromArgb(192, Color.Yellow));
                level += step;
                state.SurfaceSeries.Palette.Add(level, Color.FromArgb(192, Color.Green));
                level += step;
                state.SurfaceSeries.Palette.Add(level, Color.FromArgb(192, Color.Blue));
                level += step;
                state.SurfaceSeries.Palette.Add(level, Color.FromArgb(192, Color.Indigo));
                // The last stop uses maximum itself rather than level plus step, so rounding in
                // the repeated additions cannot leave the top value outside the palette.
                state.SurfaceSeries.Palette.Add(maximum, Color.FromArgb(192, Color.Purple));
                // Smoothing blends the colours between the stops instead of banding them.
                state.SurfaceSeries.SmoothPalette = true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The source is disposed and then set to null, so a second pass through this
                // block, or the cancellation check at the top, does not reuse a disposed instance.
                if (cancellationSource != null)
                {
                    cancellationSource.Dispose();
                    cancellationSource = null;
                }
                headerPanel.Visible = false;
                // The points are handed to the view model even when the render was cancelled or
                // failed partway.
                if (state != null)
                    viewModel.AnalysisPoints = state.Points;
                // Automatic refresh is switched back on before the explicit refresh, and the busy
                // flag is cleared last, after all drawing has been requested.
                viewModel.ChartControl.AutoRefresh = true;
                viewModel.ChartControl.Refresh();
                if (state != null && state.Chart != null)
                    state.Chart.Refresh();
                isBusy.Value = false;
            }
        }

        private void ConfigureAxes()
        {
            // Both inputs must be set. Otherwise the axis keeps its current configuration.
            if (viewModel.OptionInput == null || viewModel.ReferenceInput == null)
                return;

            // Only the first chart of the control is configured, and only when it is an NChart
            // with a secondary Y axis.
            var chart = HedgeHistoryChartPart.GetChartAt<NChartCollection>(HistoryChartForm.GetCharts<NChartControl>(viewModel.ChartControl, 172, '\u0082'), 0, 247, 235);
            NChart surfaceChart = chart as NChart;
            if (surfaceChart == null)
                return;

            NAxis axis = PortfolioAnalysisControl2.GetAxis<NChart>(surfaceChart, StandardAxis.SecondaryY, 905, 975) as NAxis;
            if (axis == null)
                return;

            MetroColorGeneratorParameters colorParameters = PortfolioChartControl2.GetMetroColorParameters('ν', 1022);
            // The canvas colour's luminance chooses between two colour pairs. Values above 127
            // take the first pair and all others take the second.
            int luminance = PortfolioChartControl3.GetLuminanceLevel(GetCanvasColor(ref colorParameters, 348, 361), 616, 598);
            Color primaryColor = luminance > 127 ? QuickAlertsPanel.GetColorOrDefault('C', 'M') : PortfolioColorPanel.PickColor('Ę', 'ż');
            Color secondaryColor = luminance > 127 ? RenameDialog.PickColor(376, 'š') : ctlStrategiesGrid.GetDefaultColor(312, 367);
            InputParameterType inputType = ctlCashFlowByExpiryHistogram.GetInputType<OptionEvaluatorInput>(viewModel.OptionInput, 'ȁ', 617);

            // Each case installs a new scale configurator before styling it, since styling or
            // titling the old configurator would be lost when it is replaced. An input type
            // outside these four leaves the axis unchanged.
            switch (inputType)
            {
                case InputParameterType.UnderlyingPrice:
                    AxisScaleHelper.SetScaleConfigurator<NAxisBase, NScaleConfigurator>(axis, new NLinearScaleConfigurator(), 412, 509);
                    ApplyScaleStyle(SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis, 270, 'Ŭ'), primaryColor, secondaryColor, axisFont);
                    PayloadAttribute.SetTitleText(CsvImport.GetTitleStyle<NScaleConfigurator>(SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis, 821, '͗'), 957, 980), PortfolioTabView2.LookupString(1879563548, typeof(BloombergStrategyImporter), 4, '\u000E'), 847, 781);
                    ChartPartControl2.ApplyAxisInversion<NScaleConfigurator>(SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis, 775, 'ͥ'), false, 'ɳ', 583);
                    break;
                case InputParameterType.AnalisysDate:
                    // Analysis dates get a date-time scale, while the three numeric parameters use
                    // a linear scale.
                    AxisScaleHelper.SetScaleConfigurator<NAxisBase, NScaleConfigurator>(axis, new NDateTimeScaleConfigurator(), 660, 757);
                    ApplyScaleStyle(SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis, 83, '1'), primaryColor, secondaryColor, axisFont);
                    SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis, 906, 'Ϩ').Title.Text = ctlGreeksHistogram.LookupText(1085295221, null, 6, typeof(FrmPortfolioSettings));
                    // Inversion is cleared on every path, so an inversion set on the axis earlier
                    // does not carry over.
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.Volatility:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, primaryColor, secondaryColor, axisFont);
                    axis.ScaleConfigurator.Title.Text = ctlGreeksHistogram.GetText(5, 205945260, 3);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.RiskFreeRate:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, primaryColor, secondaryColor, axisFont);
                    axis.ScaleConfigurator.Title.Text = TextBuilder.GetText(5, 6L, 8, 1133357782);
                    axis.ScaleConfigurator.Invert = false;
                    break;
            }
        }
    }
}
