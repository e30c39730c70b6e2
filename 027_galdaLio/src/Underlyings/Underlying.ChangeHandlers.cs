/*
 * Event handlers for Underlying that take in new price bars, option chains and chain-download
 * progress. OnPriceChanged keeps the latest non-empty bar series, records the daily download id,
 * then works out three historical volatilities and two standard deviations from the closing
 * prices. OnOptionChainChanged keeps a chain that has expiries, copies the surface pair stored
 * under the empty key once for each trading class, and notifies listeners in the background. Both
 * take syncLock when they touch shared fields, but the heavy calculation runs outside the lock.
 * Exceptions are logged and not rethrown.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using beeUI;
using galdaLio.Strategies;
using galdaLio;
using beeTheoreticals;
using galdaLio.Hedging;
using DevComponents.DotNetBar.Schedule;
using zalneBex;
using DataFeed;
using beeSettings;
using renlaVel;
using galdaLio.Options;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using galdaLio.Resources;
using galdaLio.Options.PutCallParity;
using galdaLio;
using DevComponents.Editors;
using System.Numerics;
using galdaLio.Portfolio;
using galdaLio;
using System.Diagnostics.Eventing.Reader;
using galdaLio.Options.FX;
using galdaLio.WhatIf;
using Loader;
using PrinoTec.EasyScript;
using beeNetwork;

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
		private void OnPriceChanged(object sender, BarSerie e)
		{
			try
			{
				if (IsDisposed) return;

				lock (syncLock)
				{
					// Only a series with at least one bar replaces barSeries. SetLastUpdate still
					// runs for a null or empty series.
					if (e != null && FXOptionPutWindowBarrierUpIn.GetBarCount<BarSerieInterface>(e, 278, '\u0157') > 0)
					{
						barSeries = e;
					}

					SetLastUpdate();
				}

				// A null series still updates the last-update time before the method stops here.
				if (e == null) return;

				if (downloader != null)
				{
					var dailySeriesId = new SeriesIdProvider();
					var dailyPeriodicity = new PeriodicityPair(Periodicity.Daily, 1);
					dailySeriesId.SeriesId = downloader.DailyID;
					// If DownloadIds already holds the daily periodicity, GetSeriesId supplies the
					// replacement value.
					DownloadIds.AddOrUpdate(dailyPeriodicity, dailySeriesId.SeriesId, dailySeriesId.GetSeriesId);
				}

				// Determine the standard deviation period
				int tenorMonthCount = 21;

				if (m_strategy != null && m_strategy.PayoffTemplate != null)
				{
					// The strategy's StddevDays overrides the default of 21.
					tenorMonthCount = m_strategy.PayoffTemplate.StddevDays;
				}

				// The period is clamped to 2..100, so 1 becomes 2 and 250 becomes 100.
				if (tenorMonthCount < 2) tenorMonthCount = 2;
				if (tenorMonthCount > 100) tenorMonthCount = 100;

				var closes = e.GetCloseAsList(-1);
				if (closes == null) return;
				// At least four closes are needed. Shorter series keep the values from earlier
				// updates.
				if (closes.Count <= 3) return;

				var closesField = new TaSdkField(closes);
				// The windows 75, 30 and 200 match the length checks applied before each result is
				// stored.
				var TaSdkFieldShort = FXOptionBinaryPut.ComputeHistoricalVolatility(closesField, 75, 365, 1d, 931, 996);
				var TaSdkFieldMedium = FXOptionBinaryPut.ComputeHistoricalVolatility(closesField, 30, 365, 1d, 932, 995);
				var TaSdkFieldLong = FXOptionBinaryPut.ComputeHistoricalVolatility(closesField, 200, 365, 1d, 620, 555);
				TaSdkField TASD_kStrategy = PayoffChartTemplate.ComputeStandardDeviation(closesField, tenorMonthCount, 1d, 1, 801, '\u037A');

				// When the strategy period is 21, its series is reused rather than computed a
				// second time.
				TaSdkField TASD_k = tenorMonthCount == 21 ? TASD_kStrategy : PayoffChartTemplate.ComputeStandardDeviation(closesField, 21, 1d, 1, 448, '\u019B');

				// Each field changes only when its series is longer than its window and its value
				// is above double.Epsilon. Otherwise the previous value stays, so a short history
				// never overwrites a good value with zero.
				lock (syncLock)
				{
					if (TaSdkFieldShort != null)
					{
						if (PortfolioViewLegs.ReadDataLength(TaSdkFieldShort, '\u0165', 358) > 75)
						{
							var tmpVolShortS = PortfolioSimulationParameters.GetSdkFieldValue(TaSdkFieldShort, 356, 309);
							if (tmpVolShortS > double.Epsilon)
							{
								HistoricalVolatility2 = tmpVolShortS;
							}
						}
					}

					if (TaSdkFieldMedium != null)
					{
						if (PortfolioViewLegs.ReadDataLength(TaSdkFieldMedium, '0', 51) > 30)
						{
							var tmpVolShortM = PortfolioSimulationParameters.GetSdkFieldValue(TaSdkFieldMedium, 972, 925);
							if (tmpVolShortM > double.Epsilon)
							{
								ReferenceVolatility = tmpVolShortM;
							}
						}
					}

					if (TaSdkFieldLong != null)
					{
						if (PortfolioViewLegs.ReadDataLength(TaSdkFieldLong, 'v', 117) > 200)
						{
							var tmpVolShortL = PortfolioSimulationParameters.GetSdkFieldValue(TaSdkFieldLong, 751, 702);
							if (tmpVolShortL > double.Epsilon)
							{
								// The 200-window volatility is stored in ReferenceRate.
								ReferenceRate = tmpVolShortL;
							}
						}
					}

					if (TASD_kStrategy != null)
					{
						if (TASD_kStrategy.DataLength > tenorMonthCount)
						{
							var tmpStandarDev = TASD_kStrategy.Value;
							if (tmpStandarDev > double.Epsilon)
							{
								// The strategy-period deviation is stored in
								// PricingState.PreviousValue.
								PricingState.PreviousValue = tmpStandarDev;
							}
						}
					}

					if (TASD_k != null)
					{
						if (TASD_k.DataLength > 21)
						{
							var tmpMonthlyDev = TASD_k.Value;
							if (tmpMonthlyDev > double.Epsilon)
							{
								lastValueD = tmpMonthlyDev;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		private void OnOptionChainChanged(object sender, OptionChain e)
		{
			// The closure holds the chain and this owner for the background notification tasks.
			var optionChainClosure = new OptionChainClosure();
			optionChainClosure.Chain = e;
			optionChainClosure.Owner = this;

			try
			{
				if (IsDisposed) return;

				lock (syncLock)
				{
					// Set the new option chain.
					if (optionChainClosure.Chain != null && PortfolioViewHistoryDataSettings.GetExpiriesCount(optionChainClosure.Chain, 840, 855) > 0)
					{
						// A chain with no expiries is ignored, but the notifications below still
						// run for it.
						optionChain = optionChainClosure.Chain;
					}
				}

				if (downloadFlag && theoreticalSurfaces != null && optionChainClosure.Chain != null)
				{
					// Get the theoretivalSurface min, max tenor strikes values
					Tuple<TheoreticalSurface, TheoreticalSurface> stddev_values;

					// The pair under the empty key is the template. Without it, or if either half
					// is null, no surfaces are rebuilt.
					if (!theoreticalSurfaces.Surfaces.TryGetValue(string.Empty, out stddev_values)) stddev_values = null;

					if (stddev_values != null && stddev_values.Item1 != null && stddev_values.Item2 != null)
					{
						// Get the new trading classes
						var tradingClasses = optionChainClosure.Chain.GetTradingClasses();

						if (tradingClasses != null && tradingClasses.Count > 0)
						{
							// Existing surfaces are cleared, and each trading class gets its own
							// copies of the template pair. A blank class maps to the empty key.
							// Because the update delegate returns the existing value, a repeated
							// key keeps its first copy.
							theoreticalSurfaces.Surfaces.Clear();
							foreach (var tradingClass in tradingClasses)
							{
								var surfaceKey = galdaLio.Resources.Strategy.IsEmptyString(tradingClass, 862, 808) ? string.Empty : tradingClass;
								var standardDeviations = new Tuple<TheoreticalSurface, TheoreticalSurface>(new TheoreticalSurface(stddev_values.Item1), new TheoreticalSurface(stddev_values.Item2));
								theoreticalSurfaces.Surfaces.AddOrUpdate(surfaceKey, standardDeviations, (k, v) => v);
							}

							// Surfaces are merged only after every trading class has been added.
							DerivedPointSnapshot.BuildMergedSurfaces(theoreticalSurfaces, '\u032D', '\u0337');

							// Set the theoretical surfaces names to the new trading class
							string surfaces_name = string.Empty;
							// The name comes from Item1, or from Item2 if Item1's name is empty.
							// If both are empty, the surfaces keep their current name.
							if (!galdaLio.Resources.Strategy.IsEmptyString(WhatIfPlanSnapshots.GetSurfaceName(stddev_values.Item1, '\u0352', 778), 346, 300)) surfaces_name = WhatIfPlanSnapshots.GetSurfaceName(stddev_values.Item1, '\u0116', 334);
							else if (!galdaLio.Resources.Strategy.IsEmptyString(WhatIfPlanSnapshots.GetSurfaceName(stddev_values.Item2, '\u028E', 726), 750, 664)) surfaces_name = WhatIfPlanSnapshots.GetSurfaceName(stddev_values.Item2, '\u029D', 709);

							if (!galdaLio.Resources.Strategy.IsEmptyString(surfaces_name, 457, 447)) theoreticalSurfaces.SetSurfacesName(surfaces_name);
						}
					}
				}

				if (optionChainClosure.Chain != null)
				{
					optionChainClosure.IsRefreshed = false;
					// NotifyStrategy runs after NotifyOptionLists finishes, whether or not it
					// faulted.
					Task.Run(new Action(optionChainClosure.NotifyOptionLists)).ContinueWith(new Action<Task>(optionChainClosure.NotifyStrategy));
				}

				// Put-call parity items are cleared, and completion is raised, even when the chain
				// was null.
				if (PutCallParityCalculator != null) PutCallParityCalculator.ClearPutCallParityItems();

				RaiseOptionChainDownloadComplete();
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Update the status information on the download process.
		/// </summary>
		private void UpdateChainDownloadStatus(int totalTradingClasses, int currentTradingClasses, string tradingClass, string securityID, Guid? asynchronousDataRequestItemID)
		{
			try
			{
				// Reading the property once means the null check and the call use the same
				// instance.
				ChainDownloadStatus tmpChainDownloadStatus = this.OptionsChainDownloadStatus;
				if (tmpChainDownloadStatus != null)
				{
					tmpChainDownloadStatus.SetProgress(totalTradingClasses, currentTradingClasses, tradingClass, securityID);
				}
			}
			catch (Exception ex)
			{
				// Failures while reporting progress are logged and do not reach the caller.
				OptionFutureBinomialCall.ResolveLogger('\u0260', 561).Error(ex);
			}
		}
    }
}
