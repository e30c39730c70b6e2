/*
 * Keeps per-contract quote, trend and option-metric state for rows of an option chain grid, and
 * moves feed subscribe, unsubscribe and recalculation work onto one shared background thread. Rows
 * call QueueSubscribe, QueueUnsubscribe or TryApplyTick, which only push the row onto static
 * concurrent queues. ProcessQueues drains those queues in bounded batches while PendingCount stays
 * above zero, updating the shared state object under its Context lock. Disposing a row queues an
 * unsubscribe first and then marks the state as ready, which makes the worker skip the row from
 * then on.
 */
using OptionChainGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using ChainHelpers = IxroLio.Chain.Controls.ChainHelpers;
namespace OptionChainGrid
{
    internal sealed partial class OptionChainRow : IDisposable
    {
        /// <summary>
        /// Direction of the most recent change in bid (priceMode) or ask (volatilityMode), as set
        /// by TryApplyTick.
        /// </summary>
        public enum SubscriptionState
        {
            Rising = 0,
            Falling = 1
        }

        /// <summary>
        /// Loop condition for the worker: ProcessQueues keeps running only while its value is above
        /// zero.
        /// </summary>
        public static calneVo.ThreadSafeLong PendingCount = new calneVo.ThreadSafeLong(0L);
        public static Thread WorkerThread;
        /// <summary>
        /// Rows whose quotes changed in TryApplyTick and which are waiting for the worker to rerun
        /// the option calculation.
        /// </summary>
        private static readonly ConcurrentQueue<OptionChainRow> recalcQueue = new ConcurrentQueue<OptionChainRow>();
        private static readonly ConcurrentQueue<OptionChainRow> subscribeQueue = new ConcurrentQueue<OptionChainRow>();
        /// <summary>
        /// Each entry captures the row, feed and symbol when it is queued, so the worker can still
        /// unsubscribe after ReleaseResources has cleared the row's element.
        /// </summary>
        private static readonly ConcurrentQueue<Tuple<OptionChainRow, DataFeed.IDataFeed, DataFeed.SymbolSelection>> unsubscribeQueue = new ConcurrentQueue<Tuple<OptionChainRow, DataFeed.IDataFeed, DataFeed.SymbolSelection>>();
        /// <summary>
        /// Time of the last tick that changed bid or ask; the worker uses it as the calculation
        /// date.
        /// </summary>
        private DateTime lastTickTime;
        private double? gamma;
        private double? dividendYield;
        private double? impliedVolatility;
        private DataFeed.OptionChainTradingClassExpirySelection chainSelection;
        private double? lastPrice;
        private SubscriptionState priceMode;
        private SubscriptionState volatilityMode;
        /// <summary>
        /// Underlying price from the latest TryApplyTick call, stored even when that call returns
        /// false.
        /// </summary>
        private double? underlyingPrice;
        /// <summary>
        /// Shared per-row state: element, feed, subscription flag, ask level, computed metrics, the
        /// IsReady released flag and the Context object used as the metrics lock.
        /// </summary>
        private OptionChainGridControl.WhatIfState state;

        public OptionChainRow(DataFeed.OptionChainTradingClassExpirySelection selection, DataFeed.OptionChainElement element, DataFeed.IDataFeed feed)
        {
            state = new OptionChainGridControl.WhatIfState();
            // Context must exist before any getter or the worker locks on it.
            state.Context = new object();
            lastTickTime = DateTime.MinValue;
            // Both trend modes start as Falling, because a first quote has no earlier value to
            // compare with.
            priceMode = SubscriptionState.Falling;
            volatilityMode = SubscriptionState.Falling;
            SetChainSelection(selection);
            SetChainElement(element);
            state.Feed = feed;
        }

        public DataFeed.OptionChainTradingClassExpirySelection GetChainSelection()
        {
            return chainSelection;
        }

        private void SetChainSelection(DataFeed.OptionChainTradingClassExpirySelection selection)
        {
            chainSelection = selection;
        }

        public DataFeed.OptionChainElement GetChainElement()
        {
            return state.Element;
        }

        private void SetChainElement(DataFeed.OptionChainElement element)
        {
            state.Element = element;
        }

        public bool IsSubscribed()
        {
            return state.IsEnabled;
        }

