/*
 * Sends subscribe and unsubscribe requests for chart and trade channels over a websocket
 * connection, and blocks the caller until a reply is seen or a timeout passes. Each public method
 * builds a request object and turns it into JSON with ToSafeString. It then registers the
 * per-request parser's callback in pendingCallbacks under the request's MessageID, puts the JSON
 * on the connection's outgoing queue, and waits in WaitForResponse on the parser's ProcessedCount.
 * SubscribeTrades stores in SubscriptionFlags whether each symbol got the derived trade stream,
 * and UnsubscribeTrades reads that entry to choose which channel to drop.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using Fendetix;
using Fendetix.Properties;
using Newtonsoft.Json;

namespace FendetixClient
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        public void SubscribeHistoricalData(string symbol, string interval, out FendetixError outputError)
        {
            // Set before the try so that every early return and every caught exception leaves the
            // caller with a null error.
            outputError = null;
            try
            {
                // The parser object carries all per-request state: its Callback goes into
                // pendingCallbacks, and its ProcessedCount and error field are read back after the
                // wait.
                var state = new ResponseParser7();
                state.Error8 = null;
                // Empty input sends nothing and reports no error.
                if (string.IsNullOrEmpty(symbol) || string.IsNullOrEmpty(interval))
                    return;

                // ProcessedCount must start at zero, because WaitForResponse stops as soon as the
                // count is above zero.
                state.ProcessedCount = 0;
                var webSocketRequest = new HistoricalDataSubscriptionRequest
                {
                    Parameters = { Channels = new[] { string.Format(Resources._0_chart_trades__1__2999_205, symbol, interval) } }
                };
                // ToSafeString returns an empty string when serialization fails, so that case also
                // returns without sending and with a null error.
                var messageLog = ToSafeString(webSocketRequest);
                if (string.IsNullOrEmpty(messageLog))
                    return;

                state.Callback = state.Parse;
                // The callback is registered before the message is queued, so a reply can always
                // find a handler under its MessageID; if the ID is already present,
                // state.GetCallback supplies the replacement value.
                pendingCallbacks.AddOrUpdate(webSocketRequest.MessageID, state.Callback, state.GetCallback);

                //Needs to added to outgoing queue;
                connection.OutGoingQueue.Enqueue(messageLog);

                //Hold the loop till the request is answered.
                WaitForResponse(ref state.ProcessedCount);
                // If the wait ends by timeout and the parser never set its error field, the value
                // copied here is still the null assigned above.
                outputError = state.Error8;
                Logger.DFFendetix.DebugFormat("AddHistoricalSubscription {0} {1} {2}", symbol, interval, state.Error8 == null ? Resources._2_300_20 : Resources._2_300_25);
            }

            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers learn of failure only through
                // outputError.
                Logger.DFFendetix.Error(ex);
            }
        }

        public void UnsubscribeHistoricalData(string symbol, string interval, out FendetixError outputError)
        {
            outputError = null;
            try
            {
                var state = new ResponseParser8();
                state.Error12 = null;
                if (string.IsNullOrEmpty(symbol) || string.IsNullOrEmpty(interval))
                    return;

                state.ProcessedCount = 0;
                // Mirrors the subscribe path, using a separate parser type and a different channel
                // format string.
                var webSocketRequest = new HistoricalDataUnSubscriptionRequest
                {
                    Parameters = { Channels = new[] { string.Format(Resources._0_chart_trades__1__8, symbol, interval) } }
                };
                var messageLog = ToSafeString(webSocketRequest);
                if (string.IsNullOrEmpty(messageLog))
                    return;

                state.Callback = state.Parse;
                pendingCallbacks.AddOrUpdate(webSocketRequest.MessageID, state.Callback, state.GetCallback);
                connection.OutGoingQueue.Enqueue(messageLog);
                //Hold the loop till the request is answered.
                WaitForResponse(ref state.ProcessedCount);
                outputError = state.Error12;
                Logger.DFFendetix.DebugFormat("RemoveHistoricalSubscription {0} {1} {2}", symbol, interval, state.Error12 == null ? Resources._2_300_20 : Resources._2_300_25);
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        public void SubscribeTrades(string symbol, bool isDerived, out FendetixError outputError)
        {
            // The flag lives in this object because its IsMatch and Matches members are passed
            // straight to SubscriptionFlags.AddOrUpdate as the add value and the update function.
            var flags = new ResponseFlagChecker();
            flags.IsMatch = isDerived;
            outputError = null;
            try
            {
                var state = new ResponseParser9();
                state.Error14 = null;
                if (string.IsNullOrEmpty(symbol))
                    return;

                state.ProcessedCount = 0;
                var webSocketRequest = new TradesSubscriptionRequest();
                webSocketRequest.Method = Resources._2_300_14;
                // The channel text ends in "derived" or "all", depending on the flag.
                webSocketRequest.Parameters.Channels = new[] { string.Format(Resources._0__1__468, symbol, flags.IsMatch ? "derived" : "all") };
                var messageLog = ToSafeString(webSocketRequest);
                if (string.IsNullOrEmpty(messageLog))
                    return;

                state.Callback = state.Parse;
                pendingCallbacks.AddOrUpdate(webSocketRequest.MessageID, state.Callback, state.GetCallback);
                connection.OutGoingQueue.Enqueue(messageLog);
                //Hold the loop till the request is answered.
                WaitForResponse(ref state.ProcessedCount);
                outputError = state.Error14;
                Logger.DFFendetix.DebugFormat(Resources.AddRecentTradeSubscription_0__1__2, symbol, flags.IsMatch.ToString(), state.Error14 == null ? Resources._2_300_20 : Resources._2_300_25);
                //If the derived stream is not available, resend the subscription request for all trades
                if (state.Error14 != null && state.Error14.Code == 13778 && flags.IsMatch)
                {
                    // A retry with isDerived false cannot take this branch again, so error 13778
                    // on a derived request leads to at most one fallback, and the fallback's error
                    // replaces outputError. A successful fallback stores false for the symbol in
                    // its own call.
                    SubscribeTrades(symbol, false, out outputError);
                }
                // Only a successful request updates SubscriptionFlags; after a fallback, this
                // outer call's error is non-null, so it does not overwrite the false stored by the
                // inner call.
                if (state.Error14 == null)
                {
                    SubscriptionFlags.AddOrUpdate(symbol, flags.IsMatch, flags.Matches);
                }
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        public void UnsubscribeTrades(string symbol, out FendetixError outputError)
        {
            outputError = null;
            try
            {
                var state = new ResponseParser10();
                state.Error2 = null;
                if (string.IsNullOrEmpty(symbol))
                    return;

                bool value;
                // A symbol with no stored flag is treated as "all", the same as a non-derived
                // subscription.
                if (!SubscriptionFlags.TryGetValue(symbol, out value))
                    value = false;

                state.ProcessedCount = 0;
                var webSocketRequest = new TradesUnSubscriptionRequest();
                webSocketRequest.Method = Resources._1_300_4;
                webSocketRequest.Parameters.Channels = new[] { string.Format(Resources._0__0__13, symbol, value ? "derived" : "all") };
                var messageLog = ToSafeString(webSocketRequest);
                if (string.IsNullOrEmpty(messageLog))
                    return;

                state.Callback = state.Parse;
                pendingCallbacks.AddOrUpdate(webSocketRequest.MessageID, state.Callback, state.GetCallback);
                connection.OutGoingQueue.Enqueue(messageLog);
                //Hold the loop till the request is answered.
                WaitForResponse(ref state.ProcessedCount);
                outputError = state.Error2;
                // The failure text uses a different resource entry from the other three methods.
                Logger.DFFendetix.DebugFormat(Resources.RemoveRecentTradeSubscription__0__1__1, symbol, state.Error2 == null ? Resources._2_300_20 : Resources._1_300_8);
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Helper function to serialize the request and handle exception
        /// </summary>
        private static string ToSafeString(object data)
        {
            // The inner try/catch maps any serialization exception to an empty string; the outer
            // block logs anything else and also returns empty, so callers only need to check for
            // empty.
            try
            {
                if (data == null)
                    return string.Empty;

                var result = string.Empty;
                try
                {
                    result = JsonConvert.SerializeObject(data);
                }
                catch
                {
                    result = string.Empty;
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Polls every 10 ms and calls Application.DoEvents so Windows Forms messages keep being
        /// handled while the caller blocks. It stops once the count is positive or after 30000 ms.
        /// Interlocked.Read gives an atomic 64-bit read of a count that may be written on another
        /// thread.
        /// </summary>
        private static void WaitForResponse(ref long processedCount)
        {
            try
            {
                var startTimer = Environment.TickCount;
                while (Interlocked.Read(ref processedCount) <= 0)
                {
                    // The int subtraction wraps, so the elapsed time stays correct across a
                    // TickCount rollover: a start of int.MaxValue minus 5 and a current value of
                    // int.MinValue plus 4 gives 10.
                    if (Environment.TickCount - startTimer > 30000)
                        break;
                    Application.DoEvents();
                    Task.Delay(10).Wait();
                }
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void InitializeCachedValues()
        {
            // Stays empty when the assembly has no AssemblyCompanyAttribute; whatever the value
            // is, it is the key passed to every StringCipher.Decrypt call below.
            var companyName = string.Empty;
            var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), true);
            if (attributes.Length != 0)
                companyName = ((AssemblyCompanyAttribute)attributes[0]).Company;

            // Fills four cached static fields from stored ciphertexts, so these fields are only
            // usable after this method has run.
            ApiKey2 = StringCipher.Decrypt(FendetixWSURL, companyName);
            AltChannelName = StringCipher.Decrypt(MFendetixWSURL, companyName);
            ClientIdValue = StringCipher.Decrypt(URL, companyName);
            RedirectPathValue = StringCipher.Decrypt("ENCRYPTED_VALUE_PLACEHOLDER", companyName);
        }

    }
}
