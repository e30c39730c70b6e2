/*
 * Splits the profit realized by a fill that reduces or reverses an existing position into delta,
 * theta, vega and rho parts, plus a bond accrual. Each part is computed twice: once in the asset
 * currency and once as a value that applies the previous and filled exchange rates separately. For
 * non-option instruments the whole profit goes to delta. For options, a template calculator is set
 * to the previous mean conditions, OptionChainRefresher fills four calculators in parallel, and
 * each part is a price difference times position. Gamma takes the residual, which is then spread
 * over the other four and zeroed, and results go both to the ref parameters and to the trade's
 * properties.
 */
using calneVo;
using renlaVel;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using beeSettings;
using beeTheoreticals;
using System;
using System.Threading.Tasks;
using DataFeed;
using System.Data.Common;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// A zero oqta means the trade's RequestQuantity is used; every output is zero when nothing
        /// is realized.
        /// </summary>
        protected virtual void INT_GetRealizedParts(double oqta, ref double totalRealized_AssetCurrency, ref double deltaRealized, ref double gammaRealized, ref double thetaRealized, ref double vegaRealized, ref double rhoRealized, ref double bondRateoRealized)
        {
            var refresher = new OptionChainRefresher();
            refresher.SourceTrade = this;

            // Resetting first means every early return below leaves all outputs at zero.
            totalRealized_AssetCurrency = deltaRealized = gammaRealized = thetaRealized = vegaRealized = rhoRealized = bondRateoRealized = 0;

            OrderStatus status = OrderStatus;
            if (status == OrderStatus.Created || status == OrderStatus.NoExec)
                return;

            // This is the zero-quantity fallback; if RequestQuantity is also zero the method
            // returns.
            if (Math.Abs(oqta) < double.Epsilon)
                oqta = RequestQuantity;

            if (Math.Abs(oqta) < double.Epsilon)
                return;

            if (Math.Abs(PrevQuantity) < double.Epsilon)
                return;

            // A fill with the same sign as PrevQuantity only adds to the position, so nothing is
            // realized.
            if (oqta > 0)
            {
                if (PrevQuantity > 0)
                    return;
            }
            else if (oqta < 0 && PrevQuantity < 0)
            {
                return;
            }

            if (Instrument == null)
                return;

            // The closed amount is capped at the previous size; e.g. PrevQuantity 10 and oqta -4
            // close 4, while oqta -15 closes only 10.
            double closedQuantity = -oqta;
            if (Math.Abs(PrevQuantity) < Math.Abs(closedQuantity))
                closedQuantity = PrevQuantity;

            var option = Instrument as Option;
            refresher.SpotPrice = 0;
            refresher.Volatility2 = 0;
            refresher.RiskFreeRate = 0;

            // Without a quotation the refresher inputs stay zero; non-options drop rate and
            // volatility, and options fall back to their own values when the quote gives zero.
            if (Quotation != null)
            {
                refresher.SpotPrice = UnderlyingNetPrice;
                refresher.Volatility2 = Quotation.ImplVolatility;
                refresher.RiskFreeRate = Quotation.RiskFreeRate;

                if (option == null)
                {
                    refresher.RiskFreeRate = refresher.Volatility2 = 0;
                }
                else
                {
                    if (Math.Abs(refresher.Volatility2) < double.Epsilon)
                        refresher.Volatility2 = option.Volatility;

                    if (Math.Abs(refresher.RiskFreeRate) < double.Epsilon)
                        refresher.RiskFreeRate = option.RiskFreeRate;
                }
            }

            // e.g. closing 4 lots with PointValue 1 and LotSize 100 gives position 400.
            double position = closedQuantity * Instrument.PointValue * Instrument.LotSize;
            // e.g. filled at 12 against a previous average of 10 gives 2 × 400 = 800 realized in
            // asset currency.
            double priceDifference = GetFilledPrice() - PrevAveragePrice;
            totalRealized_AssetCurrency = priceDifference * position;

            // This value version includes the exchange-rate effect because each leg is converted
            // at its own rate.
            double prevValue = PrevAveragePrice * position * PrevMeanExchangeRate;
            double totalRealized = GetFilledPrice() * position * FilledExchangeRate - prevValue;

            if (Instrument is UnderlyingBond bond && Math.Abs(bond.Coupon) > double.Epsilon)
            {
                TimeSpan elapsed = FilledDateTime - PrevMeanFilledDateTime;
                // Days are rounded to a whole number before dividing by 365; e.g. 73 days gives
                // 0.2, so coupon 0.05 on position 400 accrues 4.
                double yearFraction = (int)Math.Round(elapsed.TotalDays) / 365d;

                bondRateoRealized = bond.Coupon * yearFraction * position;
                BondAccruedRateoSecurityValue = bondRateoRealized;
            }

            // Non-option profit is all delta, and the cache slots are cleared.
            if (option == null)
            {
                deltaRealized = totalRealized_AssetCurrency;
                gammaRealized = thetaRealized = vegaRealized = rhoRealized = 0;

                Adjustment = totalRealized_AssetCurrency;
                CacheSlotD = CacheSlotA = CacheSlotB = CacheSlotC = 0;

                DeltaRealizedValue = totalRealized;
                GammaRealizedValue = ThetaRealizedValue = VegaRealizedValue = RhoRealizedValue = 0;
                return;
            }

            refresher.TemplateCalc = option.GetCalcObjectCopy();
            try
            {
                // Inputs are set while CalcEnabled is false and then re-enabled, so the template
                // Price reflects the previous mean date, rate, underlying and volatility.
                refresher.TemplateCalc.CalcEnabled = false;
                refresher.TemplateCalc.AnalysisDate = PrevMeanFilledDateTime;
                refresher.TemplateCalc.RiskFreeRate = PrevMeanRiskFreeRate;
                refresher.TemplateCalc.UnderlyingPrice = PrevMeanUnderlying;
                refresher.TemplateCalc.Volatility = PrevMeanImpliedVolatility;
                refresher.TemplateCalc.CalcEnabled = true;

                // Calcs must be allocated before RefreshOptionChain runs for indices 0 to 3; the
                // indices are read below as delta, theta, vega and rho.
                refresher.Calcs = new OptionCalc[4];
                Parallel.For(0, 4, new Action<int>(refresher.RefreshOptionChain));

                deltaRealized = (refresher.Calcs[0].Price - refresher.TemplateCalc.Price) * position;
                double prevDelta = refresher.TemplateCalc.Price * position * PrevMeanExchangeRate;
                double curDelta = refresher.Calcs[0].Price * position * FilledExchangeRate;
                DeltaRealizedValue = curDelta - prevDelta;

                thetaRealized = (refresher.Calcs[1].Price - refresher.TemplateCalc.Price) * position;
                double prevTheta = refresher.TemplateCalc.Price * position * PrevMeanExchangeRate;
                double curTheta = refresher.Calcs[1].Price * position * FilledExchangeRate;
                ThetaRealizedValue = curTheta - prevTheta;

                vegaRealized = (refresher.Calcs[2].Price - refresher.TemplateCalc.Price) * position;
                double prevVega = refresher.TemplateCalc.Price * position * PrevMeanExchangeRate;
                double curVega = refresher.Calcs[2].Price * position * FilledExchangeRate;
                VegaRealizedValue = curVega - prevVega;

                rhoRealized = (refresher.Calcs[3].Price - refresher.TemplateCalc.Price) * position;
                double prevRho = refresher.TemplateCalc.Price * position * PrevMeanExchangeRate;
                double curRho = refresher.Calcs[3].Price * position * FilledExchangeRate;
                RhoRealizedValue = curRho - prevRho;

                // Gamma is the residual, so the five parts sum exactly to the total realized
                // amount.
                gammaRealized = totalRealized_AssetCurrency - deltaRealized - thetaRealized - vegaRealized - rhoRealized;
                GammaRealizedValue = totalRealized - DeltaRealizedValue - ThetaRealizedValue - VegaRealizedValue - RhoRealizedValue;

                // Each calculator is disposed and its slot cleared once its price has been used.
                for (int i = 0; i < refresher.Calcs.Length; i++)
                {
                    IDisposable calc = refresher.Calcs[i];
                    if (calc is OptionCalc)
                        calc.Dispose();

                    refresher.Calcs[i] = null;
                }
            }
            finally
            {
                // The template is disposed even if pricing throws.
                if (refresher.TemplateCalc != null)
                    ((IDisposable)refresher.TemplateCalc).Dispose();
            }

            //suma grekow
            double greeksSum = Math.Abs(deltaRealized) + Math.Abs(thetaRealized)
                                                      + Math.Abs(vegaRealized) + Math.Abs(rhoRealized);

            // Gamma is shared out in proportion to each part's absolute size, and because the
            // weights sum to one the total is unchanged. e.g. delta 60, theta -20, vega 20, rho 0
            // and gamma 40 become 84, -12, 28 and 0, still summing to 100.
            if (greeksSum > double.Epsilon)
            {
                deltaRealized = deltaRealized + gammaRealized * (Math.Abs(deltaRealized) / greeksSum);
                thetaRealized = thetaRealized + gammaRealized * (Math.Abs(thetaRealized) / greeksSum);
                vegaRealized = vegaRealized + gammaRealized * (Math.Abs(vegaRealized) / greeksSum);
                rhoRealized = rhoRealized + gammaRealized * (Math.Abs(rhoRealized) / greeksSum);
            }

            gammaRealized = 0;

            // The asset-currency parts are stored here, with CacheSlotD receiving gamma, which is
            // zero at this point.
            Adjustment = deltaRealized;
            CacheSlotD = gammaRealized;
            CacheSlotA = thetaRealized;
            CacheSlotB = vegaRealized;
            CacheSlotC = rhoRealized;

            // The exchange-rate-adjusted parts are redistributed the same way, using their own
            // absolute sum.
            greeksSum = Math.Abs(DeltaRealizedValue) + Math.Abs(ThetaRealizedValue) + Math.Abs(VegaRealizedValue) + Math.Abs(RhoRealizedValue);

            if (greeksSum > double.Epsilon)
            {
                DeltaRealizedValue += GammaRealizedValue * (Math.Abs(DeltaRealizedValue) / greeksSum);
                ThetaRealizedValue += GammaRealizedValue * (Math.Abs(ThetaRealizedValue) / greeksSum);
                VegaRealizedValue += GammaRealizedValue * (Math.Abs(VegaRealizedValue) / greeksSum);
                RhoRealizedValue += GammaRealizedValue * (Math.Abs(RhoRealizedValue) / greeksSum);
            }

            GammaRealizedValue = 0;
        }
    }
}
