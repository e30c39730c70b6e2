/*
 * Works out volatility figures for an underlying and fetches option-market data for it.
 * ComputeAverageVolatility falls back from historical volatility to an average of option
 * volatilities, then to an annualized standard deviation. GetOptionVolatility shifts a per-strike
 * volatility by BaseVolatility and clamps it. The two market methods pack their arguments into
 * TheoreticalParametricAcquisitionSettings; the open-interest method also reads the option chain
 * under a lock before building its acquisition.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar;
using System.Diagnostics;
using galdaLio.Analysis;
using System.Collections.Concurrent;
using beeTheoreticals;
using System.Threading;

namespace galdaLio
{
	public partial class Underlying : Security
	{
		internal double ComputeAverageVolatility()
		{
			// 20 is the result when no source gives a value, and the check further down also uses
			// it as a marker.
			double averageIV = 20;

			double standardDeviation = this.HistoricalVolatility;
			if (standardDeviation > double.Epsilon)
			{
				averageIV = standardDeviation;
			}
			else
			{
				if (this.Options != null)
				{
					double sum = 0.0;
					int num = 0;

					foreach (var option in Options)
					{
						// Null or disposed options are skipped, so they do not count toward num.
						if (option == null || option.IsDisposed)
							continue;

						double volatility = option.Volatility;
						if (false == double.IsInfinity(volatility))
						{
							// Only values strictly between 0.2 and 1000 count, the same range
							// GetOptionVolatility clamps to. For example, 0.1, 30 and 50 average
							// to 40.
							if (volatility > 0.2)
							{
								if (volatility < 1000)
								{
									sum += volatility;
									++num;
								}
							}
						}
					}

					if (num > 0)
						averageIV = sum / num;
				}
			}

			// An option average that lands exactly on 20 cannot be told apart from the default, so
			// it also goes to the standard-deviation fallback.
			if (averageIV < double.Epsilon || Math.Abs(averageIV - 20) < double.Epsilon)
			{
				double deviation = this.StandardDeviation;
				// Last must be finite and nonzero because it is the divisor below.
				if (deviation > double.Epsilon && false == double.IsInfinity(Last) && Math.Abs(Last) > double.Epsilon)
				{
					int days = 21;
					// The window comes from the strategy's template and is raised to at least 2.
					// It stays 21 if the strategy has no template, is 2 when there is no strategy,
					// and is capped at 100 below.
					if (this.m_strategy != null)
					{
						if (this.m_strategy.PayoffTemplate != null)
						{
							days = this.m_strategy.PayoffTemplate.StddevDays;
						}

						if (days < 2)
						{
							days = 2;
						}
					}
					else
					{
						days = 2;
					}

					if (days > 100)
					{
						days = 100;
					}

					// Example: deviation 2, 21 days, Last 50 gives 2 * sqrt(252 / 21) / 50 * 100 = 13.9.
					averageIV = deviation * Math.Sqrt(252.0 / days) / Last * 100;
				}
			}

			return averageIV;
		}

		/// <summary>
		/// Adds BaseVolatility only when it is finite and nonzero, then clamps to [0.2, 1000]. For
		/// example, 0.1 becomes 0.2 and 1200 becomes 1000.
		/// </summary>
		public double GetOptionVolatility(OptionSeries type, string tradingClass, DateTime expiryDate, DateTime analysisDate, double strike)
		{
			double vola = ComputeVolatilityAt(type, tradingClass, expiryDate, analysisDate, strike);
			if (!double.IsNaN(BaseVolatility) && !double.IsInfinity(BaseVolatility) && Math.Abs(BaseVolatility) > double.Epsilon)
				vola += BaseVolatility;

			if (vola < 0.2)
				vola = 0.2;

			if (vola > 1000)
				vola = 1000;

			return vola;
		}

		public bool GetParametricVolatilityCurvesFromMarket(Dictionary<string, List<DateTime>> selectedTradingClassesAndExpiries, int selectedStrikes, List<double> customStrikes, Action<string, int, int, int> notifySink, CancellationTokenSource ctsCancel, out TheoreticalSurfacesCollection outSurfaces, bool ignoreMinNumExpiries = false, bool ignoreMinNumStrikes = false)
		{
			// Flags start at zero, and each true argument ORs in one relaxation before the
			// settings go to the overload.
			var parameter = new TheoreticalParametricAcquisitionSettings()
			{
				SelectedTradingClassesAndExpiries = selectedTradingClassesAndExpiries,
				SelectedNumStrikes = selectedStrikes,
				CustomStrikes = customStrikes,
				CTSCancel = ctsCancel,
				Flags = 0,
			};

			if (ignoreMinNumExpiries)
				parameter.Flags |= TheoreticalParametricAcquisitionFlags.IgnoreMinimumNumberOfExpirationDates;

			if (ignoreMinNumStrikes)
				parameter.Flags |= TheoreticalParametricAcquisitionFlags.IgnoreMinimumNumberOfStrikePrices;

			return GetParametricVolatilityCurvesFromMarket(parameter, notifySink, ctsCancel, out outSurfaces);
		}

		public bool GetOpenInterestFromMarket(Dictionary<string, List<DateTime>> selectedTradingClassesAndExpiries, int selectedStrikes, List<double> customStrikes, Action<string, int, int, int> notifySink, CancellationTokenSource ctsCancel)
		{
			bool succeeded = false;
			try
			{
				Stopwatch sw = new Stopwatch();
				sw.Start();

				DataFeed.OptionChain optionChain = null;

				double volatility = HistoricalVolatility;

				// The chain reference is read while holding the lock on the Payload object, but it
				// is used after the lock is released.
				var syncRoot = this.TheoreticalData.Payload;
				bool lockTaken = false;
				try
				{
					System.Threading.Monitor.Enter(syncRoot, ref lockTaken);

					optionChain = this.TheoreticalData.Chain;
				}
				finally
				{
					if (lockTaken)
						System.Threading.Monitor.Exit(syncRoot);
				}

				if (optionChain != null)
				{
					void notifySinkHelper(string msg, int progress, int curr, int approx) { notifySink(msg, progress, curr, approx); }
					// Passed to the acquisition as GetNetPriceFunction; each net price is rounded
					// with RoundedPriceTo5Ticks.
					double netPriceFunc(string root, DateTime expiryDate)
					{
						var func = m_profitLossManager as IProfitLossFormulaDetailed;
						return (double)RoundedPriceTo5Ticks(func.GetNetPrice(root, expiryDate));
					}

					double lastPrice = GetProfitLossPrice(ProfitLossPrice.Last);

					// Unlike the overload above, both minimum checks are always relaxed here and
					// volume is skipped.
					var ctx = new TheoreticalParametricAcquisition(new TheoreticalParametricAcquisitionSettings()
					{
						UnderlyingSymbol = this.Symbol,
						SelectedTradingClassesAndExpiries = selectedTradingClassesAndExpiries,
						SelectedNumStrikes = selectedStrikes,
						CustomStrikes = customStrikes,
						Chain = optionChain,
						CurrentLastPrice = lastPrice,
						BaseVolatility = volatility,
						GetNetPriceFunction = netPriceFunc,
						NotificationCallback = notifySinkHelper,
						CTSCancel = ctsCancel,
						Flags = TheoreticalParametricAcquisitionFlags.IgnoreMinimumNumberOfExpirationDates |
								TheoreticalParametricAcquisitionFlags.IgnoreMinimumNumberOfStrikePrices |
								TheoreticalParametricAcquisitionFlags.SkipVolume,
					});

					// Success needs a non-null result from the first call and at least one surface
					// from the second.
					if (UnderlyingCurrencyCross.GetSurfaces(ctx, 47, 105) != null &&
						UnderlyingCurrencyCross.GetSurfaces(ctx, 770, 836).Surfaces.Count > 0)
					{
						DailyRealizedItem.PersistOpenInterest(m_symbol, optionChain, Resources.PortfolioData.Ⴈ('§', 176), lastPrice, 281, 371);

						// Both regular and transient options cache open interest once it has been
						// persisted.
						foreach (var item in this.Options) item.CacheOpenInterest();
						foreach (var item in this.TransientOptions) item.CacheOpenInterest();

						succeeded = true;
					}
				}

				string message;
				// The elapsed seconds are rounded and logged with the name, whether or not the
				// fetch succeeded.
				message = string.Format(Resources.TradeTooltip.Ⴃ(null, 1573703270, 3),
					(int)Math.Round(sw.Elapsed.TotalSeconds), Name);

				zalneBex.Logger.Iceberg.Debug(message);
			}
			catch (Exception ex)
			{
				// Any exception is logged and gives false, the same result the caller sees for a
				// missing chain or no surfaces.
				zalneBex.Logger.Iceberg.Error(ex);
				return false;
			}

			return succeeded;
		}
	}
}
