/*
 * Starts a history download for a watchlist row and handles its result. Start stops any earlier
 * history context and creates a new context ID. It wires the data and quote callbacks, asks the
 * history manager to start, then requests the open position. AfterHistoryDownload moves onto the
 * main form's UI thread and drops results whose ID is not the current one. It then stores the bars
 * and, on success, recalculates indicators, alerts and range bars. On failure it records the error
 * and, for some feeds, adjusts the exchange fields and schedules a forced restart.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using lorreRia.Resources;
using zalneBex;
using jallaLix;
using System.Reflection;
using System.Resources;
using jallaLix.Resources;
using DataFeed;
using calneVo;

namespace lorreRia
{
    public partial class RowTag
    {
        /// <summary>
        /// The alwaysRun flag lets the retries scheduled by AfterHistoryDownload restart even while
        /// the downloading flag is set.
        /// </summary>
        public void Start(bool alwaysRun = false)
        {
            // Unless forced, a second start is ignored while a download is running.
            if (!alwaysRun && m_downloadingHistoricalData.Value)
                return;

            // The status is reset and the old error cleared so the row does not keep showing a
            // previous failure.
            m_rowStatus.Value = WatchlistRowStatus.DOWNLOADING;
            m_historicalDataError.Value = string.Empty;

            // The old context is stopped before its ID is replaced, so only the new context
            // remains running.
            if (m_historyContextID != Guid.Empty)
                DataFeed.HistoryContextManager.Stop(m_historyContextID);

            // AfterHistoryDownload compares each result against this fresh ID and ignores results
            // from older contexts.
            m_historyContextID = Guid.NewGuid();

            // NaN marks the daily volume as unknown until new data arrives.
            m_dailyVolume.Value = Double.NaN;

            DataFeed.HistoryContextEvents historyEvents = new DataFeed.HistoryContextEvents();
            historyEvents.OnDataAvailable += AfterHistoryDownload;
            historyEvents.OnNewQuote += OnNewQuoteHandler;

            DataFeed.HistoryContextManager.Start(m_historyContextID, ChartSelection, historyEvents);

            StartGetOpenPosition(true);
        }

        /// <summary>
        /// Occurs after the instrument history data is downloaded
        /// </summary>
        /// <param name="id">History context id the data belongs to</param>
        /// <param name="bars">Downloaded data, null if the download failed</param>
        public void AfterHistoryDownload(Guid id, BarSerie bars)
        {
            // A context queued for stopping is stopped on every callback, before the UI checks,
            // even when the result is later discarded.
            if (m_historyContextIDToStop != Guid.Empty)
            {
                DataFeed.HistoryContextManager.Stop(m_historyContextIDToStop);
                m_historyContextIDToStop = Guid.Empty;
            }

            Control control = beeUI.Globals.MainFormInstance;
            // Returning here happens before the try block, so the finally block does not run and
            // the downloading flag is left as it was.
            if (control == null || !control.IsHandleCreated)
                return;

            if (control != null && control.InvokeRequired)
            {
                // Invoke blocks until the call made on the UI thread finishes. That call finds
                // m_historyContextIDToStop already cleared.
                control.Invoke(new MethodInvoker(() => AfterHistoryDownload(id, bars)));
                return;
            }

            // if current history context id is not the one that is received
            if (m_historyContextID != id)
                return;

            // run lines only if history is downloaded
            try
            {
                // The bars are replaced even when null, so a failed download also clears the
                // previous series.
                m_Bars = bars;

                if (m_Bars == null)
                {
                    m_rowStatus.Value = WatchlistRowStatus.ERROR;
                    string error = DataFeed.HistoryContextManager.GetError(m_historyContextID);

                    m_historicalDataError.Value = error;
                    Logger.Main.DebugFormat("61301bcc hist request failed, code=[{0}]", error);

                    IDataFeed dataFeed = AvailableDataFeeds.GetByChartSelection(ChartSelection);
                    // Without a matching feed, the recorded error stands and no retry is
                    // attempted.
                    if (dataFeed == null)
                        return;

                    // For this feed and error combination, the exchange fields are rewritten and a
                    // retry is scheduled.
                    if (dataFeed.DataFeedName == "" && error.Contains(""))
                    {
                        Logger.Main.Error("");

                        string oldExchange = ChartSelection.SymbolSelection.Exchange;
                        string oldPrimaryExchange = ChartSelection.SymbolSelection.PrimaryExchange;

                        if (ChartSelection.SymbolSelection.Exchange.Contains("") || ChartSelection.SymbolSelection.PrimaryExchange.Contains(""))
                        {
                            // Example: an exchange of "ABC.XY" gives dotIndex 3 and becomes "ABC".
                            // When there is no dot, or the dot is the first character, the value
                            // is left unchanged.
                            int dotIndex = ChartSelection.SymbolSelection.Exchange.IndexOf('.');
                            if (dotIndex > 0)
                                ChartSelection.SymbolSelection.Exchange = ChartSelection.SymbolSelection.Exchange.Substring(0, dotIndex);

                            dotIndex = ChartSelection.SymbolSelection.PrimaryExchange.IndexOf('.');
                            if (dotIndex > 0)
                                ChartSelection.SymbolSelection.PrimaryExchange = ChartSelection.SymbolSelection.PrimaryExchange.Substring(0, dotIndex);

                            // The retry is deferred and forced, so it runs whatever the state of
                            // the downloading flag.
                            DelayedActions.AddAction(10, () => Start(true));
                        }
                        else if (!string.IsNullOrEmpty(ChartSelection.SymbolSelection.PrimaryExchange))
                        {
                            if (ChartSelection.SymbolSelection.Exchange == ChartSelection.SymbolSelection.PrimaryExchange
                                && ChartSelection.SymbolSelection.Exchange == "")
                            {
                                ChartSelection.SymbolSelection.Exchange = "";
                                DelayedActions.AddAction(10, () => Start(true));
                            }
                            else if (ChartSelection.SymbolSelection.Exchange == "")
                            {
                                // The primary exchange moves into the empty exchange field and is
                                // cleared before the retry.
                                ChartSelection.SymbolSelection.Exchange = ChartSelection.SymbolSelection.PrimaryExchange;
                                ChartSelection.SymbolSelection.PrimaryExchange = string.Empty;
                                DelayedActions.AddAction(10, () => Start(true));
                            }
                        }

                        // Both the old and the new exchange values are logged so the rewrite can
                        // be traced.
                        Logger.Main.ErrorFormat("", oldExchange, oldPrimaryExchange,
                            ChartSelection.SymbolSelection.Exchange, ChartSelection.SymbolSelection.PrimaryExchange);
                    }
                    // This return still runs the finally block, so handlers are notified and the
                    // flag is cleared on failure too.
                    return;
                }
                else m_rowStatus.Value = WatchlistRowStatus.OK;

                BarsCount = m_Bars.Count;

                // Each indicator and each alert is recalculated against the new bars.
                foreach (var indicator in m_Indicators)
                    Calculate(indicator.Value);

                foreach (var alert in m_Alerts)
                    Calculate(alert.Value);

                CalculateRangeBars();
            }
            finally
            {
                // Copying the handler first means an unsubscribe between the null check and the
                // call cannot cause a null invocation.
                AfterHistoryDownloadHandler handler = this.m_afterHistoryDownload;
                if (handler != null)
                    handler(this, EventArgs.Empty);

                // The flag is cleared only after the handlers have run.
                m_downloadingHistoricalData.Value = false;
            }
        }
    }
}
