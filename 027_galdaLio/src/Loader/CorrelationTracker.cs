/*
 * Computes, for each hedge strategy of a portfolio, a delta-percent correlation between its main
 * underlying's history and the portfolio's correlation bar series, and warns when the portfolio
 * delta leaves its hedge band. CalculateCorrelations loads the shared bar series into the legs
 * state on first need and caches one CorrelationData per strategy name. It then refills the
 * dictionary returned by DeltaCorrelations and finishes with CheckHedgeThreshold. Reset drops the
 * cached series and correlations so the next calculation rebuilds them, while Dispose releases
 * everything and detaches the portfolio.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using beeCorrelation;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeUI;
using DataFeed;

namespace Loader
{
    sealed partial class CorrelationTracker    : IDisposable
    {
		/// <summary>
		/// Results keyed by strategy name; DeltaCorrelations returns this same instance, so callers
		/// see it cleared and refilled in place.
		/// </summary>
		private Dictionary<string, double> deltaCorrelations;
		/// <summary>
		/// Set on the first threshold check to start a five-minute grace period, and never reset
		/// afterwards.
		/// </summary>
		private DateTime firstCheckTime;
		private DateTime lastWarningTime;
		/// <summary>
		/// True while a warning dialog is open; OnWarningClosed clears it.
		/// </summary>
		private bool warningShown;
		PortfolioViewLegs.LegsState state;

		public CorrelationTracker(PortfolioData portfolio)
        {
			state = new PortfolioViewLegs.LegsState();
			deltaCorrelations = new Dictionary<string, double>();
			firstCheckTime = DateTime.MinValue;
			lastWarningTime = DateTime.MinValue;

			state.Correlations = new ConcurrentDictionary<string, CorrelationData>();
			SetPortfolio(portfolio);
		}

		public IReadOnlyDictionary<string, double> DeltaCorrelations() => deltaCorrelations;

		public PortfolioData Portfolio() => state.Portfolio;

		private void SetPortfolio(PortfolioData portfolio) => state.Portfolio = portfolio;

		public void CalculateCorrelations()
		{
			Dictionary<string, double> correlations = deltaCorrelations;
			// Clearing before the guards means any early return leaves the results empty.
			correlations.Clear();
			if (Portfolio() == null)
				return;
			if (Portfolio().Strategies == null)
				return;
			if (Portfolio().HedgeStrategyNames == null)
				return;
			// The bar series is fetched once; if the data is unavailable it stays null and the
			// next call tries again.
			if (state.BarSeries == null)
			{
				bool unavailable;
				var data = Portfolio().GetCorrelationData(out unavailable);
				if (!unavailable)
					state.BarSeries = data;
			}
			if (state.BarSeries == null)
				return;
			foreach (KeyValuePair<string, StrategyContext> pair in Portfolio().Strategies)
			{
				StrategyContext strategy = pair.Value;
				if (strategy == null)
					continue;
				if (strategy.UserDefinedMainUnderlying == null)
					continue;
				if (strategy.UserDefinedMainUnderlying.Symbol == null)
					continue;
				// Only strategies listed in HedgeStrategyNames are correlated.
				if (!Portfolio().HedgeStrategyNames.Contains(pair.Key))
					continue;
				CorrelationData correlation;
				if (strategy.UserDefinedMainUnderlying.IsDownloadingData)
					continue;
				if (strategy.UserDefinedMainUnderlying.HistoricalData == null)
					continue;
				if (!state.Correlations.TryGetValue(pair.Key, out correlation))
					correlation = null;
				if (correlation == null)
				{
					// On a cache miss the shared series is copied, so adding the underlying's
					// history leaves state.BarSeries unchanged; an identifier already present
					// keeps its existing series.
					Dictionary<string, BarSerie> series = new Dictionary<string, BarSerie>(state.BarSeries);
					if (!series.ContainsKey(EquityChartTemplate.GetIdentifier(strategy.UserDefinedMainUnderlying.Symbol, '\0', 72)))
						series.Add(EquityChartTemplate.GetIdentifier(strategy.UserDefinedMainUnderlying.Symbol, '\0', 72),
						strategy.UserDefinedMainUnderlying.HistoricalData);
					correlation = new CorrelationData(series, null);
					state.Correlations.AddOrUpdate(pair.Key, correlation, (key, existing) => correlation);
				}
				double deltaCorrelation = Portfolio().GetDeltaPercentCorrelation(correlation.Data,
				EquityChartTemplate.GetIdentifier(strategy.UserDefinedMainUnderlying.Symbol, '\0', 72));
				deltaCorrelations.Add(pair.Key, deltaCorrelation);
			}
			// Runs even when no strategy qualified.
			CheckHedgeThreshold();
		}

		private void CheckHedgeThreshold()
		{
			if (Portfolio() == null)
				return;
			// Set before the NaN checks, so the grace period starts even while the hedge settings
			// are undefined.
			if (firstCheckTime == DateTime.MinValue)
				firstCheckTime = DateTime.Now;
			if (double.IsNaN(Portfolio().HedgeTargetDelta))
				return;
			if (double.IsNaN(Portfolio().HedgeDeltaThreshold))
				return;
			DateTime now = DateTime.Now;
			TimeSpan sinceFirstCheck = now - firstCheckTime;
			if (sinceFirstCheck.TotalMinutes < 5d)
				return;
			// After a warning closes, at least thirty minutes must pass before the next one.
			if (lastWarningTime != DateTime.MinValue)
			{
				TimeSpan sinceLastWarning = now - lastWarningTime;
				if (sinceLastWarning.TotalMinutes < 30d)
					return;
			}
			double lower, upper;
			lower = Portfolio().HedgeTargetDelta - Portfolio().HedgeDeltaThreshold;
			upper = Portfolio().HedgeTargetDelta + Portfolio().HedgeDeltaThreshold;
			// With target 10 and threshold 5 the band is 5 to 15; a delta of 16 or 4 warns, while
			// 15 or 5 does not because the comparisons are strict.
			if (!(Portfolio().DeltaPercent > upper) && !(Portfolio().DeltaPercent < lower))
				return;
			// Only one warning dialog is shown at a time.
			if (warningShown)
				return;
			warningShown = true;
			string title = Portfolio().Name;
			string message = string.Format("не выполняется условие {0} (current delta {1}) должно быть между {2} и {3}", Portfolio().Name,
				calneVo.Extensions.ToCurrencyString(Portfolio().DeltaPercent, string.Empty), calneVo.Extensions.ToCurrencyString(upper, string.Empty), calneVo.Extensions.ToCurrencyString(lower, string.Empty));
			Control dialog = beeDialogs.ShowTaskMessage(title, message, false, null);
			if (dialog is Form)
				(dialog as Form).FormClosing += OnWarningClosed;
		}

		public void Reset()
		{
			state.Correlations.Clear();
			state.BarSeries = null;
		}

		protected void ReleaseResources(bool disposing)
		{
			if (state.Disposed == true)
				return;
			if (disposing == true)
			{
				if (state.BarSeries != null)
				{
					state.BarSeries.Clear();
					state.BarSeries = null;
				}
				if (deltaCorrelations != null)
					deltaCorrelations.Clear();
				deltaCorrelations = null;
				if (state.Correlations != null)
				{
					state.Correlations.Clear();
					state.Correlations = null;
				}
			}
			// The portfolio is detached even when disposing is false.
			SetPortfolio(null);
			state.Disposed = true;
		}

		public void Dispose() => ReleaseResources(true);

		private void OnWarningClosed(object sender, FormClosingEventArgs e)
		{
			lastWarningTime = DateTime.Now;
			warningShown = false;
		}
    }
}
