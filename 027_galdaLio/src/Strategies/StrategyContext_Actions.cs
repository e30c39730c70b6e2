/*
 * Checks and saves a strategy context. Saving runs a background job and can hold a static lock
 * shared with loading. Loading tries the compressed format before the plain one. TryRestore loads
 * the saved file as a separate copy, recalculates it and compares its trades, realized equity and
 * securities with this live context, then disposes the copy. TryCreateSnapshot records a snapshot
 * of this context, then picks one of two save jobs by the compressed flag, either under the lock
 * or through SelectExecution. Lock waits last at most one second and save waits at most ten.
 */
namespace galdaLio.Strategies
{
	#region Using Directives
	using System;
	using System.IO;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Collections.Generic;

	using zalneBex;

	using Trades;
	using Underlyings;
	#endregion

	public partial class StrategyContext
	{
		#region SAVE / LOAD
		/// <summary>
		/// Returns true only when the file exists and loads, and the copy matches this context on
		/// trade count, realized equity and the quantity and average load price of each
		/// non-disposed security. Any mismatch or exception is logged and returns false.
		/// </summary>
		private bool TryRestore(string strategyName)
		{
			if (!File.Exists(strategyName))
			{
				Logger.Iceberg.Error("Strategy file not found.");
				return false;
			}

			Exception e;
			// The load does not log its own errors, and e is not inspected here.
			StrategyContext loadedStrategy = LoadStrategy(strategyName, false, out e, true);

			if (loadedStrategy == null || loadedStrategy.IsDisposed)
			{
				Logger.Iceberg.Error("Error loading strategy.");
				return false;
			}

			try
			{
				// The copy is suspended and its downloads and real-time feed are stopped before it
				// is recalculated at its preferred analysis date and at the current time.
				loadedStrategy.Suspended = true;

				if (loadedStrategy.UnderlyingList != null)
					foreach (Underlying und in loadedStrategy.UnderlyingList)
						und.AbortDownloadThread();

				loadedStrategy.StopRealTime();

				loadedStrategy.Calculate(loadedStrategy.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
				loadedStrategy.CalculateAtNow(null);

				List<Trade> savedTrades = loadedStrategy.GetAllTrades();
				List<Trade> trades = GetAllTrades();

				int saved_trades_count = savedTrades == null ? 0 : savedTrades.Count;
				int trades_count = trades == null ? 0 : trades.Count;

				if (saved_trades_count != trades_count)
				{
					Logger.Iceberg.ErrorFormat("Wrong trades count: {0} / {1}.", trades_count, saved_trades_count);
					return false;
				}

				// Any difference larger than Double.Epsilon, the smallest positive double, counts
				// as a mismatch, so in practice the two values must be exactly equal.
				if (Math.Abs(RealizedEquity_AssetCurrency - loadedStrategy.RealizedEquity_AssetCurrency) > Double.Epsilon)
				{
					Logger.Iceberg.ErrorFormat("Wrong realized equity. Expected: {0}. Actual: {1}.", FormattedPropertiesMap[StrategyContext.Properties.RealizedEquity_AssetCurrency].Invoke(), loadedStrategy.FormattedPropertiesMap[StrategyContext.Properties.RealizedEquity_AssetCurrency].Invoke());
					return false;
				}

				// Only this context's securities are walked, so securities found only in the
				// loaded copy are not checked. The whole check is skipped if either list is null.
				if (Securities != null && loadedStrategy.Securities != null)
				{
					foreach (Security security in Securities)
					{
						if (security == null || security.IsDisposed)
							continue;

						Security loadedSecurity = loadedStrategy.FindSecurity(security.ID);
						if (loadedSecurity == null || loadedSecurity.IsDisposed)
						{
							Logger.Iceberg.ErrorFormat("Wrong security {0} {1}.", security.Name, security.ID.ToString());
							return false;
						}

						if (security.Quantity != loadedSecurity.Quantity)
						{
							Logger.Iceberg.ErrorFormat("Wrong security quantity {0} {1}/{2}.", security.Name, security.Quantity.ToString(), loadedSecurity.Quantity.ToString());
							return false;
						}

						if (Math.Abs(security.AverageLoadPrice - loadedSecurity.AverageLoadPrice) > Double.Epsilon)
						{
							Logger.Iceberg.ErrorFormat("Wrong security average load price {0} {1}/{2}.", security.Name, security.FormattedPropertiesMap[Security.Properties.AveragePrice].Invoke(), loadedSecurity.FormattedPropertiesMap[Security.Properties.AveragePrice].Invoke());
							return false;
						}
					}
				}
			}
			catch (Exception Ex)
			{
				Logger.Iceberg.Error(Ex);
				return false;
			}
			finally
			{
				// Runs on every exit path, including the early returns, so the loaded copy is
				// always disposed.
				if (loadedStrategy.Settings != null)
					loadedStrategy.Settings.STRATEGY_SEARCH = true;

				loadedStrategy.Dispose();
			}

			return true;
		}
		#endregion

		#region CLONE
		private bool TryCreateSnapshot(string strategyName, bool saveToFile, bool compressed, bool synchronized)
		{
			bool result;

			try
			{
				CurrentSnapshot = new StrategyContextSnapshot(this);

				// If the lock cannot be taken within one second, the save still runs, without the
				// lock.
				if (synchronized && Monitor.TryEnter(syncLock, 1000))
				{
					try
					{
						// Monitor is reentrant, so the second TryEnter inside RunSynchronized
						// succeeds on this thread, and its Exit leaves this outer hold in place.
						result = RunSynchronized(strategyName, saveToFile, compressed);
					}
					finally
					{
						Monitor.Exit(syncLock);
					}
				}
				else
					result = SelectExecution(strategyName, saveToFile, compressed);
			}
			catch (Exception Ex)
			{
				Logger.Iceberg.Error(Ex);
				result = false;
			}

			return result;
		}

		private bool RunSynchronized(string strategyName, bool saveToFile, bool compressed)
		{
			if (!Monitor.TryEnter(syncLock, 1000))
				return false;

			try
			{
				if (compressed)
					return RunTaskBound(strategyName, saveToFile);

				return RunTaskBoundAlt(strategyName, saveToFile);
			}
			catch (Exception Ex)
			{
				Logger.Iceberg.Error(Ex);
				return false;
			}
			finally
			{
				Monitor.Exit(syncLock);
			}
		}

		private bool SelectExecution(string strategyName, bool saveToFile, bool compressed)
		{
			if (compressed)
				return RunTaskBound(strategyName, saveToFile);

			return RunTaskBoundAlt(strategyName, saveToFile);
		}

		private bool RunTaskBound(string strategyName, bool saveToFile)
		{
			CompressedSaveJob job = new CompressedSaveJob { FilePath = strategyName, Owner = this, IncludeFlag = saveToFile };
			// If the task does not finish within ten seconds, false is returned, but the task is
			// not cancelled and may still complete.
			Task<bool> resultTask = Task.Run(() => job.SaveCompressed());

			if (!resultTask.Wait(10000))
				return false;

			return resultTask.Result;
		}

		private bool RunTaskBoundAlt(string strategyName, bool saveToFile)
		{
			LoadClosureAlt job = new LoadClosureAlt { FilePath = strategyName, Owner = this, IncludeFlag = saveToFile };
			Task<bool> resultTask = Task.Run(() => job.SavePlain());

			if (!resultTask.Wait(10000))
				return false;

			return resultTask.Result;
		}

		/// <summary>
		/// Tries the compressed format first and falls back to the plain one when the result is not
		/// a StrategyContext, so outEx then holds the plain attempt's exception. When the lock is
		/// not taken, the same load runs unlocked and without the file-existence check.
		/// </summary>
		private static StrategyContext LoadStrategy(string strategyName, bool logErrors, out Exception outEx, bool synchronized = true)
		{
			StrategyContext result;
			outEx = null;

			if (synchronized && Monitor.TryEnter(syncLock, 1000))
			{
				try
				{
					if (!File.Exists(strategyName))
						return null;

					object obj = LoadCompressed(strategyName, logErrors, out outEx);

					if (obj is StrategyContext)
						result = (StrategyContext)obj;
					else
						result = LoadUncompressed(strategyName, logErrors, out outEx);
				}
				catch (Exception Ex)
				{
					outEx = Ex;
					if (logErrors)
						Logger.Iceberg.Error(Ex);
					result = null;
				}
				finally
				{
					Monitor.Exit(syncLock);
				}

				return result;
			}

			try
			{
				object obj = LoadCompressed(strategyName, logErrors, out outEx);

				if (obj is StrategyContext)
					result = (StrategyContext)obj;
				else
					result = LoadUncompressed(strategyName, logErrors, out outEx);
			}
			catch (Exception Ex)
			{
				outEx = Ex;
				if (logErrors)
					Logger.Iceberg.Error(Ex);
				result = null;
			}

			return result;
		}
		#endregion
	}
}
