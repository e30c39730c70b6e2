/*
 * Copies market and theoretical state between underlying securities and manages the derivative
 * securities attached to one. CopyFrom fills one Underlying from another while holding a lock on
 * the target's theoretical payload, either cloning or sharing the bar series and option chain.
 * Options sit in Options or TransientOptions depending on their Hidden flag; AddOption,
 * RemoveOption and ChangeOptionHiddenFlag keep each option in the list that matches its flag.
 * Futures and forwards are attached to their own lists, and each add method marks the strategy
 * Changed and fires its security-changed event.
 */
#region IMPORTS



using calneVo;
using System.Collections.Generic;
using System;
using BarSerie = DataFeed.BarSerie;
using OptionChain = DataFeed.OptionChain;
using System.Linq;
using System.Data.SQLite;
using elbeRen;
using beeTheoreticals;

#endregion

namespace galdaLio
{
    public partial class Underlying : Security
    {
        /// <summary>
        /// Fills a from b: when d is true the bar series and chain are new objects built from b's,
        /// otherwise a shares b's instances. Returns true only when every step succeeds; any
        /// exception, including a null Payload rejected by lock, is logged and yields false.
        /// </summary>
        private static bool CopyFrom(Underlying a, Underlying b, bool d = true)
        {
            object e;
            bool f = false;
            try
            {
                e = a.TheoreticalData.Payload;
                lock (e)
                {
                    if (d)
                    {
                        if (b.barSerie != null)
                            a.barSerie = new BarSerie(b.barSerie, true);
                        else
                            a.barSerie = null;

                        if (b.TheoreticalData.Chain != null)
                        {
                            a.TheoreticalData.Chain = new OptionChain(b.TheoreticalData.Chain);
                        }
                        else
                        {
                            a.TheoreticalData.Chain = null;
                        }
                    }
                    else
                    {
                        a.barSerie = b.barSerie;
                        a.TheoreticalData.Chain = (b.TheoreticalData.Chain as OptionChain);
                    }

                    // Called only once the new bar series has been assigned.
                    a.UpdateLastBarTime();
                    a.SharedState = ((Security)b).SharedState;
                    a.TheoreticalData.Volatility = b.TheoreticalData.Volatility;
                    a.TheoreticalData.Rate = b.TheoreticalData.Rate;
                    a.Amount = b.Amount;
                    // Existing surfaces on a are updated in place through CopySurfaces; without
                    // any, a new collection is built from b's.
                    if (a.TheoreticalData.Surfaces != null)
                        GammaScalping.CopySurfaces(a.TheoreticalData.Surfaces, b.TheoreticalData.Surfaces, false, 476, 440);
                    else
                        a.TheoreticalData.Surfaces = new beeTheoreticals.TheoreticalSurfacesCollection(b.TheoreticalData.Surfaces);
                    a.Bid = b.Bid;
                    a.Ask = b.Ask;
                    a.Last = b.Last;

                    // The old parity is disposed before being dropped; the replacement is built
                    // for a from b's parity, and RiskFreeRate is then copied onto it separately.
                    if (a.TheoreticalData.Parity != null)
                        a.TheoreticalData.Parity.Dispose();
                    a.TheoreticalData.Parity = null;
                    if (b.TheoreticalData.Parity != null)
                    {
                        a.TheoreticalData.Parity = new PutCallParity(a, b.TheoreticalData.Parity);
                        a.TheoreticalData.Parity.RiskFreeRate = b.TheoreticalData.Parity.RiskFreeRate;
                    }
                }
                f = true;
            }
            catch (Exception exc)
            {
                zalneBex.Logger.Iceberg.Error(exc);
                return f;
            }
            return f;
        }

        /// <summary>
        /// Through ref, opt may be swapped for the instance already held under the same ID, so
        /// callers end up with one object per option. Hidden options return early without notifying
        /// the strategy.
        /// </summary>
        public virtual bool AddOption(ref Option opt)
        {
            // Holds the option ID; its matching methods serve as FirstOrDefault predicates.
            object a = new UnderlyingKeyB();

            if (opt == null)
                return false;
            (a as UnderlyingKeyB).OptionId = opt.ID;
            bool b = opt.Hidden;

            // These are set on the incoming object even if it is later replaced by a stored
            // instance.
            opt.Underlying = this;
            opt.Strategy = m_strategy;

            if (b == true)
            {
                Option what = Options.FirstOrDefault(((UnderlyingKeyB)a).MatchesOptionId);

                if (what is Option)
                {
                    opt = what as Option;
                    return true;
                }

                object exists = TransientOptions.FirstOrDefault((a as UnderlyingKeyB).MatchesOptionIdChecked); 
                if (exists is Option)
                {
                    opt = (Option)exists; 
                    return true;
                }
                TransientOptions.Add(opt);
                return true;
            }

            // A match here means the ID is held as a transient option; a match in Options below
            // overrides it. Example: ID 7 only in TransientOptions makes opt that instance, and
            // ChangeOptionHiddenFlag then puts it in the list its own Hidden flag calls for.
            object found = TransientOptions.FirstOrDefault(((UnderlyingKeyB)a).MatchesOptionIdLogged);
            if ((Option)found != null)
                opt = (Option)found;

            Option f = Options.FirstOrDefault(((UnderlyingKeyB)a).MatchesOptionIdFlagged);
            if ((object)f is Option)
                opt = (Option)f;

            if ((object)f is Option == false)
            {
                if (found is Option)
                    ChangeOptionHiddenFlag(opt);
                else
                    Options.Add(opt);
            }
            if (m_strategy != null)
            {
                m_strategy.Changed = true;
                m_strategy.FireOnSecurityChanged(opt);
            }

            return true;
        }

