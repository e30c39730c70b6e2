/*
 * Collects distinct data feed names across the portfolio's strategies, gathers extension blobs
 * keyed by extension type, and reacts to strategy file events. File watcher rename and change
 * notifications are queued as pending actions, and the process timer is rearmed.
 * ProcessPendingEvents later stops the timer, drains the queue and sends each action to the rename
 * or change handler. A rename moves the path's entries in StrategyNames, HedgeStrategyNames,
 * strategyContexts and the watcher map from the old path to the new one. A strategy overwrite
 * event reloads the strategy by removing and re-adding it.
 */
using App.Trading;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace galdaLio
{
	public partial class PortfolioData
	{
		/// <summary>
		/// Gets all datafeeds used in all securities of this portfolio.
		/// </summary>
		public List<string> GetDataFeeds()
		{
			// Names are kept in first-seen order; for example, securities with feeds A, B, A give
			// [A, B].
			var allDataFeeds = new List<string>();

			if (strategyContexts != null)
			{
				// Enumerates a copy of strategyContexts so entries added or removed during the
				// walk do not disturb this loop.
				foreach (var strategyNullable in new Dictionary<string, StrategyContext>(strategyContexts))
				{
					StrategyContext strategy = strategyNullable.Value;
					if (strategy == null)
						continue;
					if (strategyNullable.Value.Securities == null)
						continue;

					foreach (Security security in strategyNullable.Value.Securities)
					{
						// Skips null, disposed or feedless securities; empty feed names are
						// dropped below.
						if (security == null || security.IsDisposed || (security as Security).DataFeed == null)
							continue;

						var dataFeedName = security.DataFeed.DataFeedName;
						if (string.IsNullOrEmpty(dataFeedName) || allDataFeeds.Contains(dataFeedName))
							continue;

						allDataFeeds.Add(dataFeedName);
					}
				}
			}

			return allDataFeeds;
		}

		// PORTFOLIO EXTENSION START
		/// <summary>
		/// Save attached portfolio extension data if any.
		/// </summary>
		private void LoadExtensionData()
		{
			if (blobsByName == null)
				blobsByName = new Dictionary<string, List<byte>>();

			// Cleared on each call so the map holds only the current extensions' data.
			blobsByName.Clear();

			if (this.extensions == null)
				return;

			foreach (var extension in extensions)
			{
				if (!(extension is PortfolioExtension))
					continue;

				string key = extension.GetType().FullName;
				List<byte> value = (extension as PortfolioExtension).GetExtensionData();
				// Dictionary.Add throws if two extensions share a type full name.
				blobsByName.Add(key, value);
			}
		}
		// PORTFOLIO EXTENSION END

		#region PORTFOLIO WATCHERS

		public static string GetSuggestedFileName(string portfolioName)
		{
			return Path.Combine(Path.Combine(AverageLoadTradeList.GetDocumentsFolder(), "Data", "Portfolio"), portfolioName + ".bee");
		}

		private void OnStrategyOverwrite(object sender, StrategiesManagement.EventOnStrategyOverwriteArgs e)
		{
			if (e == null || e.Strategy == null)
				return;

			if (CurrencyState.IsDisposing.Value)
				return;

			OptionBinomialAmericanCall.GetIcebergLogger().Info(string.Format("Strategy overwrite received: {0}", e.FileName));

			// Only strategies already in this portfolio are reloaded.
			if (!strategyContexts.ContainsKey(e.FileName))
				return;

			StrategyContext strategy;
			if (!strategyContexts.TryGetValue(e.FileName, out strategy))
				strategy = null;

			// The same instance means nothing was replaced, so no reload is needed.
			if (strategy == e.Strategy)
				return;

			OptionBinomialAmericanCall.GetIcebergLogger().Info(string.Format("Portfolio {0}: reloading overwritten strategy {1}", Name, e.FileName));

			// Removes before adding so AddStrategy registers the strategy under the same key
			// again.
			RemoveStrategy(e.FileName);
			AddStrategy(e.FileName, false);
		}

		private void OnFileRenamed(object sender, RenamedEventArgs e)
		{
			if (CurrencyState.IsDisposing.Value)
				return;

			var pendingAction = default(PendingAction);
			pendingAction.SetOwner(PortfolioEventKind.Renamed);
			pendingAction.SetValue(sender);
			pendingAction.SetArgs(e);
			// The handler only enqueues the event; the work runs later in ProcessPendingEvents
			// when the timer fires.
			pendingActions.Enqueue(pendingAction);

			// Rearms the timer, using CurrentVersion as both due time and period.
			if (CurrencyState.ProcessTimer != null)
				CurrencyState.ProcessTimer.Change(CurrentVersion, CurrentVersion);
		}

		private void OnFileChanged(object sender, FileSystemEventArgs e)
		{
			if (CurrencyState.IsDisposing.Value)
				return;

			var pendingAction = default(PendingAction);
			pendingAction.SetOwner(PortfolioEventKind.Changed);
			pendingAction.SetValue(sender);
			pendingAction.SetArgs(e);
			pendingActions.Enqueue(pendingAction);

			if (CurrencyState.ProcessTimer != null)
				CurrencyState.ProcessTimer.Change(CurrentVersion, CurrentVersion);
		}

		private void ProcessPendingEvents(object state)
		{
			try
			{
				if (CurrencyState.IsDisposed)
					return;

				if (CurrencyState.ProcessTimer != null)
					CurrencyState.ProcessTimer.Change(Timeout.Infinite, Timeout.Infinite);

				// busyFlag stays false while actions are handled and is restored in finally even
				// if a handler throws.
				busyFlag.Value = false;

				PendingAction pendingAction;
				while (pendingActions.TryDequeue(out pendingAction))
				{
					switch (pendingAction.GetOwner())
					{
						case PortfolioEventKind.Renamed:
							// Casts the args back to the type the enqueuing handler stored.
							HandleRenamedFile(pendingAction.GetValue(), pendingAction.GetArgs() as RenamedEventArgs);
							break;
						case PortfolioEventKind.Changed:
							OnStrategyFileChanged(pendingAction.GetValue(), pendingAction.GetArgs() as FileSystemEventArgs);
							break;
					}
				}
			}
			finally
			{
				busyFlag.Value = true;
			}
		}

		private void HandleRenamedFile(object sender, RenamedEventArgs e)
		{
			if (e == null)
				return;

			if (CurrencyState.IsDisposed)
				return;

			OptionBinomialAmericanCall.GetIcebergLogger().Info(string.Format("Strategy file renamed from {0} to {1}", e.OldFullPath, e.FullPath));

			if (!StrategyNames.Contains(e.OldFullPath))
			{
				OptionBinomialAmericanCall.GetIcebergLogger().Info(string.Format("Strategy file {0} is not part of portfolio {1}", e.OldFullPath, Name));
				return;
			}

			// The new path is added before the old one is removed, and only if absent, so no
			// duplicate entry appears.
			if (!StrategyNames.Contains(e.FullPath))
				StrategyNames.Add(e.FullPath);
			StrategyNames.Remove(e.OldFullPath);

			// Hedge membership carries over only if the old path was a hedge strategy.
			if (HedgeStrategyNames.Contains(e.OldFullPath) && !HedgeStrategyNames.Contains(e.FullPath))
				HedgeStrategyNames.Add(e.FullPath);
			HedgeStrategyNames.Remove(e.OldFullPath);

			StrategyContext strategy;
			if (!strategyContexts.TryGetValue(e.OldFullPath, out strategy))
				strategy = null;

			// Stores the context under the new key before the old key is removed; TryRemove reuses
			// the local variable.
			if (strategy != null)
				strategyContexts.AddOrUpdate(e.FullPath, strategy, (_, __) => strategy);

			strategyContexts.TryRemove(e.OldFullPath, out strategy);

			StrategiesManagement.RenameStrategyFile(e.OldFullPath, e.FullPath);

			FileSystemWatcher watcher = sender as FileSystemWatcher;
			if (watcher != null)
			{
				// Points the watcher at the renamed file's directory and name so later events
				// concern the new path.
				watcher.Path = Path.GetDirectoryName(e.FullPath);
				watcher.Filter = Path.GetFileName(e.FullPath);

				CurrencyState.Watchers.AddOrUpdate(e.FullPath, watcher, (_, __) => watcher);
				CurrencyState.Watchers.TryRemove(e.OldFullPath, out watcher);
			}

			isLoaded = true;
		}

		#endregion
	}
}
