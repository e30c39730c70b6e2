/*
 * Turns one imported option-leg record into a security with a booked trade, as a
 * BloombergImportRule override. ApplyUnderlyingSettings derives a size, a trade price and a unit
 * price from the leg's fields. It then reuses a security found by ticker or builds one chosen by
 * the leg's category, and sets its symbol, quotes and trades, the context's exchange info and, for
 * options, rates, volatility and underlying quotes. The Create*Security overrides wrap the base
 * factories and reset PointValue and LotSize to 1, except the future one, which passes the base
 * result through. A null or unknown category hands the whole leg to the base rule.
 */
using calneVo;
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using System;
using System.Collections.Generic;

namespace PortfolioCharts
{
    internal sealed partial class SecurityAdjuster : BloombergImportRule
    {
        public override void ApplyUnderlyingSettings(ref StrategyContext context, ref Underlying securityUnderlying, string _regionCode, ref OptionLegModel generatorOptions, NotionalMode notionalMode, bool isFixedIncome, DbBloombergData item)
        {
            // A null context or leg ends the call before any setting is written, so nothing is
            // created or booked.
            if (context == null)
                return;
            if (generatorOptions == null)
                return;
            if (context.Settings != null)
            {
                // Delta notional is forced both on the context settings and on the local copy
                // passed on to later calls, whatever mode the caller supplied. The context change
                // stays even when the call later falls back to the base rule.
                context.Settings.NotionalMode = NotionalMode.DeltaNotional;
            }
            notionalMode = NotionalMode.DeltaNotional;
            // Size is the absolute OpeningPrice, with zero or negative results replaced by 1 so
            // the divisions below never divide by zero; OpeningPrice -4 gives size 4.
            double size = Math.Abs(generatorOptions.OpeningPrice);
            if (size <= 0)
                size = 1;

            // The trade price prefers OpenInterest over size, and otherwise uses Bid times Gamma
            // over size. If neither passes IsValidPrice the price stays 0. With size 4 and
            // OpenInterest 200 the price is 50.
            double price = 0;
            if (generatorOptions.OpenInterest.IsValidPrice())
                price = Math.Abs(generatorOptions.OpenInterest) / size;
            else if (generatorOptions.Bid.IsValidPrice() && generatorOptions.Gamma.IsValidPrice())
                price = Math.Abs(generatorOptions.Bid) * Math.Abs(generatorOptions.Gamma) / size;

            // The unit price uses Spread divided by a positive Multiplier and by size, else Rho
            // times Gamma over size, else 0. Spread 300, Multiplier 2 and size 4 give 37.5.
            double unitPrice = 0;
            if (generatorOptions.Spread.IsValidPrice() && generatorOptions.Multiplier.IsValidPrice() && generatorOptions.Multiplier > 0)
                unitPrice = Math.Abs(generatorOptions.Spread) / generatorOptions.Multiplier / size;
            else if (generatorOptions.Rho.IsValidPrice() && generatorOptions.Gamma.IsValidPrice())
                unitPrice = Math.Abs(generatorOptions.Rho) * Math.Abs(generatorOptions.Gamma) / size;

            // An existing security is looked up first. The as cast yields null when the found
            // object is not a Security, which also sends the code into the category branch.
            Security security = UnderlyingSecurityFactory.FindSecurityByTicker(ref context, generatorOptions.SessionToken, generatorOptions.Venue) as Security;
            if (security == null)
            {
                // Each branch compares the category with strings returned by lookup helpers called
                // with fixed arguments, and the first match picks the factory. The base factories
                // are called directly, so SecurityPostProcessBond does not run here; the only
                // exception is CreateFutureSecurity, whose override skips it anyway.
                string category = generatorOptions.Category;
                if (category == null)
                {
                    // A null category hands the whole leg to the base rule and returns, so none of
                    // the trade booking below happens.
                    base.ApplyUnderlyingSettings(ref context, ref securityUnderlying, _regionCode, ref generatorOptions, notionalMode, isFixedIncome, item);
                    return;
                }
                if (category == PortfolioRecord.DecodeString(null, 8, 491053071, 'Ù')
                    || category == PortfolioWorkspaceControl.LookupString(2016742436, 4, null, '-')
                    || category == HedgeHistoryPanel.DecodeString(null, 2, 1728779792, 'Ö')
                    || category == PortfolioWorkspaceControl.LookupStringB('ø', 7, 864651501)
                    || category == PortfolioWorkspaceControl.LookupStringB('õ', 5, 864651504))
                    security = base.CreateSecurityWithStrike(ref securityUnderlying, ref generatorOptions, double.NaN);
                else if (category == PortfolioRecord.DecodeString(null, 1, 491053098, 'ö')
                    || category == PortfolioWorkspaceControl.LookupString(2016742402, 1, null, 'd')
                    || category == PortfolioRecord.DecodeString(null, 7, 491053070, '\u008B'))
                    security = base.CreateSecurityWithFlag(ref securityUnderlying, ref generatorOptions, false);
                else if (category == PortfolioWorkspaceControl.LookupStringB('î', 1, 864653119))
                    security = CreateFutureSecurity(ref securityUnderlying, ref generatorOptions);
                else if (category == Simulation.DecodeText(26, 692730495, null, 4))
                    security = base.CreateNdfSecurity(ref securityUnderlying, ref generatorOptions);
                else if (category == Simulation.DecodeText(2, 692730460, _regionCode, 8))
                    security = base.CreateSwapSecurity(ref securityUnderlying, ref generatorOptions);
                else if (category == HedgeHistoryPanel.DecodeString(_regionCode, 7, 1728779805, 'd'))
                    security = base.CreateFxSpotSecurity(ref securityUnderlying, ref generatorOptions);
                else if (category == HedgeHistoryPanel.DecodeString(null, 0, 1728779808, 'Á')
                    || category == HedgeHistoryPanel.DecodeString(_regionCode, 1, 1728779776, '\u007F')
                    || category == PortfolioRecord.DecodeString(null, 4, 491053133, '\u0080'))
                    security = base.CreateOptionSecurity(ref securityUnderlying, ref generatorOptions);
                else if (category == PortfolioWorkspaceControl.LookupString(2016742497, 1, null, '´'))
                    security = base.CreateDepositSecurity(ref securityUnderlying, ref generatorOptions);
                else if (category == Simulation.DecodeText(6, 692730470, _regionCode, 1)
                    || category == PortfolioWorkspaceControl.LookupString(2016742422, 4, null, '.'))
                    security = base.CreateForwardSecurity(ref securityUnderlying, ref generatorOptions);
                else
                {
                    // An unmatched category likewise defers to the base rule and returns without
                    // booking trades.
                    base.ApplyUnderlyingSettings(ref context, ref securityUnderlying, _regionCode, ref generatorOptions, notionalMode, isFixedIncome, item);
                    return;
                }
            }
            // A factory may return null, and then nothing further is set.
            if (security == null)
                return;

            bool isForward = security is UnderlyingForward;
            security.NotionalMode = notionalMode;
            if (security.Symbol != null)
            {
                security.Symbol.PointValue = 1;
                // Forwards take their lot size from HighPrice when it passes IsValidPrice. Every
                // other security, and any forward without a valid HighPrice, gets lot size 1.
                security.Symbol.LotSize = isForward && generatorOptions.HighPrice.IsValidPrice() ? generatorOptions.HighPrice : 1;
                security.Symbol.Currency = ctlViewHistoryMesh.ResolveCachedText(6, 1365470693, typeof(ctlStrategiesGrid));
                security.Symbol.ImportMultiplier = generatorOptions.Gamma;
                security.Symbol.ImportContractSize = generatorOptions.Vega;
            }

            double lastPrice;
            // Forwards use Rho scaled by 0.01 when it passes the check, so Rho 250 gives 2.5.
            // Others use the unit price, and if that fails too, a positive value barely above zero
            // is used. Last, ask and bid all receive the same value.
            if (isForward && Math.Abs(generatorOptions.Rho).IsValidPrice())
                lastPrice = Math.Abs(generatorOptions.Rho * 0.01);
            else if (unitPrice.IsValidPrice())
                lastPrice = unitPrice;
            else
                lastPrice = 1E-323;
            security.Last = lastPrice;
            security.Ask = lastPrice;
            security.Bid = lastPrice;

            // The trade quantity is size rounded to an integer, with 0 raised to 1. Size 2.6 gives
            // 3 and 0.4 gives 1, and Math.Round's default to-even rule turns 2.5 into 2.
            int nominal = (int)Math.Round(size);
            if (nominal == 0)
                nominal = 1;
            // Earlier trades are cleared so the security holds only what is booked next.
            if (security.Trades != null)
                security.Trades.Clear();
            List<Trade> trades;
            // A positive OpeningPrice buys, while zero or negative sells; a zero OpeningPrice
            // therefore sells one unit at the price computed above.
            if (generatorOptions.OpeningPrice > 0)
                trades = security.Buy(nominal, TradeLimitPrice.Custom, price, OrderSource.None);
            else
                trades = security.Sell(nominal, TradeLimitPrice.Custom, price, OrderSource.None);
            if (trades != null)
                foreach (Trade v in trades)
                {
                    // Each returned trade is placed as paper trading. It then takes its fill
                    // exchange rate from Premium, and its request and fill times from ExpiryDate,
                    // when those are set.
                    v.PlacePaperTrading();
                    if (generatorOptions.Premium.IsValidPrice())
                        v.FilledExchangeRate = generatorOptions.Premium;
                    if (generatorOptions.ExpiryDate != DateTime.MinValue)
                    {
                        v.RequestDateTime = generatorOptions.ExpiryDate;
                        v.FilledDateTime = generatorOptions.ExpiryDate;
                    }
                }

            // When Multiplier is valid, the context's exchange info switches to a fixed rate equal
            // to Multiplier, with a currency code from a helper. Otherwise the existing exchange
            // settings stay.
            if (context.MonetaryExchangeInfo != null && generatorOptions.Multiplier.IsValidPrice())
            {
                context.MonetaryExchangeInfo.ISOCurrencyCode = HedgeSettingsPanel.DecryptString(1272593420, 2, typeof(PayoffChartForm));
                context.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.Fixed;
                context.MonetaryExchangeInfo.FixedRate = generatorOptions.Multiplier;
            }
            // Only options receive rates, volatility and underlying quotes. Each field is written
            // only when its source passes IsValidPrice; otherwise the option keeps what the
            // factory set.
            Option option = security as Option;
            if (option != null)
            {
                if (generatorOptions.ClosingPrice.IsValidPrice())
                    option.RiskFreeRate = generatorOptions.ClosingPrice;
                if (generatorOptions.Underlying.IsValidPrice())
                    option.ForeignRiskFreeRate = generatorOptions.Underlying;
                if (generatorOptions.MidPrice.IsValidPrice())
                    option.FixedVolatility = generatorOptions.MidPrice;
                if (option.Underlying != null && generatorOptions.LowerBound.IsValidPrice())
                {
                    // The underlying's last, bid and ask are all set to the leg's LowerBound, so
                    // the underlying quotes a single flat price.
                    option.Underlying.Last = generatorOptions.LowerBound;
                    option.Underlying.Bid = generatorOptions.LowerBound;
                    option.Underlying.Ask = generatorOptions.LowerBound;
                }
            }
        }

