/*
 * Fills a chart surface series from analysis points and sets up the depth axis of the payoff
 * chart. RenderSurface sorts the points by four keys. For each point it adds an X value and a Z
 * value chosen by the first and second input types, plus the measure value as the height. It
 * tracks the lowest and highest measure to build a seven-stop colour palette. Its finally block
 * disposes the shared cancellation source, hides the progress panel, hands the points to the host
 * window, re-enables chart refresh and clears isRendering. ConfigureAxes picks a scale type and
 * title for the depth axis from the evaluator input's parameter type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using zalneBex;
using galdaLio.Analysis;
using DevComponents.DotNetBar.Metro.ColorTables;
using Nevron.Chart;

namespace PortfolioCharts
{
	internal sealed partial class PayoffChartControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Expects m to carry points and a surface series; if either is null, or the IsCancelled
		/// check on cancellationSource returns true, only the finally block runs.
		/// </summary>
		private void RenderSurface(ChartBuildState m)
		{
			try
			{
				if (m != null && m.Points != null && (object)m.Surface != null && !PortfolioSimulationWizard.IsCancelled(cancellationSource, 630, 'ɷ'))
				{
					// Starting at opposite infinities lets the first measure value set both
					// bounds.
					double max = double.NegativeInfinity;
					double min = double.PositiveInfinity;
					int count = 0;
					// Each later key only orders points that tie on all earlier keys.
					var orderedPoints = m.Points
						.OrderBy<AnalysisPointData, double>(PayoffAnalysisControl.DelegateCache.Instance.ComputeTheta)
						.ThenBy<AnalysisPointData, double>(PayoffAnalysisControl.DelegateCache.Instance.ComputeRho)
						.ThenBy<AnalysisPointData, double>(PayoffAnalysisControl.DelegateCache.Instance.ComputeIntrinsic)
						.ThenBy<AnalysisPointData, double>(PayoffAnalysisControl.DelegateCache.Instance.ComputeTimeValue);
					foreach (AnalysisPointData point in orderedPoints)
					{
						double value = IxroLio.Portfolio.Resources.Import.GetMeasureValue(point, m.MeasureType, 72, 111);

						// An input type outside these four adds no X value for the point, while
						// its measure value is still added below.
						if (m.FirstInputType == InputParameterType.UnderlyingPrice)
						{
							m.Surface.XValues.Add(CorrelationPartControl.GetAnalysisValue(point, 465, 412));
						}
						else if (m.FirstInputType == InputParameterType.AnalisysDate)
						{
							m.Surface.XValues.Add(CorrelationPartControl.GetAnalysisValue(point, 395, 453));
						}
						else if (m.FirstInputType == InputParameterType.Volatility)
						{
							m.Surface.XValues.Add(PortfolioChartControl3.GetVolatility(point, 605, 620));
						}
						else if (m.FirstInputType == InputParameterType.RiskFreeRate)
						{
							m.Surface.XValues.Add(PortfolioPanel.ReadRiskFreeRate(point, 664, 648));
						}

						// The same four-way choice for the second input type fills ZValues.
						if (m.SecondInputType == InputParameterType.UnderlyingPrice)
						{
							m.Surface.ZValues.Add(CorrelationPartControl.GetAnalysisValue(point, 170, 231));
						}
						else if (m.SecondInputType == InputParameterType.AnalisysDate)
						{
							m.Surface.ZValues.Add(CorrelationPartControl.GetAnalysisValue(point, 715, 645));
						}
						else if (m.SecondInputType == InputParameterType.Volatility)
						{
							m.Surface.ZValues.Add(PortfolioChartControl3.GetVolatility(point, 334, 383));
						}
						else if (m.SecondInputType == InputParameterType.RiskFreeRate)
						{
							m.Surface.ZValues.Add(PortfolioPanel.ReadRiskFreeRate(point, 66, 82));
						}

						m.Surface.Values.Add(value);
						max = Math.Max(value, max);
						min = Math.Min(value, min);

						count++;
						// Redraws the control once per 100 points during long loops; for example,
						// 250 points give two refreshes.
						if (count % 100 == 0)
						{
							Refresh();
						}
					}

					// The palette is rebuilt by hand from this run's bounds, replacing automatic
					// colouring.
					m.Surface.AutomaticPalette = false;
					m.Surface.Palette.Clear();
					// When every value is equal, the bounds are scaled apart so the stops do not
					// all sit on one level; for 10 the range becomes 9.5 to 10.5.
					if (Math.Abs(max - min) < double.Epsilon)
					{
						max *= 1.05;
						min *= 0.95;
					}

					// Stops go at min plus 0 to 5 steps, and the last stop uses max itself; min 0
					// and max 12 give stops 0, 2, 4, 6, 8, 10, 12.
					double step = (max - min) / 6d;
					double level = min;
					// Alpha 192 makes every stop partly transparent.
					m.Surface.Palette.Add(level, Color.FromArgb(192, PortfolioWorkspaceControl.ChooseColor(811, 812)));
					level += step;
					m.Surface.Palette.Add(level, Color.FromArgb(192, Color.Orange));
					level += step;
					m.Surface.Palette.Add(level, Color.FromArgb(192, Color.Yellow));
					level += step;
					m.Surface.Palette.Add(level, Color.FromArgb(192, Color.Green));
					level += step;
					m.Surface.Palette.Add(level, Color.FromArgb(192, Color.Blue));
					level += step;
					m.Surface.Palette.Add(level, Color.FromArgb(192, Color.Indigo));
					m.Surface.Palette.Add(max, Color.FromArgb(192, Color.Purple));
					// Smoothing blends the colours between stops instead of showing bands.
					m.Surface.SmoothPalette = true;
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged rather than rethrown, so callers never see a failure from
				// the loop.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				if (cancellationSource != null)
				{
					// Disposing and nulling the source means a later run needs a new one.
					cancellationSource.Dispose();
					cancellationSource = null;
				}

				HostWindow.ProgressPanel.Visible = false;
				HostWindow.Points = m.Points;
				// AutoRefresh is turned back on and the chart redrawn once after the bulk adds.
				chartControl.AutoRefresh = true;
				chartControl.Refresh();
				if ((object)m.Chart != null)
				{
					m.Chart.Refresh();
				}

				// isRendering is cleared last, after the UI has been restored.
				isRendering.Value = false;
			}
		}

		/// <summary>
		/// Leaves the axis untouched when there is no evaluator input or portfolio, when the first
		/// chart is not an NChart, or when it has no depth axis.
		/// </summary>
		private void ConfigureAxes()
		{
			if (HostWindow.EvaluatorInput == null)
			{
				return;
			}

			if (HostWindow.Portfolio == null)
			{
				return;
			}

			if (!(chartControl.Charts[0] is NChart chart))
			{
				return;
			}

			NAxis axis = chart.Axis(StandardAxis.Depth);
			if (axis == null)
			{
				return;
			}

			MetroColorGeneratorParameters colorParameters = SecurityAdjuster.ResolveColorParameters('ʴ', 'ʁ');
			// A luminance above 127 selects the first text and line colours; 127 or below selects
			// the others.
			int luminance = OptionsDialog.GetColorLuminance(PortfolioAnalysisControl.GetCanvasColor(ref colorParameters, 165, '\u00A0'), 301, 257);
			Color textColor = luminance > 127 ? GridFontHelper.GetDarkTextColor(24, '$') : CashFlowSettingsPanel.MakeColor('Ȥ', 'ɛ');
			Color lineColor = luminance > 127 ? HistogramSettingsView.ResolveColor('ϑ', 961) : SuspendedStrategyPair.PickHighlightColor(754, 670);

			InputParameterType inputType = HedgeSettingsPanel.GetInputParameterType(HostWindow.EvaluatorInput, 'Ɋ', 'ɭ');
			// Date inputs get a date-time scale and the other three a linear one; each branch
			// formats the new configurator after assigning it, and other input types keep the
			// current scale.
			if (inputType == InputParameterType.UnderlyingPrice)
			{
				axis.ScaleConfigurator = new NLinearScaleConfigurator();
				ApplyScaleFormatting(axis.ScaleConfigurator, textColor, lineColor, fontData);
				axis.ScaleConfigurator.Title.Text = PortfolioWorkspaceControl.LookupStringB('E', 5, 864652327);
				axis.ScaleConfigurator.Invert = false;
			}
			else if (inputType == InputParameterType.AnalisysDate)
			{
				axis.ScaleConfigurator = new NDateTimeScaleConfigurator();
				ApplyScaleFormatting(axis.ScaleConfigurator, textColor, lineColor, fontData);
				axis.ScaleConfigurator.Title.Text = HedgeHistoryPanel.DecodeString(null, 8, 1728779000, 'Ø');
				axis.ScaleConfigurator.Invert = false;
			}
			else if (inputType == InputParameterType.Volatility)
			{
				axis.ScaleConfigurator = new NLinearScaleConfigurator();
				ApplyScaleFormatting(axis.ScaleConfigurator, textColor, lineColor, fontData);
				axis.ScaleConfigurator.Title.Text = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(29, 692730304, null, 4);
				axis.ScaleConfigurator.Invert = false;
			}
			else if (inputType == InputParameterType.RiskFreeRate)
			{
				axis.ScaleConfigurator = new NLinearScaleConfigurator();
				ApplyScaleFormatting(axis.ScaleConfigurator, textColor, lineColor, fontData);
				axis.ScaleConfigurator.Title.Text = PortfolioWorkspaceControl.LookupString(2016743293, 3, null, 'ý');
				axis.ScaleConfigurator.Invert = false;
			}
		}
	}
}
