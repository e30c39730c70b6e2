/*
 * Loads a portfolio from a file or a byte list and rebuilds it for use, and keeps hedge weights
 * summing to 100. A file is read as a snapshot first; if that yields nothing, a second loader runs
 * and its result goes through RestorePortfolio. RestorePortfolio checks strategy paths, attaches
 * stored extension payloads, collects the needed data feeds and rejects the portfolio unless every
 * feed is connected. The WinForms wait cursor is switched on while loading and turned off in
 * finally blocks, so it is cleared on every exit.
 */
using zalneBex;

using galdaLio.Options.FX;
using galdaLio.Strategies;

using DataFeed;

using Loader;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Clears the weights and splits 100 evenly over the hedge strategy names; for example, 4
        /// names get 25 each.
        /// </summary>
        public void AutoSetHedgeWeights()
        {
            HedgeWeights.Clear();

            // With no names, the weights stay empty and no division by zero happens.
            if (HedgeStrategyNames.Count > 0)
            {
                double weight = 100.0f / HedgeStrategyNames.Count;
                foreach (var item in HedgeStrategyNames)
                {
                    HedgeWeights.Add(item, weight);
                }
            }
        }

        /// <summary>
        /// Rescales the weights so they sum to 100 and keep their ratios; for example, 1 and 3 give
        /// a total of 4 and a factor of 25, so they become 25 and 75.
        /// </summary>
        public void NormalizeHedgeWeight()
        {
            if (HedgeWeights.Count < 1)
                return;
            
            var total = HedgeWeights.Select(n => (double)n.Value).Sum();
            var invertTotal = 100 / total;
            // A new dictionary is filled and then swapped in, because changing HedgeWeights while
            // enumerating it would throw.
            Dictionary<string, double> oldH = new Dictionary<string, double>();
            
            foreach (var item in HedgeWeights)
            {
                
                oldH.Add(item.Key, item.Value * invertTotal);
            }
            
            HedgeWeights = oldH;
        }

        /// <summary>
        /// Returns null when the file is missing, cannot be parsed or fails to restore. Exceptions
        /// are logged and not rethrown.
        /// </summary>
        public static PortfolioData LoadFromFile(string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            System.Windows.Forms.Application.UseWaitCursor = true;

            try
            {
                var snapshot = PortfolioSnapshot.LoadFromFile(fileName);

                if (snapshot != null)
                {
                    // The file's last write time is passed on to CreateFromHost with the snapshot.
                    var portfolioFileDateTime = File.GetLastWriteTime(fileName);
                    var o = CreateFromHost(snapshot, true, portfolioFileDateTime);

                    if (o == null)
                    {
                        return null;
                    }

                    o.PortfolioFileName = fileName;
                    return o;
                }

                // The fallback path runs only when no snapshot could be read. Of the two load
                // paths, only this one goes through RestorePortfolio.
                var portfolio = LoadFromFile2(fileName, true, out _);

                if (portfolio == null)
                {
                    Logger.Iceberg.Error(FXOptionPutWindowBarrierUpIn.LookupString(7, 15, 1070610352));

                    return null;
                }

                portfolio.PortfolioFileName = fileName;
                return RestorePortfolio(portfolio);
            }
            catch (Exception ex)
            {
                
                Logger.Iceberg.Error(ex);

                return null;

            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// A null or empty list returns null without logging. A list that fails to parse logs the
        /// stored load exception or a generic message.
        /// </summary>
        public static PortfolioData LoadFromStream(List<byte> stream, bool showErrorMessage, DateTime portfolioFileDateTime)
        {
            object tmp;

            if (stream == null)
                return null;
            if (stream.Count < 1)
            {
                return null;
            }

            tmp = PortfolioSnapshot.FromBytes(stream);

            if (tmp == null)
            {
                var lastException = PayoffData.GetLastLoadException(216, 133);

                if (lastException is Exception)
                {
                    Logger.Iceberg.Error(lastException);
                }
                else
                {
                    var x = "Portfolio data corrupt (1)";
                    Logger.Iceberg.Error(x);
                }

                return null;
            }

            // The as-cast passes a PortfolioSnapshot through and gives null for any other type.
            return CreateFromHost(tmp as PortfolioSnapshot, showErrorMessage, portfolioFileDateTime);
        }

        /// <summary>
        /// Finishes a loaded portfolio and returns it, or null if it is null, fails path
        /// validation, needs a disconnected data feed, or throws.
        /// </summary>
        private static PortfolioData RestorePortfolio(PortfolioData a)
        {
            object tmp;

            try
            {
                // For a null input, the wait cursor is cleared before the error dialog opens. The
                // dialog shows the last load exception's message, or an unknown-error text if
                // there is none.
                if (a == null)
                {
                    var lastException = PayoffData.GetLastLoadException(227, 190);
                    var message = string.Format(galdaLio.Resources.PortfolioData.LoadErrorFormat(),
                        lastException != null
                            ? FXOptionEuropeanCallBarrierDoubleOut.GetExceptionMessage(lastException, -1, 532, 570)
                            : galdaLio.Resources.PortfolioData.UnknownError());

                    System.Windows.Forms.Application.UseWaitCursor = false;

                    FXOptionBinaryCallWindow.ShowErrorForm<System.Windows.Forms.IWin32Window, string, string>(
                        galdaLio.Resources.PortfolioData.LoadErrorTitle(), message, true, null, 433, '\u01BD');

                    return null;

                }

                if (!ValidateStrategyPaths(a))
                    return null;

                if (a.Strategies == null)
                    a.Strategies = new ConcurrentDictionary<string, StrategyContext>();

                // Any strategies carried in the loaded object are dropped, so the dictionary
                // starts empty before ProcessStrategyNames runs.
                a.Strategies.Clear();

                if (a.state.Payloads == null)
                    a.state.Payloads = new Dictionary<string, List<byte>>();

                // Extensions are re-initialized when they are missing or when their count differs
                // from the number of stored payloads.
                if (a.state.Portfolios == null || a.state.Portfolios.Count != a.state.Payloads.Count)
                    a.InitializeExtensions();

                foreach (PortfolioExtension pe in a.state.Portfolios)
                {
                    if (pe is null)
                        continue;

                    // Payloads are keyed by the extension's full type name. An extension with no
                    // payload, or a null one, keeps its state but still gets its Portfolio
                    // back-reference.
                    if (a.state.Payloads.TryGetValue(pe.GetType().FullName, out List<byte> data))
                    {
                        if (data != null)
                            pe.SetExtensionData(data);

                    }

                    pe.Portfolio = a;
                }

                // ProcessStrategyNames fills this bag with the data feed names the strategies
                // need.
                var allDataFeedsToLoad = new ConcurrentBag<string>();

                ProcessStrategyNames(a, allDataFeedsToLoad);

                // If any feed is disconnected, the load is undone: strategy files are closed,
                // strategies cleared and file watchers disposed. A message then lists the feeds in
                // alphabetical order.
                if (!DataManager.CheckAllDataFeedsConnected(
                    allDataFeedsToLoad.ToArray()))
                {
                    foreach (KeyValuePair<string, StrategyContext> k in a.Strategies)
                    {
                        StrategiesManagement.CloseStrategyFile(k.Key);
                    }

                    if (a.Strategies != null)
                        a.Strategies.Clear();

                    foreach (KeyValuePair<string, System.IO.FileSystemWatcher> k in a.state.FileWatchers)
                    {
                        k.Value.Dispose();
                    }

                    a.state.FileWatchers.Clear();

                    System.Windows.Forms.Application.UseWaitCursor = false;

                    var dataFeedsDisconnected = string.Format(
                        galdaLio.Resources.PortfolioData.DataFeedsUnavailableFormat(),
                        string.Join(", ", allDataFeedsToLoad.OrderBy(n => n)),
                        FXOptionPutBarrier.ResolveFeedName('\u0276', 639));

                    beeUI.beeDialogs.ShowTaskMessage(
                        galdaLio.Resources.PortfolioData.DataFeedsUnavailableTitle(),
                        dataFeedsDisconnected, true, null);

                    return null;
                }

                // LastSaved is reset to DateTime.MinValue, which drops any save time carried in
                // the loaded state.
                a.state.LastSaved = DateTime.MinValue;

                System.Windows.Forms.Application.UseWaitCursor = false;
                tmp = a;
            }
            catch (Exception ex)
            {
                // Any exception during restore is logged and turned into a null result.
                Logger.Iceberg.Error(ex);
                tmp = null;

            }
            finally
            {
                System.Windows.Forms.Application.UseWaitCursor = false;
            }

            return tmp as PortfolioData;
        }
    }
}