        /// <summary>
        /// Resets point value and lot size to 1 on a created security; a null security or symbol is
        /// left alone.
        /// </summary>
        private void SecurityPostProcessBond(Security m)
        {
            if (m == null)
                return;
            if (m.Symbol != null)
            {
                m.Symbol.PointValue = 1;
                m.Symbol.LotSize = 1;
            }
        }

        /// <summary>
        /// Each factory override below calls the matching base factory and then
        /// SecurityPostProcessBond on the result. Securities built through these overrides
        /// therefore get point value and lot size 1.
        /// </summary>
        public override Security CreateSecurityWithStrike(ref Underlying securityUnderlying, ref OptionLegModel generatorOptions, double calculatedNominal)
        {
            object result = base.CreateSecurityWithStrike(ref securityUnderlying, ref generatorOptions, calculatedNominal);
            SecurityPostProcessBond((Security)result);
            return (Security)result;
        }

        public override Security CreateSwapSecurity(ref Underlying securityUnderlying, ref OptionLegModel generatorOptions)
        {
            object result = base.CreateSwapSecurity(ref securityUnderlying, ref generatorOptions);
            SecurityPostProcessBond((Security)result);
            return result as Security;
        }

        public override Security CreateOptionSecurity(ref Underlying securityUnderlying, ref OptionLegModel generatorOptions)
        {
            object result = base.CreateOptionSecurity(ref securityUnderlying, ref generatorOptions);
            SecurityPostProcessBond((Security)result);
            return result as Security;
        }

