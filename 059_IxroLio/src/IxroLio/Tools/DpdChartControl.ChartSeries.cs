/*
 * Fills the result chart with put and call premiums from the calculator's row selected by
 * chartPanel.RowIndex, and reports task failures. Both methods first check whether the calling
 * thread's id equals chartPanel.ColumnIndex. If it does not, they store their arguments in a
 * shared holder, post a message to handleRef and return without drawing. PopulateChartSeries
 * clears both series, then lays out puts at or below spot followed by calls at or above spot. It
 * ends by handing spot, offset and both dictionaries to PopulateStrikeRows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;

namespace IxroLio.Tools
{
	public partial class DpdChartControl : UserControl
	{
		private void PopulateChartSeries(object state)
		{
			if (IsDisposed)
			{
				return;
			}
			// Off the matching thread, the state is parked in cachedState before posting, so it
			// must be read from there later; nothing on the chart is touched here.
			if (chartPanel.ColumnIndex != Thread.CurrentThread.ManagedThreadId)
			{
				cachedState.Value = state;
				Forms.CtlAnalysisChartSettingsAxis.SendOrPostMessage(handleRef, 1025u, IntPtr.Zero, IntPtr.Zero, 9, 't');
				return;
			}

			Chart chart = chartPanel.ResultChart;
			chartPanel.SuperGrid.Dock = DockStyle.Fill;
			chart.Titles[0].Visible = false;

			// The next three checks stop early before the buttons are enabled, so they stay in
			// their previous state.
			if (chartPanel.Calculator == null)
			{
				return;
			}
			if (!chartPanel.Calculator.ValidData)
			{
				ctlOptionEvaluatorChart3D.ShowErrorForm<string, string, IWin32Window>(Resources.ResourceStrings.GetText02(), Resources.ResourceStrings.GetText01(), true, null, 'Ǿ', 'ǥ');
				return;
			}
			if (chartPanel.Calculator.Symbol == null)
			{
				return;
			}

			actionButton.Enabled = true;
			chartPanel.RunButton.Enabled = true;
			clearButton.Enabled = true;

			double spot = chartPanel.Calculator.GetLast(chartPanel.RowIndex);

			chart.Titles[1].Text = string.Concat(exportName, LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(7, null, 235148069), spot.ToString(CultureInfo.InvariantCulture));

			Title dateTitle = chart.Titles[2];
			string datePrefix = Forms.frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.AnalysisExportControl.ExportFormatResources), 0, 518044856);
			DateTime lastDate = chartPanel.Calculator.GetLastDateTime(chartPanel.RowIndex);
			dateTitle.Text = string.Concat(datePrefix, lastDate.ToString(ProbabilityMapCalculator.DecodeString(438895335, null, 6, null)));

			ctlOptionEvaluatorChart3D.SetDoubleInputValue(priceInput, chartPanel.Calculator.StrikeStep, 265, 264);
			DpdCalculator.SetDoubleInputFormat(priceInput, 43, 65);

			// For example, RowIndex 2 gives 4 of 5 in the info label.
			int remaining = 6 - chartPanel.RowIndex;
			int total = 5;
			chartPanel.InfoLabel.Text = string.Concat(ProbabilityMapCalculator.DecodeString(438896200, null, 0, null), remaining.ToString(), PremiumIntelligenceUi.SymbolGridControl.DecodeString(151283537, 7, 0), total.ToString());

			// RowIndex is 1-based here, so it must be at least 1. A null entry passes the cast and
			// reaches the error form below, while any other non-dictionary type makes the cast
			// throw.
			object callResult = chartPanel.Calculator.CallResults[chartPanel.RowIndex - 1];
			object putResult = chartPanel.Calculator.PutResults[chartPanel.RowIndex - 1];
			ConcurrentDictionary<double, double> calls = (ConcurrentDictionary<double, double>)callResult;
			ConcurrentDictionary<double, double> puts = (ConcurrentDictionary<double, double>)putResult;
			if (puts == null || calls == null)
			{
				ctlOptionEvaluatorChart3D.ShowErrorForm<string, string, IWin32Window>(Resources.ResourceStrings.GetText06(), Resources.ResourceStrings.GetText05(), true, null, 'ύ', 'ϖ');
				return;
			}

			Series putSeries = chart.Series[0];
			Series callSeries = chart.Series[1];
			if (putSeries == null || callSeries == null)
			{
				return;
			}
			// Both series are cleared together because every x index gets a point in each series,
			// one real and one NaN. That lockstep keeps Points[index] pointing at the point just
			// added.
			putSeries.Points.Clear();
			callSeries.Points.Clear();

			if (chartPanel.Calculator.NumDigits > 0)
			{
				chart.ChartAreas[0].AxisX.LabelStyle.Format = string.Concat(Forms.frmVolatilityCalculator.LookupString(typeof(LongShortPremiumIntelligence.CtlPremiumIntelligence.CachedEntryKind), 5, 518045614), new string('#', chartPanel.Calculator.NumDigits));
			}
			else
			{
				chart.ChartAreas[0].AxisX.LabelStyle.Format = ctlMontecarlo.GetCachedString(3, 28, 300328214);
			}

			// The offset and factor move each label away from spot, and the factor grows by 0.005
			// per row. For example, spot 100 on row 1 gives an offset of 0.566 and a factor of
			// 0.033. A put at 95 is then labelled 95 - 0.566 - 5*0.033 = 94.269 before tick
			// rounding.
			int index = 0;
			double offset = spot * 0.00566;
			double factor = 0.033 + 0.005 * (chartPanel.RowIndex - 1);
			double premium;

			List<double> putStrikes = puts.Keys.ToList();
			putStrikes.Sort();
			foreach (double strike in putStrikes)
			{
				// A strike equal to spot passes both filters, so it is drawn once as a put and
				// once as a call.
				if (strike > spot)
				{
					continue;
				}
				if (!puts.TryGetValue(strike, out premium))
				{
					continue;
				}
				double level = strike - offset;
				level -= (spot - strike) * factor;
				level = chartPanel.Calculator.Symbol.RoundTick(level);
				string label = level.ToString(chart.ChartAreas[0].AxisX.LabelStyle.Format, CultureInfo.InvariantCulture);
				putSeries.Points.AddXY(index, premium);
				putSeries.Points[index].Label = label;
				callSeries.Points.AddXY(index, double.NaN);
				index++;
			}

			List<double> callStrikes = calls.Keys.ToList();
			callStrikes.Sort();
			foreach (double strike in callStrikes)
			{
				if (strike < spot)
				{
					continue;
				}
				if (!calls.TryGetValue(strike, out premium))
				{
					continue;
				}
				double level = strike + offset;
				level += (strike - spot) * factor;
				level = chartPanel.Calculator.Symbol.RoundTick(level);
				string label = level.ToString(chart.ChartAreas[0].AxisX.LabelStyle.Format, CultureInfo.InvariantCulture);
				putSeries.Points.AddXY(index, double.NaN);
				callSeries.Points.AddXY(index, premium);
				callSeries.Points[index].Label = label;
				index++;
			}

			PopulateStrikeRows(spot, offset, calls, puts);
		}

		private void NotifyTaskFailed(object state, string message)
		{
			if (IsDisposed || Disposing)
			{
				return;
			}
			// The same hand-off as above, except that the state and message travel together as one
			// tuple in pendingMessage.
			if (chartPanel.ColumnIndex != Thread.CurrentThread.ManagedThreadId)
			{
				pendingMessage.Value = new Tuple<object, string>(state, message);
				Forms.CtlAnalysisChartSettingsAxis.SendOrPostMessage(handleRef, 1026u, IntPtr.Zero, IntPtr.Zero, 249, '\u0084');
				return;
			}

			Chart chart = chartPanel.ResultChart;
			if (chart == null || chart.Titles == null || chart.Titles.Count < 1)
			{
				return;
			}
			chart.Titles[0].Visible = false;
			beeDialogs.ShowTaskError(Resources.ResourceStrings.GetText07(), message, true, null);
		}
	}
}
