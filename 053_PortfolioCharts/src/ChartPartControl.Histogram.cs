/*
 * Builds a margin histogram on the chart from the strategies in portfolioData. Per-strategy
 * values, offsets and colors are merged into three dictionaries keyed by strategy name, then
 * turned into ordered data points and colored axis labels in the first chart area. Three
 * portfolio-wide points and one fixed label go into the second chart area. Point updates on all
 * five series are suspended while they are rebuilt and resumed in the finally block, and the
 * elapsed time of every build that reaches the try block is folded into defaultPadding.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.UI;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
		private void BuildHistogram(bool resetRange)
		{
			// Returning here clears nothing, so the chart keeps whatever the previous build drew
			// when there are no strategies.
			if (portfolioData == null || portfolioData.Strategies == null || portfolioData.Strategies.Count < 1)
				return;

			if (PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(portfolioData, 425, 464) == null)
				return;

			// The cast to PortfolioViewMarginsHistogramSettings in the strategy loop relies on
			// this type check.
			object settings = GallalorImport.GetMarginsHistogramSettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(portfolioData, 256, 377), 410, 475);
			if (!(settings is PortfolioViewMarginsHistogramSettings))
				return;

			Stopwatch stopwatch = new Stopwatch();
			try
			{
				OptionLegModel.RestartTimer<Stopwatch>(stopwatch, '\u0259', 546);
				ConcurrentDictionary<string, Color> colors = new ConcurrentDictionary<string, Color>();
				// Both name-keyed dictionaries are emptied so values from a previous build cannot
				// merge into this one; colors is local and starts empty each time.
				chartHost.StrategyValues.Clear();
				valueCache.Clear();

				// Strategies are skipped when their context is null, when HasStrategyAlerts
				// returns true, or when the settings' exclude flag is set and the strategy's value
				// is below double.Epsilon.
				foreach (KeyValuePair<string, StrategyContext> pair in Enumerable.OrderBy(portfolioData.Strategies, new Func<KeyValuePair<string, StrategyContext>, string>(SelectorCache.Instance.FormatContextValue)))
				{
					// A new accumulator per strategy holds that strategy's pair, so the merge
					// delegates passed to AddOrUpdate work on the right context when a name is
					// already present, for example when two strategies yield the same name.
					ContextAccumulator accumulator = new ContextAccumulator();
					accumulator.Pair = pair;
					if (accumulator.Pair.Value == null)
						continue;
					if (PortfolioHistoryControl.HasStrategyAlerts<StrategyContext>(accumulator.Pair.Value, 669, '\u0288'))
						continue;
					if (PortfolioSimulationWizard.ReadExcludeZeroStrategies<PortfolioViewMarginsHistogramSettings>((PortfolioViewMarginsHistogramSettings)settings, '\u00AC', 168)
						&& ChartPartControl.GetStrategyValue<StrategyContext>(accumulator.Pair.Value, 104, 79) < double.Epsilon)
						continue;

					// All three dictionaries use the name from GetStrategyName as key, which lets
					// the label loop look up each label's color with colors[pair.Key].
					chartHost.StrategyValues.AddOrUpdate(CorrelationPartControl.GetStrategyName<StrategyContext>(accumulator.Pair.Value, 343, '\u0123'), PortfolioSimulationWizard.GetStrategyValue<StrategyContext>(accumulator.Pair.Value, 1015, 976), new Func<string, double, double>(accumulator.AccumulateValue));
					valueCache.AddOrUpdate(CorrelationPartControl.GetStrategyName<StrategyContext>(accumulator.Pair.Value, 1003, '\u039F'), GridFontHelper.GetStrategyOffset<StrategyContext>(accumulator.Pair.Value, 182, 141), new Func<string, double, double>(accumulator.AccumulateOffset));
					colors.AddOrUpdate(CorrelationPartControl.GetStrategyName<StrategyContext>(accumulator.Pair.Value, 815, '\u035B'), SecurityAdjuster.ResolveColor(accumulator.Pair.Value, '\u0321', 808), new Func<string, Color, Color>(accumulator.ResolveColor));
				}

				((Collection<CustomLabel>)SimulationOptions.GetCustomLabels<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.Chart, '\u02EE', '\u02BA'))[0], '\u03D3', 935), 452, 472)).Clear();
				((Collection<CustomLabel>)SimulationOptions.GetCustomLabels<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.Chart, '\u03EB', '\u03BF'))[1], '\u0149', 317), 563, 559)).Clear();

				((ChartElementCollection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(primarySeries, 660, 640)).SuspendUpdates();
				((ChartElementCollection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(secondarySeries2, 216, 204)).SuspendUpdates();
				((ChartElementCollection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(secondarySeries, 669, 649)).SuspendUpdates();
				((ChartElementCollection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(chartSeries, 127, 107)).SuspendUpdates();
				((ChartElementCollection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(chartHost.CurrentSeries, 672, 692)).SuspendUpdates();

				((Collection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(primarySeries, 848, 836)).Clear();
				((Collection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(secondarySeries2, 969, 989)).Clear();
				((Collection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(secondarySeries, 435, 423)).Clear();
				((Collection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(chartSeries, 685, 697)).Clear();
				((Collection<DataPoint>)PortfolioWorkspaceControl.GetDataPoints<Series>(chartHost.CurrentSeries, 456, 476)).Clear();

				// Each series gets one point per name, with values shown, added in the order given
				// by the key selector.
				foreach (KeyValuePair<string, double> pair in Enumerable.OrderBy(chartHost.StrategyValues, new Func<KeyValuePair<string, double>, string>(SelectorCache.Instance.SelectKeyWithChecksum)))
					BuildDataPoint(primarySeries, pair.Key, pair.Value, true);

				foreach (KeyValuePair<string, double> pair in Enumerable.OrderBy(valueCache, new Func<KeyValuePair<string, double>, string>(SelectorCache.Instance.SelectKeyAlt)))
					BuildDataPoint(secondarySeries2, pair.Key, pair.Value, true);

				CustomLabel label;
				// Position starts at 0 and is incremented before use, so the first label spans 0.5
				// to 1.5 and the third spans 2.5 to 3.5, each centered on one whole-number
				// position.
				int position = 0;
				foreach (KeyValuePair<string, double> pair in Enumerable.OrderBy(chartHost.StrategyValues, new Func<KeyValuePair<string, double>, string>(SelectorCache.Instance.SelectKeyPlain)))
				{
					position++;
					string text = PortfolioHistoryForm.TrimText<string>(pair.Key, 185, 176);
					// Names longer than 12 characters are shortened to the trimmed result of
					// GetSubstring(text, 0, 10) followed by a looked-up string.
					if (SimulationOptions.GetTextLength<string>(text, 655, 761) > 12)
						text = HedgeSummaryPanel.ConcatText<string, string>(PortfolioHistoryForm.TrimText<string>(OptionLegModel.GetSubstring<string>(text, 0, 10, '\u03A6', 959), 225, 232), PortfolioWorkspaceControl.LookupStringB('\u00C7', 7, 864652584), 879, 810);

					label = new CustomLabel();
					GallalorImportPhysical.SetForeColor<CustomLabel>(label, colors[pair.Key], 692, 726);
					HistogramSettingsView.SetLabelFromPosition<CustomLabel>(label, position - 0.5, 'a', 87);
					GallalorImportPhysical.SetToPosition<CustomLabel>(label, position + 0.5, 769, '\u0372');
					PortfolioChartControl3.SetLabelText<CustomLabel, string>(label, text, 717, 652);
					((Collection<CustomLabel>)SimulationOptions.GetCustomLabels<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.Chart, '\u01BE', '\u01EA'))[0], '\u038A', 1022), 779, 791)).Add(label);
				}

				// If every strategy was skipped, both dictionaries are empty, Enumerable.Max
				// throws InvalidOperationException, and the catch block logs it, leaving the rest
				// of the chart unbuilt.
				double maximum = PortfolioSettingsControl.MaxValue(Enumerable.Max(chartHost.StrategyValues.Values), Enumerable.Max(valueCache.Values), '\u01E1', '\u01F6');
				IxroLio.Portfolio.Resources.Controls.Simulation.SetLabelFormat<string, LabelStyle>(IxroLio.Portfolio.Properties.Resources.GetLabelStyle<Axis>(PayloadAttribute.GetAxisY<ChartArea>(((Collection<ChartArea>)SuspendedStrategyPair.GetChartAreas<Chart>(chartHost.Chart, '\u03A0', '\u03F4'))[0], 26, '\u0014'), 4, 'r'), ctlViewHistoryMesh.ScaleAsString<string>(maximum, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(25, 692729911, null, 5), 1, 384, 456), 494, 433);

				double baseline = ctlViewHistoryMesh.SelectPortfolioMetric<PortfolioData>(portfolioData, '\u0131', 370);
				double adjusted = ctlViewHistoryMesh.SelectPortfolioMetric<PortfolioData>(portfolioData, '\u0295', 721);
				double current = StrategyGridForm.GetPortfolioValue<PortfolioData>(portfolioData, 887, 797);
				bool showValues = true;
				// Values are hidden on the baseline and current points only when the results for
				// both differences, baseline minus adjusted and baseline minus current, fall below
				// double.Epsilon; the adjusted point always shows its value.
				if (PortfolioPanel.ApplyMathFunction(baseline - adjusted, '\u011B', 380) < double.Epsilon
					&& PortfolioPanel.ApplyMathFunction(baseline - current, '?', 88) < double.Epsilon)
					showValues = false;

				BuildDataPoint(secondarySeries, string.Empty, baseline, showValues);
				BuildDataPoint(chartSeries, string.Empty, adjusted, true);
				BuildDataPoint(chartHost.CurrentSeries, string.Empty, current, showValues);

				// This single label spans 0.5 to 1.5 in the second area, the same width as one
				// strategy label in the first.
				label = new CustomLabel() { ForeColor = accentColor, FromPosition = 0.5, ToPosition = 1.5, Text = ItemPickerForm.LookUpString(null, 1379918951, null, 6) };
				chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add(label);

				// The second area's secondary Y axis format is scaled from the larger of the two
				// margin figures, independent of the strategy values used above.
				maximum = Math.Max(portfolioData.MarginBaseline, portfolioData.MarginAdjusted);
				chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maximum, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(4, 692729910, null, 4), 1);

				// The slider is reset to 0 through the point count plus one only on request, so a
				// rebuild can keep the range the user chose.
				if (resetRange)
				{
					((Nevron.UI.WinForm.Controls.NRangeSlider)rangeSlider).Minimum = 0d;
					((Nevron.UI.WinForm.Controls.NRangeSlider)rangeSlider).Maximum = (double)(primarySeries.Points.Count + 1);
					((Nevron.UI.WinForm.Controls.NRangeSlider)rangeSlider).Range = new Nevron.GraphicsCore.NRange1DD(((Nevron.UI.WinForm.Controls.NRangeSlider)rangeSlider).Minimum, ((Nevron.UI.WinForm.Controls.NRangeSlider)rangeSlider).Maximum);
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so a failure can leave series partly
				// filled.
				zalneBex.Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Resuming in finally keeps the series from staying suspended after an exception.
				primarySeries.Points.ResumeUpdates();
				secondarySeries2.Points.ResumeUpdates();
				secondarySeries.Points.ResumeUpdates();
				chartSeries.Points.ResumeUpdates();
				chartHost.CurrentSeries.Points.ResumeUpdates();

				stopwatch.Stop();
				// A defaultPadding of zero means no earlier measurement, so the first elapsed time
				// is stored as is; later times are combined with the stored value through XAverage
				// with 50.
				if (Math.Abs(defaultPadding) < double.Epsilon)
					defaultPadding = stopwatch.ElapsedMilliseconds;
				else
					defaultPadding = calneVo.Extensions.XAverage(defaultPadding, stopwatch.ElapsedMilliseconds, 50);
			}
		}
	}
}