        public override Security CreateForwardSecurity(ref Underlying securityUnderlying, ref OptionLegModel generatorOptions)
        {
            object result = base.CreateForwardSecurity(ref securityUnderlying, ref generatorOptions);
            SecurityPostProcessBond(result as Security);
            return (Security)result;
        }

        public override Security CreateNdfSecurity(ref Underlying securityUnderlying, ref OptionLegModel generatorOptions)
        {
            object result = base.CreateNdfSecurity(ref securityUnderlying, ref generatorOptions);
            SecurityPostProcessBond(result as Security);
            return result as Security;
        }

        public override Security CreateFxSpotSecurity(ref Underlying securityUnderlying, ref OptionLegModel generatorOptions)
        {
            object result = base.CreateFxSpotSecurity(ref securityUnderlying, ref generatorOptions);
            SecurityPostProcessBond(result as Security);
            return (Security)result;
        }

        public override Security CreateDepositSecurity(ref Underlying securityUnderlying, ref OptionLegModel generatorOptions)
        {
            object result = base.CreateDepositSecurity(ref securityUnderlying, ref generatorOptions);
            SecurityPostProcessBond((Security)result);
            return (Security)result;
        }

        /// <summary>
        /// Unlike the other overrides, the future factory returns the base result without
        /// post-processing, so its point value and lot size stay as the base set them.
        /// </summary>
        public override Security CreateFutureSecurity(ref Underlying securityUnderlying, ref OptionLegModel generatorOptions)
        {
            Security result = base.CreateFutureSecurity(ref securityUnderlying, ref generatorOptions);
            return result;
        }

        /// <summary>
        /// Passes the flag unchanged to the base factory before the same post-processing.
        /// </summary>
        public override Security CreateSecurityWithFlag(ref Underlying securityUnderlying, ref OptionLegModel generatorOptions, bool v)
        {
            object result = base.CreateSecurityWithFlag(ref securityUnderlying, ref generatorOptions, v);
            SecurityPostProcessBond((Security)result);
            return (Security)result;
        }
    }
}
