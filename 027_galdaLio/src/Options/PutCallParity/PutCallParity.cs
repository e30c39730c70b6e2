/*
 * Keeps one calculator object per trading class and expiry that derives put-call parity for an
 * underlying, and turns the parity values into an implied dividend schedule. Calculate runs the
 * cycle in order: it disposes calculators whose expiry is no longer selected, creates calculators
 * for newly selected expiries, gives each a fresh snapshot, then rebuilds the dividends from the
 * valid parity values. Selections come from AddSelections, the copy constructor or LoadState, and
 * GetValues and GetChainElements read results back by trading class and expiry. Change
 * notifications from every calculator are forwarded through OnPutCallParityReceived, and a handler
 * attached in either constructor marks the underlying's strategy as changed. SaveState writes only
 * the selected expiries, so calculators and dividends are rebuilt by the next Calculate.
 */
using calneVo;
using renlaVel;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using Loader;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace galdaLio.Options.PutCallParity
{
    public partial class PutCallParity : IDisposable
    {
        /// <summary>
        /// Raised whenever any calculator reports a change; the sender is this instance, not the
        /// calculator that changed.
        /// </summary>
        public event EventHandler OnPutCallParityReceived;

        /// <summary>
        /// Supplies the chain, strategy, symbol and last price used by the calculators; Dispose
        /// sets it to null, after which Calculate and UpdateDividends return at once.
        /// </summary>
        private Underlying UTL;
        /// <summary>
        /// Calculators keyed first by trading class, where an empty string stands for no class,
        /// then by expiry; AddOptions creates entries and every removal path disposes them.
        /// </summary>
        private Dictionary<string, Dictionary<DateTime, AssemblyResolver>> PCP;
        private Dictionary<string, List<DateTime>> selections = new Dictionary<string, List<DateTime>>();
        /// <summary>
        /// Hands out the live dictionary rather than a copy, so callers that change it change what
        /// the next Calculate builds.
        /// </summary>
        public Dictionary<string, List<DateTime>> SelectedExpiries { get { return selections; } private set { selections = value; } }

        public double RiskFreeRate { get; set; } = 0.0;

        private bool disposed;
        private Dividends dvds;
        /// <summary>
        /// Added only to the parity returned by the first GetValues overload; the results object
        /// from the second overload and the dividend derivation both use the raw parity.
        /// </summary>
        private double putCallParityOffset;
        /// <summary>
        /// Returns a copy taken under the same lock UpdateDividends holds while rebuilding, so a
        /// reader never sees a half-filled schedule.
        /// </summary>
        public Dividends Dividends { get { lock (this) { return new Dividends(dvds); } } }

        public PutCallParity(Underlying underlying) 
        {
            this.PCP = new Dictionary<string, Dictionary<DateTime, AssemblyResolver>>();
            this.dvds = new Dividends();
            this.selections = new Dictionary<string, List<DateTime>>();
            this.UTL = underlying;
            // Calculators are wired to this event later, in AddOptions, when they are created.
            OnPutCallParityReceived += OnPutCallParityReceived_MarkStrategyChanged;
        }

        /// <summary>
        /// Copies the non-empty selections, clones each calculator against the given underlying and
        /// wires the clones to this instance; with a null source the copy starts empty and no
        /// strategy-changed handler is attached.
        /// </summary>
        public PutCallParity(Underlying underlying, PutCallParity rhs)
        {
            PCP = new Dictionary<string, Dictionary<DateTime, AssemblyResolver>>();
            dvds = new Dividends();
            selections = new Dictionary<string, List<DateTime>>();
            this.UTL = underlying;
            if (rhs == null) return;

            foreach (KeyValuePair<string, List<DateTime>> kvp in rhs.SelectedExpiries)
            {
                // Null or empty lists are skipped, so such trading classes do not appear in the
                // copy at all.
                if (kvp.Value == null || kvp.Value.Count < 1) continue;
                List<DateTime> expiries = new List<DateTime>(kvp.Value);
                SelectedExpiries.Add(kvp.Key, expiries);
            }

            foreach (KeyValuePair<string, Dictionary<DateTime, AssemblyResolver>> kvpCall in rhs.PCP)
            {
                Dictionary<DateTime, AssemblyResolver> tradingClassItems = new Dictionary<DateTime, AssemblyResolver>();
                foreach (KeyValuePair<DateTime, AssemblyResolver> kvpPut in kvpCall.Value)
                {
                    // The clone is bound to the underlying passed in, not to the source instance's
                    // underlying.
                    AssemblyResolver item = new AssemblyResolver(underlying, kvpPut.Value);
                    tradingClassItems.Add(kvpPut.Key, item);
                    item.AddChangedHandler(OnPutCallParityReceived_EventHandler);
                }
                PCP.Add(kvpCall.Key, tradingClassItems);
            }
            dvds = new Dividends(rhs.Dividends);
            OnPutCallParityReceived += OnCopiedPutCallParityReceived_MarkStrategyChanged;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls do nothing.
            if (disposed) return;
            if (disposing)
            {
                foreach (KeyValuePair<string, Dictionary<DateTime, AssemblyResolver>> kvp in PCP)
                {
                    if (kvp.Value == null) continue;
                    foreach (KeyValuePair<DateTime, AssemblyResolver> kvpPut in kvp.Value) kvpPut.Value?.Dispose();
                }
                PCP.Clear();
            }
            // Selections are cleared and the underlying released even when called with disposing
            // false.
            SelectedExpiries.Clear();
            UTL = null;
            disposed = true;
        }

        public void Dispose() { Dispose(true); }

        /// <summary>
        /// Does nothing unless the underlying has a chain, a strategy with settings, is connected
        /// and is not in what-if mode.
        /// </summary>
        public void Calculate(DateTime analysisDate, double optionsExchangeRate)
        {
            if (UTL == null) return;
            if (UTL.OptionsChain == null) return;
            if (UTL.Strategy == null) return;
            if (UTL.Strategy.Settings == null) return;
            if (UTL.Strategy.Settings.WHATIF) return;
            if (!UTL.Connected) return;
            // Removal runs before adding so dropped calculators are disposed first, and the
            // snapshot update runs last so newly created calculators are filled in the same pass.
            RemoveUnselectedOptions();
            AddOptions();
            UpdateIVParameters(analysisDate, optionsExchangeRate);
        }

        /// <summary>
        /// Returns true only when a calculator exists for the pair, has results and reports ready;
        /// when it is not ready the outputs are still filled, and any exception yields false.
        /// </summary>
        public bool GetValues(string tradingClass, DateTime expiry, out double putCallParity, out double putCallParityDifference, out bool isFiltered)
        {
            putCallParity = putCallParityDifference = 0;
            isFiltered = false;
            try
            {
                // Null is mapped to the empty key used for chains without a trading class.
                if (string.IsNullOrEmpty(tradingClass)) tradingClass = string.Empty;
                if (PCP == null) return false;
                if (!PCP.TryGetValue(tradingClass, out Dictionary<DateTime, AssemblyResolver> e)) return false;
                if (e == null) return false;
                if (!e.TryGetValue(expiry, out AssemblyResolver i)) return false;
                if (i == null) return false;

                if (i.GetParityResults() == null) return false;
                // For example a raw parity of 101.5 with an offset of -0.5 returns 101.0.
                putCallParity = i.GetParityResults().Parity + putCallParityOffset;
                putCallParityDifference = i.GetParityResults().LastToParityDifference;
                isFiltered = i.GetThreadSafeFlag().Value;

                return i.IsReady();
            }
            catch 
            {
                return false;
            }
        }

        /// <summary>
        /// Same lookup as the other overload but returns the results object itself, without the
        /// offset.
        /// </summary>
        public bool GetValues(string tradingClass, DateTime expiry, out PutCallParityResults results, out bool filtered)
        {
            results = null;
            filtered = false;
            try
            {
                if (string.IsNullOrEmpty(tradingClass)) tradingClass = string.Empty;
                if (PCP == null) return false;
                if (!PCP.TryGetValue(tradingClass, out Dictionary<DateTime, AssemblyResolver> e)) return false;
                if (e == null) return false;
                if (!e.TryGetValue(expiry, out AssemblyResolver i)) return false;
                if (i == null) return false;

                if (i.GetParityResults() == null) return false;
                results = i.GetParityResults();

                filtered = i.GetThreadSafeFlag().Value;

                return i.IsReady();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Outputs are assigned before the readiness check, so they can be non-null even when the
        /// method returns false.
        /// </summary>
        public bool GetChainElements(string tradingClass, DateTime expiry, out OptionChainElement callElement, out OptionChainElement putElement)
        {
            callElement = null;
            putElement = null;
            try
            {
                if (string.IsNullOrEmpty(tradingClass)) tradingClass = string.Empty;
                if (PCP == null) return false;
                if (!PCP.TryGetValue(tradingClass, out Dictionary<DateTime, AssemblyResolver> e)) return false;
                if (e == null) return false;
                if (!e.TryGetValue(expiry, out AssemblyResolver i)) return false;
                if (i == null) return false;

                callElement = i.GetOptionElement();
                putElement = i.GetHedgeElement();

                return i.IsReady();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Disposes and drops every calculator but keeps the selections, so the next Calculate
        /// recreates calculators for all selected expiries.
        /// </summary>
        public void ClearPutCallParityItems()
        {
            foreach (KeyValuePair<string, Dictionary<DateTime, AssemblyResolver>> kvp in PCP)
            {
                if (kvp.Value == null) continue;
                foreach (KeyValuePair<DateTime, AssemblyResolver> kvpPut in kvp.Value) kvpPut.Value?.Dispose();
            }
            PCP.Clear();
        }

        /// <summary>
        /// Merges into the current selections; entries with null or empty lists are ignored,
        /// duplicates are not added, and each touched list is sorted afterwards.
        /// </summary>
        public void AddSelections(Dictionary<string, List<DateTime>> selections)
        {
            if (selections == null) return;
            if (SelectedExpiries == null) SelectedExpiries = new Dictionary<string, List<DateTime>>();
            foreach (KeyValuePair<string, List<DateTime>> kvp in selections)
            {
                if (kvp.Value == null || kvp.Value.Count < 1) continue;
                // When the key is missing, expiries is left null and a new list is registered
                // below.
                SelectedExpiries.TryGetValue(kvp.Key, out List<DateTime> expiries);
                if (expiries == null)
                {
                    expiries = new List<DateTime>();
                    SelectedExpiries.Add(kvp.Key, expiries);
                }
                foreach (DateTime expiry in kvp.Value)
                {
                    if (!expiries.Contains(expiry)) expiries.Add(expiry);
                }
                expiries.Sort();
            }
        }

        /// <summary>
        /// Each entry adds one trading class and expiry pair; all lists are sorted once after the
        /// loop instead of after every add.
        /// </summary>
        public void AddSelections(List<OptionChainTradingClassExpirySelection> selections)
        {
            if (selections == null || selections.Count < 1) return;
            if (SelectedExpiries == null) SelectedExpiries = new Dictionary<string, List<DateTime>>();
            foreach (OptionChainTradingClassExpirySelection selection in selections)
            {
                if (selection == null) continue;
                SelectedExpiries.TryGetValue(selection.TradingClass, out List<DateTime> expiries);
                if (expiries == null)
                {
                    expiries = new List<DateTime>();
                    SelectedExpiries.Add(selection.TradingClass, expiries);
                }
                if (!expiries.Contains(selection.Expiry)) expiries.Add(selection.Expiry);
            }
            foreach (KeyValuePair<string, List<DateTime>> kvp in SelectedExpiries) kvp.Value?.Sort();
        }

        /// <summary>
        /// The offset accumulates: calling this with 0.25 twice gives 0.5 until ClearOffset resets
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AddToOffset(double value)
        {
            putCallParityOffset += value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ClearOffset()
        {
            putCallParityOffset = 0;
        }

        /// <summary>
        /// Picks the alphabetically first calculator text, so the result does not depend on
        /// dictionary order; falls back to the default type name when there are no calculators.
        /// </summary>
        public override string ToString()
        {
            HashSet<string> names = new HashSet<string>();
            foreach (KeyValuePair<string, Dictionary<DateTime, AssemblyResolver>> kvp in PCP)
            {
                if (kvp.Value == null) continue;
                foreach (AssemblyResolver item in kvp.Value.Values)
                {
                    if (item != null) names.Add(item.ToString());
                }
            }
            if (names.Count <= 0) return base.ToString();
            return names.OrderBy(name => name).FirstOrDefault() ?? base.ToString();
        }

        /// <summary>
        /// Candidates are collected first and removed afterwards because changing a dictionary
        /// while enumerating it throws; a trading class with no or an empty selection list loses
        /// all its calculators.
        /// </summary>
        private void RemoveUnselectedOptions()
        {
            List<Tuple<string, DateTime, AssemblyResolver>> removeables = new List<Tuple<string, DateTime, AssemblyResolver>>();
            foreach (KeyValuePair<string, Dictionary<DateTime, AssemblyResolver>> kvp in PCP)
            {
                SelectedExpiries.TryGetValue(kvp.Key, out List<DateTime> expiries);
                foreach (KeyValuePair<DateTime, AssemblyResolver> item in kvp.Value)
                {
                    if (expiries != null && expiries.Count >= 1 && expiries.Contains(item.Key)) continue;
                    removeables.Add(new Tuple<string, DateTime, AssemblyResolver>(kvp.Key, item.Key, item.Value));
                }
            }
            foreach (Tuple<string, DateTime, AssemblyResolver> removeable in removeables)
            {
                if (removeable == null) continue;
                if (PCP.TryGetValue(removeable.Item1, out Dictionary<DateTime, AssemblyResolver> calculators) && calculators != null)
                {
                    calculators.Remove(removeable.Item2);
                    // Drops the trading class once its last calculator is gone, so no empty inner
                    // dictionaries stay behind.
                    if (calculators.Count < 1) PCP.Remove(removeable.Item1);
                }
                removeable.Item3?.Dispose();
            }
        }

        /// <summary>
        /// Creates missing calculators for every selected expiry; selection keys with null or empty
        /// lists are removed after the loop, not during it.
        /// </summary>
        private void AddOptions()
        {
            if (UTL == null) return;
            if (UTL.OptionsChain == null) return;
            List<string> removeables = new List<string>();
            foreach (KeyValuePair<string, List<DateTime>> kvp in SelectedExpiries)
            {
                if (kvp.Value == null || kvp.Value.Count < 1)
                {
                    removeables.Add(kvp.Key);
                    continue;
                }
                PCP.TryGetValue(kvp.Key, out Dictionary<DateTime, AssemblyResolver> calculators);
                if (calculators == null)
                {
                    calculators = new Dictionary<DateTime, AssemblyResolver>();
                    PCP.Add(kvp.Key, calculators);
                }
                foreach (DateTime expiry in kvp.Value)
                {
                    // Existing calculators are kept, so repeated Calculate calls do not rebuild
                    // them.
                    if (calculators.TryGetValue(expiry, out AssemblyResolver calculator) && calculator != null) continue;
                    // The total-return flag comes from the underlying's symbol and is false when
                    // there is no symbol.
                    calculator = new AssemblyResolver(UTL, kvp.Key, expiry, UTL.Symbol != null && UTL.Symbol.TotalReturn);
                    calculators.Add(expiry, calculator);
                    calculator.AddChangedHandler(OnPutCallParityReceived_EventHandler);
                }
            }
            foreach (string key in removeables) SelectedExpiries.Remove(key);
        }

        private void UpdateIVParameters(DateTime analysisDate, double optionsExchangeRate)
        {
            if (UTL == null) return;

            // Falls back to the enum's default value when the strategy or its settings are
            // missing.
            StrategyMoneynessMode moneynessMode = UTL.Strategy?.Settings?.MoneynessMode ?? default(StrategyMoneynessMode);
            foreach (KeyValuePair<string, Dictionary<DateTime, AssemblyResolver>> kvp in PCP)
            {
                if (kvp.Value == null) continue;
                foreach (KeyValuePair<DateTime, AssemblyResolver> item in kvp.Value)
                {
                    if (item.Value == null) continue;
                    item.Value.UpdateSnapshot(analysisDate, UTL.Last, optionsExchangeRate, moneynessMode);
                }
            }
            // Runs after the snapshots so the dividends reflect the parity values of this pass.
            UpdateDividends();
        }

        /// <summary>
        /// Spot minus parity at an expiry is read as the cumulative dividend up to that date, and
        /// differences between consecutive dates give each dividend: spot 100 with parity 99 and
        /// 97.5 at two expiries gives cumulative 1.0 and 2.5, so entries of 1.0 and 1.5.
        /// </summary>
        private void UpdateDividends()
        {
            if (UTL == null) return;

            double spot = UTL.Last;
            ConcurrentDictionary<DateTime, double> buffer = new ConcurrentDictionary<DateTime, double>();

            foreach (KeyValuePair<string, Dictionary<DateTime, AssemblyResolver>> kvp in PCP)
            {
                if (kvp.Value == null) continue;
                foreach (KeyValuePair<DateTime, AssemblyResolver> item in kvp.Value)
                {
                    if (item.Value?.GetParityResults() == null) continue;
                    if (!item.Value.GetParityResults().IsValid) continue;

                    DateTime expiry = item.Key;
                    // Entries are keyed one hour before expiry, and trading classes sharing an
                    // expiry land on the same key.
                    DateTime time = expiry.AddMinutes(-60d);
                    double value = spot - item.Value.GetParityResults().Parity;
                    // A colliding value is averaged with the stored one pairwise, so later values
                    // weigh more: 1.0, 2.0 and 3.0 give 1.5 and then 2.25.
                    buffer.AddOrUpdate(time, value, (key, oldValue) => { return (oldValue + value) * 0.5; });
                }
            }

            // Locks the same object as the Dividends getter.
            lock (this)
            {
                dvds.Clear();
                double previousValue = 0;
                foreach (KeyValuePair<DateTime, double> kvp in buffer.OrderBy(i => i.Key))
                {
                    // The first entry starts from zero and so equals its cumulative value; a
                    // falling cumulative value produces a negative amount, which is kept as is.
                    double dividendValue = kvp.Value - previousValue;
                    previousValue = kvp.Value;
                    DividendEntry entry = new DividendEntry { DividendAmount = dividendValue, TaxationPercent = 0, IsFromPutCallParity = true };
                    dvds.Items.AddOrUpdate(kvp.Key, entry, (key, oldValue) => { return entry; });
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnPutCallParityReceived_EventHandler(object sender, EventArgs e)
        {
            // Copying the delegate to a local means an unsubscription between the check and the
            // call cannot cause a null invocation.
            EventHandler handler = OnPutCallParityReceived;
            handler?.Invoke(this, EventArgs.Empty); 
        }

        /// <summary>
        /// Sets the strategy's Changed flag and does nothing when there is no underlying or
        /// strategy.
        /// </summary>
        private void OnPutCallParityReceived_MarkStrategyChanged(object sender, EventArgs e)
        {
            StrategyContext strategy = UTL?.Strategy;
            if (strategy == null) return;
            strategy.Changed = true;
        }

        /// <summary>
        /// Same effect as the handler above, attached by the copy constructor instead of the
        /// primary one.
        /// </summary>
        private void OnCopiedPutCallParityReceived_MarkStrategyChanged(object sender, EventArgs e)
        {
            StrategyContext strategy = UTL?.Strategy;
            if (strategy == null) return;
            strategy.Changed = true;
        }

        /// <summary>
        /// Builds the record in a memory buffer and passes it to LoadSave.Write; the layout is tag,
        /// version 2, class count, then per class the key, an expiry count and each expiry's ticks.
        /// </summary>
        internal virtual void SaveState(BinaryWriter bw)
        {
            if (bw == null) return;
            using (MemoryStream memoryStream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(memoryStream))
            {
                writer.Write(378750519); // record tag
                writer.Write(2); // version

                writer.Write(SelectedExpiries.Count);
                foreach (KeyValuePair<string, List<DateTime>> kvp in SelectedExpiries)
                {
                    string key = kvp.Key;
                    // Null keys are written as empty strings because BinaryWriter.Write(string)
                    // throws on null.
                    if (string.IsNullOrEmpty(key)) key = string.Empty;
                    writer.Write(key);
                    int count = 0;
                    if (kvp.Value != null) count = kvp.Value.Count;
                    writer.Write(count);
                    if (count <= 0) continue;
                    foreach (DateTime expiry in kvp.Value) writer.Write(expiry.Ticks);
                }

                LoadSave.Write(bw, memoryStream);
            }
        }

        /// <summary>
        /// Returns null for a null reader, a record shorter than the tag, version and count (12
        /// bytes), or a wrong tag.
        /// </summary>
        internal static PutCallParity LoadState(BinaryReader br, Underlying what)
        {
            if (br == null) return null;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                LoadSave.Read(br, memoryStream);
                memoryStream.Seek(0, SeekOrigin.Begin);
                if (memoryStream.Length < 12) return null;
                using (BinaryReader reader = new BinaryReader(memoryStream))
                {
                    if (reader.ReadInt32() != 378750519) return null; // check record tag
                    int version = reader.ReadInt32();
                    // Local current date used to drop expiries that are already in the past.
                    DateTime today = DateTime.Now;

                    // Uses the primary constructor, so the loaded instance marks its strategy
                    // changed on events.
                    PutCallParity item = new PutCallParity(what);
                    if (item.SelectedExpiries == null) item.SelectedExpiries = new Dictionary<string, List<DateTime>>();

                    int count1 = reader.ReadInt32();
                    for (int i = 0; i < count1; i++)
                    {
                        string key = reader.ReadString(); // tradingclass
                        List<DateTime> value = new List<DateTime>(); // expiries
                        int count2 = reader.ReadInt32();
                        for (int j = 0; j < count2; j++)
                        {
                            DateTime dt = new DateTime(reader.ReadInt64());
                            if (dt == DateTime.MinValue) continue;
                            if (dt == DateTime.MaxValue) continue;
                            // Expiries before today are skipped, and a trading class left with
                            // none is not added.
                            if (dt.Date < today.Date) continue;
                            value.Add(dt);
                        }
                        if (value.Count <= 0) continue;
                        item.SelectedExpiries.Add(key, value);
                    }

                    // Version 1 records carry one extra double after the selections, which is read
                    // and discarded.
                    if (version < 2) reader.ReadDouble();

                    return item;
                }
            }
        }
    }
}
