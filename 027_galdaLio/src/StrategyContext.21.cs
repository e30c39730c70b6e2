/*
 * Detaches securities from a strategy context, hides option legs that have no trades, and builds
 * underlyings of the right kind from a symbol selection. DetachSecurity decides by the security's
 * type: it hides options, removes futures and forwards through their parent underlying, and takes
 * underlyings out of UnderlyingList. Each path first unsubscribes the trade events. Removing,
 * hiding or detaching sets settings.NeedsRecalculation or Changed, or calls NotifySecurityRemoved.
 * CreateUnderlying is static and uses no context state.
 */
using System;
using DataFeed;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using galdaLio.Portfolio;
using elbeRen;
using zalneBex;
using beeUI;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns false for null or disposed input. The trade-event handlers are removed before
        /// any type check, so they are dropped even on paths that then return false.
        /// </summary>
        private bool DetachSecurity(Security sec, bool dispose = true)
        {
            if (sec == null) return false;
            if (sec.IsDisposed) return false;
            sec.OnAddTrade -= FireOnAddTrade;
            sec.OnRemoveTrade -= FireOnRemoveTrade;
            // Detaching the user's main underlying clears that reference on every live Underlying
            // in Securities. It also resets the payoff moneyness mode, since the chosen reference
            // is gone.
            if (sec == UserDefinedMainUnderlying)
            {
                if (Securities != null)
                {
                    foreach (Security s in Securities)
                    {
                        Underlying u = s as Underlying;
                        // The "is" test also skips null entries and any security that is not an
                        // Underlying.
                        if (!(u is Underlying)) continue;
                        if (u.IsDisposed) continue;
                        (u as Underlying).UserDefinedMainUnderlying = null;
                    }
                }
                if (settings.PayoffSettings != null)
                {
                    settings.PayoffSettings.MoneynessMode = StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS;
                }
                Changed = true;
            }
            // Options are only hidden, never removed or disposed, and only when their underlying
            // is still a live member of UnderlyingList. Every other option case returns false, so
            // options never reach the underlying-removal code below.
            Option u1 = sec as Option;
            if (u1 != null)
            {
                Option o = u1 as Option;
                object uy = o.Underlying;
                if (uy is Underlying)
                {
                    if (!((Underlying)uy).IsDisposed)
                    {
                        if (UnderlyingList.Contains(uy as Underlying))
                        {
                            o.Hidden = true;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            UnderlyingFuture f = sec as UnderlyingFuture;
            if (f is UnderlyingFuture)
            {
                object u2 = (sec as UnderlyingFuture).Underlying;
                if (u2 != null)
                {
                    if (!((Underlying)u2).IsDisposed)
                    {
                        if (UnderlyingList.Contains(u2 as Underlying))
                        {
                            // If RemoveFuture does not succeed, nothing is returned here and
                            // control goes on to the forward and underlying checks below.
                            if ((u2 as Underlying).RemoveFuture(f, true))
                            {
                                NotifySecurityRemoved(sec);
                                return true;
                            }
                        }
                    }
                }
            }
            UnderlyingForward u3 = sec as UnderlyingForward;
            if (u3 is UnderlyingForward)
            {
                object u4 = (sec as UnderlyingForward).Underlying;
                if (u4 != null)
                {
                    if (!(u4 as Underlying).IsDisposed)
                    {
                        if (UnderlyingList.Contains((Underlying)u4))
                        {
                            if ((u4 as Underlying).RemoveForward((UnderlyingForward)u3, true))
                            {
                                NotifySecurityRemoved(sec);
                                return true;
                            }
                        }
                    }
                }
            }
            // Any security that is not an option and was not removed as a future or forward ends
            // here. If it is not an Underlying, the result is false.
            Underlying underlyingAsSecurity = sec as Underlying;
            if (underlyingAsSecurity == null)
            {
                return false;
            }
            (underlyingAsSecurity as Underlying).AbortDownloadThread();
            // Logs a warning with the underlying's name.
            OptionBAWPut.LogWarningFormat<object, Logger, string>(OptionBinomialAmericanCall.GetIcebergLogger('̇', '̹'), FXOptionEuropeanPutBarrierUpIn.DecodeText(1, typeof(ChainSelection), 125594054),
                    (underlyingAsSecurity as Underlying).Name, 'Ͱ', 837);
            bool removed = UnderlyingList.Remove(underlyingAsSecurity as Underlying);
            // A recalculation is requested even if Remove finds nothing. The return value still
            // reports only whether the list changed.
            settings.NeedsRecalculation = true;
            // The dispose flag matters only on this path. The future and forward paths always pass
            // true to their own remove calls.
            if (dispose)
            {
                (underlyingAsSecurity as Underlying).Dispose();
            }
            return removed;
        }
        /// <summary>
        /// An id that FindSecurity cannot resolve counts as success and returns true. A found
        /// security goes to the Security overload with the same dispose flag.
        /// </summary>
        public bool RemoveSecurity(Guid id, bool dispose = true)
        {
            Security s = FindSecurity(id);
            if (s == null)
            {
                return true;
            }
            else
            {
                return RemoveSecurity(s as Security, dispose);
            }
        }
        /// <summary>
        /// Hides options that were not added by hand and have neither trades nor disabled trades.
        /// Returns true if at least one was hidden.
        /// </summary>
        public bool RemoveUnusedOptions()
        {
            bool something = false;
            // Loops over a copy, so changes to UnderlyingList made during the loop do not break
            // the enumeration.
            List<Underlying> underlyingsSnapshot = new List<Underlying>(UnderlyingList);
            foreach (Underlying u in underlyingsSnapshot)
            {
                if (u == null) continue;
                if (u.IsDisposed) continue;
                // Options are collected first and changed in a second pass, so the loop over
                // u.Options sees no changes while it runs.
                List<Option> toRemove = new List<Option>();
                foreach (Option o in u.Options)
                {
                    if (o == null) continue;
                    if (o.IsDisposed) continue;
                    if (o.ManuallyAdded) continue;
                    if (o.Trades.NumberOfTrades != 0) continue;
                    if (o.Trades.NumberOfDisabledTrades != 0) continue;
                    toRemove.Add(o);
                }
                foreach (Option o in toRemove)
                {
                    // Real-time updates stop before the option is hidden. The option stays in
                    // u.Options.
                    o.StopRealTime(true);
                    o.Hidden = true;
                    something = true;
                }
            }
            // Recalculation is requested only if something was hidden. A strategy with no unused
            // options is left untouched.
            if (something)
            {
                settings.NeedsRecalculation = true;
            }
            return something;
        }
        /// <summary>
        /// Chooses the concrete underlying type from symbol.CategoryID. A null symbol returns null
        /// with no message. Any other null result, from an unknown category or a factory that
        /// yields no Underlying, shows a task message and returns null.
        /// </summary>
        public static Underlying CreateUnderlying(IDataFeed df, SymbolSelection symbol)
        {
            if (symbol == null)
            {
                return null;
            }
            object underlyingObject;
            int category = symbol.CategoryID;
            DateTime futureExpiry;
            switch (category)
            {
                case (int)SymbolSelection.SymbolCategory.INDEX:
                    underlyingObject = new UnderlyingIndex(df, symbol);
                    break;
                case (int)SymbolSelection.SymbolCategory.FX:
                    underlyingObject = new UnderlyingCurrencyCross(df, symbol);
                    break;
                case (int)SymbolSelection.SymbolCategory.STOCK:
                    underlyingObject = new UnderlyingStock(df, symbol);
                    break;
                case (int)SymbolSelection.SymbolCategory.ETF:
                    underlyingObject = new UnderlyingETF(df, symbol);
                    break;
                case (int)SymbolSelection.SymbolCategory.FUTURE:
                    underlyingObject = UnderlyingFuture.CreateFuture(symbol);
                    if (underlyingObject is Underlying)
                    {
                        // MinValue, MaxValue and any date in 1970 count as "no expiry". For
                        // example, an Expiry of 1 Jan 1970 is ignored and the parsed text is used
                        // instead.
                        if (symbol.Expiry != DateTime.MinValue && symbol.Expiry != DateTime.MaxValue && symbol.Expiry.Year != 1970)
                        {
                            (underlyingObject as Underlying).ExpiryDate = symbol.Expiry;
                        }
                        else
                        {
                            futureExpiry = DateTime.MinValue;
                            // Falls back to parsing the symbol's expiry text with an exact format.
                            // A failed parse resets futureExpiry to MinValue.
                            if (UnderlyingCurrencyCross.TryParseDateTimeExact<IFormatProvider, string, string>(FXOptionEuropeanPutBarrierDoubleOut.GetExpiryText<SymbolSelection>(symbol, '2', 'R'),
                                EquityChartTemplate.ResolveText(2, null, 129501852, 22), galdaLio.Resources.TradeTooltip.ႠႣ(1020, 996), DateTimeStyles.None, ref futureExpiry, 'ȡ', 'ȋ') == false)
                            {
                                futureExpiry = DateTime.MinValue;
                            }
                            // The same three sentinel checks apply to the parsed date. If none
                            // passes, ExpiryDate is not set.
                            if (futureExpiry != DateTime.MinValue)
                            {
                                if (futureExpiry != DateTime.MaxValue)
                                {
                                    if (futureExpiry.Year != 1970)
                                    {
                                        (underlyingObject as Underlying).ExpiryDate = futureExpiry;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case (int)SymbolSelection.SymbolCategory.CURRENCYCROSSFENDETIXLINEAR:
                    underlyingObject = new UnderlyingCurrencyCrossFendetixLinear(df, symbol);
                    break;
                case (int)SymbolSelection.SymbolCategory.BOND:
                    underlyingObject = new UnderlyingBond(df, symbol);
                    break;
                // An unsupported category logs its numeric id and leaves the object null, which
                // leads to the message below.
                default:
                    underlyingObject = null;
                    FXOptionCall.LogMessage<object, Logger>(OptionBinomialAmericanCall.GetIcebergLogger('D', 'z'), FXOptionPutBarrier.BuildPairKey<string, string>(FXOptionEuropeanCallBarrierUpOut.DecodeString(6, 2061784207, null, typeof(StrategiesManagement.DeferredClose)),
                    symbol.CategoryID.ToString(), 'ɽ', 'ɻ'), 159, 'Þ');
                    break;
            }
            if (underlyingObject is Underlying)
            {
                return (Underlying)underlyingObject;
            }
            else
            {
                beeDialogs.ShowTaskMessage(galdaLio.Resources.Strategy.ႼႠ(), galdaLio.Resources.Strategy.ႭႼ(), false);
                return null;
            }
        }
    }
}
