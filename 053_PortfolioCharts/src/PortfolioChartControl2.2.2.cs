/*
 * Redraws a hedge-history chart whenever data, hedge history and periodicity are all set. Each
 * redraw clears and suspends every series, fills six series in date order, and pads the end with
 * blank points. SetPeriodicity stores the new periodicity and the date format used for point
 * labels, then forces a full redraw. ClearSeriesPoints suspends updates and ResumeSeriesUpdates
 * resumes them; the latter runs in a finally block, so updates resume on early return or error.
 * Each redraw's duration is folded into Threshold.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using calneVo;
using galdaLio;
using DataFeed;
using IxroLio.UI;
using global::zalneBex;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts
{
	/// <summary>
	/// Visualizza lo storico
	/// </summary>
	internal sealed partial class PortfolioChartControl2 : AbstractPartControl
	{
		protected override void INT_Redraw()
		{
			if (chartState.Data != null && chartState.Data.HedgeHistoryData != null && chartState.Periodicity != null)
			{
				var stopwatch = new Stopwatch();

				try
				{
					stopwatch.Start();

					ApplyLabelColor(captionLabel, IxroLio.Portfolio.Resources.Import.GetPortfolioAmount(chartState.Data, 'ǯ', 388));
					ApplyLabelColor(footerLabel, ContainerInitializer.GetPortfolioTotal(chartState.Data, 1016, 959));
					ApplyLabelColor(chartState.SummaryLabel, PortfolioMarginsSettingsControl.GetHedgeDeltaCorrection(chartState.Data, 'ŏ', 'ų'));

					// Elimina dal grafico le precedenti rilevazioni
					ClearSeriesPoints();

					var periodicityText = PortfolioTabView2.LookupString(1879563848, typeof(PortfolioChartControl5.StrategyCloseHandler), 1, '\u0083') as string;
					if (chartState.Periodicity != null) periodicityText = chartState.Periodicity.ToString();

					chartState.ChartView.Titles[2].Text = ExecutionHelper.JoinText(DecodeText(2, 975719482, this), periodicityText, 'Ͽ', 907);

					var history = GetHedgeHistory();

					// The history must be a ConcurrentDictionary with at least two entries;
					// otherwise a message is shown in title 1 and the method returns, with the
					// finally block still resuming the series.
					if (!(history is ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> historyData) || historyData.Count < 2)
					{
						chartState.ChartView.Titles[1].Text = LabelStyleSetter.DecodeString(424911675, 14L, 3);
						chartState.ChartView.Titles[1].Visible = true;
						return;
					}

					chartState.ChartView.Titles[1].Text = BackgroundHelpers.GetPortfolioTitle(chartState.Data, 46, 23);
					chartState.ChartView.Titles[1].Visible = true;

					var index = 0;

					// Sorting by the DateTime key places the points in chronological order.
					foreach (var datapoint in historyData.OrderBy(item => item.Key))
					{
						// Null entries are skipped without advancing index, so the filled points
						// stay contiguous.
						if (datapoint.Value == null) continue;

						// chartState.Title is used as the DateTime format string; SetPeriodicity
						// sets it.
						var label = datapoint.Key.ToString(chartState.Title);

						FillSeriesPoint(primarySeries, index, label, LoggerHelper.GetHistoryValue(datapoint.Value, 342, 'ľ'));
						FillSeriesPoint(chartState.FirstSeries, index, label, HedgeSettingsControl.GetNonHedgeUnRealized(datapoint.Value, 486, 465));
						FillSeriesPoint(chartState.SecondSeries, index, label, ctlViewHistoryMesh.GetHistoryAmount(datapoint.Value, 'Ê', '³'));
						FillSeriesPoint(chartState.ThirdSeries, index, label, ctlViewHistoryMesh.GetHistoryAmount(datapoint.Value, 'ľ', 'ń'));
						FillSeriesPoint(chartState.FourthSeries, index, label, GallalorImport.GetHedgeAmount(datapoint.Value, 195, 173));
						FillSeriesPoint(benchmarkSeries, index, label, LoggerHelper.GetHistoryValue(datapoint.Value, 335, 'Ħ'));
						index++;
					}

					// The number of trailing blank points comes from index * 20 /
					// NUM_POINTS_PER_TIMEFRAME, passed through RoundValue and cast to int.
					var num = (int)PayoffSettingsPanel.RoundValue(1d * index * 20d / MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME, 'Ů', 281);

					// At least one blank point is always appended.
					if (num < 1) num = 1;

					for (var j = 0; j < num; j++, index++)
					{
						// NaN values with a blank label reserve x positions without plotting a
						// value.
						FillSeriesPoint(primarySeries, index, " ", double.NaN);
						FillSeriesPoint(chartState.FirstSeries, index, " ", double.NaN);
						FillSeriesPoint(chartState.SecondSeries, index, " ", double.NaN);
						FillSeriesPoint(chartState.ThirdSeries, index, " ", double.NaN);
						FillSeriesPoint(chartState.FourthSeries, index, " ", double.NaN);
						FillSeriesPoint(benchmarkSeries, index, " ", double.NaN);
					}

					UpdateAxisRange();
				}
				catch (Exception ex)
				{
					Logger.DFZenvirel.Error(ex);
				}
				finally
				{
					ResumeSeriesUpdates();

					stopwatch.Stop();

					// The first timing, when Threshold is still effectively zero, is stored as is;
					// later timings are combined with it through XAverage with 50.
					if (Math.Abs(Threshold) < double.Epsilon)
						Threshold = stopwatch.ElapsedMilliseconds;
					else
						Threshold = Threshold.XAverage(stopwatch.ElapsedMilliseconds, 50);
				}
			}
		}

		/// <summary>
		/// Imposta l'intervallo di tempo
		/// </summary>
		/// <param name="periodicity"></param>
		private void SetPeriodicity(PeriodicityPair periodicity)
		{
			if (periodicity == null) return;

			chartState.Periodicity = periodicity;
			// The flag is set before FullRedraw so that this redraw is treated as a full one.
			m_fullRedrawRequired = true;

			// The 30-minute, 1-hour and 4-hour periodicities get a different label format from all
			// other periodicities.
			if (periodicity.Periodicity == DataFeed.Periodicity.Min30 || periodicity.Periodicity == DataFeed.Periodicity.Hour1 || periodicity.Periodicity == DataFeed.Periodicity.Hour4)
			{
				chartState.Title = IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375084183, null) as string;
			}
			else
			{
				chartState.Title = ChartTextHelper.DecodeString(12, 141280588, 5) as string;
			}

			FullRedraw();
		}

		/// <summary>
		/// Reimposta i parametri dei grafici
		/// </summary>
		private void ClearSeriesPoints()
		{
			// Sospende l'aggiornamento dei punti - ottimizza le performance
			foreach (var series in chartState.ChartView.Series)
			{
				// Null entries in the Series collection are skipped, here and in
				// ResumeSeriesUpdates.
				if (series != null)
				{
					series.Points.SuspendUpdates();
					series.Points.Clear();
				}
			}
		}

		/// <summary>
		/// Riprende l'aggiornamento dei grafici
		/// </summary>
		private void ResumeSeriesUpdates()
		{
			// Riprende l'aggiornamento dei punti
			foreach (var series in chartState.ChartView.Series)
			{
				if (series != null)
				{
					series.Points.ResumeUpdates();
				}
			}
		}
	}
}
