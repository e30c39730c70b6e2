/*
 * Prices a forex put option whose quotes arrive per unit of the underlying rate and are shown to
 * the rest of the program multiplied by the underlying price. Incoming ticks and SetPrices store
 * the raw quote in the non-USD fields (nonUSDBid, nonUSDAsk, and Reserved1 for last) and push the
 * product into the inherited Bid, Ask and Last. The overridden setters divide that product back by
 * UnderlyingPrice and round it to tick. Calculate runs the base pricing, then divides option
 * value, time value and P/L price by the underlying and multiplies position greeks by it. Trades,
 * limit prices and settlement fills work in the non-USD unit and convert to the base unit with the
 * underlying price, while InitDynamicProperties routes the displayed Bid, Ask, Last, average and
 * P/L properties to the non-USD values.
 */
namespace galdaLio
{
    using App.Trading;
    using zalneBex;
    using elbeRen;
    using elbeRen.BlackScholes;
    using beeTheoreticals;
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    public class FXOptionFendetixBlackScholesPut : OptionPut
    {
        /// <summary>
        /// Bid quoted per unit of underlying; the inherited Bid holds this times the underlying
        /// price, e.g. 0.02 × 1.10 = 0.022. SetNonUSDBid keeps it in step whenever Bid is set, and
        /// it is read for limit prices, settlement fills and the theoretical bid.
        /// </summary>
        private double nonUSDBid;
        /// <summary>
        /// Same for the ask side; OnNewQuoteProcessing and SetPrices write base.Ask, which bypasses
        /// the Ask override below, so on those paths the setter's conversion does not rewrite this
        /// field.
        /// </summary>
        private double nonUSDAsk;
        /// <summary>
        /// Holds the option value per unit of underlying; Calculate fills it and YearlyPrice reads
        /// it back. It is zeroed when there is no calculator or no valid underlying price.
        /// </summary>
        private OptionBinomialAmericanPut.PricingOutput yearlyPrice = new OptionBinomialAmericanPut.PricingOutput();

        /// <summary>
        /// Setting Bid also refreshes nonUSDBid from the new base price, so both units stay
        /// consistent; code that must keep an unrounded nonUSDBid writes base.Bid instead.
        /// </summary>
        public override double Bid
        {
            get
            {
                return base.Bid;
            }
            set
            {
                base.Bid = value;
                this.SetNonUSDBid(value);
            }
        }

        public override double Ask
        {
            get
            {
                return base.Ask;
            }
            set
            {
                base.Ask = value;
                this.SetNonUSDAsk(value);
            }
        }

        /// <summary>
        /// Setting Last overwrites Reserved1, the non-USD last, with the rounded quotient of the
        /// value and UnderlyingPrice.
        /// </summary>
        public override double Last
        {
            get
            {
                return base.Last;
            }
            set
            {
                base.Last = value;
                this.SetNonUSDLast(value);
            }
        }

        /// <summary>
        /// Reading this can change nonUSDBid. When the underlying exists and the stored value
        /// passes the range check, the underlying implied by Bid / nonUSDBid is compared with the
        /// underlying's Last. If the transformed difference exceeds 10% of Last, nonUSDBid is
        /// recomputed from Bid. E.g. Bid 0.022 and nonUSDBid 0.02 imply 1.10; with Last at 0.90 the
        /// tolerance is 0.09, a difference of 0.20 exceeds it, and nonUSDBid becomes 0.022 / 0.90 ≈
        /// 0.0244.
        /// </summary>
        public virtual double NonUSDBid
        {
            get
            {
                if ((m_underlying != null) && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(nonUSDBid, 145, 183))
                {
                    double underlyingPrice = m_underlying.Last;
                    double impliedUnderlying = base.Bid / nonUSDBid;
                    double tolerance = underlyingPrice * 0.1;
                    if (PersistentTradeList.TransformValue(impliedUnderlying - underlyingPrice, 291, 'Ů') > tolerance)
                    {
                        nonUSDBid = base.Bid / underlyingPrice;
                    }
                }
                return nonUSDBid;
            }
        }

        /// <summary>
        /// Same self-correction as NonUSDBid, using Ask and nonUSDAsk.
        /// </summary>
        public virtual double NonUSDAsk
        {
            get
            {
                if ((m_underlying != null) && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(nonUSDAsk, 100, 66))
                {
                    double underlyingPrice = m_underlying.Last;
                    double impliedUnderlying = base.Ask / nonUSDAsk;
                    double tolerance = underlyingPrice * 0.1;
                    if (PersistentTradeList.TransformValue(impliedUnderlying - underlyingPrice, 319, 'Ų') > tolerance)
                    {
                        nonUSDAsk = base.Ask / underlyingPrice;
                    }
                }
                return nonUSDAsk;
            }
        }

        /// <summary>
        /// Same self-correction for the last price, whose non-USD value lives in Reserved1. When it
        /// drifts past 10% it is rewritten as Last divided by the underlying's Last.
        /// </summary>
        public virtual double NonUSDLast
        {
            get
            {
                if ((m_underlying != null) && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(base.Reserved1, 365, 331))
                {
                    double underlyingPrice = m_underlying.Last;
                    double impliedUnderlying = base.Last / base.Reserved1;
                    double tolerance = underlyingPrice * 0.1;
                    if (PersistentTradeList.TransformValue(impliedUnderlying - underlyingPrice, 471, 'ƚ') > tolerance)
                    {
                        base.Reserved1 = base.Last / underlyingPrice;
                    }
                }
                return base.Reserved1;
            }
        }

        /// <summary>
        /// Spread in non-USD units, which Calculate stores in Reserved2 as nonUSDAsk minus
        /// nonUSDBid; it only changes when Calculate runs.
        /// </summary>
        public override double Spread
        {
            get
            {
                return base.Reserved2;
            }
        }

        public override double YearlyPrice
        {
            get
            {
                return yearlyPrice.Value;
            }
        }

        /// <summary>
        /// Time value per unit of underlying, stored in Reserved3 by Calculate.
        /// </summary>
        public override double TimeValue
        {
            get
            {
                return Reserved3;
            }
        }

        /// <summary>
        /// P/L price per unit of underlying, stored in Reserved4 by Calculate; unlike YearlyPrice
        /// and TimeValue it is not reset when Calculate finds no valid underlying.
        /// </summary>
        public virtual double NonUSDProfitLossPriceValue
        {
            get
            {
                return base.Reserved4;
            }
        }

        /// <summary>
        /// The maps are filled only once: a non-empty formatted map skips the block, so repeated
        /// calls keep the same delegates.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            }
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            }
            if (m_formattedPropertiesMap.Count <= 0)
            {
                // Base entries are created first, and the five price properties are removed before
                // being re-added, since Dictionary.Add throws on a key that already exists.
                base.InitDynamicProperties();
                m_formattedPropertiesMap.Remove(Security.Properties.Bid);
                m_formattedPropertiesMap.Remove(Security.Properties.Ask);
                m_formattedPropertiesMap.Remove(Security.Properties.Last);
                m_formattedPropertiesMap.Remove(Security.Properties.AveragePrice);
                m_formattedPropertiesMap.Remove(Security.Properties.ProfitLossPrice);
                m_propertiesMap.Remove(Security.Properties.Bid);
                m_propertiesMap.Remove(Security.Properties.Ask);
                m_propertiesMap.Remove(Security.Properties.Last);
                m_propertiesMap.Remove(Security.Properties.AveragePrice);
                m_propertiesMap.Remove(Security.Properties.ProfitLossPrice);
                // From here the properties maps read Bid, Ask and Last through the self-correcting
                // non-USD getters instead of the base-unit prices.
                m_formattedPropertiesMap.Add(Security.Properties.Bid, new Func<string>(this.FormatNonUSDBid));
                m_formattedPropertiesMap.Add(Security.Properties.Ask, new Func<string>(this.FormatNonUSDAsk));
                m_formattedPropertiesMap.Add(Security.Properties.Last, new Func<string>(this.FormatNonUSDLast));
                m_formattedPropertiesMap.Add(Security.Properties.AveragePrice, new Func<string>(this.FormatAveragePrice));
                m_formattedPropertiesMap.Add(Security.Properties.ProfitLossPrice, new Func<string>(this.FormatNonUSDProfitLossPrice));
                m_propertiesMap.Add(Security.Properties.Bid, new Func<object>(this.GetNonUSDBidValue));
                m_propertiesMap.Add(Security.Properties.Ask, new Func<object>(this.GetNonUSDAskValue));
                m_propertiesMap.Add(Security.Properties.Last, new Func<object>(this.GetNonUSDLastValue));
                m_propertiesMap.Add(Security.Properties.AveragePrice, new Func<object>(this.GetAveragePriceValue));
                m_propertiesMap.Add(Security.Properties.ProfitLossPrice, new Func<object>(this.GetNonUSDProfitLossPriceValue));
            }
        }

        public FXOptionFendetixBlackScholesPut()
        {
            // Uses a Black-Scholes put calculator. The hooks route theoretical prices through the
            // same converters as the Bid, Ask and Last setters, so theoretical quotes also land in
            // the non-USD fields.
            this.m_securityType = SecurityType.OPTION_FOREX;
            this.Calculator = new OptionCalcBlackScholesPut();
            this.OnSettingTheoreticalAskPrice = new Action<double>(this.SetNonUSDAsk);
            this.OnSettingTheoreticalBidPrice = new Action<double>(this.SetNonUSDBid);
            this.OnSettingTheoreticalLastPrice = new Action<double>(this.SetNonUSDLast);
        }

        public FXOptionFendetixBlackScholesPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            this.m_securityType = SecurityType.OPTION_FOREX;
            this.Calculator = new OptionCalcBlackScholesPut();
            this.OnSettingTheoreticalAskPrice = new Action<double>(this.SetNonUSDAsk);
            this.OnSettingTheoreticalBidPrice = new Action<double>(this.SetNonUSDBid);
            this.OnSettingTheoreticalLastPrice = new Action<double>(this.SetNonUSDLast);
        }

        /// <summary>
        /// Copy constructor: takes the calculator from rhs through
        /// FXOptionCallBarrier.GetSymbolSelection when rhs has one, otherwise starts with a fresh
        /// Black-Scholes put calculator. The hooks are bound to this instance, not to rhs.
        /// </summary>
        public FXOptionFendetixBlackScholesPut(FXOptionFendetixBlackScholesPut rhs) : base(rhs)
        {
            this.m_securityType = SecurityType.OPTION_FOREX;
            if ((rhs != null) && (rhs.Calculator != null))
            {
                this.Calculator = FXOptionCallBarrier.GetSymbolSelection<OptionCalc>(rhs.Calculator, 'ȹ', 608);
            }
            else
            {
                this.Calculator = new OptionCalcBlackScholesPut();
            }
            this.OnSettingTheoreticalAskPrice = new Action<double>(this.SetNonUSDAsk);
            this.OnSettingTheoreticalBidPrice = new Action<double>(this.SetNonUSDBid);
            this.OnSettingTheoreticalLastPrice = new Action<double>(this.SetNonUSDLast);
        }

        /// <summary>
        /// Returns false when the base rejects the tick or the underlying net price fails the range
        /// check, so no price is scaled by an unusable underlying. Positive tick prices are
        /// inverted first when m_invertedPrices is set, e.g. 50 becomes 0.02.
        /// </summary>
        protected override bool OnNewQuoteProcessing(Tick tick, bool checkConnectionStatus)
        {
            if (!base.OnNewQuoteProcessing(tick, checkConnectionStatus))
            {
                return false;
            }
            double underlyingPrice = UnderlyingNetPrice;
            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 56, 30))
            {
                return false;
            }
            if (tick.Bid > 0.0)
            {
                nonUSDBid = m_invertedPrices ? (1.0 / tick.Bid) : tick.Bid;
                // Goes through the Bid setter, which recomputes nonUSDBid from this product using
                // UnderlyingPrice and rounds it to tick, replacing the value just stored.
                this.Bid = nonUSDBid * underlyingPrice;
            }
            if (tick.Ask > 0.0)
            {
                nonUSDAsk = m_invertedPrices ? (1.0 / tick.Ask) : tick.Ask;
                base.Ask = nonUSDAsk * underlyingPrice;
            }
            // Without a symbol, bid and ask are updated but last is not, and the method still
            // returns true.
            if (!FXOptionPutBarrier.SymbolsDiffer<SymbolSelection, SymbolSelection>(m_symbol, null, '=', 113))
            {
                return true;
            }
            // In bid/ask mode the last is the mid of the two non-USD quotes, e.g. bid 0.020 and
            // ask 0.024 give 0.022; it is used only when both pass the threshold. Otherwise the
            // tick's own price is taken.
            if (m_symbol.UseBidAskForRealtime)
            {
                double ask = nonUSDAsk;
                double bid = nonUSDBid;
                if ((PersistentTradeList.TransformValue(ask, 742, 'ʫ') > double.Epsilon) && (PersistentTradeList.TransformValue(bid, 923, 'ϖ') > double.Epsilon))
                {
                    double mid = (ask + bid) * 0.5;
                    base.Reserved1 = mid;
                    Last = base.Reserved1 * underlyingPrice;
                }
            }
            else if (tick.Price > 0.0)
            {
                base.Reserved1 = m_invertedPrices ? (1.0 / tick.Price) : tick.Price;
                Last = base.Reserved1 * underlyingPrice;
            }
            return true;
        }

        /// <summary>
        /// Returns without change when the underlying price fails the range check. Each side is
        /// accepted only when it is present, passes both invalid-number checks and its transformed
        /// value exceeds double.Epsilon.
        /// </summary>
        public override void SetPrices(double? bid, double? ask, double? last)
        {
            double underlyingPrice = UnderlyingPrice;
            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 204, 234))
            {
                return;
            }
            if (bid.HasValue && !galdaLio.Underlying.IsInvalidNumber(bid.Value, 232, 252) && !galdaLio.Underlying.IsInvalidNumber(bid.Value, 775, 786) && (PersistentTradeList.TransformValue(bid.Value, 604, 'ȑ') > double.Epsilon))
            {
                nonUSDBid = m_invertedPrices ? (1.0 / bid.Value) : bid.Value;
                this.Bid = nonUSDBid * underlyingPrice;
            }
            if (ask.HasValue && !galdaLio.Underlying.IsInvalidNumber(ask.Value, 878, 890) && !galdaLio.Underlying.IsInvalidNumber(ask.Value, 12, 25) && (PersistentTradeList.TransformValue(ask.Value, 314, 'ŷ') > double.Epsilon))
            {
                nonUSDAsk = m_invertedPrices ? (1.0 / ask.Value) : ask.Value;
                base.Ask = nonUSDAsk * underlyingPrice;
            }
            // With a symbol in bid/ask mode, last comes from the mid of bid and ask, else from ask
            // alone, else from bid alone, and the explicit last argument is ignored.
            if (FXOptionPutBarrier.SymbolsDiffer<SymbolSelection, SymbolSelection>(m_symbol, null, 'ɻ', 567) && m_symbol.UseBidAskForRealtime)
            {
                bool validBid = bid.HasValue && !galdaLio.Underlying.IsInvalidNumber(bid.Value, 717, 729) && !galdaLio.Underlying.IsInvalidNumber(bid.Value, 612, 625) && (PersistentTradeList.TransformValue(bid.Value, 512, 'ɍ') > double.Epsilon);
                if (validBid && ask.HasValue && !galdaLio.Underlying.IsInvalidNumber(ask.Value, 177, 165) && !galdaLio.Underlying.IsInvalidNumber(ask.Value, 263, 274) && (PersistentTradeList.TransformValue(ask.Value, 804, 'ͩ') > double.Epsilon))
                {
                    double mid = (ask.Value + bid.Value) * 0.5;
                    // The mid is taken from the raw arguments and then inverted when
                    // m_invertedPrices is set, e.g. 40 and 60 give 1 / 50 = 0.02.
                    base.Reserved1 = m_invertedPrices ? (1.0 / mid) : mid;
                    Last = base.Reserved1 * underlyingPrice;
                    return;
                }
                if (ask.HasValue && !galdaLio.Underlying.IsInvalidNumber(ask.Value, 293, 305) && !galdaLio.Underlying.IsInvalidNumber(ask.Value, 483, 502) && (PersistentTradeList.TransformValue(ask.Value, 650, 'ˇ') > double.Epsilon))
                {
                    base.Reserved1 = m_invertedPrices ? (1.0 / ask.Value) : ask.Value;
                    Last = base.Reserved1 * underlyingPrice;
                    return;
                }
                if (bid.HasValue && !galdaLio.Underlying.IsInvalidNumber(bid.Value, 486, 498) && !galdaLio.Underlying.IsInvalidNumber(bid.Value, 687, 698) && (Math.Abs(bid.Value) > double.Epsilon))
                {
                    base.Reserved1 = m_invertedPrices ? (1.0 / bid.Value) : bid.Value;
                    Last = base.Reserved1 * underlyingPrice;
                }
                return;
            }
            // Outside bid/ask mode, only a finite, non-zero last argument updates Reserved1 and
            // Last.
            if (last.HasValue && !double.IsNaN(last.Value) && !double.IsInfinity(last.Value) && (Math.Abs(last.Value) > double.Epsilon))
            {
                base.Reserved1 = m_invertedPrices ? (1.0 / last.Value) : last.Value;
                Last = base.Reserved1 * underlyingPrice;
            }
        }

        /// <summary>
        /// base.Calculate must run first, because the lines below rescale, in place, values it has
        /// just produced.
        /// </summary>
        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
        {
            base.Calculate(analysisDate, fastCalculations);
            // The spread is taken from the stored non-USD quotes before the underlying check, so
            // it is set even when the rest is zeroed.
            base.Reserved2 = nonUSDAsk - nonUSDBid;
            double underlyingPrice = UnderlyingNetPrice;
            if ((Calculator == null) || !FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 985, 1023))
            {
                Reserved3 = 0.0;
                yearlyPrice.Value = 0.0;
                return;
            }
            double minTick = GetMinTick();
            // Option value, time value and P/L price are divided by the underlying net price and
            // rounded to the minimum tick, e.g. an option value of 0.0275 with underlying 1.10
            // gives 0.025.
            yearlyPrice.Value = galdaLio.Resources.SecurityTooltip_it.RoundToTick(ItemSnapshot.GetOptionPrice<OptionCalc>(Calculator, 'Τ', 'Ϣ') / underlyingPrice, minTick, 52, 110);
            Reserved3 = galdaLio.Resources.SecurityTooltip_it.RoundToTick(AutoHedgeNormal.ReadOptionMetric<OptionCalc>(Calculator, 'Ŭ', 'Ą') / underlyingPrice, minTick, 703, 741);
            base.Reserved4 = galdaLio.Resources.SecurityTooltip_it.RoundToTick(prop_ProfitLossPriceValue / underlyingPrice, minTick, 17, 75);
            // Position and contract delta, time value and asset-currency notional delta are
            // multiplied by the underlying net price, the opposite direction from the prices
            // above.
            prop_PositionDelta *= underlyingPrice;
            prop_PositionTimeValue *= underlyingPrice;
            prop_ContractDelta *= underlyingPrice;
            prop_ContractTimeValue *= underlyingPrice;
            prop_NotionalDelta_AssetCurrency *= underlyingPrice;
            // The theoretical quote shows its price in non-USD units.
            if (theoreticalQuote != null)
            {
                theoreticalQuote.DisplayPrice = theoreticalQuote.Price / underlyingPrice;
            }
        }

        /// <summary>
        /// Applies the same conversion as Calculate to a freshly built theoretical quotation. With
        /// an invalid underlying, DisplayPrice is left as the base set it.
        /// </summary>
        public override TheoreticalQuotation GetTheoreticalQuotation(double realMarketVolatility)
        {
            TheoreticalQuotation theoreticalQuotation = base.GetTheoreticalQuotation(realMarketVolatility);
            double underlyingPrice = UnderlyingPrice;
            if ((theoreticalQuotation != null) && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 791, 817))
            {
                theoreticalQuotation.DisplayPrice = UnderlyingCurrencyCross.ReadQuotationMetric<TheoreticalQuotation>(theoreticalQuotation, 'δ', 1022) / underlyingPrice;
            }
            return theoreticalQuotation;
        }

        /// <summary>
        /// Converts a base-unit bid back to non-USD by dividing by UnderlyingPrice and rounding to
        /// the tick found for that value. When the underlying price fails the range check, the
        /// value is only rounded, not divided.
        /// </summary>
        private void SetNonUSDBid(double a)
        {
            double underlyingPrice = UnderlyingPrice;
            double d = FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 133, 163) ? (a / underlyingPrice) : a;
            d = galdaLio.Resources.SecurityTooltip_it.RoundToTick(d, GetMinTick(d), 439, 493);
            nonUSDBid = d;
        }

        private void SetNonUSDAsk(double a)
        {
            double underlyingPrice = UnderlyingPrice;
            double d = FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 96, 70) ? (a / underlyingPrice) : a;
            d = galdaLio.Resources.SecurityTooltip_it.RoundToTick(d, GetMinTick(d), 1019, 929);
            nonUSDAsk = d;
        }

        /// <summary>
        /// Same conversion for last, written to Reserved1.
        /// </summary>
        private void SetNonUSDLast(double a)
        {
            double underlyingPrice = UnderlyingPrice;
            double num = FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 896, 934) ? (a / underlyingPrice) : a;
            num = galdaLio.Resources.SecurityTooltip_it.RoundToTick(num, GetMinTick(num), 963, 921);
            base.Reserved1 = num;
        }

        /// <summary>
        /// Order amount in base units is price × quantity × point value × lot size × underlying
        /// price, e.g. 0.02 × 10 × 1 × 1000 × 1.1 = 220.
        /// </summary>
        public override double GetAmountByPriceQuantity(double price, double quantity)
        {
            return (((price * quantity) * PointValue) * LotSize) * UnderlyingPrice;
        }

        /// <summary>
        /// Quantity times point value and lot size, with no underlying factor. Returns 0 without
        /// trades or when the symbol check against null holds.
        /// </summary>
        internal override double GetTradeAmount()
        {
            if (m_trades == null)
            {
                return 0.0;
            }
            if (UnderlyingPhysical.AreSymbolsEqual<SymbolSelection, SymbolSelection>(m_symbol, null, 780, 852))
            {
                return 0.0;
            }
            return (m_trades.Quantity * m_symbol.PointValue) * m_symbol.LotSize;
        }

        /// <summary>
        /// Point value times lot size; returns 0 when the symbol check against null holds.
        /// </summary>
        internal override double GetPointLotValue()
        {
            if (UnderlyingPhysical.AreSymbolsEqual<SymbolSelection, SymbolSelection>(m_symbol, null, 407, 463))
            {
                return 0.0;
            }
            return m_symbol.PointValue * m_symbol.LotSize;
        }

        /// <summary>
        /// Ignores invalid or non-positive settlement prices. Otherwise it records the settlement
        /// and drops an existing SETTLEMENT trade. Each trade returned by Flat is then filled at
        /// the non-USD bid, floored at double.Epsilon, times the settlement, e.g. bid 0.015 and
        /// settlement 1.20 give 0.018.
        /// </summary>
        protected override void SetUnderlyingSettlementPrice(double underlyingPrice)
        {
            if (galdaLio.Underlying.IsInvalidNumber(underlyingPrice, 267, 287) || galdaLio.Underlying.IsInvalidNumber(underlyingPrice, 573, 552) || (underlyingPrice < double.Epsilon))
            {
                return;
            }
            settlement = underlyingPrice;
            GetSettlementResult();
            double bid = nonUSDBid;
            if (bid < double.Epsilon)
            {
                bid = double.Epsilon;
            }
            if ((m_trades == null) || (m_trades.Trades == null))
            {
                return;
            }
            Trade settlementTrade = null;
            // Only the first SETTLEMENT trade is removed; the loop stops at it.
            foreach (Trade trade in m_trades.Trades)
            {
                if (trade.OrderSource == OrderSource.SETTLEMENT)
                {
                    settlementTrade = trade;
                    break;
                }
            }
            if (settlementTrade != null)
            {
                m_trades.RemoveTrade(settlementTrade, false);
            }
            // The as-cast yields null if Flat returns another collection type, which ends the
            // method just like an empty list.
            List<Trade> flatTrades = Flat(OrderSource.SETTLEMENT) as List<Trade>;
            if ((flatTrades == null) || (flatTrades.Count <= 0))
            {
                return;
            }
            foreach (Trade trade2 in flatTrades)
            {
                trade2.PlacePaperTrading();
                trade2.SetFilledPrice(bid * underlyingPrice, new double?(bid));
            }
        }

        /// <summary>
        /// Returns a limit price in non-USD units. A quantity whose transformed value is below
        /// double.Epsilon gives 0, and LIMIT returns the given price untouched.
        /// </summary>
        public override double GetLimitPrice(TradeLimitPrice type, double price, double qty)
        {
            if (PersistentTradeList.TransformValue(qty, 67, '\u000E') < double.Epsilon)
            {
                return 0.0;
            }
            if (type == TradeLimitPrice.LIMIT)
            {
                return price;
            }
            double bid = nonUSDBid;
            double ask = nonUSDAsk;
            double underlyingPrice = UnderlyingNetPrice;
            // Outside what-if analysis, a theoretical bid or ask is taken from the base-unit price
            // divided by the underlying net price rather than from the stored non-USD field.
            if (!m_whatIfAnalysis)
            {
                if (BidIsTheoretical && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 278, 304))
                {
                    bid = Bid / underlyingPrice;
                }
                if (AskIsTheoretical && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingPrice, 265, 303))
                {
                    ask = Ask / underlyingPrice;
                }
            }
            // Missing sides fall back to the non-USD last in Reserved1. If either side is still
            // below the threshold, no price can be formed and 0 is returned.
            if (PersistentTradeList.TransformValue(bid, 810, 'ͧ') < double.Epsilon)
            {
                bid = base.Reserved1;
            }
            if (PersistentTradeList.TransformValue(ask, 707, 'ʎ') < double.Epsilon)
            {
                ask = base.Reserved1;
            }
            if ((PersistentTradeList.TransformValue(bid, 659, '˞') < double.Epsilon) || (PersistentTradeList.TransformValue(ask, 870, '̫') < double.Epsilon))
            {
                return 0.0;
            }
            // A positive quantity means buying, and the step is fixed at 0.0005. With bid 0.0120
            // and ask 0.0140, MARKET buys at 0.0140 and JOIN buys at 0.0120. IMPROVE and
            // IMPROVE_1_TICK buy at 0.0125, and CROSS_1_TICK buys at 0.0145.
            switch (type)
            {
                case TradeLimitPrice.NONE:
                case TradeLimitPrice.MARKET:
                    return (qty > 0.0) ? ask : bid;

                case TradeLimitPrice.JOIN:
                    return (qty > 0.0) ? bid : ask;

                case TradeLimitPrice.IMPROVE_1_TICK:
                    return (qty > 0.0) ? (bid + 0.0005) : (ask - 0.0005);

                case TradeLimitPrice.MIDPOINT:
                    // The midpoint is snapped to the 0.0005 grid: mid 0.0130 is 26 steps after
                    // RoundValue and the int cast, giving 0.0130. The order's direction does not
                    // matter here.
                    return (int) galdaLio.Resources.GammaScalping.RoundValue((((bid + ask) * 0.5) / 0.0005), 0, 'V', '9') * 0.0005;

                case TradeLimitPrice.IMPROVE:
                    return (qty > 0.0) ? (bid + 0.0005) : (ask - 0.0005);

                case TradeLimitPrice.CROSS_1_TICK:
                    return (qty > 0.0) ? (ask + 0.0005) : (bid - 0.0005);

                case TradeLimitPrice.USER:
                    return price;
            }
            return 0.0;
        }

        /// <summary>
        /// Accepts only single orders matching this security's symbol, then applies strategy,
        /// quantity, fill-price and account filters before touching trades. Any exception is logged
        /// and not rethrown from this handler.
        /// </summary>
        protected override void OnOrderStatusNotification(IDataFeed sender, RealMarketOrder order)
        {
            try
            {
                SingleRealMarketOrder singleOrder = order as SingleRealMarketOrder;
                if (singleOrder == null)
                {
                    return;
                }
                if (UnderlyingPhysical.AreSymbolsEqual<SymbolSelection, SymbolSelection>(UnderlyingETF.ToSymbolSelection<SingleRealMarketOrder>(singleOrder, 915, 'Ξ'), null, 841, 785))
                {
                    return;
                }
                if (UnderlyingPhysical.AreSymbolsEqual<SymbolSelection, SymbolSelection>(m_symbol, null, 921, 961))
                {
                    return;
                }
                if (PayoffHighlightElement.CompareSymbols<SymbolSelection, SymbolSelection>(m_symbol, UnderlyingETF.ToSymbolSelection<SingleRealMarketOrder>(singleOrder, 377, 'Ŵ'), 553, 575) != 0)
                {
                    return;
                }
                if (m_trades == null)
                {
                    FXOptionCall.LogMessage<object, Logger>(OptionBinomialAmericanCall.GetIcebergLogger('Ƹ', 'Ɔ'), galdaLio.Portfolio.PortfolioViewBreakDownSettings.DecodeString(typeof(UnderlyingBond), 2001572331, 7), 323, 'ā');
                    return;
                }
                // When the strategy processes only its own orders, an order is skipped if its tag
                // is not a Security, or when StrategyMonetaryExchangeInfo.CompareIds returns true
                // for its ID and this ID.
                if ((m_strategy != null) && (m_strategy.Settings != null) && m_strategy.Settings.ProcessOrdersOnlyFromThisStrategy)
                {
                    Security orderSecurity = WarrantPut.GetTag<RealMarketOrder>(singleOrder, 403, 386) as Security;
                    if (orderSecurity == null)
                    {
                        return;
                    }
                    if (StrategyMonetaryExchangeInfo.CompareIds(orderSecurity.ID, ID, 834, 781))
                    {
                        return;
                    }
                }
                if (galdaLio.Resources.GammaScalping.GetOrderQuantity<RealMarketOrder>(singleOrder, 953, 959) == 0.0)
                {
                    return;
                }
                if (GammaScalping.GetFilledPrice<RealMarketOrder>(singleOrder, 93, 17) < double.Epsilon)
                {
                    return;
                }
                FXOptionCall.LogMessage<object, Logger>(OptionBinomialAmericanCall.GetIcebergLogger('ΐ', 'ή'), FXOptionPutBarrier.BuildPairKey<string, string>(FXOptionCall.DecodeString(null, 10, 2131616605, 2), OptionBAWCall.ToText<object>(singleOrder, 'i', '-'), 'ȑ', 'ȗ'), 35, 'b');
                // When both the order and the symbol carry broker parameters, differing non-empty
                // account strings cause the order to be logged and ignored.
                if (PersistentTradeList.IsDifferent<BrokerOrderParameters, BrokerOrderParameters>(FXOptionEuropeanCallBarrierUpIn.GetBrokerParameters<SingleRealMarketOrder>(singleOrder, 27, 115), null, '´', 178) && PersistentTradeList.IsDifferent<BrokerOrderParameters, BrokerOrderParameters>(m_symbol.BrokerOrderParameters, null, '\u008D', 139))
                {
                    string orderAccount = m_datafeed.GetAccountString(FXOptionEuropeanCallBarrierUpIn.GetBrokerParameters<SingleRealMarketOrder>(singleOrder, 633, 529));
                    string symbolAccount = m_datafeed.GetAccountString(m_symbol.BrokerOrderParameters);
                    if (GreeksComposition.StringsDiffer<string, string>(orderAccount, symbolAccount, 740, 720) && !UnderlyingForward.IsNullOrEmptyCheck<string>(orderAccount, 'ˌ', 640) && !UnderlyingForward.IsNullOrEmptyCheck<string>(symbolAccount, 'Ň', 267))
                    {
                        FXOptionCall.LogMessage<object, Logger>(OptionBinomialAmericanCall.GetIcebergLogger('Ȇ', 'ȸ'), AutoHedgeThreshold.FormatMessage<string, object, object>(ChainViewSettings.LookupString(1243080732, null, 8, typeof(FXOptionDoubleTouch.FixedVolatilityCurveState)), orderAccount, symbolAccount, 397, 415), 83, '\u0012');
                        return;
                    }
                }
                // An order with no strategy name gets this strategy's name.
                if (UnderlyingForward.IsNullOrEmptyCheck<string>(galdaLio.Resources.TradeTooltip.GetOrderStrategyName<RealMarketOrder>(singleOrder, 974, 1006), 'ȋ', 583) && (m_strategy != null))
                {
                    PaperTrade3.SetStrategyName<RealMarketOrder, string>(singleOrder, m_strategy.Name, 'Ñ', 220);
                }
                // A known order updates its trade, passing the broker and trade price converters
                // so fill prices are scaled by the underlying, and then recalculates.
                Trade trade = m_trades.FindTrade(((RealMarketOrder) singleOrder).ID);
                if (trade != null)
                {
                    Logger.Iceberg.Debug(WarrantCall.DecodeString(638908502, 7, null));
                    trade.OnOrderStatusNotification(sender, singleOrder, new Func<double, double>(this.GetTradePriceFromBrokerPrice), new Func<double, double>(this.GetBrokerPriceFromTradePrice));
                    Calculate();
                    return;
                }
                Logger.Iceberg.Debug(string.Concat(MarketState.DecodeString(1550697216, 2, 7L), this.Name));
                OrderStatus status = ((RealMarketOrder) singleOrder).Status;
                // Unknown orders create a trade only once something has filled or executed; other
                // statuses are ignored.
                if ((status != OrderStatus.FILLED) && (status != OrderStatus.PARTIALLY_FILLED) && (status != OrderStatus.EXECUTED))
                {
                    return;
                }
                trade = new Trade(this, singleOrder);
                double filledPrice = trade.GetFilledPrice();
                // The order's fill is treated as a non-USD price: the base price is the fill × the
                // trade's underlying net price, and the raw fill is kept as the second price.
                trade.SetFilledPrice(filledPrice * trade.UnderlyingNetPrice, new double?(filledPrice));
                m_trades.AddTrade(trade);
                Calculate();
                base.FireOnAddTrade(trade);
            }
            catch (Exception exception)
            {
                Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        /// Broker prices are non-USD, e.g. 0.02 with underlying 1.25 gives 0.025.
        /// </summary>
        public override double GetTradePriceFromBrokerPrice(double brokerPrice)
        {
            return (brokerPrice * UnderlyingPrice);
        }

        /// <summary>
        /// Returns NaN for a null position, and prefers the second-currency average price over
        /// AveragePrice when it is present.
        /// </summary>
        public override double GetOpenPositionFilledPrice(OpenPosition p)
        {
            if (p == null)
            {
                return double.NaN;
            }
            double? averagePriceSecondCurrency = p.AveragePriceSecondCurrency;
            if (averagePriceSecondCurrency.HasValue)
            {
                return averagePriceSecondCurrency.GetValueOrDefault();
            }
            return p.AveragePrice;
        }

        /// <summary>
        /// The theoretical bid and ask handed to the base are the non-USD fields, not the base-unit
        /// prices.
        /// </summary>
        internal override double GetTheoreticalBidPrice()
        {
            return nonUSDBid;
        }

        internal override double GetTheoreticalAskPrice()
        {
            return nonUSDAsk;
        }

        /// <summary>
        /// Creates the trade list on first use. Returns null without adding anything when trading
        /// is off, the quantity's transformed value is below double.Epsilon, or the strategy or its
        /// settings are missing.
        /// </summary>
        public override List<Trade> AddTrade(double qtyAmount, TradeLimitPrice priceType = TradeLimitPrice.NONE, double price = 0.0, OrderSource source = OrderSource.MANUAL)
        {
            if (!base.CanTrade)
            {
                return null;
            }
            if (m_trades == null)
            {
                m_trades = GetNewTradeListInstance();
            }
            if (PersistentTradeList.TransformValue(qtyAmount, 433, 'Ǽ') < double.Epsilon)
            {
                return null;
            }
            if (m_strategy == null)
            {
                return null;
            }
            if (m_strategy.Settings == null)
            {
                return null;
            }
            // While global hedging is on, a security used for hedging refuses non-hedging orders
            // after showing a warning.
            if (m_useForHedge && (source != OrderSource.HEDGING) && m_strategy.Settings.GlobalHedgeEnable)
            {
                galdaLio.Portfolio.PortfolioViewCommitmentSettings.ShowWarning<System.Windows.Forms.IWin32Window, string, string>(galdaLio.Resources.Security.GetSubmitOrderText(), galdaLio.Underlying.FormatWithArgs<object, string>(galdaLio.Resources.Security.GetGlobalHedgeText(), Name, 184, '¯'), false, null, 338, 286);
                return null;
            }
            // Manual orders the strategy cannot execute: non-administrators see a dialog and get
            // null. Administrators can confirm the suggested-position dialog (result 100), which
            // overrides the block on the strategy.
            if ((source == OrderSource.MANUAL) && !m_strategy.CanExecuteManualOrders)
            {
                if (!UnderlyingForward.IsAdministrator(485, 474))
                {
                    string message = AutoHedgeThreshold.FormatMessage<string, object, object>(galdaLio.Resources.Security.GetManualOrdersDisabledText(), Name, m_strategy.GetSuggestedName(), 183, 165);
                    FXOptionEuropeanPutBarrierDownOut.ShowTaskDialog<string, System.Windows.Forms.IWin32Window, string>(galdaLio.Resources.Security.GetSubmitOrderText(), message, false, null, 'Ϟ', 973);
                    return null;
                }
                string text = AutoHedgeThreshold.FormatMessage<string, object, object>(galdaLio.Resources.Security.GetSuggestedPositionText(), Name, m_strategy.GetSuggestedName(), 518, 532);
                if (WarrantPut.ShowDialog<string, string, string, string, string, System.Windows.Forms.IWin32Window>(galdaLio.Resources.Security.GetSuggestedPositionText(), text, new string[] { galdaLio.Resources.Security.GetAddNewText(), galdaLio.Resources.Security.GetJoinText() }, null, EquityChartTemplate.ResolveText(2, null, 129501551, 4), EquityChartTemplate.ResolveText(7, null, 129501546, 21), false, EquityChartTemplate.ResolveText(7, null, 129501546, 17), 684, 642) != 100)
                {
                    return null;
                }
                m_strategy.OverrideCanExecuteManualOrders();
            }
            double quantity = qtyAmount;
            List<Trade> list = new List<Trade>();
            bool splitOrder = false;
            // When stop-and-reverse is avoided, an order opposite to an open position and larger
            // than it is split into two trades. One closes the position and one carries the rest,
            // e.g. position 5 and order -8 give trades of -5 and -3.
            if (m_strategy.Settings.AvoidStopAndReverseOrders && FXOptionPutBarrier.SymbolsDiffer<SymbolSelection, SymbolSelection>(Symbol, null, 'd', 40) && (this.DataFeed != null))
            {
                OpenPosition position = this.DataFeed.GetOpenPositionBySymbol(Symbol);
                if ((position != null) && (PersistentTradeList.TransformValue(position.Quantity, 779, '͆') > double.Epsilon) && (galdaLio.Portfolio.PortfolioViewCommitmentSettings.GetSign(position.Quantity, 942, 975) != galdaLio.Portfolio.PortfolioViewCommitmentSettings.GetSign(quantity, 679, 710)) && (PersistentTradeList.TransformValue(quantity, 671, '˒') > PersistentTradeList.TransformValue(position.Quantity, 510, 'Ƴ')))
                {
                    double closingQuantity = -position.Quantity;
                    double remainingQuantity = quantity - closingQuantity;
                    PaperTrade3 closingTrade = new PaperTrade3(this, closingQuantity, priceType, price, source);
                    PaperTrade3 remainingTrade = new PaperTrade3(this, remainingQuantity, priceType, price, source);
                    closingTrade.SetOrderStatus(OrderStatus.NONE, true);
                    Trades.AddTrade(closingTrade);
                    list.Add(closingTrade);
                    remainingTrade.SetOrderStatus(OrderStatus.NONE, true);
                    Trades.AddTrade(remainingTrade);
                    list.Add(remainingTrade);
                    splitOrder = true;
                }
            }
            if (!splitOrder)
            {
                PaperTrade3 trade = new PaperTrade3(this, quantity, priceType, price, source);
                trade.SetOrderStatus(OrderStatus.NONE, true);
                Trades.AddTrade(trade);
                list.Add(trade);
            }
            // Marks the strategy changed and recalculates only when its events are enabled;
            // add-trade events then fire for each new trade.
            if (m_strategy != null)
            {
                m_strategy.Changed = true;
                if (m_strategy.EventsEnabled)
                {
                    Calculate();
                }
            }
            foreach (Trade trade2 in list)
            {
                base.FireOnAddTrade(trade2);
            }
            return list;
        }

        /// <summary>
        /// Trade lists of this security are AverageLoadTradeList, whose AverageLoadPrice feeds the
        /// average-price property.
        /// </summary>
        protected override TradeList GetNewTradeListInstance()
        {
            return new AverageLoadTradeList(this);
        }

        protected override TradeList GetNewTradeListInstance(TradeList rhs)
        {
            return new AverageLoadTradeList(this, rhs);
        }

        internal override void WriteBinary(BinaryWriter a)
        {
            base.SaveBinaryWriter(a, 542231839);
        }

        /// <summary>
        /// Formats with a format string built from a DecodeString prefix and the decimal digit
        /// count, in invariant culture; the ask and last formatters below follow the same pattern.
        /// </summary>
        private string FormatNonUSDBid()
        {
            double nonUSDBidValue = this.NonUSDBid;
            string str = FXOptionEuropeanCallBarrierUpOut.DecodeString(1, 2061786917, null, typeof(AutoOrdersPlaceMode));
            int decimalDigits = base.GetDecimalDigits(double.NaN);
            return nonUSDBidValue.ToString(FXOptionPutBarrier.BuildPairKey<string, string>(str, decimalDigits.ToString(), '\u008C', '\u008A'), CultureInfo.InvariantCulture);
        }

        private string FormatNonUSDAsk()
        {
            double nonUSDAskValue = this.NonUSDAsk;
            string str = FXOptionEuropeanCallBarrierUpOut.DecodeString(8, 2061786924, null, typeof(MultiTimeframeHistory<>.GreeksEntry));
            int decimalDigits = base.GetDecimalDigits(double.NaN);
            return nonUSDAskValue.ToString(FXOptionPutBarrier.BuildPairKey<string, string>(str, decimalDigits.ToString(), '͓', '͕'), CultureInfo.InvariantCulture);
        }

        private string FormatNonUSDLast()
        {
            double nonUSDLastValue = this.NonUSDLast;
            string str = FXOptionEuropeanCallBarrierUpOut.DecodeString(5, 2061786913, null, typeof(MarketState));
            int decimalDigits = base.GetDecimalDigits(double.NaN);
            return nonUSDLastValue.ToString(FXOptionPutBarrier.BuildPairKey<string, string>(str, decimalDigits.ToString(), 'Ĺ', 'Ŀ'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Without trades, a fixed string from DecodeString is shown; otherwise the average load
        /// price is shown with one more digit than PriceDecimalDigits.
        /// </summary>
        private string FormatAveragePrice()
        {
            if (m_trades == null)
            {
                return galdaLio.Resources.TradeTooltip.DecodeString(null, 1573703631, 4);
            }
            double averageLoadPrice = this.Trades.AverageLoadPrice;
            string str = FXOptionEuropeanCallBarrierUpOut.DecodeString(2, 2061786918, null, typeof(StrategyMarketSessionTimesMode));
            int num2 = this.PriceDecimalDigits + 1;
            return averageLoadPrice.ToString(FXOptionPutBarrier.BuildPairKey<string, string>(str, num2.ToString(), 'Ǝ', 'ƈ'), CultureInfo.InvariantCulture);
        }

        private string FormatNonUSDProfitLossPrice()
        {
            return this.NonUSDProfitLossPriceValue.ToString((IFormatProvider) galdaLio.Resources.TradeTooltip.GetFormatProvider(482, 506));
        }

        /// <summary>
        /// Raw-value getters for the properties map; reading bid, ask or last here can rewrite the
        /// stored non-USD value through the self-correcting properties.
        /// </summary>
        private object GetNonUSDBidValue()
        {
            return this.NonUSDBid;
        }

        private object GetNonUSDAskValue()
        {
            return this.NonUSDAsk;
        }

        private object GetNonUSDLastValue()
        {
            return this.NonUSDLast;
        }

        /// <summary>
        /// Returns 0 when no trade list exists.
        /// </summary>
        private object GetAveragePriceValue()
        {
            return ((m_trades == null) ? 0.0 : this.Trades.AverageLoadPrice);
        }

        private object GetNonUSDProfitLossPriceValue()
        {
            return this.NonUSDProfitLossPriceValue;
        }
    }
}
