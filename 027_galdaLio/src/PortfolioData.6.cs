/*
 * Tears down a portfolio and keeps its list of extensions. Dispose(bool) first unhooks the
 * strategy-overwrite handler. When called with disposing true, it removes the portfolio from
 * instances, waits for running tasks, and disposes timers, file watchers, extensions and strategy
 * contexts. On both paths it then clears the data collections, sets the disposed flag and requests
 * garbage collection. RegisterExtensionTypes walks the registered extension types and constructs
 * each type not already present, passing this portfolio to it. AddExtension and RemoveExtension
 * edit the same list and do nothing once Dispose has set it to null.
 */
using zalneBex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// CurrencyState.disposed makes this idempotent, so a second call returns at once. The
        /// disposing branch disposes other objects, while the later steps only clear and drop
        /// references.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (CurrencyState.disposed)
                return;
            // Unsubscribed before the disposing check, so the handler is detached on both paths
            // and the event source stops referencing this instance.
            StrategiesManagement.OnStrategyOverwrite -= OnStrategyOverwrite;
            if (disposing)
            {
                instances.Remove(this);
                int waitStart = Environment.TickCount;
                // CompareExchange with 0 and 0 serves as an atomic read of the counter. The loop
                // polls every 10 ms and gives up after 30000 ms of TickCount time, logging a
                // warning and continuing with disposal while tasks may still be running.
                while (Interlocked.CompareExchange(ref CurrencyState.runningTasks, 0, 0) > 0)
                {
                    if (Environment.TickCount - waitStart > 30000)
                    {
                        zalneBex.Logger.Iceberg.Warn("Timed out waiting for running tasks to finish.");
                        break;
                    }
                    Thread.Sleep(10);
                }
                // Timers are disposed only after the wait, and each field is set to null so this
                // block is skipped if it is reached again.
                if (CurrencyState.timer != null)
                {
                    CurrencyState.timer.Dispose();
                    CurrencyState.timer = null;
                }
                if (CurrencyState.timerWatchDog != null)
                    CurrencyState.timerWatchDog.Dispose();
                CurrencyState.timerWatchDog = null;
                if (CurrencyState.iDFileWatcher != null)
                {
                    // Each watcher is disposed before the dictionary is cleared and dropped, and
                    // null entries are skipped.
                    foreach (KeyValuePair<string, FileSystemWatcher> a in CurrencyState.iDFileWatcher)
                    {
                        if (a.Value != null)
                            a.Value.Dispose();
                    }
                    CurrencyState.iDFileWatcher.Clear();
                    CurrencyState.iDFileWatcher = null;
                }
                if (extensions != null)
                {
                    foreach (PortfolioExtension iMyExt in extensions)
                    {
                        if (iMyExt != null)
                            iMyExt.Dispose();
                    }
                    extensions.Clear();
                    extensions = null;
                }

                if (strategyContexts != null)
                {
                    // For each context the strategy file is closed by its key first. Real-time
                    // processing is then stopped before the context is disposed, and a null
                    // context still gets its file closed.
                    foreach (KeyValuePair<string, StrategyContext> a in strategyContexts)
                    {
                        StrategiesManagement.CloseStrategyFile(a.Key);
                        if (a.Value != null)
                        {
                            a.Value.StopRealTime();
                            a.Value.Dispose();
                        }
                    }
                    strategyContexts.Clear();
                    strategyContexts = null;
                }

                if (stringAccessors != null)
                {
                    stringAccessors.Clear();
                    stringAccessors = null;
                }
                if (objectAccessors != null)
                {
                    objectAccessors.Clear();
                    objectAccessors = null;
                }
            }

            // From here on the clearing runs whether disposing is true or false.
            if (StrategyNames != null)
            {
                StrategyNames.Clear();
                StrategyNames = null;
            }
            if (HedgeStrategyNames != null)
            {
                HedgeStrategyNames.Clear();
                HedgeStrategyNames = null;
            }
            if (HedgeWeights != null)
            {
                HedgeWeights.Clear();
                HedgeWeights = null;
            }

            if (UnderlyingWeights != null)
            {
                UnderlyingWeights.Dispose();
                UnderlyingWeights = null;
            }
            if (this.PortfolioLayout != null)
            {
                this.PortfolioLayout = null;
            }
            ChartsViewSettings = null;
            if (HistoryData != null)
            {
                HistoryData.Clear();
                HistoryData = null;
            }
            if (contextRefCounts != null)
            {
                contextRefCounts.Clear();
                contextRefCounts = null;
            }
            if (blobsByName != null)
            {
                blobsByName.Clear();
                blobsByName = null;
            }
            if (ExpiryDates != null)
            {
                ExpiryDates.Clear();
                ExpiryDates = null;
            }
            // chainDownload is cleared but kept, unlike the collections above, which are set to
            // null.
            if (CurrencyState.chainDownload != null)
            {
                CurrencyState.chainDownload.Clear();
            }
            CurrencyState.parameterBuilder.Value = null;
            // The flag is set only after every step above has run, so an exception partway through
            // leaves it false.
            CurrencyState.disposed = true;
            StrategiesManagement.RaiseRequestGarbageCollection();
        }

        public void Dispose()
        {
            // Passes true so that the branch disposing owned objects runs.
            Dispose(true);
        }

        /// <summary>
        /// Creates all extensions. Links them to this specific portfolio.
        /// </summary>
        void RegisterExtensionTypes()
        {
            // The list is created lazily, so extensions already added are kept and checked for
            // duplicates below.
            if (extensions == null)
                extensions = new List<PortfolioExtension>();
            // The same argument array is used for every type, so each type needs a public
            // constructor that accepts this portfolio.
            object[] constructorArgs = new object[] { this };
            foreach (Type type in PortfolioExtension.RegisteredExtensions)
            {
                if (type == null)
                    continue;
                bool blAlreadyExists = false;
                foreach (object obj in extensions)
                {
                    PortfolioExtension p = obj as PortfolioExtension;
                    if (p == null)
                        continue;
                    // This checks for an exact type match, so an instance of a subclass does not
                    // stop the registered base type from being created.
                    if (p.GetType() == type)
                    {
                        blAlreadyExists = true;
                        break;
                    }
                }
                if (blAlreadyExists == true) continue;
                try
                {
                    // A missing constructor, or an exception thrown by one, lands in the catch and
                    // is logged, and the loop moves on to the next type.
                    Object createdObject = Activator.CreateInstance(type, constructorArgs);
                    PortfolioExtension ext = createdObject as PortfolioExtension;
                    if (ext == null)
                    {
                        Logger.Iceberg.Error("Enable to create instance of type " + type.FullName);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
            }
        }

        public void AddExtension(PortfolioExtension ext)
        {
            // Additions are ignored while the list is null, for example after Dispose.
            if (extensions == null)
                return;

            if (ext == null)
                return;
            // Contains uses Equals, so an instance equal to one already in the list is not added
            // again.
            if (extensions.Contains(ext))
                return;
            else
            {
                extensions.Add(ext);
            }
        }

        public void RemoveExtension(PortfolioExtension ext)
        {
            if (extensions == null)
                return;

            if (ext == null)
                return;

            // Removing an extension that is not in the list returns false, and that result is
            // ignored.
            extensions.Remove(ext);
        }
    }
}
