/*
 * Builds a detached analysis copy of a strategy and adds securities to it. The copy is made by
 * serializing this strategy with the comparison flag set and global hedging and alerts switched
 * off, then loading the bytes into a new instance. That instance is made suspended and what-if,
 * stripped of extensions, fed market data from the source, and recalculated. AddSecurity routes
 * each security by type: options, futures and forwards with a live underlying are attached to it,
 * while standalone futures, forwards and plain underlyings join UnderlyingList. Every accepted
 * security then gets trade-event handlers and fires a simulation change.
 */
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Threading;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        // Construct a second instance for analysis calulations
        public StrategyContext CreateCopyForAnalysis(CancellationTokenSource ctsCancel, int maxMontecarloDays = -1)
        {
            // Declared outside the try so the catch block can dispose a copy that failed partway
            // through setup.
            StrategyContext? copy = null;
            try
            {
                // These flags are changed only around SaveToStream; the inner finally restores
                // them even if saving throws, so the source strategy's settings come back
                // unchanged.
                IsComparison = true;
                var hedging = Settings.GlobalHedgeEnable;
                var alerts = Settings.GlobalAlertsEnable;
                Settings.GlobalHedgeEnable = false;
                Settings.GlobalAlertsEnable = false;
                List<byte>? serialized;
                try
                {
                    serialized = this.SaveToStream(StrategyContext.DEFAULT_SAVE_VERIFY);
                }
                finally
                {
                    IsComparison = false;
                    Settings.GlobalHedgeEnable = hedging;
                    Settings.GlobalAlertsEnable = alerts;
                }

                // A null serialization returns null directly, without logging.
                if (serialized == null)
                {
                    return null;
                }

                copy= LoadFromStream(serialized);
                if (copy == null)
                {
                    // A failed load rethrows the recorded load exception if there is one; the
                    // outer catch then logs it and returns null, so the caller sees null either
                    // way.
                    Exception? loadError = PayoffData.GetLastLoadException(244, 169);
                    if (loadError != null)
                    {
                        throw loadError;
                    }

                    return null;
                }

                copy.Changed = true;
                copy.Suspended = true;
                if (copy.Settings != null)
                {
                    // Puts the copy into what-if mode with paper-trading hedge placement,
                    // separating it from the live strategy's order handling.
                    copy.Settings.WHATIF = true;
                    copy.Settings.HedgingPlaceMode = AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING;
                }

                // Loops over a snapshot because RemoveExtension changes copy.Extensions, and
                // changing a list inside its own foreach throws InvalidOperationException.
                foreach (var ext in new List<StrategyExtension>(copy.Extensions))
                {
                    if (ext != null)
                    {
                        copy.RemoveExtension(ext);
                    }
                }

                // Underlying data and bond delta ratios come from the source before the first
                // Calculate, so that calculation already uses them.
                copy.CopyUnderlyingData(this, true);
                copy.CopyBondsDeltaRatio(this);
                var analysisDate = copy.GetPreferredAnalysisDate();

                copy.Calculate(analysisDate, StrategyCalculationMode.CALCULATE_NORMAL);
                // Zero or the default -1 skips the Monte Carlo day limit; otherwise the day count
                // is rederived from DaysToExpiry and the strategy is calculated again.
                if (maxMontecarloDays > 0)
                {
                    double days = DailyRealizedTrade.PickExtreme(copy.DaysToExpiry, maxMontecarloDays, '\u0352', 857);
                    // The cast to int truncates toward zero, so a transformed value of 29.9
                    // becomes 29.
                    copy.Settings.MontecarloDays = (int)PortfolioSimulationParameters.TransformValue(days, 6, '#');
                    copy.Calculate(analysisDate, StrategyCalculationMode.CALCULATE_NORMAL);
                }

                if (copy.Options != null)
                {
                    // Each loaded option is matched to the source security with the same ID, and
                    // any option without a live match keeps its loaded values.
                    foreach (var o in copy.Options)
                    {
                        if (o == null || o.IsDisposed || o.Underlying == null)
                        {
                            continue;
                        }

                        if (PortfolioViewCashFlowSettings.CompareSymbols<SymbolSelection, SymbolSelection>(o.Underlying.Symbol, null, 688, '\u02AF'))
                        {
                            continue;
                        }

                        var sec = this.FindSecurity(o.ID) as Option;
                        if (sec != null && !sec.IsDisposed)
                        {
                            // Volatility is copied into all three volatility fields only when this
                            // check on the source value passes, while bid, ask and last are always
                            // copied before the option is recalculated at the analysis date.
                            if (FXOptionEuropeanVanillaPut.ToInt64Value(sec.Volatility, '{', 3))
                            {
                                o.Volatility = sec.Volatility;
                                o.FixedVolatility = sec.Volatility;
                                o.FixedWhatIfVolatility = sec.Volatility;
                            }
                            o.Ask = sec.Ask;
                            o.Bid = sec.Bid;
                            o.Last = sec.Last;
                            o.Calculate(analysisDate, false);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // On any failure the partly built copy is disposed and null is returned, so
                // callers never receive a half-initialised copy.
                Logger.Iceberg.Error(ex);

                if (copy != null)
                {
                    copy.Dispose();
                }
                copy = null;
            }

            return copy;
        }

        // Add and intialize a new security
        public bool AddSecurity(Security sec)
        {
            if (sec == null)
            {
                return false;
            }

            if (sec.IsDisposed)
            {
                return false;
            }

            // Trade handlers are attached only once the security has been accepted.

            var un = (Underlying)null; 

            // An option is accepted only when its underlying exists, is not disposed and is
            // already in UnderlyingList; otherwise false is returned and nothing is subscribed.
            Option? opt = sec as Option;
            if (opt != null)
            {
                if (opt.IsDisposed)
                {
                    return false;
                }

                un = opt.Underlying; 
                if (un == null)
                {
                    return false;
                }

                if (un.IsDisposed)
                {
                    return false;
                }

                if (!UnderlyingList.Contains(un))
                {
                    return false;
                }

                un.AddOption(ref opt);
                SubscribeSecurityTrades(sec);
                FireOnSimulationChanged(opt);
                return true;
            }

            // A future with a live underlying is attached to that underlying, which must already
            // be in the list. A future without one is added as a standalone underlying.
            UnderlyingFuture? fut = sec as UnderlyingFuture;
            if (fut != null)
            {
                if (fut.IsDisposed)
                {
                    return false;
                }

                un = fut.Underlying;

                if (un != null && !un.IsDisposed)
                {
                    if (!UnderlyingList.Contains(un))
                    {
                        return false;
                    }

                    un.AddFuture(fut);
                    SubscribeSecurityTrades(sec);
                    FireOnSimulationChanged(fut);
                    return true;
                }

                // A duplicate standalone entry is rejected, so the same future is never listed
                // twice.
                if (UnderlyingList.Contains(fut))
                {
                    return false;
                }

                UnderlyingList.Add(fut);
                fut.Strategy = this;
                SubscribeSecurityTrades(sec);
                // fullRecalcNeeded is set only when UnderlyingList grows, not when a security is
                // attached to an existing underlying.
                fullRecalcNeeded = true;
                FireOnSimulationChanged(fut);
                return true;
            }

            // Forwards follow exactly the same rules as futures.
            UnderlyingForward? fwd = sec as UnderlyingForward;
            if (fwd != null)
            {
                if (fwd.IsDisposed)
                {
                    return false;
                }

                un = fwd.Underlying;

                if (un != null && !un.IsDisposed)
                {
                    if (!UnderlyingList.Contains(un))
                    {
                        return false;
                    }

                    un.AddForward(fwd);
                    SubscribeSecurityTrades(sec);
                    FireOnSimulationChanged(fwd);
                    return true;
                }

                if (UnderlyingList.Contains(fwd))
                {
                    return false;
                }

                UnderlyingList.Add(fwd);
                fwd.Strategy = this;
                SubscribeSecurityTrades(sec);
                fullRecalcNeeded = true;
                FireOnSimulationChanged(fwd);
                return true;
            }

            un = sec as Underlying;
            if (un != null)
            {
                if (un.IsDisposed)
                {
                    return false;
                }

                // Adding an underlying that is already listed returns false and leaves handlers
                // and the exchange setup untouched.
                if (UnderlyingList.Contains(un))
                {
                    return false;
                }

                UnderlyingList.Add(un);
                un.Strategy = this;
                SubscribeSecurityTrades(sec);
                // Exchange-rate setup is taken from the underlying only while the mode is still
                // NONE, so the first qualifying underlying wins and later ones do not override it.
                if (Loader.GreeksSnapshot.SymbolSelectionsEqual<SymbolSelection, SymbolSelection>(un.Symbol, null, 361, 292) && un.Symbol.UseAsExchangeRate)
                {
                    if (MonetaryExchangeInfo != null && MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.NONE)
                    {
                        MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.UNDERLYING;
                        MonetaryExchangeInfo.UnderlyingID = un.ID;
                        MonetaryExchangeInfo.ISOCurrencyCode = galdaLio.Resources.Trade.GetCurrencyCode<SymbolSelection>(un.Symbol, '\u0190', 398);
                    }
                }

                fullRecalcNeeded = true;
                FireOnSimulationChanged(un);               
                return true;
            }

            // Any other Security type is rejected.
            return false;
        }

        private void SubscribeSecurityTrades(Security sec)
        {
            // Relays the security's trade add and remove events to the strategy's own handlers;
            // nothing here prevents a second subscription.
            sec.OnAddTrade += FireOnAddTrade;
            sec.OnRemoveTrade += FireOnRemoveTrade;
        }

        // Remove security from the Strategy
        public bool RemoveSecurity(Security sec, bool dispose = true)
        {
            bool ret = false;
            try
            {
                // If DetachSecurity throws, ret stays false, Securities is left alone and the
                // exception propagates to the caller.
                ret = DetachSecurity(sec, dispose);
            }
            finally
            {
                if (ret)
                {
                    // Securities is set to null only after a successful detach.
                    Securities = null;
                }
            }

            return ret;
        }
    }
}
