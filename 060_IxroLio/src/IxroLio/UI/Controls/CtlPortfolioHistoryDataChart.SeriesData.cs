/*
 * Clears and refills the chart's series and updates its two statistics titles from the history
 * data selected by SelectHistoryData. ResetSeriesPoints suspends drawing and empties every series,
 * and RestoreSeriesUpdates resumes drawing, so points added between the two calls are drawn once.
 * RefreshChartTitles turns the ordered asset totals into absolute day-to-day changes and shows a
 * deviation range in title 3 and a historical volatility in title 4, or shows an insufficient-data
 * text or hides the title. The chart must therefore hold at least five titles.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;
using App.OptionStrategyEditors;
using galdaLio.Misc;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Forms.Security_Editors;
using PrinoTec.EasyScript;
using App.MarketSessions;

namespace IxroLio.UI.Controls
{
	public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
	{
		private void ResetSeriesPoints()
		{
			foreach (Series series in chart.Series)
			{
				if (series != null)
				{
					// Each suspend here needs a later RestoreSeriesUpdates call, or the series
					// stay frozen.
					series.Points.SuspendUpdates();
					series.Points.Clear();
				}
			}
		}

		private void RestoreSeriesUpdates()
		{
			foreach (Series series in chart.Series)
			{
				if (series != null)
				{
					series.Points.ResumeUpdates();
				}
			}
		}

		private void RefreshChartTitles(ConcurrentDictionary<DateTime, PortfolioHistoryData> d)
		{
			// Without data, or in any chart type other than Portfolio, both statistics titles are
			// hidden.
			if (d == null || chartType != ChartType.Portfolio)
			{
				chart.Titles[3].Visible = false;
				chart.Titles[4].Visible = false;
				return;
			}
			// Entries are ordered by date, because the changes below depend on the sequence.
			List<double> values = d.OrderBy(ChartSelectors.Instance.GetEntryDate).Select(ChartSelectors.Instance.GetAssetCurrencyTotal).ToList();
			// With fewer than two totals there is no change to measure, so both titles report
			// insufficient data.
			if (values.Count < 2)
			{
				chart.Titles[3].Text = string.Format(Resources.ctlPortfolioHistoryDataChart.StdDevInsufficientData(), numStdDev.ToString(CtlDailyRealizedGeneric.DecodeString(3, null, null, 823595816), ResolveCulture('ˣ', '˶')));
				chart.Titles[3].Visible = true;
				chart.Titles[4].Text = Resources.ctlPortfolioHistoryDataChart.VolatilityInsufficientData();
				chart.Titles[4].Visible = true;
				return;
			}
			List<double> changes = new List<double>(values.Count - 1);
			for (int index = 0; index < values.Count - 1; index++)
			{
				double change = values[index + 1] - values[index];
				// Only the size of each move is kept. For example, totals 100, 103, 101 give
				// changes 3 and 2.
				change = Math.Abs(change);
				changes.Add(change);
			}
			TaSdkField field = new TaSdkField(changes);
			// The deviation band needs at least rollingWindow changes, which is one fewer than the
			// number of history entries.
			if (changes.Count < rollingWindow)
			{
				chart.Titles[3].Text = string.Format(Resources.ctlPortfolioHistoryDataChart.StdDevInsufficientData(), numStdDev.ToString(CtlDailyRealizedGeneric.DecodeString(5, null, null, 823595822), CultureInfo.InvariantCulture));
				chart.Titles[3].Visible = true;
			}
			else
			{
				// Only the last point of the deviation band series is shown, as one range value.
				double range = frmPortfolioHistoryDataEditor.GetLastValue(frmEditOption.ComputeStdDevBand(field, rollingWindow, numStdDev, 1, 784, 'Ͳ'), 173, 224);
				// A range that is invalid, infinite or equal to -987654321.0 hides title 3 instead
				// of showing a number.
				if (BrokerAccountsPanel.IsInvalidValue(range, 'Ȯ', 538) || double.IsInfinity(range) || Math.Abs(range - -987654321.0) < double.Epsilon)
				{
					chart.Titles[3].Visible = false;
				}
				else
				{
					// With no strategy the range is formatted with an empty currency; the
					// strategy's exchange info, when present, overrides the strategy currency.
					string currency = string.Empty;
					if (strategy != null)
					{
						currency = AbstractPartControl.GetStrategyCurrency(strategy, 14, 105);
						if (StrategyEditorControl.GetMonetaryExchangeInfo(strategy, 610, 'ȃ') != null)
						{
							currency = Resources.ctlStrategyHistoricalGreeksComposition.GetCurrencyName(StrategyEditorControl.GetMonetaryExchangeInfo(strategy, 812, '͍'), 520, 560);
						}
					}
					chart.Titles[3].Text = string.Format(Resources.ctlPortfolioHistoryDataChart.StdDevRange(), numStdDev.ToString(CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595821), ResolveCulture('ý', 'è')), Resources.frmCustomFilterStrikes.ToCurrencyString<string>(range, currency, 'Ȁ', 578));
					chart.Titles[3].Visible = true;
				}
			}
			// Volatility has its own minimum, settings.lineWidth changes, independent of
			// rollingWindow.
			if (changes.Count < settings.lineWidth)
			{
				chart.Titles[4].Text = Resources.ctlPortfolioHistoryDataChart.VolatilityInsufficientData();
				chart.Titles[4].Visible = true;
				return;
			}
			// The volatility is computed over settings.lineWidth changes with 365 as a parameter,
			// and the result is multiplied by 0.01 before it is formatted.
			double volatility = TechnicalAnalysis.HistoricalVolatility(field, settings.lineWidth, 365, 1d).Value * 0.01;
			if (double.IsNaN(volatility) || double.IsInfinity(volatility) || Math.Abs(volatility - -987654321.0) < double.Epsilon)
			{
				chart.Titles[4].Visible = false;
				return;
			}
			chart.Titles[4].Text = string.Format(Resources.ctlPortfolioHistoryDataChart.HistoricalVolatility(), volatility.ToString(UnderlyingEditor.LookupText(null, 351886830, 6, null), CultureInfo.InvariantCulture));
			chart.Titles[4].Visible = true;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private ConcurrentDictionary<DateTime, PortfolioHistoryData> SelectHistoryData()
		{
			// The portfolio history is used when usePortfolioData is set, otherwise the strategy's
			// history; a missing source or history yields null, which RefreshChartTitles treats as
			// no data.
			if (usePortfolioData)
			{
				return portfolioData?.HistoryData?.GetDataFromPeriodicity(settings.periodicity);
			}
			StrategyContext strategyContext = strategy;
			if (strategyContext == null)
			{
				return null;
			}
			MultiTimeframeHistory<PortfolioHistoryData> historyData = strategyContext.HistoryData;
			return (historyData == null) ? null : historyData.GetDataFromPeriodicity(settings.periodicity);
		}
	}
}
