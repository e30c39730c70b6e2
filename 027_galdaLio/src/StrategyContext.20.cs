/*
 * Builds and maintains a strategy's set of securities. An analysis copy is made by saving the
 * current strategy to bytes with hedging and alerts switched off, reloading it as a suspended
 * what-if context, and then taking underlying data and option prices from the live strategy.
 * Adding a security subscribes the strategy to its trade events and attaches it either to an
 * underlying already in UnderlyingList or, for standalone underlyings, futures and forwards, to
 * the list itself. Removal goes through DetachSecurity and, on success, clears the securities
 * field.
 */
namespace galdaLio;

using zalneBex;
using galdaLio.Portfolio;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

public partial class StrategyContext : IDisposable
{
    /// <summary>
    /// Returns null instead of throwing when any step fails: the exception is logged and a partly
    /// built copy is disposed. A maxMontecarloDays of zero or below leaves the copy's Monte Carlo
    /// day count as it was loaded.
    /// </summary>
    public StrategyContext CreateCopyForAnalysis(CancellationTokenSource ctsCancel, int maxMontecarloDays = -1)
    {
        StrategyContext ret = null;
        object save = null;

        try
        {
            // IsComparison and the two global switches hold their temporary values only while
            // SaveToStream runs. The finally block restores the saved values even if saving
            // throws.
            IsComparison = true;
            bool savedGlobalHedgeEnable = Settings.GlobalHedgeEnable;
            bool savedGlobalAlertsEnable = Settings.GlobalAlertsEnable;

            Settings.GlobalHedgeEnable = false;
            Settings.GlobalAlertsEnable = false;

            try
            {
                save = SaveToStream(DEFAULT_SAVE_VERIFY);
            }
            finally
            {
                IsComparison = false;
                Settings.GlobalHedgeEnable = savedGlobalHedgeEnable;
                Settings.GlobalAlertsEnable = savedGlobalAlertsEnable;
            }

            // Any save result other than a byte list skips loading, and null is returned.
            if (save is List<byte> listBytes)
            {
                ret = (StrategyContext)LoadFromStream(listBytes);

                // A null load becomes an exception only when a last exception can be fetched.
                // Otherwise the null falls through and is returned.
                if (ret == null && FXOptionEuropeanPutBarrierDoubleOut.GetLastException('!', 20) is Exception loadException)
                {
                    throw loadException;
                }

                if (ret != null)
                {
                    // The copy is marked changed, suspended and what-if, and its hedging placement
                    // mode is set to paper trading.
                    ret.Changed = true;
                    ret.Suspended = true;
                    ret.Settings.WHATIF = true;

                    if (ret.Settings != null)
                    {
                        ret.Settings.HedgingPlaceMode = AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING;
                    }

                    // Loops over a snapshot because RemoveExtension changes ret.extensions, and
                    // enumerating a collection while it changes can fail.
                    List<StrategyExtension> eList = new List<StrategyExtension>(ret.extensions);
                    foreach (var item in eList)
                    {
                        if (item is StrategyExtension strategyExtension)
                        {
                            (ret as StrategyContext).RemoveExtension(item as StrategyExtension);
                        }
                    }

                    // Underlying data and bond delta ratios come from this live strategy, so the
                    // copy is calculated against current data rather than only the saved image.
                    ret.CopyUnderlyingData(this, true);
                    (ret as StrategyContext).CopyBondsDeltaRatio(this);
                    ret.Calculate((ret as StrategyContext).GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);

                    if (maxMontecarloDays > 0)
                    {
                        // Days to expiry are limited by maxMontecarloDays, rounded, and stored as
                        // the Monte Carlo horizon. The copy is then recalculated so its results
                        // use the new horizon.
                        double originalD2E = (ret as StrategyContext).DaysToExpiry;
                        double limitedDays = PortfolioViewHistoryDataSettings.LimitDays(originalD2E, maxMontecarloDays, 953, '϶');

                        (ret as StrategyContext).settings.holdOnSettingMontecarlo.MontecarloDays = (int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(limitedDays, 'ȱ', 'Ș');

                        ret.Calculate((ret as StrategyContext).GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
                    }

                    if ((ret as StrategyContext).Options != null)
                    {
                        foreach (var item in ret.Options)
                        {
                            if (item is Option option)
                            {
                                if (!option.IsDisposed)
                                {
                                    if (option.Underlying != null)
                                    {
                                        if (option.Underlying.Symbol != null)
                                        {
                                            // Each live option in the copy is matched by ID with a
                                            // security in this strategy. When that match is a live
                                            // option, its bid, ask and last are copied and the
                                            // option is recalculated. Its volatility is also
                                            // copied into the normal, fixed and what-if
                                            // volatilities, but only if it passes the range check.
                                            Security lastS = FindSecurity(option.ID);

                                            if (lastS is Option lastO)
                                            {
                                                if (!lastO.IsDisposed)
                                                {
                                                    if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(lastO.Volatility, 968, 1006))
                                                    {
                                                        option.Volatility = lastO.Volatility;
                                                        option.FixedVolatility = lastO.Volatility;
                                                        option.FixedWhatIfVolatility = lastO.Volatility;
                                                    }

                                                    option.Ask = lastO.Ask;
                                                    option.Bid = lastO.Bid;
                                                    option.Last = lastO.Last;
                                                    option.Calculate();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);

            if (ret != null)
            {
                // A copy that loaded but failed during later setup is disposed before null is
                // returned.
                ret.Dispose();
            }

            ret = null;
        }

        return ret;
    }

    /// <summary>
    /// Returns true only when the security was attached. Null, disposed or unsupported securities
    /// return false, as do options, futures and forwards whose parent underlying is not in
    /// UnderlyingList. The trade events are subscribed before the type checks, so the handlers stay
    /// attached even when a later check returns false.
    /// </summary>
    public bool AddSecurity(Security sec)
    {
        if (sec != null)
        {
            if (sec.IsDisposed)
                return false;

            sec.OnAddTrade += FireOnAddTrade;
            sec.OnRemoveTrade += FireOnRemoveTrade;

            // An option needs a live underlying that is already in UnderlyingList. The option is
            // added to that underlying, not to UnderlyingList.
            if (sec is Option op)
            {
                Underlying obj = null;

                if (op.IsDisposed)
                    return false;

                obj = op.Underlying;
                if (obj == null)
                    return false;
                if (obj.IsDisposed)
                    return false;

                if (!UnderlyingList.Contains(obj))
                    return false;

                obj.AddOption(ref op);
                FireOnSecurityChanged(op);

                return true;
            }
            else if (sec is UnderlyingFuture future)
            {
                if (future.IsDisposed)
                    return false;

                // A future with a live parent is attached to that parent, which must be listed.
                // Without a parent, or with a disposed one, the future is treated as a standalone
                // underlying and added to UnderlyingList once.
                var obj = ((UnderlyingFuture)future).Underlying;
                if (obj != null && !obj.IsDisposed)
                {
                    if (!UnderlyingList.Contains(obj))
                        return false;

                    obj.AddFuture(future as UnderlyingFuture);
                    FireOnSecurityChanged(future as UnderlyingFuture);

                    return true;
                }

                if (UnderlyingList.Contains(future))
                    return false;

                UnderlyingList.Add(future);
                future.Strategy = this;
                settings.HasChanges = true;

                FireOnSecurityChanged(future as UnderlyingFuture);

                return true;
            }
            else if (sec is UnderlyingForward forward)
            {
                if (forward.IsDisposed)
                    return false;

                // Forwards follow the same rule as futures: attach to a live, listed parent, or
                // else join UnderlyingList as a standalone entry.
                var obj = ((UnderlyingForward)forward).Underlying;
                if (obj != null && !obj.IsDisposed)
                {
                    if (!UnderlyingList.Contains(obj))
                        return false;

                    obj.AddForward(forward as UnderlyingForward);
                    FireOnSecurityChanged(forward as UnderlyingForward);

                    return true;
                }

                if (UnderlyingList.Contains(forward))
                    return false;

                UnderlyingList.Add(forward);
                forward.Strategy = this;
                settings.HasChanges = true;

                FireOnSecurityChanged(forward as UnderlyingForward);

                return true;
            }
            else if (sec is Underlying lyingi)
            {
                // Futures and forwards are tested earlier, so this branch sees only other
                // underlyings. An underlying already in the list is rejected.
                if (lyingi.IsDisposed)
                    return false;

                if (UnderlyingList.Contains(lyingi))
                    return false;

                UnderlyingList.Add(lyingi as Underlying);
                (lyingi as Underlying).Strategy = this;

                if (lyingi.Symbol != null)
                {
                    // When the normal monetary settings convert through a symbol, an underlying
                    // flagged for exchange-rate use switches them to UNDERLYING mode. This points
                    // them at the underlying's ID and currency code. Other exchange modes are left
                    // unchanged.
                    if (lyingi.Symbol.UseAsExchangeRate)
                    {
                        var monetarySettings = settings.monetarySettingsNormal;
                        if (monetarySettings != null)
                        {
                            if (monetarySettings.ExchangeMode == StrategyMonetaryExchangeMode.SYMBOL)
                            {
                                monetarySettings.ExchangeMode = StrategyMonetaryExchangeMode.UNDERLYING;
                                monetarySettings.UnderlyingID = (lyingi as Underlying).ID;
                                monetarySettings.ISOCurrencyCode = FXOptionCall.GetCurrencyCode((lyingi as Underlying).Symbol, 745, 'ʻ');
                            }
                        }
                    }
                }
                settings.HasChanges = true;

                FireOnSecurityChanged(lyingi as Underlying);

                return true;
            }
            else
                return false;
        }

        return false;
    }

    /// <summary>
    /// dispose is passed unchanged to DetachSecurity.
    /// </summary>
    public bool RemoveSecurity(Security sec, bool dispose = true)
    {
        bool ret = false;

        try
        {
            ret = DetachSecurity(sec, dispose);
        }
        finally
        {
            // securities is cleared only after a successful detach. If DetachSecurity throws, ret
            // stays false, so the field is kept while the exception propagates.
            if (ret == true)
            {
                securities = null;
            }
        }

        return ret;
    }
}
