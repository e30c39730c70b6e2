/*
 * Runs IB history requests on background threads. A synchronous caller checks the request, files
 * it under a new id in m_threadHistoryRequests, then polls until a result appears, either in
 * m_threadHistoryResults (posted by the THREAD_GetHistory worker) or as a completed entry in
 * historyRequests. A second worker drains a queue of async requests and reports each one through
 * its callback. Both workers loop until EXIT_THREADS is set. The counting helpers treat the keys
 * of historyRequestsInfo as DateTime ticks, prune entries more than 10 seconds old, and report how
 * many recent requests are left.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataFeed;
using zalneBex;
using calneVo;
using OrderEntry;


namespace IB
{

    public partial class IBDataFeed : DataFeed.IDataFeed, IBApi.EWrapper
    {

        /// <summary>
        /// Worker loop that handles one queued history request per 100 ms pass, for as long as
        /// EXIT_THREADS stays false; once it is set, the loop ends and the bar store syncs its
        /// symbols once.
        /// </summary>
        private void THREAD_GetHistory()
        {
            while (!EXIT_THREADS.Value)
            {
                int threadrequestid = -1;
                try
                {
                    Thread.Sleep(100);
                    if (m_threadHistoryRequests.Count < 1) continue;

                    // Ids come from an incrementing counter, so the smallest key is the oldest
                    // request; with ids 7 and 9 pending, 7 is served first.
                    threadrequestid = m_threadHistoryRequests.Keys.Min();
                    Tuple<DataFeed.ChartSelection, Guid, bool> request;
                    m_threadHistoryRequests.TryRemove(threadrequestid, out request);

                    HistoryResponse response = INT_GetHistory(request.Item1, request.Item2, request.Item3);
                    // The result is stored under the same id the waiting INT_GetHistoryStandard
                    // call is polling for.
                    m_threadHistoryResults.TryAdd(threadrequestid, response);
                    m_threadHistoryCompleteEvent.Set();
                }
                catch (Exception ex)
                {
                    Logger.DFIB.Error(ex);
                    // An id of -1 means the failure came before a request was taken, so no caller
                    // is waiting on it; otherwise a null result is posted so the waiting caller
                    // stops polling and reports an error instead of waiting until shutdown.
                    if (threadrequestid != -1)
                    {
                        m_threadHistoryResults.TryAdd(threadrequestid, null);
                        m_threadHistoryCompleteEvent.Set();
                    }
                }
            }

            using (SqliteBarStore store = new SqliteBarStore(ChartOrderForm.DecodeResourceString(null, 32552777, 0, 2L)))
            {
                store.SyncSymbols();
            }
        }

        /// <summary>
        /// Worker for async requests: each pass dequeues at most one request and skips null
        /// entries; the callback runs in the finally block, so it fires with the history or an
        /// error message whether the fetch succeeds, fails or throws.
        /// </summary>
        private void THREAD_AsyncGetHistory()
        {

            while (!EXIT_THREADS.Value)    
            {
                try
                {
                    Thread.Sleep(100);

                    AsyncHistoryRequest request;
                    if (!m_asyncHistoryRequests.TryDequeue(out request))
                    {
                        continue;
                    }
                    if (request == null)
                    {
                        continue;
                    }

                   string Error = string.Empty;
                   List<Bar> History = null;

                    try
                    {
                        // The ImpliedVolatility flag picks which fetch routine serves the request;
                        // both report failure through Error.
                        if (!request.ImpliedVolatility)
                        {
                            History = INT_GetHistoryStandard(request.Selection, out Error, request.HistoryContextID);
                        }
                        else
                        {
                            History = INT_GetHistoryImpliedVolatility(request.Selection, out Error, request.HistoryContextID);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.DFIB.Error(ex);
                        History = null;
                        Error = ex.Message;
                    }
                    finally
                    {
                        // Copying the delegate into a local before the null check means the value
                        // tested is the same one invoked.
                        DataFeed.OnGetHistoryAsyncCompletedDelegate onCompleted = request.onCompleted;
                        if (null != onCompleted)
                        {
                            onCompleted(this, request.id, History, Error);
                        }
                    }


                }
                catch (Exception ex)
                {
                    // Catching here keeps the worker thread alive after an unexpected failure, so
                    // later queued requests are still served.
                    Logger.DFIB.Error(ex);
                }
            }
            
        }

        /// <summary>
        /// Blocking history fetch that returns null with Error set on a bad interval, when
        /// disconnected, when the result is missing or null, or at shutdown; an exception yields an
        /// empty list instead.
        /// </summary>
        private List<Bar> INT_GetHistoryStandard(DataFeed.ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            List<Bar> Data = null;
            Error = string.Empty;
            int threadrequestid = -1;
    
            try
            {
                // Validate Request
                if (Selection != null)
                {
                    // Validation runs only when Selection is non-null; minute and hour intervals
                    // must be in the allowed sets.
                    if (Selection.Periodicity == DataFeed.Periodicity.Minutely &&
                        !HistoryValidMinutes.Contains(Selection.Interval))
                    {
                        Error = IB.Resources.ResourceBatch.LocalizedText23;
                        return null;
                    }
                    if (Selection.Periodicity == DataFeed.Periodicity.Hourly &&
                        !HistoryValidHours.Contains(Selection.Interval))
                    {
                        Error = IB.Resources.ResourceBatch.LocalizedText23;
                        return null;
                    }
                }
        
                if (!m_connected.Value)
                {
                    Error = IB.Resources.ResourceBatch.LocalizedText20;
                    return null;
                }
        
                // A null Selection still gets queued, with a null symbol selection passed on.
                DataFeed.SymbolSelection symbolselection = Selection != null ? Selection.SymbolSelection : null;
                
                AdjustFTMIBFutures(symbolselection);
        
                threadrequestid = (int)m_threadRequestID.Increment();
                // The false in the tuple is the third value that the worker passes to
                // INT_GetHistory.
                m_threadHistoryRequests.TryAdd(threadrequestid, new Tuple<DataFeed.ChartSelection, Guid, bool>(Selection, HistoryContextID, false));

                m_threadHistoryEvent.Set();

                // Polls every 10 ms until a result arrives, or until EXIT_THREADS is set.
                while (!EXIT_THREADS.Value)
                {
                    Thread.Sleep(10);

                    if (m_threadHistoryResults.ContainsKey(threadrequestid))
                    {
                        HistoryResponse Response;
                        if (!m_threadHistoryResults.TryRemove(threadrequestid, out Response))
                        {
                            Error = IB.Resources.ResourceBatch.LocalizedText21;
                            return null;
                        }

                        if (Response == null)
                        {
                            Error = IB.Resources.ResourceBatch.LocalizedText21;
                            return null;
                        }

                        Error = Response.Error;
                        Data = Response.Data;
                        return Data;
                    }

                    HistoryResponse response;
                    // A second completion path: the entry in historyRequests under this id counts
                    // as finished once its Completed flag is set.
                    if (!historyRequests.TryGetValue(threadrequestid, out response))
                    {
                        response = null;
                    }

                    if (response != null && response.Completed.Value)
                    {
                        Error = response.Error;
                        Data = response.Data;
                        return Data;
                    }
                }

                // Reached only when shutdown ends the wait before any result arrived.
                Error = IB.Resources.ResourceBatch.LocalizedText22;
                return null;
                
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                // An exception returns an empty list rather than null, so callers can tell it
                // apart from the error returns above.
                Data = new List<Bar>();
                return Data;
            }
            finally
            {  
                // Logs the request id with the error; the id is still -1 when the failure came
                // before queueing, such as a rejected interval.
                if (!string.IsNullOrEmpty(Error))
                {
                    string ErrorMsg = string.Format("{0} ({1}).", threadrequestid.ToString(), Error);
                    Logger.DFIB.Error(ErrorMsg);
                }
            }
        }
    

        /// <summary>
        /// Keys are DateTime ticks. An entry made 11 seconds ago is older than the cutoff, so it is
        /// removed before counting.
        /// </summary>
        private int CountHistory()
        {
            // clear old history requests
            DateTime cutoff = DateTime.Now.AddSeconds(-10);
            IEnumerable<KeyValuePair<long, string>> oldRequests = historyRequestsInfo.Where(j => new DateTime(j.Key) < cutoff);
            List<long> hrs = new List<long>();

            // Keys are copied out first so the dictionary is not changed while the Where query is
            // still enumerating it.
            foreach (var i in oldRequests)
            {
                hrs.Add(i.Key);
            }

            foreach (var hr in hrs)
            {
                string ErrorMsgIntraday = string.Empty;
                historyRequestsInfo.TryRemove(hr, out ErrorMsgIntraday);
            }
                
            return historyRequestsInfo.Count;
        }
        
        /// <summary>
        /// Same pruning and count as CountHistory, but for the separate record of sub-minute
        /// requests.
        /// </summary>
        private int CountHistoryBelow1Minute()
        {
            // clear old history requests
            DateTime cutoff = DateTime.Now.AddSeconds(-10);
            IEnumerable<KeyValuePair<long, string>> oldRequests = historyRequestsInfoBelow1Minute.Where(j => new DateTime(j.Key) < cutoff);
            List<long> hrs = new List<long>();
            
            foreach (var i in oldRequests)
            {
                hrs.Add(i.Key);
            }
                 
            foreach (var hr in hrs)
            {
                string ErrorMsgIntraday = string.Empty;
                historyRequestsInfoBelow1Minute.TryRemove(hr, out ErrorMsgIntraday);
            }
                         
            return historyRequestsInfoBelow1Minute.Count;

        }
        
        /// <summary>
        /// Matches on Selection.ToString() within the last 16 seconds; because CountHistory prunes
        /// anything older than 10 seconds, the effective window is shorter whenever pruning has
        /// run.
        /// </summary>
        bool AlreadyRequested(DataFeed.ChartSelection Selection)
        {
            if (Selection == null) return false;
             
            string Key = Selection.ToString();
            DateTime cutoff = DateTime.Now.AddSeconds(-16);
            foreach(var item in historyRequestsInfo.Where(j => new DateTime(j.Key) > cutoff))
            {
                string value = item.Value;
                if (value == Key) return true;
            }
                
            return false;
        }

        bool LastHistoryWithin2Seconds()
        {
            if (historyRequestsInfo.Count < 1) return false;
            // Snapshot entries are ignored. If every entry is a snapshot, the default pair has Key
            // 0, so the time tested is near DateTime.MinValue and the method returns false.
            KeyValuePair<long, string> last = historyRequestsInfo.LastOrDefault(j => j.Value != "SNAPSHOT");
            // Adding 3 seconds means the method returns true when the chosen entry is less than 3
            // seconds old.
            DateTime time = new DateTime(last.Key).AddSeconds(3);
            return (time > DateTime.Now);
            
        }

    }

}
