/*
 * Keeps a process-wide registry of open strategy files, keyed by file name, where each entry holds
 * a loaded StrategyContext and a use count. Opening a file either creates the entry and then
 * loads, checks and starts the strategy, or only increments the count of the existing entry.
 * Closing decrements the count, and at zero it removes the entry and queues stop and dispose
 * through calneVo.DelayedActions. Rename and SetStrategyName move entries between keys, and a
 * strategy displaced from the target key is disposed. Reverse lookup from a context to its file
 * name scans the registry.
 */
using zalneBex;
using galdaLio.Resources;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace galdaLio
{
    /// <summary>
    /// Manage all loaded strategies
    /// </summary>
    public static class StrategiesManagement
    {
		/// <summary>
		/// The loaded strategies
		/// </summary>
		private static ConcurrentDictionary<string, StrategyEntry> loadedStrategies = new ConcurrentDictionary<string, StrategyEntry>();

        /// <summary>
        /// A loaded strategy and its reference count
        /// </summary>
        private class StrategyEntry {
            /// <summary>
            /// Stays null until the first opener finishes loading, so a concurrent opener of the
            /// same name can receive null from OpenStrategyFile.
            /// </summary>
            public StrategyContext Context = null;
            /// <summary>
            /// The first opener starts at 1, each later OpenStrategyFile of the same name adds 1,
            /// and each CloseStrategyFile subtracts 1.
            /// </summary>
            public int UseCount = 1;
        }

        /// <summary>
        /// The event handler to be invoked when a newly opened strategy contains the same name of an in-memory already existing strategy
        /// </summary>
        public static event EventHandler<EventOnStrategyOverwriteArgs> OnStrategyOverwrite;

        /// <summary>
        /// Class EventOnStrategyOverwriteArgs.
        /// </summary>
        public class EventOnStrategyOverwriteArgs : EventArgs
        {
			/// <summary>
			/// The strategy
			/// </summary>
			private readonly StrategyContext strategy;

			/// <summary>
			/// The new filename
			/// </summary>
			private string fileName;

            /// <summary>
            /// Gets the strategy.
            /// </summary>
            /// <value>The strategy.</value>
            public StrategyContext Strategy
            {
                get { return strategy; }
            }

            /// <summary>
            /// Gets the file name.
            /// </summary>
            /// <value>The file name.</value>
            public string FileName
            {
                get { return fileName; }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="EventOnStrategyOverwriteArgs"/> class.
            /// </summary>
            /// <param name="strategy">The strategy.</param>
            /// <param name="fileName">The file name.</param>
            public EventOnStrategyOverwriteArgs(StrategyContext strategy, string fileName)
            {
                this.fileName = string.Empty;

                // The args carry the context being renamed and the name it is moving to, which is
                // the name that is already taken.
                this.strategy = strategy;
                this.fileName = fileName;
            }
        }

        /// <summary>
        /// Gets the number of loaded strategies
        /// </summary>
        /// <value>The number of loaded strategies</value>
        public static int NumStrategies
        {
            // Counts registry keys, including entries whose Context is still null while they load.
            get { return loadedStrategies.Count; }
        }

        /// <summary>
        /// Opens a strategy file
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="offline">if set to <c>true</c> the data feed connections are not checked.</param>
        /// <returns>StrategyContext.</returns>
        public static StrategyContext OpenStrategyFile(string fileName, bool offline = false)
		{
			if (loadedStrategies == null)
			{
				Logger.Iceberg.Debug("Strategies are not available. Cannot open '" + fileName + "'");
				return null;
			}

			if (string.IsNullOrEmpty(fileName))
				return null;

            if (!File.Exists(fileName))
                return null;

            // AddOrUpdate stores tmp only if the name is absent; otherwise the update lambda
            // increments the existing entry and returns that entry instead.
            StrategyEntry tmp = new StrategyEntry() { Context = null, UseCount = 1 };
            StrategyEntry loadedStrategy = loadedStrategies.AddOrUpdate(fileName, tmp, (fn, ss) => { ss.UseCount++; return ss; });
            if (loadedStrategy == null)
            {
                Logger.Iceberg.Debug("Strategy file '" + fileName + "' could not be registered.");
                return null;
            }

            // The reference comparison tells whether this call inserted tmp; only that caller
            // loads the file, and later callers skip straight to the return and share the existing
            // Context.
            if (loadedStrategy == tmp)
			{
                // The error dialog is queued with a delay of 250 through DelayedActions rather
                // than shown inline.
                System.Action action = () =>
                {
                    beeUI.beeDialogs.ShowTaskMessage(Strategy.ErrorFileOpen, string.Format(Strategy.ErrorStrategyOpen, fileName), true);
                };

				try
				{
                    // load strategy from file
					loadedStrategy.Context = StrategyContext.LoadFromFile(fileName);
                    // On load failure the entry is removed, so a later open retries from scratch
                    // instead of finding a registered entry with a null context.
                    if (loadedStrategy.Context == null)
                    {
                        Logger.Iceberg.ErrorFormat(Strategy.ErrorStrategyOpen, fileName);

                        calneVo.DelayedActions.AddAction(250, action);

                        loadedStrategies.TryRemove(fileName, out var tmp2);
                        return null;
                    }

                    if (!offline)
                    {
                        // check that all the needed data feeds are connected
                        List<Security> securities = loadedStrategy.Context.GetOrderedSecuritiesList() as List<Security>;
                        // The "as" cast yields null when the returned collection is not a
                        // List<Security>, and that case is handled like a failed load.
                        if (securities == null)
                        {
                            calneVo.DelayedActions.AddAction(250, action);

                            loadedStrategy.Context.Dispose();
                            loadedStrategy.Context = null;
                            loadedStrategies.TryRemove(fileName, out var tmp3);
                            return null;
                        }

                        // Distinct feed names are collected from each security's symbol, from the
                        // historical symbol of any Underlying, and from the monetary exchange
                        // symbol; for example, two securities on feed A plus an underlying with
                        // history on B give {A, B}.
                        HashSet<string> dataFeeds = new HashSet<string>();
                        foreach (Security security in securities)
                        {
                            if (security == null || security.Symbol == null || string.IsNullOrEmpty(security.Symbol.DataFeed))
                                continue;

                            dataFeeds.Add(security.Symbol.DataFeed);

                            Underlying underlying = security as Underlying;
                            if (underlying != null && underlying.HistoricalDataSymbol != null && !string.IsNullOrEmpty(underlying.HistoricalDataSymbol.DataFeed))
                                dataFeeds.Add(underlying.HistoricalDataSymbol.DataFeed);
                        }

                        if (loadedStrategy.Context.MonetaryExchangeInfo != null && loadedStrategy.Context.MonetaryExchangeInfo.Symbol != null && !string.IsNullOrEmpty(loadedStrategy.Context.MonetaryExchangeInfo.Symbol.DataFeed))
                            dataFeeds.Add(loadedStrategy.Context.MonetaryExchangeInfo.Symbol.DataFeed);

                        // If any collected feed is not connected, the context is disposed and
                        // unregistered, and the dialog lists the feed names sorted and joined with
                        // ", ".
                        if (!DataFeed.DataManager.CheckAllDataFeedsConnected(dataFeeds))
                        {
                            calneVo.DelayedActions.AddAction(250, () =>
                            {
                                string dataFeedNames = string.Join(", ", dataFeeds.OrderBy(name => name));
                                beeUI.beeDialogs.ShowTaskError(Strategy.ErrorDataFeedsTitle, string.Format(Strategy.ErrorDataFeedsNotConnected, dataFeedNames, Environment.NewLine), true);
                            });

                            loadedStrategy.Context.Dispose();
                            loadedStrategy.Context = null;
                            loadedStrategies.TryRemove(fileName, out var tmp4);
                            return null;
                        }
                    }

                    // A suspended strategy is still registered and returned, but real-time updates
                    // and the underlying data download are not started.
                    if (!loadedStrategy.Context.Suspended)
                    {
                        // start real-time
                        loadedStrategy.Context.StartRealTime();

                        // request data
                        loadedStrategy.Context.StartDownloadUnderlyingData();
                    }
				}
				catch(Exception ex)
				{
					// Clearing Context before removal makes the final return yield null for this
					// caller.
					Logger.Iceberg.ErrorFormat(Strategy.ErrorStrategyOpen, fileName);
					Logger.Iceberg.Error(ex);

                    loadedStrategy.Context = null;
                    loadedStrategies.TryRemove(fileName, out var tmp2);
				}
            }

			// A repeat opener gets the shared context, and the first opener gets either the loaded
			// context or null after a failure.
			return loadedStrategy.Context;
		}

        /// <summary>
        /// Releases one reference and returns false for an empty or unregistered name; the entry is
        /// removed immediately while disposal is deferred, so reopening the same file loads a fresh
        /// context.
        /// </summary>
        public static bool CloseStrategyFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;

            // find the strategy
            StrategyEntry strategyActual;
            if (!loadedStrategies.TryGetValue(fileName, out strategyActual))
                strategyActual = null;

            if (strategyActual == null)
            {
                Logger.Iceberg.Warn("Strategy file not loaded: " + fileName);
                return false;
            }

			// For example, a file opened three times has count 3: two closes leave 1 and return
			// true, and the third reaches 0 and tears the strategy down.
			strategyActual.UseCount--;
			if (strategyActual.UseCount > 0)
			{
				Logger.Iceberg.Debug("Closed strategy file '" + fileName + "'. References:" + strategyActual.UseCount.ToString());

				return true;
			}

            // check if already opened
            if (strategyActual.Context == null)
                return false;

            // Reaching here means the count hit zero and a context exists; with a null context the
            // method has already returned false and left the entry registered.
            StrategyContext pStrategy = strategyActual.Context;
            // pStrategy is captured before Context is cleared, so the deferred action still holds
            // the instance; exceptions from stop or dispose are logged, not rethrown, and the
            // closing log line runs either way.
            calneVo.DelayedActions.AddAction(10, () =>
            {
                try
                {
                    pStrategy.StopRealTime();
                    pStrategy.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }

                Logger.Iceberg.Debug("Strategy file closed: " + fileName);
            });

            strategyActual.Context = null;
            loadedStrategies.TryRemove(fileName, out var tmp);

            return true;
        }

        /// <summary>
        /// The file name comes from the reverse lookup, so a context that is not registered yields
        /// an empty name and the call returns false.
        /// </summary>
        public static bool CloseStrategyFile(StrategyContext strategy)
        {
            return CloseStrategyFile(GetStrategyFileName(strategy));
        }

        /// <summary>
        /// Returns 0 for null, returns 1 when the context is not found in the registry, and
        /// otherwise returns the stored use count.
        /// </summary>
        public static int GetStrategyReferenceCount(StrategyContext strategy)
        {
			if (strategy == null)
				return 0;

			string fileName = GetStrategyFileName(strategy);
			if (string.IsNullOrEmpty(fileName))
				return 1;

			// find the strategy
			StrategyEntry strategyActual;
            if (!loadedStrategies.TryGetValue(fileName, out strategyActual))
                strategyActual = null;

            if (strategyActual == null)
                return 1;

            return strategyActual.UseCount;
        }

        /// <summary>
        /// Renames the strategy file.
        /// </summary>
        /// <param name="oldFileName">Old name of the file.</param>
        /// <param name="newFileName">New name of the file.</param>
        public static void RenameStrategyFile(string oldFileName, string newFileName)
        {
            // Moves an entry from the old key to the new key; nothing changes if the old key is
            // not registered.
            if (string.IsNullOrEmpty(oldFileName) || string.IsNullOrEmpty(newFileName))
                return;

            Logger.Iceberg.Debug(string.Format("Renaming strategy file '{0}' to '{1}'", oldFileName, newFileName));

            StrategyEntry sStrategyData;
            if (!loadedStrategies.TryRemove(oldFileName, out sStrategyData))
                sStrategyData = null;

            if (sStrategyData == null)
                return;

            // If newFileName already holds an entry, that entry's context is stopped and disposed
            // later, and the moved entry replaces it, dropping the displaced count rather than
            // adding it as SetStrategyName does.
            loadedStrategies.AddOrUpdate(newFileName, sStrategyData, (fileName, loadedStrategy) =>
            {
                // close the strategy previously registered with the new name
                if (loadedStrategy.Context != null)
                {
                    StrategyContext pStrategy = loadedStrategy.Context;
                    calneVo.DelayedActions.AddAction(10, () => { pStrategy.StopRealTime(); pStrategy.Dispose(); });
                    loadedStrategy.Context = null;
                }

                return sStrategyData;
            });
        }

        /// <summary>
        /// Gets the name of the strategy file.
        /// </summary>
        /// <param name="strategy">The strategy.</param>
        /// <returns>System.String.</returns>
        public static string GetStrategyFileName(StrategyContext strategy)
		{
			if (strategy == null)
				return string.Empty;

			// Entries are matched by comparing hash codes over a snapshot copy of the registry,
			// and the first match in the copy's enumeration order is returned.
			int num = strategy.GetHashCode();

			// search in opened file names
			foreach (KeyValuePair<string, StrategyEntry> openedStrategy in new System.Collections.Generic.Dictionary<string, StrategyEntry>(loadedStrategies))
			{
				if (openedStrategy.Value == null)
					continue;

				if (openedStrategy.Value.Context == null)
					continue;

				if (openedStrategy.Value.Context.GetHashCode() != num)
					continue;

				return openedStrategy.Key;
			}

			return string.Empty;
		}

		/// <summary>
		/// Sets the name of the strategy.
		/// </summary>
		/// <param name="strategy">The strategy.</param>
		/// <param name="fileName">Name of the file.</param>
		public static bool SetStrategyName(StrategyContext strategy, string fileName)
		{
			StrategyEntry loadedStrategy = null;
			StrategyEntry loadedStrategy_exists = null;
			string previousKey = null;

			// A context that is not registered under any name counts as one reference.
			int refCount = 1;
			if (strategy == null)
				return false;

			if (string.IsNullOrEmpty(fileName))
				return false;

			// search in opened file names
			foreach (var pair in loadedStrategies)
			{
				// Matching here is by reference, unlike the hash-code comparison in
				// GetStrategyFileName.
				if (pair.Value.Context != strategy)
					continue;

				// If the strategy is already registered under the requested name, nothing is
				// changed and true is returned.
				if (string.Equals(pair.Key, fileName))
				{
					zalneBex.Logger.Iceberg.Debug("File name '" + fileName + "' remained the same. Strategy will not be renamed.");
					return true;
				}

				// remove the original entry in the dictionary and replace its key
				if (!loadedStrategies.TryRemove(pair.Key, out loadedStrategy_exists))
					loadedStrategy_exists = null;

				if (loadedStrategy_exists != null)
					refCount = loadedStrategy_exists.UseCount;

				previousKey = pair.Key;

				break;
			}

            // keep sum of the reference counts on all opened strategies
			if (!loadedStrategies.TryRemove(fileName, out loadedStrategy))
				loadedStrategy = null;

			// The target name holds another entry, so the counts are summed; for example, 2
			// references under the old name plus 1 under the target give 3.
			if (loadedStrategy != null)
			{
				zalneBex.Logger.Iceberg.Debug(string.Format("Strategy file '{0}' is already loaded and will be overwritten.", fileName));

				refCount += loadedStrategy.UseCount;

				// Without an OnStrategyOverwrite subscriber the rename is refused: both removed
				// entries are put back under their original keys and false is returned.
				if (OnStrategyOverwrite == null)
				{
					loadedStrategies.TryAdd(fileName, loadedStrategy);
					if (loadedStrategy_exists != null)
						loadedStrategies.TryAdd(previousKey, loadedStrategy_exists);
					return false;
				}

				// raise event that a file will be overwritten
				EventOnStrategyOverwriteArgs eventArgs = new EventOnStrategyOverwriteArgs(strategy, fileName);
				// The event is raised with a null sender; the args offer no way to cancel, so the
				// overwrite proceeds after the handlers run.
				OnStrategyOverwrite(null, eventArgs);

				// close the overwritten strategy, if it is a different one
				if (loadedStrategy.Context != null && loadedStrategy.Context != strategy)
				{
					// A different context under the target name is stopped and disposed after a
					// delay, while the same instance is left untouched.
					StrategyContext pStrategyPrev = loadedStrategy.Context;
					calneVo.DelayedActions.AddAction(10, () => { pStrategyPrev.StopRealTime(); pStrategyPrev.Dispose(); });
					loadedStrategy.Context = null;
				}
			}

			// A context not found under any key gets a new entry with the computed count;
			// otherwise the moved entry is kept and only its count is updated.
			if (loadedStrategy_exists == null)
				loadedStrategy_exists = new StrategyEntry() { Context = strategy, UseCount = refCount };
			else
				loadedStrategy_exists.UseCount = refCount;

			// The update lambda returns the same entry, so anything added under fileName in the
			// meantime is replaced.
			loadedStrategies.AddOrUpdate(fileName, loadedStrategy_exists, ((str, loadedStrategyData) => loadedStrategy_exists));

			zalneBex.Logger.Iceberg.Debug(
                string.Format("Strategy renamed to '{0}'. References: {1}", (object)fileName, (object)refCount.ToString())
            );

			return true;
		}

		/// <summary>
		/// Request a garbage collection as a strategy was closed.
		/// </summary>
        public static event EventHandler OnRequestGarbageCollection;

        /// <summary>
        /// Raises the <see cref="E:OnRequestGarbageCollection" /> event.
        /// </summary>
        internal static void RaiseRequestGarbageCollection()
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot leave a null delegate to invoke.
            EventHandler onRequestGarbageCollection = OnRequestGarbageCollection;
            if (onRequestGarbageCollection == null)
                return;

            // Subscribers receive a null sender and empty args, so they cannot tell which strategy
            // was closed.
            onRequestGarbageCollection((object)null, EventArgs.Empty);
        }
    }
}
