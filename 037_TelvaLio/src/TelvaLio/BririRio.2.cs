/*
 * Implements part of a data feed: it exposes a multi-leg market depth event whose handler list
 * lives in a shared cache object, sets up the instance's concurrent collections and flags before
 * loading symbol and instrument data, and reports connection status from a SignalR hub connection.
 * The event accessors update the cache field with a compare-and-swap retry loop, so concurrent
 * subscribers never overwrite one another's handlers.
 */
using TelvaLio.Resources;
using DataFeed;
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {       
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            add
            {
                UpdateMultiLegMarketDepthHandler current = uiResources.MultiLegDepthHandler;
                UpdateMultiLegMarketDepthHandler previous;
                // Retry until no other thread has replaced the delegate between the read and the
                // swap; CompareExchange returns the value it found, so a match with previous means
                // the swap took effect.
                do
                {
                    previous = current;
                    UpdateMultiLegMarketDepthHandler combined =
                        (UpdateMultiLegMarketDepthHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref uiResources.MultiLegDepthHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                UpdateMultiLegMarketDepthHandler current = uiResources.MultiLegDepthHandler;
                UpdateMultiLegMarketDepthHandler previous;
                // Delegate.Remove returns the list unchanged if value was never added, and returns
                // null once the last handler is removed.
                do
                {
                    previous = current;
                    UpdateMultiLegMarketDepthHandler reduced =
                        (UpdateMultiLegMarketDepthHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref uiResources.MultiLegDepthHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        public BririRio()
        {
            // The cache must exist before Key, Enabled and Callback are set on it, and before any
            // subscription touches its handler field.
            uiResources = new DialogHelpers.HandlerCache();
            IsStreaming = new ThreadSafeBool(true);
            OrderParameters = new ConcurrentDictionary<string, BrokerOrderParameters>();
            uiResources.Key = $"{"Lhj6a"}{'Y'}";
            connectionInfo = new SessionState();
            uiResources.Enabled = true;
            requestHeaders = new ConcurrentDictionary<string, string>();
            subscribedSymbols = new List<string>();
            busyFlag = new ThreadSafeBool(false);
            uiResources.Callback = new Action(RefreshView);
            // These loads run after every field above has been initialized.
            LoadSymbolSelection();
            LoadInstrumentModels();
        }

        public LoginControl GetLoginControl()
        {
            return new CtlLogin();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsConnected()
        {
            bool connected;
            // There is no connection before one has been created, so this reports false; any state
            // other than Connected, such as Reconnecting, also reports false.
            if (hubConnection == null)
            {
                connected = false;
            }
            else
            {
                connected = hubConnection.State==HubConnectionState.Connected;
            }
            return connected;
        }
    }
}
