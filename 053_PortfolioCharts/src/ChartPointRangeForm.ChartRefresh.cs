/*
 * Rebuilds a per-strategy bar chart and a totals chart from the current portfolio, then re-fits
 * the range slider to the new point count. RefreshCharts first picks how the slider should move,
 * then clears every series (ClearSeries suspends their updates), refills them strategy by strategy
 * and resumes updates in its finally block. The slider follows the newest point when the user was
 * already viewing the end. ApplyRedrawMode sets the secondary title and flags a full redraw when
 * the mode changes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using Nevron.GraphicsCore;

namespace PortfolioCharts
{
	internal sealed partial class ChartPointRangeForm : AbstractPartControl
	{
		private void RefreshCharts()
		{
			if (model.Portfolio == null || model.Portfolio.Strategies == null)
			{
				return;
			}
			// The stage is chosen before ClearSeries empties the points, because the FollowEnd
			// test compares the slider end with the old point count plus one.
			ChartRefreshStage stage = ChartRefreshStage.None;
			if (isBusy)
			{
				stage = ChartRefreshStage.Initial;
				// isBusy is consumed here, so only the first refresh after it is set resets the
				// slider to the full range.
				isBusy = false;
			}
			else if ((int)Math.Abs(model.RangeSlider.Range.End) == model.ExposureSeries.Points.Count + 1)
			{
				stage = ChartRefreshStage.FollowEnd;
			}
			Stopwatch stopwatch = new Stopwatch();
			try
			{
				stopwatch.Restart();
				// Updates stay suspended from here until ResumeSeriesUpdates in the finally block,
				// which also runs on the early return or an exception.
				ClearSeries();
				model.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
				model.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();
				if (model.Portfolio.Strategies.Count <= 0)
				{
					// With no strategies the finally block still runs, so the slider maximum
					// becomes 1 for the emptied series.
					return;
				}
				double totalExposure = 0.0;
				double totalGamma = 0.0;
				double totalVega = 0.0;
				double totalHedge = 0.0;
				int index = 0;
				foreach (StrategyContext strategy in model.Portfolio.Strategies.Values.OrderBy<StrategyContext, string>(SortKeyCache.Instance.GetTooltip))
				{
					if (strategy == null)
					{
						continue;
					}
					string name = HedgeSettingsPanel2.GetStrategyName(strategy, 'Ε', 920);
					double exposure = CtlAnalysis.GetExposure(strategy, 374, 342) + ItemPickerForm.GetRealizedExposure(strategy, 237, '\u0088');
					double gamma = ChartPartControl.GetStrategyValue(strategy, 287, 311) + PayloadAttribute.GetRealizedThetaAssetCurrency(strategy, 'ɉ', 'Ȧ');
					double vega = HedgeSettingsPanel2.GetRiskValue(strategy, 400, 'Ʊ') + GridFontHelper.GetRealizedRisk(strategy, 'ɏ', 'Ȓ');
					double hedge = PortfolioExposureSettingsControl.GetValueAtRisk(strategy, 'ǂ', 509) + HedgeSettingsPanel2.GetRiskValue(strategy, 414, 'ƾ');
					// Strategies whose four values are all below double.Epsilon are skipped before
					// index advances, so the axis labels stay contiguous.
					if (Math.Abs(exposure) < double.Epsilon && Math.Abs(gamma) < double.Epsilon && Math.Abs(vega) < double.Epsilon && Math.Abs(hedge) < double.Epsilon)
					{
						continue;
					}
					totalExposure += exposure;
					totalGamma += gamma;
					totalVega += vega;
					totalHedge += hedge;
					FormatDataPointLabel(model.ExposureSeries, exposure, name);
					FormatDataPointLabel(model.GammaSeries, gamma, name);
					FormatDataPointLabel(model.VegaSeries, vega, name);
					FormatDataPointLabel(HedgeSeries, hedge, name);
					index++;
					CustomLabel label = new CustomLabel();
					label.ForeColor = SecurityAdjuster.ResolveColor(strategy, 'ë', 226);
					// Each label spans one unit centred on the strategy's 1-based ordinal, for
					// example 1.5 to 2.5 for the second plotted strategy.
					label.FromPosition = index - 0.5;
					label.ToPosition = index + 0.5;
					label.Text = PortfolioHistoryForm.FormatLabelText(name, 158, 151);
					model.Chart.ChartAreas[0].AxisX.CustomLabels.Add(label);
				}
				// The four sums go into separate series as a single unnamed point each, with one
				// label spanning 0.5 to 1.5 on the second chart area.
				FormatDataPointLabel(deltaSeries, totalExposure, string.Empty);
				FormatDataPointLabel(thetaSeries, totalGamma, string.Empty);
				FormatDataPointLabel(model.ThetaSeries, totalVega, string.Empty);
				FormatDataPointLabel(model.PriceSeries, totalHedge, string.Empty);
				CustomLabel totalLabel = new CustomLabel();
				totalLabel.ForeColor = model.ForeColor;
				totalLabel.FromPosition = 0.5;
				totalLabel.ToPosition = 1.5;
				totalLabel.Text = CorrelationPartControl.ResolveText(4, null, 8, 659709230);
				model.Chart.ChartAreas[1].AxisX.CustomLabels.Add(totalLabel);
				UpdateAxisScale();
				RefreshAxisLimits();
			}
			catch (Exception ex)
			{
				ctlViewHistoryMesh.LogError(PortfolioRecord.GetLogger('ã', 184), ex, 'ʮ', 715);
			}
			finally
			{
				ResumeSeriesUpdates();
				model.RangeSlider.Minimum = 0.0;
				model.RangeSlider.Maximum = model.ExposureSeries.Points.Count + 1;
				switch (stage)
				{
				case ChartRefreshStage.FollowEnd:
				{
					// This keeps the visible width and moves it to the new end. For example, a
					// range from 11 to 21 over 20 old points becomes 16 to 26 once there are 25
					// points. begin is clamped at 0 when the window is wider than the data.
					int width = (int)Math.Round(model.RangeSlider.Range.End - model.RangeSlider.Range.Begin);
					int end = model.ExposureSeries.Points.Count + 1;
					int begin = end - width;
					if (begin < 0)
					{
						begin = 0;
					}
					model.RangeSlider.Range = new NRange1DD(begin, end);
					break;
				}
				case ChartRefreshStage.Initial:
					model.RangeSlider.Range = new NRange1DD(model.RangeSlider.Minimum, model.RangeSlider.Maximum);
					break;
				}
				stopwatch.Stop();
				// The first measured refresh seeds Tolerance directly. Later ones are blended in
				// through XAverage with a length of 50.
				if (Math.Abs(Tolerance) < double.Epsilon)
				{
					Tolerance = stopwatch.ElapsedMilliseconds;
				}
				else
				{
					Tolerance = calneVo.Extensions.XAverage(Tolerance, stopwatch.ElapsedMilliseconds, 50);
				}
			}
		}

		private void ApplyRedrawMode(DisplayMode mode)
		{
			switch (mode)
			{
			case DisplayMode.Standard:
				CastHelper.SetTitleText(model.Chart.Titles[1], ctlGreeksHistogram.GetStandardTitle(), 'ͬ', 864);
				break;
			case DisplayMode.Alternate:
				CastHelper.SetTitleText(model.Chart.Titles[1], ctlGreeksHistogram.GetAlternateTitle(), 'ϲ', 1022);
				break;
			case DisplayMode.Extended:
				model.Chart.Titles[1].Text = ctlGreeksHistogram.GetExtendedTitle();
				break;
			}
			// Only a real change of mode requests a full redraw. The title is rewritten on every
			// call, and unlisted modes leave it as it was.
			if (mode != currentRedrawMode)
			{
				currentRedrawMode = mode;
				m_fullRedrawRequired = true;
			}
		}

		private void ClearSeries()
		{
			foreach (Series series in model.Chart.Series)
			{
				if (series != null)
				{
					// Points are suspended before clearing, and ResumeSeriesUpdates must follow
					// once the refill is done.
					series.Points.SuspendUpdates();
					series.Points.Clear();
				}
			}
		}
	}
}
