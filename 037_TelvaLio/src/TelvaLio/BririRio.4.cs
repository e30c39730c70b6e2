/*
 * Manages the broker feed session: logging out, renewing session credentials on a timer, and
 * opening the SignalR hub connection. LogOut stops order sync, market data and the hub, saves
 * instrument models, sends a DELETE and a follow-up request, then raises LoggedOut.
 * RunLoginWorkflow runs under syncRoot and sends the stored secret, access token and key. It reads
 * a newline-separated reply into a new token, secret and attempts value, puts the token into the
 * shared requestHeaders and the hub, and schedules uiResources.Callback. ConnectHub starts the hub
 * synchronously and then starts subscriptions in the background.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using calneVo;
using renlaVel;
using zalneBex;
using beeUI;
using DataFeed;
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using OrderEntry;
using static zalneBex.Logger;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// Teardown runs before the server calls, so no feed or hub activity continues while the
        /// session is being closed; subscribers of LoggedOut are notified only after every step has
        /// run.
        /// </summary>
        public void LogOut()
        {
            busyFlag.Value = false;
            OrderSync.Stop();
            MarketDataFeed.Disconnect();
            try
            {
                // The returned task is not awaited, so this catch only sees exceptions thrown
                // while the stop is being started.
                hubConnection?.StopAsync();
            }
            catch { }
            try
            {
                hubConnection?.DisposeAsync();
            }
            catch { }
            // Clearing the field makes the later hubConnection?.InvokeAsync in RunLoginWorkflow a
            // no-op until ConnectHub builds a new connection.
            hubConnection = null;
            SaveInstrumentModels();

            Dictionary<string, string> CookieList;
            // The request gets its own copy of the current headers, or null when no headers exist
            // yet.
            if (requestHeaders is null)
            {
                CookieList = null;
            }
            else
            {
                CookieList = new Dictionary<string, string>(requestHeaders);
            }

            // A DELETE call that expects HTTP 200; the reply text is parsed below.
            string Response = SendRequestText(string.Format(AssemblyResolverAttribute.DecodeStringFromKey(null, 573627122, null, 8), AssemblyResolverAttribute.DecodeStringFromKey(null, 573628175, null, 8)), CookieList, HttpVerb.Delete, null, AssemblyResolverAttribute.DecodeStringKeyed(6, '\u0099', 197283527, null), HttpStatusCode.OK);
            try
            {
                LogoffResponse X;
                // A reply that cannot be parsed is logged and leaves X null, so only a parsed
                // LogoffResponse has its message logged.
                try
                {
                    X = JsonConvert.DeserializeObject<LogoffResponse>(Response);
                }
                catch (Exception ex)
                {
                    X = null;
                    DFRalvezo.Error(ex);
                }
                if (X is LogoffResponse)
                {
                    DFRalvezo.Debug(X.message);
                }
            }
            catch (Exception e)
            {
                DFRalvezo.Error(e);
            }

            // These are process-wide ServicePointManager settings, so they affect every later
            // HttpWebRequest, not just this feed.
            ServicePointManager.Expect100Continue = connectionActive;
            ServicePointManager.SecurityProtocol = securityProtocol;
            SendWithDefaults(string.Format(StringDecoder.DecodeString(1830013090, 7, 8), AssemblyResolverAttribute.DecodeStringKeyed(7, 'ó', 197283067, null), HttpUtility.UrlEncode(UserInfo.EMail)));

            LoggedOut?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Always reports success without doing any work.
        /// </summary>
        public bool Reconnect()
        {
            return true;
        }

        public void ShowDisclaimers()
        { }

        /// <summary>
        /// A null control is rejected before validation runs.
        /// </summary>
        public bool ValidateLoginParameters(LoginControl ctl)
        {
            if (ctl is null)
            {
                return false;
            }
            return DataBlobAttribute.ValidateLogin(ctl, 89, 5);
        }

        private void RunLoginWorkflow(bool Immediately = true)
        {
            DFRalvezo.Debug(StringDecoder.DecodeString(1830013068, 8, 14));

            // The first failure disables uiResources and schedules Callback after 5000 ms. If that
            // retry also fails while Enabled is still false, an error dialog is shown and nothing
            // more is scheduled.
            void RetryLater()
            {
                if (uiResources.Enabled)
                {
                    uiResources.Enabled = false;
                    DelayedActions.AddAction(5000, uiResources.Callback);
                }
                else
                {
                    beeDialogs.ShowTaskError(Resources.DialogHelpers.GetResourceText17(), Resources.DialogHelpers.GetResourceText16(), true, (IWin32Window)null);
                }
            }

            // Holding syncRoot keeps overlapping runs from reading and replacing AccessToken and
            // Secret at the same time.
            lock (syncRoot)
            {
                // Without a connection or a non-empty secret, the method returns without
                // scheduling another run.
                if (!IsConnected() || connectionInfo is null || string.IsNullOrEmpty(connectionInfo.Secret))
                {
                    DFRalvezo.Debug(BririRioParametersPanel.ResolveString(1, 997147389, 15));
                    return;
                }

                string Request = string.Format(AssemblyResolverAttribute.DecodeStringKeyed(2, '|', 197283028, null), new object[] { AssemblyResolverAttribute.DecodeStringKeyed(8, '»', 197283060, null), AssemblyResolverAttribute.PrepareTextValue(connectionInfo.Secret, 607, 626), AssemblyResolverAttribute.PrepareTextValue(connectionInfo.AccessToken, 788, 825), AssemblyResolverAttribute.PrepareTextValue(uiResources.Key, 652, 673) });
                // Reset so any error found after the request belongs to this request only.
                LastError = null;
                string Response = SendWithDefaults(Request);
                if (string.IsNullOrEmpty(Response))
                {
                    // Fallback order for the message: endUserMessage, then developerMessage, then
                    // text built from errorId and errorCode, then a resource string.
                    string Message = string.Empty;
                    if (LastError != null)
                    {
                        Message = AssemblyResolverAttribute.PrepareTextValue(LastError.endUserMessage, 874, 838);
                        if (string.IsNullOrEmpty(Message))
                        {
                            Message = AssemblyResolverAttribute.PrepareTextValue(LastError.developerMessage, 292, 264);
                            if (string.IsNullOrEmpty(Message))
                            {
                                Message = string.Format(BririRioParametersPanel.ResolveString(8, 997147487, 12), LastError.errorId, LastError.errorCode);
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(Message))
                    {
                        Message = Resources.DialogHelpers.GetResourceText37();
                    }
                    DFRalvezo.Debug(AssemblyResolverAttribute.DecodeString(612441236, '\u008B', 1), Message);
                    RetryLater();
                    return;
                }

                if (Response == NewOrderRequest.LookupString(2061514836, '\u0099', 6, 4L))
                {
                    DFRalvezo.Debug(AssemblyResolverAttribute.DecodeStringFromKey(null, 573627104, null, 8));
                    RetryLater();
                    return;
                }

                // Empty lines are dropped. A success reply must hold at least three lines: token,
                // secret and attempts value.
                string[] payload = Response.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // A reply with this prefix is an error. Its third line, if present, is shown as
                // the message.
                if (Response.StartsWith(StringDecoder.DecodeString(1830013153, 2, 1)))
                {
                    if (payload != null && payload.Length > 2)
                    {
                        string Message = payload[2];
                        beeDialogs.ShowTaskError(Resources.DialogHelpers.GetResourceText19(), Message, true, (IWin32Window)null);
                    }
                    else
                    {
                        beeDialogs.ShowTaskError(Resources.DialogHelpers.GetResourceText19(), AssemblyResolverAttribute.DecodeStringKeyed(4, 'Ý', 197283525, null), true, (IWin32Window)null);
                    }
                    DFRalvezo.Debug(AssemblyResolverAttribute.DecodeString(612441445, '\u009B', 4), Response);
                    RetryLater();
                    return;
                }

                // Fewer than three lines is logged as an error. Execution then still reaches the
                // re-enable and rescheduling below, so two callbacks end up queued.
                if (payload is null || payload.Length <= 2)
                {
                    DFRalvezo.Error(StringDecoder.DecodeString(1830013146, 8, 23));
                    RetryLater();
                }
                else
                {
                    connectionInfo.AccessToken = payload[0];
                    connectionInfo.Secret = payload[1];
                    // An attempts value that does not parse falls back to 600.
                    if (!int.TryParse(payload[2], out connectionInfo.Attempts))
                    {
                        connectionInfo.Attempts = 600;
                    }
                    // Replaces any earlier value for this header, so later requests carry the new
                    // token.
                    string Token = AssemblyResolverAttribute.DecodeStringFromKey(null, 573627076, null, 4) + connectionInfo.AccessToken;
                    requestHeaders.AddOrUpdate(AssemblyResolverAttribute.DecodeString(612441254, 'ô', 3), Token, (X, Y) => Token);
                    // Passes the new token to a live hub; the call is not awaited.
                    hubConnection?.InvokeAsync(AssemblyResolverAttribute.DecodeString(612441401, '\u0013', 3), connectionInfo.AccessToken);
                    DFRalvezo.Debug(StringDecoder.DecodeString(1830013181, 1, 24));
                    uiResources.Enabled = true;
                }

                uiResources.Enabled = true;
                // The next run is set 60 seconds before the attempts value runs out. For example,
                // Attempts 600 gives (600 - 60) * 1000 = 540000 ms, which is nine minutes.
                DelayedActions.AddAction((connectionInfo.Attempts - 60) * 1000, uiResources.Callback);
            }
        }

        /// <summary>
        /// Returns true only when the hub was built and started; any exception is logged and gives
        /// false.
        /// </summary>
        private bool ConnectHub()
        {
            try
            {
                DFRalvezo.Debug(NewOrderRequest.LookupString(2061514834, '|', 6, 0L));
                hubConnection = new HubConnectionBuilder().WithUrl(BririRioParametersPanel.ResolveString(3, 997147510, 12), ConfigureConnection).Build();

                if (hubConnection != null)
                {
                    hubConnection.Closed += HandleConnectionError;
                    hubConnection.Reconnecting += DelegateCache.Instance.LogFailure;
                    hubConnection.Reconnected += DelegateCache.Instance.LogMessage;

                    try
                    {
                        // Wait blocks the caller until the hub has started. A failed start is
                        // logged and returns false, but the built connection stays assigned.
                        hubConnection.StartAsync().Wait();
                    }
                    catch (Exception ex)
                    {
                        DFRalvezo.Error(ex);
                        return false;
                    }

                    // Subscriptions run on the thread pool without being awaited, so busyFlag is
                    // set and symbol counts load while they may still be starting.
                    Task.Run(StartSubscriptionsAsync);
                    busyFlag.Value = true;
                    DFRalvezo.Debug(AssemblyResolverAttribute.DecodeStringFromKey(null, 573627061, null, 0));
                    LoadSymbolCounts();
                    return true;
                }
                // Reached only when Build returns null.
                DFRalvezo.Error(NewOrderRequest.LookupString(2061516676, '¶', 6, 1L));
            }
            catch (Exception e)
            {
                DFRalvezo.Error(e);
            }
            return false;
        }
    }
}
