/*
 * Nested helpers for the chart's date-keyed portfolio history: selectors that split a pair into
 * its date and data, filters that test a pair's date against a stored date through
 * PortfolioTabsControl.IsOnOrBefore, and a handler that drops a strategy from the chart state when
 * its form closes.
 */
using System; using System.Collections.Generic; using System.Windows.Forms; using System.Windows.Forms.DataVisualization.Charting; using galdaLio; using IxroLio.UI;
using galdaLio.Portfolio;
using galdaLio.Strategies;
namespace PortfolioCharts
{
	internal sealed partial class PortfolioChartControl2 : AbstractPartControl
	{
		internal sealed partial class CachedDelegates
		{
			internal DateTime SelectDate(KeyValuePair<DateTime, PortfolioHistoryData> pair)
			{
				return pair.Key;
			}

			internal PortfolioHistoryData SelectValue(KeyValuePair<DateTime, PortfolioHistoryData> pair)
			{
				return pair.Value;
			}
		}

		private sealed class DateFilterClosure
		{
			internal bool Matches(KeyValuePair<DateTime, PortfolioHistoryData> pair)
			{
				// Only the pair's key is tested, so FilterDate must be set before Matches is used
				// as a predicate.
				return PortfolioTabsControl.IsOnOrBefore(pair.Key, this.FilterDate, 'İ', 366);
			}

			public DateTime FilterDate;

			public Func<KeyValuePair<DateTime, PortfolioHistoryData>, bool> Predicate;
		}

		internal sealed class DateEqualityFilter
		{
			internal bool Matches(KeyValuePair<DateTime, PortfolioHistoryData> pair)
			{
				return PortfolioTabsControl.IsOnOrBefore(pair.Key, this.Date, '%', 123);
			}

			public DateTime Date;
		}

		private sealed class StrategyEditorContext
		{
			internal void OnFormClosing(object sender, FormClosingEventArgs e)
			{
				// Chart and Strategy must both be assigned before this handler is attached, or
				// closing the form will fail.
				this.Chart.chartState.Ⴄ.Remove(this.Strategy);
			}

			public PortfolioChartControl2 Chart;

			public StrategyContext Strategy;
		}

	}

}
