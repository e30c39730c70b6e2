/*
 * Holds the state of a client built on a WebSocketSharp socket and lets callers attach and detach
 * event handlers without locks. Some handler chains live in private delegate fields of this class
 * and others in fields of the subscriptionState object. Every Add/Remove pair updates its field
 * with the same compare-and-swap loop, so concurrent subscribers never lose each other's changes.
 * Getters expose the test-net flag, the currency map and values stored on subscriptionState, and a
 * Win32 import can set the system clock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using calneVo;
using Fendetix;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixSocketClient : IDisposable
    {
        private static readonly DateTime Epoch;

        /// <summary>
        /// Static, so one price map is shared by every instance of this class in the process,
        /// unlike the per-instance dictionaries below.
        /// </summary>
        private static readonly ConcurrentDictionary<string, double> indexPrices;



        /// <summary>
        /// Maps a string key to a handler that takes a string; ConcurrentDictionary lets entries be
        /// added and removed from several threads without an outside lock.
        /// </summary>
        private readonly ConcurrentDictionary<string, Action<string>> callbacks;



        /// <summary>
        /// Received socket message arguments in first-in, first-out order; ConcurrentQueue allows
        /// one thread to enqueue while another dequeues.
        /// </summary>
        private readonly ConcurrentQueue<MessageEventArgs> incomingMessages;



        /// <summary>
        /// Outgoing text messages, kept in FIFO order and safe to enqueue from any thread.
        /// </summary>
        private readonly ConcurrentQueue<string> outgoingMessages;



        private readonly ThreadSafeBool isConnected;



        /// <summary>
        /// Per-key ulong values; the three timestamp maps are separate dictionaries, so an entry in
        /// one says nothing about the others.
        /// </summary>
        private readonly ConcurrentDictionary<string, ulong> bookTimestamps;



        private readonly ConcurrentDictionary<string, ulong> indexTimestamps;



        private readonly ConcurrentDictionary<string, ulong> bookTimestamps2;



        private readonly ConcurrentQueue<BookSubscriptionData> bookQueue;



        /// <summary>
        /// GetCurrencies returns this same instance rather than a copy, so callers see and can
        /// change its live contents.
        /// </summary>
        private readonly ConcurrentDictionary<string, FendetixCurrency> currencies;



        /// <summary>
        /// One list of instruments per string key, kept alongside the flat instruments map below
        /// that is keyed per instrument.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<FendetixInstrument>> instrumentsByCurrency;



        private readonly ConcurrentDictionary<string, FendetixInstrument> instruments;



        /// <summary>
        /// Readonly, so it is fixed once construction finishes; GetIsTestNet returns it.
        /// </summary>
        private readonly bool isTestNet;



        private WebSocket socket;



        private string accessToken;



        private string clientSecret;



        /// <summary>
        /// These handler chains are plain fields so that Interlocked.CompareExchange can take them
        /// by ref in the Add and Remove methods.
        /// </summary>
        private EventHandler<CloseEventArgs> closeHandler;



        private EventHandler<MessageEventArgs> messageHandler;



        private EventHandler<string> statusHandler;



        /// <summary>
        /// Maintained by AddPosition and RemovePosition.
        /// </summary>
        private EventHandler<FendetixPositionItem> PositionUpdated;



        private EventHandler<QuoteSubscriptionData> quoteHandler;



        private EventHandler<TickerSubscriptionData> tickerHandler;



        private EventHandler<TradesSubscriptionData> tradesHandler;



        private EventHandler<BookSubscriptionData> bookHandler;



        private EventHandler connectedHandler;



        private bool closed;



        private Thread workerThread;



        private static string ResourceKeyOne;



        private static string ResourceKeyTwo;



        private static string ResourceKeyThree;



        private static string ResourceKeyFour;



        /// <summary>
        /// Holds ConnectionUrl, SessionToken and the Connected, Error, OpenOrderReceived and
        /// TradeReceived handler chains that the accessors below read and update.
        /// </summary>
        private StringResolver.FeedState subscriptionState;





        /// <summary>
        /// Win32 SetSystemTime sets the clock from a UTC SYSTEMTIME passed by reference. It returns
        /// false on failure, and SetLastError lets Marshal.GetLastWin32Error report why, for
        /// example when the process lacks the privilege to change the time.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]

        public static extern bool SetSystemTime(ref SystemTime st);



        public bool GetIsTestNet()

        {

            return this.isTestNet;

        }

        /// <summary>
        /// Returns subscriptionState.ConnectionUrl, the same field SetApiKey writes, so the two
        /// always share one value.
        /// </summary>
        public string GetApiKey()

        {

            return this.subscriptionState.ConnectionUrl;
        }

        private void SetApiKey(string v)
        {
            this.subscriptionState.ConnectionUrl = v;
        }

        /// <summary>
        /// Reads subscriptionState.SessionToken, the field SetApiSecret writes.
        /// </summary>
        public string GetApiSecret()
        {
            return this.subscriptionState.SessionToken;
        }

        private void SetApiSecret(string v)
        {
            this.subscriptionState.SessionToken = v;
        }

        public ConcurrentDictionary<string, FendetixCurrency> GetCurrencies()
        {
            return this.currencies;
        }

        /// <summary>
        /// Removes v from the Connected chain without a lock. It reads the current chain, builds a
        /// new one without v, and publishes it only if the field still holds what was read.
        /// </summary>
        public void RemoveConnected(EventHandler v)

        {

            EventHandler eventHandler = this.subscriptionState.Connected;
            // Holds the chain this pass expects to replace.
            EventHandler eventHandler2 = null;
            while (true)

            {

                eventHandler2 = eventHandler;

                // Delegate.Remove drops the last occurrence of v. If v is not in the chain, the
                // same chain comes back; removing the only handler yields null.
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, v);

                // CompareExchange stores value only when the field still equals eventHandler2, and
                // it always returns what the field held before, so the next pass starts from the
                // fresh chain.
                eventHandler = Interlocked.CompareExchange(ref this.subscriptionState.Connected, value, eventHandler2);

                // Equal means the swap took effect. Example: thread 1 reads A+B to remove B, but
                // thread 2 adds C first; the exchange fails and returns A+B+C, and the retry
                // produces A+C, keeping C.
                if ((object)eventHandler == eventHandler2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same loop as RemoveConnected but with Delegate.Combine. Adding to an empty field turns
        /// null into v, and adding the same handler twice makes it run twice until it is removed
        /// twice.
        /// </summary>
        public void AddConnected(EventHandler v)
        {
            EventHandler eventHandler = this.subscriptionState.Connected;
            EventHandler eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        // Combine with a null v returns the existing chain unchanged, so the swap
                        // then succeeds as a no-op.
                        EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.subscriptionState.Connected, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Same compare-and-swap as AddConnected, written as a do-while. The body runs at least
        /// once and repeats while another thread changed closeHandler between the read and the
        /// exchange.
        /// </summary>
        public void AddClosed(EventHandler<CloseEventArgs> v)

        {

            EventHandler<CloseEventArgs> eventHandler = this.closeHandler;

            EventHandler<CloseEventArgs> eventHandler2 = null;
            do
            {

                eventHandler2 = eventHandler;

                EventHandler<CloseEventArgs> value = (EventHandler<CloseEventArgs>)Delegate.Combine(eventHandler2, v);

                eventHandler = Interlocked.CompareExchange(ref this.closeHandler, value, eventHandler2);

            }
            while ((object)eventHandler != eventHandler2);

        }

        /// <summary>
        /// Detaches v from closeHandler with the same retry loop as RemoveConnected.
        /// </summary>
        public void RemoveClosed(EventHandler<CloseEventArgs> v)
        {
            EventHandler<CloseEventArgs> eventHandler = this.closeHandler;
            EventHandler<CloseEventArgs> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<CloseEventArgs> value = (EventHandler<CloseEventArgs>)Delegate.Remove(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.closeHandler, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// The error chain is stored on subscriptionState, so this updates that field by reference
        /// rather than a field of this class.
        /// </summary>
        public void RemoveError(EventHandler<ErrorEventArgs> v)
        {
            EventHandler<ErrorEventArgs> eventHandler = this.subscriptionState.Error;
            EventHandler<ErrorEventArgs> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<ErrorEventArgs> value = (EventHandler<ErrorEventArgs>)Delegate.Remove(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.subscriptionState.Error, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Attaches v to subscriptionState.Error; passing it by ref to CompareExchange requires it
        /// to be a field, not a property.
        /// </summary>
        public void AddError(EventHandler<ErrorEventArgs> v)
        {
            EventHandler<ErrorEventArgs> eventHandler = this.subscriptionState.Error;
            EventHandler<ErrorEventArgs> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<ErrorEventArgs> value = (EventHandler<ErrorEventArgs>)Delegate.Combine(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.subscriptionState.Error, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Detaches v from messageHandler with the lock-free retry loop.
        /// </summary>
        public void RemoveMessage(EventHandler<MessageEventArgs> v)
        {
            EventHandler<MessageEventArgs> eventHandler = this.messageHandler;
            EventHandler<MessageEventArgs> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<MessageEventArgs> value = (EventHandler<MessageEventArgs>)Delegate.Remove(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.messageHandler, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Attaches v to messageHandler; several handlers can stack, and a multicast delegate
        /// invokes them in the order added.
        /// </summary>
        public void AddMessage(EventHandler<MessageEventArgs> v)
        {
            EventHandler<MessageEventArgs> eventHandler = this.messageHandler;
            EventHandler<MessageEventArgs> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<MessageEventArgs> value = (EventHandler<MessageEventArgs>)Delegate.Combine(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.messageHandler, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Status handlers receive a string; this uses the do-while form of the loop, as AddClosed
        /// does.
        /// </summary>
        public void AddStatus(EventHandler<string> v)

        {

            EventHandler<string> eventHandler = statusHandler;

            EventHandler<string> eventHandler2 = null;
            do
            {

                eventHandler2 = eventHandler;

                EventHandler<string> value = (EventHandler<string>)Delegate.Combine(eventHandler2, v);

                eventHandler = Interlocked.CompareExchange(ref statusHandler, value, eventHandler2);

            }
            while ((object)eventHandler != eventHandler2);

        }

        /// <summary>
        /// Removes v from statusHandler; removing a handler that was never added leaves the chain
        /// as it is.
        /// </summary>
        public void RemoveStatus(EventHandler<string> v)
        {
            EventHandler<string> eventHandler = this.statusHandler;
            EventHandler<string> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<string> value = (EventHandler<string>)Delegate.Remove(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.statusHandler, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Order handlers live on subscriptionState.OpenOrderReceived; this removes v with the
        /// retry loop.
        /// </summary>
        public void RemoveOrder(EventHandler<FendetixOpenOrder> v)
        {
            EventHandler<FendetixOpenOrder> eventHandler = this.subscriptionState.OpenOrderReceived;
            EventHandler<FendetixOpenOrder> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<FendetixOpenOrder> value = (EventHandler<FendetixOpenOrder>)Delegate.Remove(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.subscriptionState.OpenOrderReceived, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Attaches v to subscriptionState.OpenOrderReceived.
        /// </summary>
        public void AddOrder(EventHandler<FendetixOpenOrder> v)
        {
            EventHandler<FendetixOpenOrder> eventHandler = this.subscriptionState.OpenOrderReceived;
            EventHandler<FendetixOpenOrder> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<FendetixOpenOrder> value = (EventHandler<FendetixOpenOrder>)Delegate.Combine(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.subscriptionState.OpenOrderReceived, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Attaches v to this class's PositionUpdated field, unlike order and trade handlers, which
        /// are kept on subscriptionState.
        /// </summary>
        public void AddPosition(EventHandler<FendetixPositionItem> v)
        {
            EventHandler<FendetixPositionItem> eventHandler = this.PositionUpdated;
            EventHandler<FendetixPositionItem> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<FendetixPositionItem> value = (EventHandler<FendetixPositionItem>)Delegate.Combine(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.PositionUpdated, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Detaches v from PositionUpdated; the chain becomes null once its last handler is gone.
        /// </summary>
        public void RemovePosition(EventHandler<FendetixPositionItem> v)
        {
            EventHandler<FendetixPositionItem> eventHandler = this.PositionUpdated;
            EventHandler<FendetixPositionItem> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<FendetixPositionItem> value = (EventHandler<FendetixPositionItem>)Delegate.Remove(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.PositionUpdated, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Removes v from subscriptionState.TradeReceived using the same compare-and-swap.
        /// </summary>
        public void RemoveTrade(EventHandler<FendetixTrade> v)
        {
            EventHandler<FendetixTrade> eventHandler = this.subscriptionState.TradeReceived;
            EventHandler<FendetixTrade> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<FendetixTrade> value = (EventHandler<FendetixTrade>)Delegate.Remove(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.subscriptionState.TradeReceived, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }

        /// <summary>
        /// Attaches v to subscriptionState.TradeReceived; a retry happens only when another thread
        /// changed the chain between the read and the exchange.
        /// </summary>
        public void AddTrade(EventHandler<FendetixTrade> v)
        {
            EventHandler<FendetixTrade> eventHandler = this.subscriptionState.TradeReceived;
            EventHandler<FendetixTrade> eventHandler2 = null;
            while (true)
                    {
                        eventHandler2 = eventHandler;
                        EventHandler<FendetixTrade> value = (EventHandler<FendetixTrade>)Delegate.Combine(eventHandler2, v);
                        eventHandler = Interlocked.CompareExchange(ref this.subscriptionState.TradeReceived, value, eventHandler2);
                        if ((object)eventHandler == eventHandler2)
                        {
                            break;
                        }
                    }
        }
    }
}