        /// <summary>
        /// Removes from the list matching Hidden. With dispose true the option is disposed even
        /// when it was in neither list; hidden removals leave the strategy's Changed flag
        /// untouched.
        /// </summary>
        public virtual bool RemoveOption(Option opt, bool dispose = true)
        {
            if (opt == null)
                return false;

            bool b = false;
            if (opt.Hidden)
            {
                b = TransientOptions.Remove(opt);
                if (dispose) opt.Dispose();
                return b;
            }
            else
            {
                b = Options.Remove(opt);
                if (dispose) opt.Dispose();
            }

            if (b && m_strategy != null)
                m_strategy.Changed = true;

            return b;
        }

        /// <summary>
        /// Leaves Hidden unchanged and moves the option into the list it names, with Contains
        /// checks preventing duplicates. Returns false for null or disposed options or when either
        /// list is null.
        /// </summary>
        public virtual bool ChangeOptionHiddenFlag(Option opt)
        {
            if (opt == null)
                return false;


            if (Options != null)
            {
                if (opt.IsDisposed == false)
                    if (TransientOptions != null)
                        if(opt.Hidden)
                        {
                            if (Options.Contains(opt))
                                Options.Remove(opt);

                            if (!TransientOptions.Contains(opt))
                                TransientOptions.Add(opt);

                            return true;
                        }
                        else
                        {
                            if (TransientOptions.Contains(opt))
                                TransientOptions.Remove(opt);

                            if (!Options.Contains(opt))
                                Options.Add(opt);

                            return true;
                        }
            }

            return false;
        }

        /// <summary>
        /// A future already in the list is not added twice, but the strategy is still marked and
        /// notified.
        /// </summary>
        public virtual bool AddFuture(UnderlyingFuture f)
        {
            if (f == null)
                return false;
            f.Underlying = this;
            f.Strategy = m_strategy;
            if (!Futures.Contains(f))
                Futures.Add(f);
            if (m_strategy != null)
            {
                m_strategy.Changed = true;
                m_strategy.FireOnSecurityChanged(f);
            }

            return true;
        }

        /// <summary>
        /// The future is disposed even when Remove finds nothing, and Changed is set only after a
        /// real removal.
        /// </summary>
        public virtual bool RemoveFuture(UnderlyingFuture f, bool dispose = true)
        {
            UnderlyingFuture d = f;

            if (d == null) return false;

            bool b = Futures.Remove(f);
            if (dispose) f.Dispose();

            if (b && m_strategy != null)
                m_strategy.Changed = true;

            return b;
        }

        public virtual bool AddForward(UnderlyingForward f)
        {
            if (f == null) return false;
            // The forward list is created on first use.
            if (Forwards == null) Forwards = new List<UnderlyingForward>();
            f.Underlying = this;
            f.Strategy = m_strategy;
            if (!Forwards.Contains(f)) Forwards.Add(f);
            if (m_strategy != null)
            {
                m_strategy.Changed = true;
                m_strategy.FireOnSecurityChanged(f);
            }
            return true;
        }

        public virtual bool RemoveForward(UnderlyingForward f, bool dispose = true)
        {
            if (f == null) return false;
            // Creating the list here keeps Remove from failing on null; with the new empty list,
            // success is false.
            if (Forwards == null) Forwards = new List<UnderlyingForward>();

            bool success = Forwards.Remove(f);
            if (dispose) f.Dispose();
            if (success && m_strategy != null)
                m_strategy.Changed = true;

            return success;
        }

        protected override void SetSymbol(DataFeed.SymbolSelection value)
        {
            // The base symbol is applied first so StartDownload runs against the new selection.
            base.SetSymbol(value);
            StartDownload();
        }
    }
}
