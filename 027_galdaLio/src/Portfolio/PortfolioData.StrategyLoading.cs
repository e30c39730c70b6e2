/*
 * Loads a strategy file into this portfolio's Strategies dictionary, replacing any context already
 * held for that path, and finds which portfolio holds a given strategy file. Loading builds a
 * fresh context, applies the portfolio's risk settings, starts real-time data unless the strategy
 * is suspended, calculates it, then checks that every data feed its securities use is connected
 * before registering it. After a successful swap the previous context is unsubscribed, stopped and
 * disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio.Misc;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using DataFeed;
using Loader;

namespace galdaLio.Portfolio
{
	public partial class PortfolioData : IDisposable
	{
		/// <summary>
		/// Returns false when the file is missing, not listed in StrategyNames, fails to load or
		/// uses a disconnected feed; exceptions are logged and also give false.
		/// </summary>
		private bool LoadStrategy(string orderBook)
		{
			var messageDisplay = new MessageDisplay();
			messageDisplay.strategyName = orderBook;

			if (File.Exists(orderBook) == false)
			{
				return false;
			}

			if (StrategyNames.Contains(orderBook) == false)
			{
				return false;
			}

			Application.UseWaitCursor = true;
			try
			{
				// The previous context is kept so its underlying data can be copied and it can be
				// disposed after the swap.
				StrategyContext existingStrategyContext;
				if (Strategies.TryGetValue(orderBook, out existingStrategyContext) == false)
				{
					existingStrategyContext = null;
				}

				StrategyContext strategyContext = StrategyContext.LoadFromFile(orderBook);
				if (strategyContext == null)
				{
					Logger.Iceberg.ErrorFormat(OptionVolatilitySnapshot.GetCachedString(7, 11, 16, 1108836719), orderBook);
					return false;
				}

				var exception = PayoffData.GetLastLoadException(456, 405);
				if (exception != null)
				{
					Logger.Iceberg.Error(exception);
				}

				Task.Run(() => messageDisplay.ShowMessage());

				if (strategyContext.Settings != null)
				{
					strategyContext.Settings.ConfidenceLevel = confidenceLevel;
					strategyContext.Settings.HoldingPeriod = Revision;
				}

				// Suspended strategies skip real-time start and downloads but are still calculated
				// and registered.
				if (strategyContext.Suspended == false)
				{
					strategyContext.StartRealTime();

					if (existingStrategyContext != null)
					{
						strategyContext.CopyUnderlyingData(existingStrategyContext, true);
					}
					else
					{
						strategyContext.StartDownloadUnderlyingData();
					}
				}

				strategyContext.OnDividendPayment += HandleDividendPayment;
				strategyContext.Calculate(strategyContext.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);

				if (strategyContext.Securities != null)
				{
					// Counts securities per feed name, though only the keys are used: three
					// securities on feed A and one on B give {A:3, B:1}, checked as [A, B].
					ConcurrentDictionary<string, int> dataFeedsDictionaries = new ConcurrentDictionary<string, int>();
					foreach (var security in strategyContext.Securities)
					{
						if (security?.DataFeed == null)
							continue;

						dataFeedsDictionaries.AddOrUpdate(security.DataFeed.DataFeedName, 1, (_, oldValue) => oldValue + 1);
					}

					if (DataManager.CheckAllDataFeedsConnected(dataFeedsDictionaries.Keys.ToArray()) == false)
					{
						// When CloseStrategyFile reports false, the new context is disposed here
						// instead.
						if (StrategiesManagement.CloseStrategyFile(strategyContext) == false)
						{
							strategyContext.Dispose();
							strategyContext = null;
						}

						// The wait cursor is cleared before the modal dialog opens.
						Application.UseWaitCursor = false;

						string dataFeedList = dataFeedsDictionaries.Keys.ToList().StringListJoin(Resources.Strategy.GetString(8, typeof(MultiTimeframeHistory<>), 1625825995));
						string messageBoxText = string.Format(Resources.PortfolioData.DataFeedsMessage(), dataFeedList, FXOptionPutBarrier.ResolveFeedName('p', 121));

						FXOptionFendetixBlackScholesPut.CreateMessageDialog<IWin32Window, string, string>(Resources.PortfolioData.DataFeedsCaption(), messageBoxText, true, null, 563, 575);
						return false;
					}
				}

				Strategies.AddOrUpdate(orderBook, strategyContext, (oldOrderBook, oldStrategyContext) => strategyContext);

				// The reference check prevents disposing the context that was just registered.
				if (existingStrategyContext != null && ReferenceEquals(existingStrategyContext, strategyContext) == false)
				{
					existingStrategyContext.OnDividendPayment -= HandleDividendPayment;
					existingStrategyContext.StopRealTime();
					existingStrategyContext.Dispose();
				}

				Initialized = true;

				return true;
			}
			catch (Exception anyException)
			{
				Logger.Iceberg.Error(anyException);
				return false;
			}
			finally
			{
				// Runs on every exit path, so the cursor is always restored and pending UI
				// messages are processed.
				Application.UseWaitCursor = false;
				Application.DoEvents();
			}
		}

		public static PortfolioData GetPortfolioFromStrategyFileName(string fileName)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(fileName))
					return null;

				// Scans a copy of instances, so changes to the list during the loop don't break
				// enumeration; the first portfolio holding the exact key wins.
				foreach (var portfolioData in new List<PortfolioData>(instances))
				{
					// Comparing with true treats a null portfolio or null Strategies as no match.
					if (portfolioData?.Strategies?.ContainsKey(fileName) != true)
					{
						continue;
					}

					return portfolioData;
				}

				return null;
			}
			catch (Exception exception)
			{
				Logger.Iceberg.Error(exception);
				return null;
			}
		}
	}
}