        private void SetSubscribed(bool subscribed)
        {
            state.IsEnabled = subscribed;
        }

        public double? GetLastPrice()
        {
            return lastPrice;
        }

        private void SetLastPrice(double? price)
        {
            lastPrice = price;
        }

        public double? GetAskLevel()
        {
            return state.Target;
        }

        private void SetAskLevel(double? price)
        {
            state.Target = price;
        }

        /// <summary>
        /// The metric getters lock on state.Context, the same lock the worker holds while writing
        /// results. Each value is therefore read whole, but two separate getter calls can straddle
        /// one update.
        /// </summary>
        public double? GetDelta()
        {
            lock (state.Context)
            {
                return state.UpperBound;
            }
        }

        public double? GetGamma()
        {
            lock (state.Context)
            {
                return gamma;
            }
        }

        public double? GetTheta()
        {
            lock (state.Context)
            {
                return state.LowerBound;
            }
        }

        public double? GetVega()
        {
            lock (state.Context)
            {
                return state.Tolerance;
            }
        }

        public double? GetImpliedVolatility()
        {
            lock (state.Context)
            {
                return impliedVolatility;
            }
        }

        public double? GetRho()
        {
            lock (state.Context)
            {
                return state.StepSize;
            }
        }

        public double? GetDividendYield()
        {
            lock (state.Context)
            {
                return dividendYield;
            }
        }

        public SubscriptionState GetPriceMode()
        {
            return priceMode;
        }

        private void SetPriceMode(SubscriptionState mode)
        {
            priceMode = mode;
        }

        public SubscriptionState GetVolatilityMode()
        {
            return volatilityMode;
        }

        private void SetVolatilityMode(SubscriptionState mode)
        {
            volatilityMode = mode;
        }

        public double? GetPriceOverride()
        {
            return underlyingPrice;
        }

        private void SetPriceOverride(double? price)
        {
            underlyingPrice = price;
        }

        public static void StartWorkerThread()
        {
            // A new thread is skipped only when the AdjustThreadSafeLong call on PendingCount
            // returns non-zero and a worker already exists. Otherwise a background,
            // lowest-priority thread running ProcessQueues replaces WorkerThread and is started.
            if (IxroLio.Chain.Resources.ctlComparison.AdjustThreadSafeLong<calneVo.ThreadSafeLong>(PendingCount, 19, 40) != 0L && WorkerThread != null)
            {
                return;
            }
            Thread thread = new Thread(ProcessQueues);
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.Lowest;
            thread.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286925, null, 2);
            WorkerThread = thread;
            WorkerThread.Start();
        }

        public static void StopWorkerThread()
        {
            IxroLio.Chain.Resources.ctlComparison.AdjustThreadSafeLong<calneVo.ThreadSafeLong>(PendingCount, 102, 90);
            // While PendingCount still reads 1 or more after the adjustment, the worker is left
            // running.
            if (ChainHelpers.GetLongValue<calneVo.ThreadSafeLong>(PendingCount, '˸', 749) >= 1L)
            {
                return;
            }
            if (WorkerThread == null)
            {
                return;
            }
            Thread thread = WorkerThread;
            WorkerThread = null;
            // Clearing WorkerThread first lets a later StartWorkerThread create a fresh thread.
            // The join waits up to 10000 ms before falling back to Abort.
            if (!thread.Join(10000))
            {
                thread.Abort();
            }
        }

