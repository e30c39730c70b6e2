/*
 * Fetches implied-volatility history bars synchronously by handing a request to another thread and
 * polling until an answer appears. The method checks minute and hour intervals against their
 * allowed sets and checks the connection. It then stores the selection under a new request ID in
 * m_threadHistoryRequests and sets m_threadHistoryEvent. It checks every 10 ms for a result in
 * m_threadHistoryResults, or for an entry in historyRequests whose Completed flag is set. Errors
 * come back through the out parameter and are logged in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataFeed;
using IBApi;
using Logger = zalneBex.Logger;
using Bar = DataFeed.Bar;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        #region IDataFeed EXPORTED FUNCTIONS

        /// <summary>
        /// Returns null with Error set when validation, the connection check, the exit flag or a
        /// missing result fails. If an exception is thrown, it returns an empty list.
        /// </summary>
        private List<Bar> INT_GetHistoryImpliedVolatility(ChartSelection Selection, out string Error,
                                                          Guid HistoryContextID)
        {
            HistoryResponse curResult     = null;
            HistoryResponse retResult     = null;
            string          logMessage    = null;
            int             reqID         = -1;
            List<Bar>       retList;

            Error = string.Empty;

            try
            {
                if (Selection != null)
                {
                    // Only minutely and hourly selections are checked against interval sets; other
                    // periodicities and a null Selection go on unchecked.
                    if (Selection.Periodicity == Periodicity.Minutely && !HistoryValidMinutes.Contains(Selection.Interval))
                    {
                        Error = Resources.ResourceBatch.IB_ErrorIntervalsNotValid;
                        return null;
                    }

                    else if (Selection.Periodicity == Periodicity.Hourly && !HistoryValidHours.Contains(Selection.Interval))
                    {
                        Error = Resources.ResourceBatch.IB_ErrorIntervalsNotValid;
                        return null;
                    }
                }

                if (!m_connected.Value)
                {
                    Error = Resources.ResourceBatch.IB_ConnectBeforeGettingHistory;
                    return null;
                }

                //Handle IB Futures HistoricalData Bug fixed with FTM
                AdjustFTMIBFutures(Selection?.SymbolSelection);

                // The same reqID keys the queued request, the result dictionary and
                // historyRequests, so the loop below can find this call's answer.
                reqID = (int)m_threadRequestID.Increment();
                m_threadHistoryRequests.TryAdd(reqID, new Tuple<ChartSelection, Guid, bool>(Selection, HistoryContextID, true));
                m_threadHistoryEvent.Set();

                // There is no timeout: the loop ends only on exit, a posted result, or a completed
                // historyRequests entry.
                while (true)
                {
                    if (EXIT_THREADS.Value)
                    {
                        Error = Resources.ResourceBatch.IB_DataFeed_Exit;
                        return null;
                    }

                    Thread.Sleep(10);

                    if (m_threadHistoryResults.ContainsKey(reqID))
                    {
                        // If the entry is gone by the time TryRemove runs, retResult stays null
                        // and the call fails with the no-result error.
                        if (!m_threadHistoryResults.TryRemove(reqID, out retResult))
                        {
                            retResult = null;
                        }

                        if (retResult != null)
                        {
                            Error   = retResult.Error;
                            retList = retResult.Data;
                            break;
                        }

                        Error = Resources.ResourceBatch.IB_ErrorHistoryNoResult;
                        return null;
                    }

                    if (!historyRequests.TryGetValue(reqID, out curResult))
                    {
                        curResult = null;
                        continue;
                    }

                    if (curResult != null)
                    {
                        //Wait completed or error exists
                        if (curResult.Completed.Value)
                        {
                            Error   = curResult.Error;
                            retList = curResult.Data;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is not copied into Error, so the caller gets an empty list
                // and whatever Error held before the throw.
                Logger.DFIB.Error(ex);
                retList = new List<Bar>();
            }
            finally
            {
                // reqID is still -1 in this message when the call failed before a request ID was
                // taken.
                if (!string.IsNullOrEmpty(Error))
                {
                    logMessage = string.Format(@"INT_GetHistoryImpliedVolatility({0}) Error: {1}", reqID.ToString(), Error);

                    Logger.DFIB.Error(logMessage);
                }
            }

            return retList;
        }

        #endregion IDataFeed EXPORTED FUNCTIONS
    }
}
