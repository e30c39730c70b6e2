/*
 * Imports one position row from a Bloomberg-derived option panel state into a strategy, mutating
 * both the row and the resolved security. The method validates the row and rescales its Baseline
 * by the notional mode. It then finds or creates the security by the row's type code and applies
 * rates, coupon and matching multipliers from the import data. Next it sets quotes, derives the
 * quantity and books a paper buy or sell at LowerBound. Last, it optionally prices linked
 * underlyings and fixes the strategy's exchange rate.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using IxroLio.Portfolio.Forms;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio.Trades;

namespace PortfolioCharts
{
    internal sealed partial class BloombergStrategyImporter : SecurityImporterBase
    {
        #region Public methods

        public override void UpdateUnderlying(
            ref StrategyContext str,
            ref Underlying und,
            string file,
            ref OptionPanelState r,
            NotionalMode exMode,
            bool resetIds,
            DbBloombergData data)
        {
            // These first checks return before anything is changed; each early exit only logs an
            // error.
            if (str == null || str.IsClosed || r == null)
            {
                Logger.Debugger.Error(StringResources.LoadResources.GetBaseString("importinvaliddata"));

                return;
            }

            // Default quantity, kept when the lot value already equals the absolute Baseline.
            var qty = 1;

            if (double.IsNaN(r.Baseline))
            {
                Logger.Debugger.Error(
                    string.Format(
                        StringResources.LoadResources.GetBaseString("additem1068"),
                        r.Caption));

                return;
            }

            // Both stay NaN unless the mode is Value, and are later copied onto the symbol as they
            // are.
            var pvFactor = double.NaN;
            var contractSize = double.NaN;

            // Nominale del titolo e/o dell'opzione
            if (exMode == NotionalMode.Value)
            {
                pvFactor = r.Spread;
                contractSize = r.Offset;

                // Example in Value mode: Baseline 5, Offset 10, Spread 1000 gives 5 * 100 * 10 /
                // 1000 = 0.5; a zero or NaN factor leaves Baseline unchanged.
                if (!double.IsNaN(pvFactor) && !double.IsNaN(contractSize) &&
                    Math.Abs(pvFactor) > double.Epsilon && Math.Abs(contractSize) > double.Epsilon)
                    r.Baseline = r.Baseline * 100.0 * Math.Abs(contractSize) / Math.Abs(pvFactor);
            }
            else if (!double.IsNaN(r.Spread) && !double.IsNaN(r.Offset))
            {
                // With Offset of magnitude 1, Baseline becomes 100 * Baseline / |Spread| (50 with
                // Spread 25 gives 200). Otherwise it becomes |Spread| * Baseline / (100 *
                // |Offset|) (Spread 50, Offset 2, Baseline 10 gives 2.5), unless |Spread / Offset|
                // is exactly 100, which leaves it as is.
                if (Math.Abs(Math.Abs(r.Offset) - 1.0) > double.Epsilon)
                {
                    if (Math.Abs(Math.Abs(r.Spread / r.Offset) - 100.0) > double.Epsilon)
                        r.Baseline = Math.Abs(r.Spread) * r.Baseline / (100.0 * Math.Abs(r.Offset));
                }
                else
                    r.Baseline = 100.0 * r.Baseline / Math.Abs(r.Spread);
            }

            // From here on an early return leaves r.Baseline already rescaled.
            if (double.IsNaN(r.LowerBound))
            {
                Logger.Debugger.Error(
                    string.Format(
                        StringResources.LoadResources.GetBaseString("importinvaliddata"),
                        r.Caption));

                return;
            }

            // When the lookup by Caption and Heading yields no Security, the Tooltip type code
            // picks a creator. An unlisted code keeps the lookup result, which then fails the null
            // check below.
            object item = FindSecurity(ref str, r.Caption, r.Heading);

            if (!(item is Security))
                switch (r.Tooltip)
                {
                    case "TYPE_01":
                    case "TYPE_02":
                        item = CreateSwap(ref und, ref r);
                        break;
                    case "TYPE_03":
                        item = CreateFuture(ref und, ref r);
                        break;
                    case "TYPE_04":
                        item = CreateCash(ref und, ref r);
                        break;
                    case "TYPE_05":
                    case "TYPE_06":
                    case "TYPE_07":
                        item = CreateSecurity(ref und, ref r, false);
                        break;
                    case "TYPE_08":
                        item = CreateBond(ref und, ref r);
                        break;
                    case "TYPE_09":
                        item = CreateNdf(ref und, ref r);
                        break;
                    case "TYPE_10":
                        item = BuildHedgePosition(ref str, ref und, ref r);
                        break;
                    case "TYPE_11":
                    case "TYPE_12":
                    case "TYPE_13":
                    case "TYPE_14":
                    case "TYPE_15":
                        item = CreateOptionWithStrike(ref und, ref r, double.NaN);
                        break;
                    case "TYPE_16":
                        item = CreateForward(ref und, ref r);
                        break;
                    case "TYPE_17":
                        item = BuildPosition(ref str, ref und, ref r);
                        break;
                    case "TYPE_18":
                        item = CreateOption(ref und, ref r);
                        break;
                    case "TYPE_19":
                        item = CreateDeposit(ref und, ref r);
                        break;
                }

            var sec = item as Security;

            if (sec == null)
            {
                Logger.Debugger.Error(
                    string.Format(
                        StringResources.LoadResources.GetBaseString("importinvaliddata"),
                        r.Caption));

                return;
            }

            // ImportMultiplier receives contractSize (from Offset) and ImportContractSize receives
            // pvFactor (from Spread), exactly as written.
            sec.NotionalMode = exMode;

            if (sec.Symbol != null)
            {
                sec.Symbol.ImportMultiplier = contractSize;
                sec.Symbol.ImportContractSize = pvFactor;
            }

            var option = sec as Option;
            var forward = sec as UnderlyingForward;
            var bond = sec as UnderlyingBond;

            // Amplitude is applied first and Tolerance second, so a non-NaN Tolerance is the value
            // left in RiskFreeRate.
            if (option != null)
            {
                if (!double.IsNaN(r.Amplitude))
                    option.RiskFreeRate = r.Amplitude;

                if (!double.IsNaN(r.Tolerance))
                    option.RiskFreeRate = r.Tolerance;
            }

            if (forward != null)
            {
                // A known theoretical forward value replaces the row's LowerBound, which later
                // becomes the trade price.
                if (!double.IsNaN(forward.TheoreticalForwardValue))
                    r.LowerBound = forward.TheoreticalForwardValue;

                if (!double.IsNaN(r.Amplitude))
                    forward.RiskFreeRate = r.Amplitude;

                if (!double.IsNaN(r.Tolerance))
                    forward.ForeignRiskFreeRate = r.Tolerance;
            }

            if (bond != null && !double.IsNaN(r.Threshold))
                bond.Coupon = r.Threshold;

            var priceMultiplier = 1.0;

            // Aggiungo multipliers
            if (data != null && !string.IsNullOrWhiteSpace(r.Note) && data.Multipliers != null)
            {
                foreach (var unm in data.Multipliers.Values)
                {
                    if (unm == null || unm.Regex == null || !unm.Regex.IsMatch(r.Note))
                        continue;

                    sec.Symbol.PointValue = sec.Symbol.PointValue * unm.Multiplier;

                    if (!double.IsNaN(unm.PriceMultiplier))
                        priceMultiplier = unm.PriceMultiplier;

                    if (unm.UseDeltaRatio != 0 && !double.IsNaN(r.Baseline) && !double.IsNaN(r.Opacity))
                    {
                        var ratio = r.Baseline / r.Opacity;

                        if (!double.IsNaN(ratio))
                            priceMultiplier *= ratio;
                    }

                    // ImportPriceMultiplier is set only when an entry matches; otherwise the local
                    // multiplier stays 1.0 for the quotes and trades below.
                    sec.ImportPriceMultiplier = priceMultiplier;

                    break;
                }

                // Unlike the multiplier loop, this loop has no break, so the last analysis entry
                // matching ImportTicker decides the analysis settings.
                if (!string.IsNullOrWhiteSpace(sec.Symbol.ImportTicker) && data.Analyis != null)
                    foreach (var analysis in data.Analyis.Values)
                    {
                        if (analysis == null || analysis.Regex == null ||
                            !analysis.Regex.IsMatch(sec.Symbol.ImportTicker))
                            continue;

                        sec.AnalysisPricePercent = analysis.IsPercent != 0;
                        sec.AnalysisPriceMultiplier = analysis.PriceMultiplier;
                    }
            }

            if (forward != null)
            {
                if (!double.IsNaN(r.Padding))
                {
                    // For forwards Margin is read as points added to Padding. Example: Padding
                    // 1.10, Margin 25 and a positive Baseline give 1.10 + 0.25 = 1.35; the result
                    // is then made positive.
                    r.Margin = r.Padding + Math.Sign(r.Baseline) * Math.Sign(r.Margin) * Math.Abs(r.Margin * 0.01);
                    r.Margin = Math.Abs(r.Margin);
                }
            }
            else
                r.Margin = r.Margin * 0.01;

            // The same price goes to bid, ask and last; an invalid price sets all three to the
            // constant 1e-323 instead.
            if (Extensions.IsValidPrice(r.Margin))
                sec.Bid = sec.Ask = sec.Last = r.Margin * priceMultiplier;
            else
                sec.Bid = sec.Ask = sec.Last = 1e-323;

            // A zero LowerBound falls back to Padding for forwards with a valid Padding, else to
            // double.Epsilon.
            if (Math.Abs(r.LowerBound) < double.Epsilon)
            {
                if (forward != null && Extensions.IsValidPrice(r.Padding))
                    r.LowerBound = r.Padding;
                else
                    r.LowerBound = double.Epsilon;
            }

            // Non-forward trade prices are percentages and are scaled by 0.01; forwards keep their
            // value.
            if (forward == null)
                r.LowerBound = r.LowerBound * 0.01;

            // The quantity uses the security's PointValue, which may already include a matched
            // multiplier.
            var lotValue = sec.PointValue * sec.LotSize;

            // The time of day is dropped and Duration is added to the date, but only when both
            // values are set.
            if (r.StartDate != DateTime.MinValue && r.Duration != TimeSpan.Zero)
                r.StartDate = r.StartDate.Date.Add(r.Duration);

            // Example: Baseline -2500 with PointValue 50 and LotSize 1 gives 50 lots; the sign
            // decides buy or sell.
            if (Math.Abs(lotValue - Math.Abs(r.Baseline)) > double.Epsilon)
                qty = (int) Math.Round(Math.Abs(r.Baseline) / lotValue);

            // Existing trades are cleared so the import replaces the position instead of adding to
            // it.
            if (sec.Trades != null)
                sec.Trades.Clear();

            List<Trade> trades = null;

            // Aggiungo la posizione
            if (r.Baseline > double.Epsilon)
                trades = sec.Buy(qty, TradeLimitPrice.LIMIT_PRICE, r.LowerBound * priceMultiplier, default(OrderSource));
            else
                trades = sec.Sell(qty, TradeLimitPrice.LIMIT_PRICE, r.LowerBound * priceMultiplier, default(OrderSource));

            // Each returned trade is placed as a paper trade and gets the row's fixed exchange
            // rate (Weight) and StartDate when these are set.
            if (trades != null && trades.Count > 0)
                foreach (Trade trade in trades)
                {
                    if (trade == null)
                        continue;

                    trade.PlacePaperTrading();

                    // Mettiamo un fixed exchange rate anche per i trades
                    var exchangeRate = r.Weight;

                    if (!double.IsNaN(exchangeRate))
                        trade.FilledExchangeRate = exchangeRate;

                    if (r.StartDate != DateTime.MinValue)
                    {
                        trade.RequestDateTime = r.StartDate;
                        trade.FilledDateTime = r.StartDate;
                    }
                }

            // Limit prices the underlying of a future, forward, ETF or option, never when the
            // security is the strategy's user-defined main underlying. More than one branch can
            // apply to the same security.
            if (!ReferenceEquals(sec, str.UserDefinedMainUnderlying) && Extensions.IsValidPrice(r.Limit))
            {
                if (sec is UnderlyingFuture future && future.Underlying != null)
                {
                    var underlying = (Security) future.Underlying;
                    underlying.Ask = underlying.Bid = underlying.Last = r.Limit;
                }

                if (forward != null && forward.Underlying != null)
                {
                    var underlying = (Security) forward.Underlying;
                    underlying.Ask = underlying.Bid = underlying.Last = r.Limit;
                }

                if (sec is UnderlyingETF etf && etf.Underlying != null)
                {
                    var underlying = (Security) etf.Underlying;
                    underlying.Ask = underlying.Bid = underlying.Last = r.Limit;
                }

                if (option != null && option.Underlying != null)
                {
                    var underlying = (Security) option.Underlying;
                    underlying.Ask = underlying.Bid = underlying.Last = r.Limit;
                }
            }

            // A valid ScaleFactor switches the strategy to a fixed exchange rate with that value
            // and currency code XXX.
            if (str.MonetaryExchangeInfo != null && Extensions.IsValidPrice(r.ScaleFactor))
            {
                str.MonetaryExchangeInfo.ISOCurrencyCode = "XXX";
                str.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.FIXED;
                str.MonetaryExchangeInfo.FixedRate = r.ScaleFactor;
            }
        }

        #endregion
    }
}