        private static void ProcessQueues()
        {
            // Each pass handles unsubscribes, then subscribes, then recalculations, and checks
            // PendingCount again only after all three.
            while (PendingCount.Value > 0L)
            {
                try
                {
                    // Every stage and every item is wrapped in an empty catch, so a failing feed
                    // call or calculation drops that one item and the loop keeps going.
                    int processed = 0;
                    int handled = 0;
                    try
                    {
                        int count = 0;
                        Tuple<OptionChainRow, DataFeed.IDataFeed, DataFeed.SymbolSelection> request;
                        while (unsubscribeQueue.TryDequeue(out request))
                        {
                            try
                            {
                                // Requests with no row-independent data are dropped: a null tuple,
                                // a null feed, or a symbol that SymbolsMatch reports as matching
                                // null.
                                if (request == null || request.Item2 == null || WhatIfPlannerForm.SymbolsMatch<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(request.Item3, null, 722, 752))
                                {
                                    continue;
                                }
                                // A live row that is no longer subscribed is skipped. When
                                // QueueUnsubscribe runs twice before the worker does, the second
                                // entry ends here.
                                if (request.Item1 != null && !request.Item1.state.IsReady && !request.Item1.IsSubscribed())
                                {
                                    continue;
                                }
                                request.Item2.UnSubscribe(request.Item3);
                                // Released rows (IsReady) still get their feed unsubscribed, but
                                // their subscribed flag is left alone.
                                if (request.Item1 != null && !request.Item1.state.IsReady)
                                {
                                    request.Item1.SetSubscribed(false);
                                }
                                count++;
                                // Only items that reach this point count toward the batch. After
                                // the 33rd the stage breaks, and the rest waits for the next pass,
                                // so one busy queue cannot starve the others.
                                if (count > 32)
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        handled += count;
                    }
                    catch
                    {
                    }
                    try
                    {
                        int count = 0;
                        OptionChainRow row;
                        while (subscribeQueue.TryDequeue(out row))
                        {
                            try
                            {
                                // Released rows and rows without a feed or element are dropped
                                // here.
                                if (row == null || row.state.IsReady || row.state.Feed == null || row.GetChainElement() == null)
                                {
                                    continue;
                                }
                                // IsSubscribed catches duplicates: QueueSubscribe sets no flag, so
                                // a row queued twice is subscribed once and its second entry is
                                // skipped here.
                                if (WhatIfPlannerForm.SymbolsMatch<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(row.GetChainElement().Symbol, null, 169, 139) || row.IsSubscribed())
                                {
                                    continue;
                                }
                                row.state.Feed.Subscribe(row.GetChainElement().Symbol, true, true, null);
                                // The flag is set only after Subscribe returns. If Subscribe
                                // throws, the row stays unsubscribed and can be queued again.
                                row.SetSubscribed(true);
                                count++;
                                if (count > 32)
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        handled += count;
                    }
                    catch
                    {
                    }
                    try
                    {
                        int count = 0;
                        OptionChainRow row;
                        while (recalcQueue.TryDequeue(out row))
                        {
                            try
                            {
                                // Rows released after their tick was queued are discarded without
                                // calculation.
                                if (row == null || row.state.IsReady)
                                {
                                    continue;
                                }
                                double price = row.GetMidPrice();
                                // A missing underlying becomes NaN, which the validity check below
                                // then judges.
                                double underlying = row.GetPriceOverride().GetValueOrDefault(double.NaN);
                                // With either price failing the check, no calculation runs and the
                                // previous metrics stay, but the item still counts toward the
                                // batch.
                                if (ChainHelpers.IsPriceValid(price, 145, 225) && ChainHelpers.IsPriceValid(underlying, 688, 704))
                                {
                                    using (elbeRen.OptionCalc calc = PropertyGridCell.ToOptionCalc<DataFeed.OptionChainElement>(row.GetChainElement(), 'ʺ', '˗') as elbeRen.OptionCalc)
                                    {
                                        // Calculation is switched off while the underlying and
                                        // date are set, then switched back on before
                                        // ComputeVolatility runs.
                                        IxroLio.Chain.Controls.WhatIfSettings.SetCalculationEnabled<elbeRen.OptionCalc>(calc, false, 597, 562);
                                        IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.SetUnderlyingPrice<elbeRen.OptionCalc>(calc, underlying, 1023, 'Ύ');
                                        IxroLio.Chain.Controls.ctlQuickComparison.SetCalculationDate<elbeRen.OptionCalc>(calc, row.lastTickTime, 594, 638);
                                        IxroLio.Chain.Controls.WhatIfSettings.SetCalculationEnabled<elbeRen.OptionCalc>(calc, true, 414, 505);
                                        // The precision passed is the mid price's decimal digit
                                        // count plus one; for example, a mid of 1.25 has 2 digits,
                                        // so 3 is passed.
                                        IxroLio.Chain.Resources.Images.ComputeVolatility<elbeRen.OptionCalc>(calc, price, true, IxroLio.Chain.Resources.ctlChain.CountDecimalDigits(price, 'ͨ', 819) + 1, 0.2, 1000d, 10d, 777, 886);
                                        // All seven results are written in one locked block, so a
                                        // reader never sees results from two different
                                        // calculations mixed in one field.
                                        lock (row.state.Context)
                                        {
                                            row.state.UpperBound = new double?(WhatIfPlannerForm.GetVolatility<elbeRen.OptionCalc>(calc, 379, 340));
                                            row.gamma = new double?(IxroLio.Chain.Controls.CtlSimpleChain.ReadOptionMetric<elbeRen.OptionCalc>(calc, 'ŧ', 282));
                                            row.state.LowerBound = new double?(IxroLio.Chain.Resources.Images.ComputeGamma<elbeRen.OptionCalc>(calc, 232, '®'));
                                            row.state.Tolerance = new double?(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadTheta<elbeRen.OptionCalc>(calc, 'Z', 49));
                                            row.impliedVolatility = new double?(IxroLio.Chain.Controls.WhatIfSettings.ReadImpliedVolatility<elbeRen.OptionCalc>(calc, 708, 'ʷ'));
                                            row.state.StepSize = new double?(WhatIfPlannerForm.GetRho<elbeRen.OptionCalc>(calc, 151, 'Ö'));
                                            row.dividendYield = new double?(IxroLio.Chain.Controls.CtlSimpleChain.ReadOptionMetric<elbeRen.OptionCalc>(calc, 'Ɇ', 568));
                                        }
                                    }
                                }
                                count++;
                                if (count > 32)
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                        // processed sums all three stages, and with no work at all the thread
                        // sleeps 25 ms instead of spinning.
                        processed = count + handled;
                    }
                    catch
                    {
                    }
                    if (processed < 1)
                    {
                        Thread.Sleep(25);
                    }
                }
                catch
                {
                }
            }
            // After shutdown, queued subscribes and recalculations are discarded, but queued
            // unsubscribes are still sent so feed subscriptions are released.
            OptionChainRow pending;
            while (recalcQueue.TryDequeue(out pending))
            {
            }
            while (subscribeQueue.TryDequeue(out pending))
            {
            }
            Tuple<OptionChainRow, DataFeed.IDataFeed, DataFeed.SymbolSelection> remaining;
            while (unsubscribeQueue.TryDequeue(out remaining))
            {
                if (remaining != null && remaining.Item2 != null && remaining.Item3 != null)
                {
                    try
                    {
                        remaining.Item2.UnSubscribe(remaining.Item3);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public void QueueSubscribe()
        {
            // These guards mirror the worker's checks, so rows that would be skipped are never
            // queued.
            if (state.Feed == null || GetChainElement() == null)
            {
                return;
            }
            if (WhatIfPlannerForm.SymbolsMatch<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(GetChainElement().Symbol, null, 480, 450))
            {
                return;
            }
            if (IsSubscribed())
            {
                return;
            }
            // Only enqueues; the feed call and the subscribed flag change happen on the worker
            // thread.
            subscribeQueue.Enqueue(this);
        }

        public void QueueUnsubscribe()
        {
            if (state.Feed == null || GetChainElement() == null)
            {
                return;
            }
            if (WhatIfPlannerForm.SymbolsMatch<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(GetChainElement().Symbol, null, 634, 600))
            {
                return;
            }
            if (!IsSubscribed())
            {
                return;
            }
            // Feed and symbol are captured now because ReleaseResources clears the element right
            // after calling this.
            unsubscribeQueue.Enqueue(new Tuple<OptionChainRow, DataFeed.IDataFeed, DataFeed.SymbolSelection>(this, state.Feed, GetChainElement().Symbol));
        }

        public bool TryApplyTick(DateTime time, double underlying)
        {
            // The underlying is stored before any early return, so the next recalculation uses it
            // even if this tick changes nothing.
            SetPriceOverride(new double?(underlying));
            if (GetChainElement() == null)
            {
                return false;
            }
            if (WhatIfPlannerForm.SymbolsMatch<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(GetChainElement().Symbol, null, 326, 356))
            {
                return false;
            }
            // Quotes come from a cache keyed by the symbol's identifier; with no cached tick,
            // nothing changes.
            DataFeed.Tick tick = IxroLio.Chain.Properties.Resources.GetCachedTick<string>(IxroLio.Chain.Forms.FrmExtendedChain.GetSymbolIdentifier<DataFeed.SymbolSelection>(GetChainElement().Symbol, 995, 'ί'), 'ˁ', 658);
            if (tick == null)
            {
                return false;
            }
            bool changed = false;
            double? previous;
            if (ChainHelpers.IsPriceValid(IxroLio.Chain.Resources.Images.ReadBidPrice<DataFeed.Tick>(tick, 682, '˜'), 339, 291))
            {
                previous = GetLastPrice();
                // A bid counts as new when there is no previous value or it differs by more than
                // double.Epsilon. Repeated identical bids therefore neither flip the trend nor
                // trigger a recalculation.
                if (!previous.HasValue || IxroLio.Chain.Forms.FrmExtendedChain.GetAbsoluteValue(previous.Value - IxroLio.Chain.Resources.Images.ReadBidPrice<DataFeed.Tick>(tick, 894, '̈'), 173, '·') > double.Epsilon)
                {
                    // Against a null previous value both comparisons are false, so the first bid
                    // leaves priceMode at Falling. Example: previous 1.20 and new 1.25 gives
                    // Rising, and 1.25 is stored.
                    if (IxroLio.Chain.Resources.Images.ReadBidPrice<DataFeed.Tick>(tick, 973, 'λ') > GetLastPrice())
                    {
                        SetPriceMode(SubscriptionState.Rising);
                    }
                    else if (IxroLio.Chain.Resources.Images.ReadBidPrice<DataFeed.Tick>(tick, 392, 'Ǿ') < GetLastPrice())
                    {
                        SetPriceMode(SubscriptionState.Falling);
                    }
                    SetLastPrice(new double?(IxroLio.Chain.Resources.Images.ReadBidPrice<DataFeed.Tick>(tick, 877, '̛')));
                    changed = true;
                }
            }
            // The ask side follows the same rules, updating volatilityMode and state.Target.
            if (ChainHelpers.IsPriceValid(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetAskPrice<DataFeed.Tick>(tick, 'ȯ', 592), 880, 768))
            {
                previous = GetAskLevel();
                if (!previous.HasValue || IxroLio.Chain.Forms.FrmExtendedChain.GetAbsoluteValue(previous.Value - IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetAskPrice<DataFeed.Tick>(tick, 'Ί', 1013), 887, 'ͭ') > double.Epsilon)
                {
                    if (IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetAskPrice<DataFeed.Tick>(tick, '̾', 833) > GetAskLevel())
                    {
                        SetVolatilityMode(SubscriptionState.Rising);
                    }
                    else if (tick.AskPrice < GetAskLevel())
                    {
                        SetVolatilityMode(SubscriptionState.Falling);
                    }
                    SetAskLevel(new double?(tick.AskPrice));
                    changed = true;
                }
            }
            // Only a real bid or ask change records the tick time and queues a recalculation.
            if (changed)
            {
                lastTickTime = time;
                recalcQueue.Enqueue(this);
            }
            return changed;
        }

        /// <summary>
        /// Picks the price fed to the calculation: the midpoint when both sides exist (bid 1.20,
        /// ask 1.30 gives 1.25), else the one side present. With neither, it returns 0 and
        /// IsPriceValid decides whether the row is calculated.
        /// </summary>
        private double GetMidPrice()
        {
            double? bid = GetLastPrice();
            double? ask = GetAskLevel();
            if (bid.HasValue && ask.HasValue)
            {
                return (bid.Value + ask.Value) * 0.5;
            }
            if (bid.HasValue)
            {
                return bid.Value;
            }
            if (ask.HasValue)
            {
                return ask.Value;
            }
            return 0d;
        }

        protected void ReleaseResources(bool disposing)
        {
            // IsReady marks a released row, which makes a second call do nothing.
            if (state.IsReady)
            {
                return;
            }
            if (disposing)
            {
                // The unsubscribe must be queued before the element is cleared, because
                // QueueUnsubscribe returns early without an element.
                QueueUnsubscribe();
            }
            SetChainElement(null);
            // Setting IsReady last makes the worker skip this row for subscribes and
            // recalculations and leave its subscribed flag untouched.
            state.IsReady = true;
        }

        public void Dispose()
        {
            ReleaseResources(true);
        }
    }
}
