/*
 * Loads a strategy file into a context, attaches it to this portfolio and swaps out any context
 * previously loaded for the same file name. It also finds which portfolio instance holds a given
 * strategy file. TryOpenStrategy loads, configures, starts and calculates the new context. It only
 * stores the context once every data feed its securities use is connected, and only then disposes
 * the old one. The strategyContexts dictionary, keyed by file name, is the state shared by both
 * methods.
 */
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Strings = galdaLio.Resources.PortfolioData;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        #region private methods

        /// <summary>
        /// Returns false for an empty name, a name not in StrategyNames, a load failure, a
        /// disconnected data feed or any exception. It returns true only after the context is
        /// stored and isLoaded is set.
        /// </summary>
        private bool TryOpenStrategy(string fileName)
        {
            StrategyContext existing;
            StrategyContext context;
            bool bOk;
            if (string.IsNullOrEmpty(fileName))
                return false;
            if (!StrategyNames.Contains(fileName))
                return false;
            Application.UseWaitCursor = true;
            try
            {
                // The previous context is kept so the new one can copy its underlying data, and so
                // it can be disposed after the replacement is stored.
                if (!strategyContexts.TryGetValue(fileName, out existing))
                    existing = null;
                context = StrategyContext.LoadFromFile(fileName);
                if (context == null)
                {
                    Logger.Iceberg.Error(string.Format(Strings.StrategyFailedToLoad, fileName));
                    // Logged in addition to the message above, and only when the returned object
                    // is an Exception.
                    var lastException = FXOptionEuropeanPutBarrierDoubleOut.GetLastException('\u0317', 802) as Exception;
                    if (lastException != null)
                        Logger.Iceberg.Error(lastException);
                    MessageBoxEx.Show(string.Format(Strings.StrategyFailedToLoad, fileName));
                    return false;
                }
                if (context.Settings != null)
                {
                    // Overwritten before the calculation below, so results use the portfolio's
                    // confidence level and holding period rather than the file's own.
                    context.Settings.ConfidenceLevel = CurrencyState.ConfidenceLevel;
                    context.Settings.HoldingPeriod = CurrencyState.HoldingPeriod;
                }
                // A suspended context skips real-time start and data download but is still
                // calculated.
                if (!context.Suspended)
                {
                    context.StartRealTime();
                    if (existing != null)
                    {
                        context.CopyUnderlyingData(existing, true);
                    }
                    else
                    {
                        context.StartDownloadUnderlyingData();
                    }
                }
                // set handlers
                context.OnDividendPayment += HandleDividendPayment;
                context.Calculate(context.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
                if (context.Securities != null)
                {
                    // Counts securities per feed name, though only the keys are used. For example,
                    // three securities on feed A and one on B give {A:3, B:1}, and the check
                    // receives [A, B].
                    var dataFeeds = new ConcurrentDictionary<string, int>();
                    foreach (var item in context.Securities)
                        if (item is Security)
                            if ((item as Security).DataFeed != null)
                                dataFeeds.AddOrUpdate((item as Security).DataFeed.DataFeedName, 1, (key, oldValue) => oldValue + 1);
                    if (!DataManager.CheckAllDataFeedsConnected(dataFeeds.Keys.ToArray()))//not ready yet (disconnected)
                    {
                        // The context is disposed here only when the close call reports false.
                        if (!StrategiesManagement.CloseStrategyFile(context))
                        {
                            context.Dispose();
                            context = null;
                        }
                        Application.UseWaitCursor = false;
                        var mbox = MessageBoxEx.Show(string.Format(Strings.StrategyMissingDataFeedsOnMainWindowFromPortfolio, string.Join(",", dataFeeds.Keys), FXOptionEuropeanPutBarrierDoubleOut.GetUserEmail('\u03CE', 932)),
                            Strings.MissingDataFeedsOnStrategyLoadTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                strategyContexts.AddOrUpdate(fileName, context, (a, b) => b = context);
                // The reference check keeps the context that was just stored from being unhooked
                // and disposed when the same instance comes back.
                if (existing != null && !ReferenceEquals(existing, context))
                {
                    existing.OnDividendPayment -= HandleDividendPayment;
                    existing.StopRealTime();
                    existing.Dispose();
                }
                isLoaded = true;
                bOk = true;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                bOk = false;
            }
            finally
            {
                // Runs on every exit path, including the early returns after the wait cursor was
                // set, so the cursor is always restored.
                Application.UseWaitCursor = false;
                Application.DoEvents();

            }
            return bOk;
        }

        public static PortfolioData GetPortfolioFromStrategyFileName(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    return null;

                // Iterates over a copy, so changes to instances during the loop do not disturb the
                // enumeration. The first portfolio holding the file name wins, and null means no
                // match or a logged error.
                var keys = new List<PortfolioData>(instances);
                foreach (var key in keys)
                    if (key != null)
                        if (key.strategyContexts != null)
                            if (key.strategyContexts.ContainsKey(fileName))
                                return key;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            return null;
        }


        #endregion private methods
    }
}
