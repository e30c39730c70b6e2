/*
 * Tracks the market subscription for one option chain element and the pricing values computed for
 * it. Feed subscribe and unsubscribe calls and the option calculations run on one shared
 * background thread. Callers put instances on three static queues through QueueSubscribe,
 * QueueUnsubscribe and ApplyTick. ProcessingLoop drains those queues in turn, taking a capped
 * batch from each per pass, and writes the results back into the instance. Calculated values are
 * written and read under a per-instance lock object, while the quote limits, sides and spread are
 * plain fields. StartWorker and StopWorker decide the worker's life around the shared
 * PendingCount, and the loop runs only while that count is above zero.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using calneVo;
using elbeRen;
using DataFeed;
using IxroLio.Chain.Controls;

namespace ComparisonGrid
{
    internal sealed partial class ChainSubscription : IDisposable
    {
        /// <summary>
        /// Feed used for both subscribe and unsubscribe. When it is null, both queue methods do
        /// nothing.
        /// </summary>
        private readonly IDataFeed dataFeed;
        /// <summary>
        /// Time of the last tick that changed a quote, passed into the calculation. It stays
        /// DateTime.MinValue until ApplyTick accepts a change.
        /// </summary>
        private DateTime lastTickTime;
        /// <summary>
        /// Calculation results, written by the worker in one locked block and read through the
        /// locking getters below.
        /// </summary>
        private double? modelPrice;
        private double? impliedVol;
        private double? gamma;
        private double? vega;
        private double? rho;
        private double? fairValue;
        /// <summary>
        /// Set true by the worker after a feed subscribe and false after an unsubscribe. The worker
        /// checks it again on dequeue, so duplicate enqueues are dropped there.
        /// </summary>
        private bool isActive;
        /// <summary>
        /// Last accepted ask price. The bid counterpart is kept in the state object.
        /// </summary>
        private double? askLimit;
        /// <summary>
        /// Direction of the last quote change. Both sides start at Down and are not changed by the
        /// first quote, because comparing a price with a null limit is false both ways.
        /// </summary>
        private PriceSide bidSide;
        private PriceSide askSide;
        /// <summary>
        /// Last value passed to ApplyTick. The worker uses it as the underlying input, or NaN when
        /// it is unset.
        /// </summary>
        private double? spread;
        /// <summary>
        /// Shared count that the worker loop polls. The loop exits once the count is zero or below.
        /// </summary>
        public static ThreadSafeLong PendingCount = new ThreadSafeLong(0L);
        public static Thread WorkerThread;
        /// <summary>
        /// Static queues shared by all instances. Any thread may enqueue, but in this class only
        /// ProcessingLoop dequeues.
        /// </summary>
        private static ConcurrentQueue<ChainSubscription> calculationQueue = new ConcurrentQueue<ChainSubscription>();
        private static ConcurrentQueue<ChainSubscription> subscribeQueue = new ConcurrentQueue<ChainSubscription>();
        /// <summary>
        /// Each request snapshots the feed and symbol at enqueue time, so the unsubscribe still
        /// works after ReleaseResources clears the chain element.
        /// </summary>
        private static ConcurrentQueue<Tuple<ChainSubscription, IDataFeed, SymbolSelection>> unsubscribeQueue = new ConcurrentQueue<Tuple<ChainSubscription, IDataFeed, SymbolSelection>>();
        /// <summary>
        /// Holds the selection, the chain element, the bid limit, the current price, the lock
        /// object and the flag that ReleaseResources sets. The constructor creates it before any
        /// setter runs.
        /// </summary>
        private readonly ctlWhatIf.ChainState state;

        public OptionChainTradingClassExpirySelection GetTradingClassSelection()
        {
            return state.Ⴀ;
        }
        private void SetTradingClassSelection(OptionChainTradingClassExpirySelection c)
        {
            state.Ⴀ = c;
        }
        public OptionChainElement GetChainElement()
        {
            return state.Ⴍ;
        }
        private void SetChainElement(OptionChainElement c)
        {
            state.Ⴍ = c;
        }
        public bool GetIsActive()
        {
            return isActive;
        }
        private void SetIsActive(bool c)
        {
            isActive = c;
        }
        public double? GetBidLimit()
        {
            return state.Ⴐ;
        }
        private void SetBidLimit(double? c)
        {
            state.Ⴐ = c;
        }
        public double? GetAskLimit()
        {
            return askLimit;
        }
        private void SetAskLimit(double? c)
        {
            askLimit = c;
        }
        /// <summary>
        /// Locks on the same object the worker holds while writing all results, so a read never
        /// lands in the middle of an update.
        /// </summary>
        public double? GetModelPrice()
        {
            lock (state.Ⴃ)
            {
                return modelPrice;
            }
        }
        public double? GetImpliedVol()
        {
            lock (state.Ⴃ)
            {
                return impliedVol;
            }
        }
        public double? GetGamma()
        {
            lock (state.Ⴃ)
            {
                return gamma;
            }
        }
        /// <summary>
        /// The worker writes this value in the same locked block as the other results, even though
        /// it is stored in the state object.
        /// </summary>
        public double? GetCurrentPrice()
        {
            lock (state.Ⴃ)
            {
                return state.Ⴈ;
            }
        }
        public double? GetVega()
        {
            lock (state.Ⴃ)
            {
                return vega;
            }
        }
        public double? GetRho()
        {
            lock (state.Ⴃ)
            {
                return rho;
            }
        }
        public double? GetFairValue()
        {
            lock (state.Ⴃ)
            {
                return fairValue;
            }
        }
        /// <summary>
        /// The sides, limits and spread are read and written without the lock. ApplyTick's caller
        /// sets them, not the worker.
        /// </summary>
        public PriceSide GetBidSide()
        {
            return bidSide;
        }
        private void SetBidSide(PriceSide c)
        {
            bidSide = c;
        }
        public PriceSide GetAskSide()
        {
            return askSide;
        }
        private void SetAskSide(PriceSide c)
        {
            askSide = c;
        }
        public double? GetSpread()
        {
            return spread;
        }
        private void SetSpread(double? c)
        {
            spread = c;
        }

        public static void StartWorker()
        {
            // Starts nothing unless the call on PendingCount returns a non-zero value. A second
            // start while a worker is alive is ignored.
            if (NumberFormat.ႥႥ(PendingCount, 526, 530) == 0L)
            {
                return;
            }
            if (WorkerThread != null && WorkerThread.IsAlive)
            {
                return;
            }
            // The thread runs in the background so it does not keep the process alive, and at
            // lowest priority so pricing work yields to other threads.
            ThreadStart start;
            start = () => ProcessingLoop();
            Thread thread = new Thread(start);
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.Lowest;
            thread.Name = IxroLio.Chain.Resources.Images.Ⴅ(typeof(ThreadLabels.ႷႥႥႨ), 2, null, 368200704);
            // The field is assigned before Start, so a repeated StartWorker sees the live thread
            // and returns.
            WorkerThread = thread;
            WorkerThread.Start();
        }
        public static void StopWorker()
        {
            // Passes PendingCount to two helper calls. It returns early when the second yields one
            // or more, which leaves the worker running.
            ctlWhatIf.ႷႣ(PendingCount, 'ų', 279);
            if (IxroLio.Chain.Forms.FrmSelectChainViewMode.ႭႷ(PendingCount, 'Ρ', 1019) >= 1L)
            {
                return;
            }
            if (WorkerThread == null)
            {
                return;
            }
            Thread thread = WorkerThread;
            // The field stays set while waiting, so a StartWorker call during the wait keeps
            // this thread instead of creating a second one.
            // Waits up to 10 seconds for the loop to see the count and drain the queues, then
            // aborts the thread, which .NET Framework still supports, unless new users arrived.
            if (!thread.Join(10000))
            {
                if (PendingCount.Value >= 1L)
                {
                    return;
                }
                thread.Abort();
            }
            // Clears the field only if no StartWorker replaced it during the wait.
            if (WorkerThread == thread)
            {
                WorkerThread = null;
            }
            // If the count rose again after the thread ended, a fresh worker is started so that
            // newly queued work still gets processed.
            if (PendingCount.Value >= 1L && WorkerThread == null)
            {
                StartWorker();
            }
        }

        /// <summary>
        /// Each pass handles unsubscribes first, then subscribes, then calculations. Every item
        /// sits in its own try block, so one failing item does not stop its batch or the loop.
        /// </summary>
        private static void ProcessingLoop()
        {
            while (PendingCount.Value > 0L)
            {
                try
                {
                    // processed is only assigned at the end of the calculation stage. If that
                    // stage fails outside an item, the pass counts as idle and sleeps.
                    int processed = 0;
                    int total = 0;
                    try
                    {
                        int unsubscribed = 0;
                        while (unsubscribeQueue.TryDequeue(out var request))
                        {
                            try
                            {
                                // Requests without a feed or a symbol cannot be acted on and are
                                // dropped.
                                if (request == null || request.Item2 == null || request.Item3 == null)
                                {
                                    continue;
                                }
                                // An instance whose ReleaseResources flag is not set and which is
                                // inactive has nothing to release. Instances with the flag set are
                                // still unsubscribed, because ReleaseResources queued this
                                // request.
                                if (request.Item1 != null && !request.Item1.state.Ⴓ && !request.Item1.GetIsActive())
                                {
                                    continue;
                                }
                                request.Item2.UnSubscribe(request.Item3);
                                // The active flag is left untouched on instances that
                                // ReleaseResources has already handled.
                                if (request.Item1 != null && !request.Item1.state.Ⴓ)
                                {
                                    request.Item1.SetIsActive(false);
                                }
                                unsubscribed++;
                                // The check runs after the increment, so each stage takes at most
                                // 33 items per pass and one busy queue cannot starve the others.
                                // Skipped items do not count toward the cap.
                                if (unsubscribed > 32)
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        total += unsubscribed;
                    }
                    catch
                    {
                    }
                    try
                    {
                        int subscribed = 0;
                        while (subscribeQueue.TryDequeue(out var item))
                        {
                            try
                            {
                                // Instances with the ReleaseResources flag set or without a symbol
                                // are skipped. An already active instance means a duplicate
                                // enqueue and is dropped.
                                if (item == null || item.state.Ⴓ)
                                {
                                    continue;
                                }
                                if (item.dataFeed == null || item.GetChainElement() == null || item.GetChainElement().Symbol == null)
                                {
                                    continue;
                                }
                                if (item.GetIsActive())
                                {
                                    continue;
                                }
                                // The flag is set only after Subscribe returns. If Subscribe
                                // throws, the instance stays inactive and QueueSubscribe can
                                // enqueue it again.
                                item.dataFeed.Subscribe(item.GetChainElement().Symbol, true, true, (OnSubscriptionCompletedDelegate)null);
                                item.SetIsActive(true);
                                subscribed++;
                                if (subscribed > 32)
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        total += subscribed;
                    }
                    catch
                    {
                    }
                    try
                    {
                        int calculated = 0;
                        while (calculationQueue.TryDequeue(out var item))
                        {
                            try
                            {
                                if (item == null || item.state.Ⴓ)
                                {
                                    continue;
                                }
                                // Uses the mid of the last bid and ask limits, which is 0.0 when
                                // neither is known. The stored spread stands in as the underlying
                                // input.
                                double midPrice = item.GetMidPrice();
                                double? itemSpread = item.GetSpread();
                                double underlying = itemSpread.HasValue ? itemSpread.GetValueOrDefault() : double.NaN;
                                // The calculation runs only when a helper check passes on both
                                // inputs. Either way, the item counts toward the batch cap.
                                if (IxroLio.Chain.Controls.ctlWhatIfPlanner.ႰႥ(midPrice, 172, 202) && IxroLio.Chain.Controls.ctlWhatIfPlanner.ႰႥ(underlying, 733, 699))
                                {
                                    // The using block disposes the calculator once the results
                                    // have been copied out.
                                    using (OptionCalc optionCalc = IxroLio.Chain.Resources.Images.ႭႭ(item.GetChainElement(), 45, 109) as OptionCalc)
                                    {
                                        IxroLio.Chain.Resources.ctlWhatIfPlanner.Ⴐ(optionCalc, false, 273, 'ő');
                                        ThreadLabels.ႨႷ(optionCalc, underlying, '\u009D', 189);
                                        IxroLio.Chain.Resources.ctlComparison.Ⴄ(optionCalc, item.lastTickTime, 881, 836);
                                        IxroLio.Chain.Resources.ctlWhatIfPlanner.Ⴐ(optionCalc, true, 854, '\u0316');
                                        IxroLio.Chain.Controls.WhatIfSettings.Ⴓ(optionCalc, midPrice, true, IxroLio.Chain.Controls.ctlQuickComparison.Ⴜ(midPrice, 'Ż', 308) + 1, 0.2, 1000d, 10d, 807, 796);
                                        // All results are written under one lock so the getters
                                        // see them as a consistent set.
                                        lock (item.state.Ⴃ)
                                        {
                                            item.modelPrice = PriceMath.Ⴜ(optionCalc, 981, 1008);
                                            item.impliedVol = ThreadLabels.ႨႨ(optionCalc, 6, 110);
                                            item.gamma = IxroLio.Chain.Properties.Resources.Ⴅ(optionCalc, 'ǘ', 476);
                                            item.state.Ⴈ = PriceMath.Ⴜ(optionCalc, 767, 729);
                                            item.vega = PriceMath.Ⴜ(optionCalc, 412, 443);
                                            item.rho = PriceMath.Ⴜ(optionCalc, 85, 125);
                                            item.fairValue = PriceMath.ႰႷ(optionCalc, 558, 522);
                                        }
                                    }
                                }
                                calculated++;
                                if (calculated > 32)
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        processed = calculated + total;
                    }
                    catch
                    {
                    }
                    // An idle pass sleeps 25 ms so the loop does not spin while the queues are
                    // empty.
                    if (processed < 1)
                    {
                        Thread.Sleep(25);
                    }
                }
                catch
                {
                }
            }
            // Once the count drops to zero, pending calculations and subscribes are discarded.
            // Pending unsubscribes are still sent to the feed.
            while (calculationQueue.TryDequeue(out _))
            {
            }
            while (subscribeQueue.TryDequeue(out _))
            {
            }
            while (unsubscribeQueue.TryDequeue(out var pending))
            {
                if (pending != null && pending.Item2 != null && pending.Item3 != null)
                {
                    try
                    {
                        pending.Item2.UnSubscribe(pending.Item3);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// State and its lock object must exist before the setters write into state. Nothing is
        /// subscribed until QueueSubscribe is called and the worker runs.
        /// </summary>
        public ChainSubscription(OptionChainTradingClassExpirySelection selection, OptionChainElement element, IDataFeed feed)
        {
            state = new ctlWhatIf.ChainState();
            this.lastTickTime = DateTime.MinValue;
            state.Ⴃ = new object();
            bidSide = PriceSide.Down;
            askSide = PriceSide.Down;
            SetTradingClassSelection(selection);
            SetChainElement(element);
            this.dataFeed = feed;
        }
        /// <summary>
        /// Only the first call has an effect, because the flag turns later calls into no-ops. The
        /// unsubscribe is queued before the chain element is cleared, since QueueUnsubscribe reads
        /// the symbol from it. With disposing false, only the flag is set.
        /// </summary>
        protected void ReleaseResources(bool disposing)
        {
            if (state.Ⴓ)
            {
                return;
            }
            if (disposing)
            {
                QueueUnsubscribe();
                SetChainElement(null);
            }
            state.Ⴓ = true;
        }
        public void Dispose()
        {
            ReleaseResources(true);
        }
        /// <summary>
        /// Only enqueues the instance; the feed call happens when a running worker dequeues it. The
        /// isActive check here is a hint, since the worker checks it again.
        /// </summary>
        public void QueueSubscribe()
        {
            if (dataFeed == null)
            {
                return;
            }
            if (GetChainElement() == null)
            {
                return;
            }
            if (GetChainElement().Symbol == null)
            {
                return;
            }
            if (GetIsActive())
            {
                return;
            }
            subscribeQueue.Enqueue(this);
        }
        /// <summary>
        /// Only active instances are queued, so an instance that never subscribed sends nothing to
        /// the feed.
        /// </summary>
        public void QueueUnsubscribe()
        {
            if (dataFeed == null)
            {
                return;
            }
            if (GetChainElement() == null)
            {
                return;
            }
            if (GetChainElement().Symbol == null)
            {
                return;
            }
            if (!GetIsActive())
            {
                return;
            }
            unsubscribeQueue.Enqueue(new Tuple<ChainSubscription, IDataFeed, SymbolSelection>(this, dataFeed, GetChainElement().Symbol));
        }
        /// <summary>
        /// Stores the spread first, even when the method then returns false. It then looks up the
        /// current tick for the element's symbol and returns true, queueing a recalculation, when
        /// the bid or ask was taken.
        /// </summary>
        public bool ApplyTick(DateTime tickTime, double tickSpread)
        {
            bool result = default(bool);
            SetSpread(tickSpread);
            if (GetChainElement() != null)
            {
                if (GetChainElement().Symbol == null)
                {
                    return false;
                }
                object obj = IxroLio.Chain.Properties.Resources.Ⴐ(IxroLio.Chain.Properties.Resources.Ⴄ(GetChainElement().Symbol, 263, 337), 435, 394);
                if (!(obj is Tick tick))
                {
                    return false;
                }
                result = false;
                // A price is taken when it passes the helper check and either no limit exists yet
                // or the helper value of the difference exceeds double.Epsilon. For example, with
                // no bid limit and a tick bid of 1.30, the side stays unchanged, the limit becomes
                // 1.30 and the result is true.
                if (IxroLio.Chain.Controls.ctlWhatIfPlanner.ႰႥ(tick.BidPrice, 959, 985))
                {
                    if (!GetBidLimit().HasValue || IxroLio.Chain.Resources.ctlChain.Ⴃ(GetBidLimit().Value - tick.BidPrice, 'Ę', 'ł') > double.Epsilon)
                    {
                        if (tick.BidPrice > GetBidLimit())
                        {
                            SetBidSide(PriceSide.Up);
                        }
                        else if (tick.BidPrice < GetBidLimit())
                        {
                            SetBidSide(PriceSide.Down);
                        }
                        SetBidLimit(tick.BidPrice);
                        result = true;
                    }
                }
                if (IxroLio.Chain.Controls.ctlWhatIfPlanner.ႰႥ(tick.AskPrice, 163, 197))
                {
                    if (!GetAskLimit().HasValue || IxroLio.Chain.Resources.ctlChain.Ⴃ(GetAskLimit().Value - tick.AskPrice, 'ǟ', 'ƅ') > double.Epsilon)
                    {
                        if (tick.AskPrice > GetAskLimit())
                        {
                            SetAskSide(PriceSide.Up);
                        }
                        else if (tick.AskPrice < GetAskLimit())
                        {
                            SetAskSide(PriceSide.Down);
                        }
                        SetAskLimit(tick.AskPrice);
                        result = true;
                    }
                }
                // Each accepted change enqueues the instance again, so frequent ticks can queue
                // several calculations for the same instance.
                if (result)
                {
                    lastTickTime = tickTime;
                    calculationQueue.Enqueue(this);
                }
                return result;
            }
            return false;
        }
        /// <summary>
        /// A bid of 1.20 and an ask of 1.30 give 1.25. With only one side known, that side's price
        /// is returned, and with neither, 0.0.
        /// </summary>
        private double GetMidPrice()
        {
            if (GetBidLimit().HasValue)
            {
                if (GetAskLimit().HasValue)
                {
                    double num = GetBidLimit().Value;
                    double? num2 = GetAskLimit();
                    double value = num2.Value;
                    return (num + value) * 0.5;
                }
                double? bid = GetBidLimit();
                return bid.Value;
            }
            if (GetAskLimit().HasValue)
            {
                double? num = GetAskLimit();
                return num.Value;
            }
            return 0.0;
        }
    }
}
