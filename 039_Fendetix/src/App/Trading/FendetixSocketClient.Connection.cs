/*
 * Manages the lifetime of a WebSocket connection to the Fendetix core. Two polling loops move
 * queued text between the socket and the client: one sends strings from outgoingMessages, and one
 * hands received messages from incomingMessages to DispatchMessage. Both loops keep running until
 * isConnected.Value becomes true, which ReleaseResources sets during disposal. Request methods
 * serialize a request, register a callback in callbacks under the request's MessageID, enqueue the
 * JSON and then wait. DispatchMessage removes and runs that callback when a response with the same
 * MessageID arrives. TryConnect starts a local HttpListener to obtain an access token before
 * sending the login request.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DataFeed.Base;
using Fendetix;
using Fendetix.Properties;
using Newtonsoft.Json;
using WebSocketSharp;
using log = zalneBex.Logger;
using WebSocketSharp.Net;
using HttpListener = System.Net.HttpListener;

namespace App.Trading;

internal sealed partial class FendetixSocketClient : IDisposable
{
    /// <summary>
    /// Runs at most once, because the closed flag turns later calls into no-ops. With disposing
    /// true it logs out, closes the socket, stops both polling loops and joins their threads.
    /// </summary>
    protected void ReleaseResources(bool disposing)
    {
        if (closed) return;
        if (disposing)
        {
            // Logout sends directly on the socket, so it must run before the socket is closed and
            // set to null.
            Logout();
            if (socket != null && socket.ReadyState == WebSocketState.Open)
                socket.Close(CloseStatusCode.Normal);

            socket = null;
            // Setting this flag ends both polling loops, whose do-while conditions repeat only
            // while it is false; the joins below wait for that exit.
            isConnected.Value = true;

            if (workerThread != null)
            {
                // Waits up to 10000 ms (10 seconds) for the loop thread to finish before aborting
                // it.
                if (!workerThread.Join(10000))
                    workerThread.Abort();

                workerThread = null;
            }

            if (subscriptionState.WorkerThread != null)
            {
                if (!subscriptionState.WorkerThread.Join(10000))
                    subscriptionState.WorkerThread.Abort();

                subscriptionState.WorkerThread = null;
            }
        }

        // The caches and pending callbacks are cleared whatever the value of disposing, so a
        // response arriving afterwards finds no callback.
        socket = null;
        callbacks.Clear();
        currencies.Clear();
        instrumentsByCurrency.Clear();
        instruments.Clear();
        closed = true;
    }

    public void Dispose()
    {
        ReleaseResources(true);
    }

    /// <summary>
    /// Sleeps 10 ms whenever the queue is empty or yields null. Exceptions from dispatching are
    /// logged and the loop keeps going, so one bad message does not stop delivery.
    /// </summary>
    private void DrainIncomingMessages()
    {
        do
        {
            try
            {
                // Dequeue
                if (incomingMessages.TryDequeue(out var item))
                {
                    // Read
                    if (item == null)
                    {
                        Thread.Sleep(10);
                        // In a do-while, continue jumps to the loop condition, so a pending
                        // shutdown is still noticed.
                        continue;
                    }

                    DispatchMessage(item);
                }
                else
                {
                    // Wait
                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                log.DFFendetix.Error(ex);
            }
        }
        while (!isConnected.Value);
    }

    /// <summary>
    /// Sends queued strings only while the socket is open, so messages enqueued earlier wait until
    /// it opens. If a send throws, the exception is logged and that dequeued message is not put
    /// back.
    /// </summary>
    private void SendQueuedMessages()
    {
        do
        {
            try
            {
                if (socket == null || socket.ReadyState != WebSocketState.Open)
                {
                    Thread.Sleep(10);
                    continue;
                }

                //Dequeue
                string req;
                if (!outgoingMessages.TryDequeue(out req))
                    req = null;

                // Read
                if (string.IsNullOrEmpty(req))
                {
                    // Empty strings are dropped without being sent.
                    Thread.Sleep(10);
                    continue;
                }

                // Send request
                socket.Send(req);
            }
            catch (Exception ex)
            {
                log.DFFendetix.Error(ex);
            }
        }
        while (!isConnected.Value);
    }
    
    // Check if the connection is open
    public bool IsConnected()
    {
        // Only the socket's ready state is consulted here; the isConnected flag plays no part.
        return socket != null && socket.ReadyState == WebSocketState.Open;
    }

    /// <summary>
    /// Authenticates the open connection to the core server.
    /// </summary>
    /// <param name="error">Data containing specific error code and message</param>
    /// <returns>If successful or not</returns>
    public bool TryConnect(out FendetixError error)
    {
        error = null;
        try
        {
            var stopper = new HttpListenerStopper();
            // If the socket is not open, the method fails before any listener starts, and error
            // stays null.
            if (socket == null || socket.ReadyState != WebSocketState.Open)
                return false;

            stopper.Listener = new HttpListener();
            // StartListener yields the access token used by the login request, plus whether a
            // dialog should be shown on failure.
            var success = StartListener(GetIsTestNet(), stopper.Listener,
                out error, out var access_token, out var showError);

            //wait 5 seconds for the client to make the connection
            DelayedActions.AddAction(5000, new Action(stopper.StopListener));

            //client did not make the connection
            if (!success)
            {
                // The listener stop was scheduled before this check, so it runs after 5000 ms
                // whether or not StartListener succeeded.
                if (showError)
                {
                    HistoryParametersControl.ShowTaskErrorDialog<IWin32Window, string, string>(
                        Fendetix.Resources.Fendetix.GetStringS(),
                        Fendetix.Resources.Fendetix.GetStringR(),
                        true,
                        null,
                        309,
                        261);
                }

                return false;
            }

            if (!SendLoginRequest(GetIsTestNet(), access_token, out error))
                return false;

            // Reached only after both the listener step and the login request succeed.
            OnLoginSucceeded();
            return true;
        }
        catch (Exception ex)
        {
            // Any exception is reported as error code 10 carrying the exception message.
            error = new FendetixError { Code = 10, Message = ex.Message };

            log.DFFendetix.Error(ex);

            return false;
        }
    }


    /// <summary>
    /// Returns true when there is nothing to log out, meaning no open socket or no access token.
    /// Returns false when the request cannot be serialized or sending throws. It sends directly on
    /// the socket rather than through outgoingMessages, so it does not depend on the send loop.
    /// </summary>
    public bool Logout()
    {
        try
        {
            if (socket == null ||
                socket.ReadyState != WebSocketState.Open ||
                string.IsNullOrEmpty(accessToken))
                return true;

            bool flag1 = true;
            try
            {
                var request = new AuthLogoutRequest();
                request.Parameters.AccessToken = accessToken;
                var obj = ConvertToString(request);
                if (string.IsNullOrEmpty(obj))
                    return false;

                socket.Send(obj);
            }
            catch
            {
                flag1 = false;
            }

            return flag1;
        }
        catch (Exception ex)
        {
            log.DFFendetix.Error(ex);
            return false;
        }
    }

    /// <summary>
    /// This method receives and processes messages from the Fendetix core. 
    /// </summary>
    /// <param name="e"></param>
    private void DispatchMessage(MessageEventArgs e)
    {
        // Routing order: non-text frames go to messageHandler, and messages that ProcessMessage
        // reports as handled stop there. The rest are decoded to find a MessageID with a waiting
        // callback, and anything unmatched goes to messageHandler.
        try
        {
            // Null check
            if (e is null)
                return;

            // Check message type
            if (!e.IsText)
            {
                var tradingPanelSocketClosedEvent = messageHandler;

                tradingPanelSocketClosedEvent?.Invoke(socket, e);
                return;
            }

            if (ProcessMessage(e.Data))
                return;

            // Decode message
            BaseResponseDecoder response;
            try
            {
                response = JsonConvert.DeserializeObject<BaseResponseDecoder>(e.Data);
            }
            catch
            {
                // Text that the decoder cannot parse leaves response null and falls through to
                // messageHandler.
                response = null;
            }

            // TryRemove makes each callback one-shot, so a second response with the same MessageID
            // goes to messageHandler.
            if (response is BaseResponseDecoder &&
                callbacks.TryRemove(response.MessageID, out var action) &&
                action is not null)
            {
                try
                {
                    action(e.Data);
                }
                catch (Exception ex)
                {
                    // A throwing callback is only logged; the message is not passed on to
                    // messageHandler as well.
                    log.DFFendetix.Error(ex);
                }
            }
            else
            {
                var fendetixSocketClosedEvent = messageHandler;
                fendetixSocketClosedEvent?.Invoke(socket, e);
            }
        }
        catch (Exception ex)
        {
            log.DFFendetix.Error(ex);
        }
    }

    /// <summary>
    /// Registers state.ParseTimeResponse as the callback for this request's MessageID and enqueues
    /// the request for the send loop. It then waits through WaitForValue on state.StartTicks before
    /// logging state.IsResultValid.
    /// </summary>
    public void RequestFendetixTime()
    {
        try
        {
            var state = new CallbackState();
            if (socket == null || socket.ReadyState != WebSocketState.Open)
                return;

            state.IsResultValid = false;
            state.StartTicks = 0L;

            var request = new GetFendetixTimeRequest();
            var requestJson = ConvertToString(request);

            if (string.IsNullOrEmpty(requestJson))
                return;

            state.Attempts = 0;
            state.Callback = new Action<string>(state.ParseTimeResponse);

            // When the MessageID is already present in callbacks, AddOrUpdate uses
            // state.SelectCallback to choose the stored value.
            callbacks.AddOrUpdate(request.MessageID, state.Callback, state.SelectCallback);

            state.Attempts = Environment.TickCount;
            outgoingMessages.Enqueue(requestJson);

            WaitForValue(ref state.StartTicks);
            StringResolver.LogDebugMessage<object, string, log>(log.DFFendetix,
                ControlHelper.DecodeText(8, 'Ý', 544008567), state.IsResultValid, 949, 964);
        }
        catch (Exception ex)
        {
            log.DFFendetix.Error(ex);
        }
        finally
        {
            // Runs in finally, so OnOpenRequested is scheduled 900000 ms (15 minutes) later even
            // when the socket is closed or serialization fails.
            DelayedActions.AddAction(900000, new Action(OnOpenRequested));
        }
    }

    /// <summary>
    /// Follows the same register, enqueue and wait pattern as RequestFendetixTime, returning
    /// state.IsHelloValid as set through ParseHelloResponse.
    /// </summary>
    public bool SendSessionHello()
    {
        try
        {
            var state = new HelloState();
            state.Owner = this;

            if (socket == null || socket.ReadyState != WebSocketState.Open)
                return false;

            state.IsHelloValid = false;
            state.StartTicks = 0L;

            var request = new SessionHelloRequest();
            var requestJson = ConvertToString(request);

            if (string.IsNullOrEmpty(requestJson))
                return false;

            state.Handler = new Action<string>(state.ParseHelloResponse);
            callbacks.AddOrUpdate(request.MessageID, state.Handler, state.SelectHandler);

            outgoingMessages.Enqueue(requestJson);
            WaitForValue(ref state.StartTicks);

            StringResolver.LogDebugMessage<object, string, log>(log.DFFendetix,
                PortfolioBook.LookupString(null, 2116114184, 3, null), state.IsHelloValid, 448, 433);
            return state.IsHelloValid;
        }
        catch (Exception ex)
        {
            log.DFFendetix.Error(ex);
            return false;
        }
        finally
        {
            // Schedules OnCloseRequested 300000 ms (5 minutes) later on every exit path, including
            // the early false returns and exceptions.
            DelayedActions.AddAction(300000, new Action(OnCloseRequested));
        }
    }
}
