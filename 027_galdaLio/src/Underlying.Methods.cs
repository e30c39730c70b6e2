/*
 * Lets an underlying stop its downloads, take in historical bars and option chains, recompute a
 * standard deviation of closing prices, and request historical bar series. Stopping sets this
 * instance's stop flag and then stops each linked future and forward the same way. A history
 * request first looks for an already known series with the same timeframe and enough bars. If none
 * is found, it starts a subscriber on a background task. Amount is only written while holding the
 * lock on TheoreticalData.Payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataFeed;
using PrinoTec.EasyScript;

namespace galdaLio
{
	public partial class Underlying
	{
		/// <summary>
		/// The call recurses through every non-null, non-disposed future and forward.
		/// ClearAbortDownloadFlag resets only this instance's flag.
		/// </summary>
		public virtual void AbortDownloadThread()
		{
			StopFlag.Value = true;
			if (Futures != null)
			{
				foreach (UnderlyingFuture underlyingFuture in Futures)
				{
					if (underlyingFuture != null && !((Security)underlyingFuture).IsDisposed)
					{
						((Underlying)underlyingFuture).AbortDownloadThread();
					}
				}
			}
			if (Forwards != null)
			{
				foreach (UnderlyingForward underlyingForward in Forwards)
				{
					if (underlyingForward != null && !((Security)underlyingForward).IsDisposed)
					{
						((Underlying)underlyingForward).AbortDownloadThread();
					}
				}
			}
		}

		public virtual void ClearAbortDownloadFlag()
		{
			StopFlag.Value = false;
		}

		/// <summary>
		/// minutelyHistory is unused here, and expiry data is reloaded even when dailyHistory is
		/// null.
		/// </summary>
		public void SetHistoricalData(BarSerie dailyHistory, BarSerie minutelyHistory)
		{
			if (dailyHistory != null)
			{
				ProcessBarSerie(null, dailyHistory);
			}
			LoadExpiryData(false);
		}

		public void SetOptionsChain(OptionChain chain)
		{
			// BuildSurfaces runs even for a null chain, but expiry data is reloaded only for a
			// non-null chain.
			BuildSurfaces(null, chain);
			if (chain != null)
			{
				LoadExpiryData(false);
			}
		}

		public void ReCalculateStdDev()
		{
			BarSerie barSerie = HistoricalData;
			if (barSerie == null || barSerie.Count(Enums.BarData.Close) < 3)
			{
				return;
			}
			// The window defaults to 21 bars, and a template value is clamped to 2..100, so 150
			// becomes 100 and 1 becomes 2.
			int num = 21;
			if (m_strategy != null && m_strategy.PayoffTemplate != null)
			{
				num = m_strategy.PayoffTemplate.StddevDays;
				if (num < 2)
				{
					num = 2;
				}
				if (num > 100)
				{
					num = 100;
				}
			}
			if (((BarSerieInterface)(barSerie as BarSerie)).GetCloseAsList(-1) is List<double> list && list.Count > 3)
			{
				// With inverted prices each close becomes its reciprocal before the deviation is
				// taken, so 1.25 becomes 0.8.
				if (m_invertedPrices)
				{
					list = list.Select((double x) => 1.0 / x).ToList();
				}
				object obj = new TaSdkField(list).Stddev(num, 1.0, 1);
				if (obj is TaSdkField && ((TaSdkField)obj).Count() > 0)
				{
					double last = ((TaSdkField)obj).GetLast();
					// Only a positive result replaces Amount, so a zero result keeps the old
					// value.
					if (last > double.Epsilon)
					{
						lock (TheoreticalData.Payload)
						{
							Amount = last;
						}
					}
				}
			}
		}

		public Guid DownloadHistoricalData(PeriodicityPair timeframe, int NumBars, HistoryContextEvents.OnDataAvailableDelegate OnComplete, HistoryContextEvents.OnNewQuoteDelegate OnNewQuote)
		{
			HistoryContextSubscriber subscriber = new HistoryContextSubscriber();
			subscriber.Owner = this;
			subscriber.Periodicity = timeframe;
			subscriber.DataAvailableHandler = OnComplete;
			subscriber.NewQuoteHandler = OnNewQuote;
			// For an invalid request the callback fires at once with an empty id and a null
			// series, and the empty id is returned.
			if (subscriber.Periodicity == null || NumBars < 1)
			{
				subscriber.DataAvailableHandler?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			foreach (KeyValuePair<PeriodicityPair, Guid> current in IdByPeriodicity)
			{
				if (current.Key == null || current.Key.Periodicity != subscriber.Periodicity.Periodicity || current.Key.Interval != subscriber.Periodicity.Interval)
				{
					continue;
				}
				BarSerie barSerie = PortfolioSimulationParameters.FindBarSerie(current.Value, '\u030F', 770);
				// A matching series with at least NumBars closes is handed to the callback
				// synchronously, and its id is reused.
				if (barSerie != null && barSerie.Count(Enums.BarData.Close) >= NumBars)
				{
					subscriber.DataAvailableHandler?.Invoke(current.Value, barSerie);
					return current.Value;
				}
			}
			subscriber.ChartSelection = new ChartSelection
			{
				SymbolSelection = HistoricalDataSymbol,
				Periodicity = subscriber.Periodicity.Periodicity,
				Interval = subscriber.Periodicity.Interval,
				BarsCount = NumBars
			};
			// If no data feed serves the selection, the request fails the same way as an invalid
			// one.
			if (subscriber.ChartSelection == null || AvailableDataFeeds.GetByChartSelection(subscriber.ChartSelection) == null)
			{
				subscriber.DataAvailableHandler?.Invoke(Guid.Empty, null);
				return Guid.Empty;
			}
			// The id is set before the task starts, so the caller receives it at once.
			subscriber.SubscriptionId = Guid.NewGuid();
			Task.Run(new Action(subscriber.StartHistoryContext));
			return subscriber.SubscriptionId;
		}

		public void SetHistoricalVolatilityStandardDeviation(double volatility, double stddev)
		{
			lock (TheoreticalData.Payload)
			{
				// Each value is applied only if it is positive, so passing 0 leaves that value
				// unchanged.
				if (volatility > double.Epsilon)
				{
					SetHistoricalVolatility(volatility);
				}
				if (stddev > double.Epsilon)
				{
					Amount = stddev;
				}
			}
		}
	}
}
