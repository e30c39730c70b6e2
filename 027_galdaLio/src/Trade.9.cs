/*
 * Splits the profit realized when a fill reduces or reverses an open position into parts. The
 * parts are delta, gamma, theta, vega and rho, plus a bond-coupon part, computed from the previous
 * average price and the fill price. For non-option securities all of the asset-currency result is
 * booked as delta. For options, a copy of the security's calculator is set to the previous
 * position's mean inputs and compared with four calculators from a parallel step. Any unexplained
 * residual is then spread over the other parts in proportion to their absolute sizes. Results are
 * returned through ref parameters and also stored on the trade's realized-amount properties.
 */
using System;
using System.Threading.Tasks;
using App.Trading;
using elbeRen;
using galdaLio.Portfolio;
using galdaLio.Resources;
using beeTheoreticals;
using DataFeed;

namespace galdaLio
{
    /// <summary>
    /// A trade is a fill: a security, a price, a quantity, a timestamp.
    /// </summary>
    public partial class Trade : IDisposable
    {
        #region Methods
        /// <summary>
        /// The ref outputs are in asset currency; the base-currency parts go to AssetRealized,
        /// VegaRealizedAmount, RhoRealizedAmount, LocalEstimate and LocalCache.
        /// </summary>
        protected virtual void INT_GetRealizedParts(double oqta, ref double totalRealized_AssetCurrency, ref double deltaRealized, ref double gammaRealized, ref double thetaRealized, ref double vegaRealized, ref double rhoRealized, ref double bondRateoRealized)
        {
            // Holds the inputs and the calculators that the parallel step below reads and fills;
            // owner links it back to this trade.
            RealizedState state = new RealizedState();
            state.owner = this;

            // Every output is zeroed first, so each early return below leaves all parts at zero.
            totalRealized_AssetCurrency = deltaRealized = gammaRealized = thetaRealized = vegaRealized = rhoRealized = bondRateoRealized = 0;

            OrderStatus status = OrderStatus;
            if (status == OrderStatus.Cancelled)
            {
                return;
            }
            else if (status == OrderStatus.Rejected)
            {
                return;
            }

            // A quantity whose transformed value is below epsilon falls back to RequestQuantity
            // before the checks that follow.
            if (PersistentTradeList.TransformValue(oqta, 602, '\u0217') < double.Epsilon) oqta = this.RequestQuantity;
            if (PersistentTradeList.TransformValue(oqta, 720, '\u029D') < double.Epsilon) return;
            if (PersistentTradeList.TransformValue(PrevQuantity, 402, '\u01DF') < double.Epsilon) return;
            // Only a fill opposite in sign to the previous position realizes anything; adding to a
            // position returns with zeros.
            if (oqta > 0 && PrevQuantity > 0) return;
            if (oqta < 0 && PrevQuantity < 0) return;
            if (this.SecurityRef == null) return;

            // The closed quantity has the sign of the previous position. It is capped at
            // PrevQuantity when the fill is larger than the open position, as in a reversal.
            double petaQuantity = -oqta;
            if (PersistentTradeList.TransformValue(PrevQuantity, 6, 'K') < PersistentTradeList.TransformValue(petaQuantity, 497, '\u01BC'))
            {
                petaQuantity = PrevQuantity;
            }

            Option security = this.SecurityRef as Option;
            state.underlyingPrice = 0;
            state.volatility = 0;
            state.riskFreeRate = 0;
            if (Quotation != null)
            {
                state.underlyingPrice = UnderlyingNetPrice;
                state.volatility = FXOptionEuropeanCallBarrierUpIn.GetImplVolatility(Quotation, 401, 430);
                state.riskFreeRate = UnderlyingCurrencyCross.ReadQuotationMetric(Quotation, '\u03A7', 1003);
            }
            if (security != null)
            {
                if (PersistentTradeList.TransformValue(state.volatility, 50, '\u007F') < double.Epsilon) state.volatility = security.Volatility;
                if (PersistentTradeList.TransformValue(state.riskFreeRate, 435, '\u01FE') < double.Epsilon) state.riskFreeRate = security.RiskFreeRate;
            }

            // Example: closing 5 at 12 against an average of 10, with point value 1 and lot size
            // 100, gives quantityFactor 500 and a realized amount of (12 - 10) * 500 = 1000.
            double quantityFactor = petaQuantity * this.SecurityRef.PointValue * this.SecurityRef.LotSize;
            totalRealized_AssetCurrency = (this.GetFilledPrice() - this.PrevAveragePrice) * quantityFactor;
            // The open value uses the previous mean exchange rate and the close uses the fill
            // rate, so the base-currency total includes the FX move.
            double openValueBase = this.PrevAveragePrice * quantityFactor * PrevMeanExchangeRate;
            double totalRealized_Base = this.GetFilledPrice() * quantityFactor * FilledExchangeRate - openValueBase;
            {//BondRateo
                UnderlyingBond security2Bond = this.SecurityRef as UnderlyingBond;
                if (security2Bond != null)
                {
                    if (PersistentTradeList.TransformValue(security2Bond.Coupon, 158, '\u00D3') > double.Epsilon)
                    {
                        TimeSpan span = GenericComparer.GetTimeDifference(FilledDateTime, this.PrevMeanFilledDateTime, 139, 255);
                        // The day span is cast to int and then divided by 365, so 73 days give 0.2
                        // years.
                        double spanAsDays = ((int)FXOptionEuropeanCallBarrierDownIn.ComputeRoundedValue(PortfolioViewCashFlowSettings.GetSpanDays(ref span, 149, 152), '\u02B6', '\u029F')) / 365d;

                        bondRateoRealized = security2Bond.Coupon * spanAsDays * quantityFactor;//At fill time we have sold/purchased also the bond rateo, that we will loss at expiry.
                        BondRateRealized = bondRateoRealized;
                    }
                }
            }

            // Non-options have no greek split: delta takes the whole asset-currency result and
            // AssetRealized takes the whole base-currency result.
            if (security == null)
            {
                deltaRealized = totalRealized_AssetCurrency;
                gammaRealized = thetaRealized = vegaRealized = rhoRealized = 0;
                DeltaRealizedTotal = totalRealized_AssetCurrency;
                GammaRealizedSaved = ThetaRealizedSaved = VegaRealizedSaved = RhoRealizedSaved = 0;
                AssetRealized = totalRealized_Base;
                LocalCache = VegaRealizedAmount = RhoRealizedAmount = LocalEstimate = 0;
                return;
            }

            //======================================
            //Vanilla Option
            state.riskOptionCalc = security.GetCalcObjectCopy();
            // The finally block disposes the copied calculator even if any step here throws.
            try
            {
                OptionCalc categories = state.riskOptionCalc;
                // Inputs are set while the calculator is disabled, putting it at the previous mean
                // date, rate, underlying and volatility; it is re-enabled after.
                FXOptionTouchPut.SetCalcEnabled(categories, false, '\u0348', '\u035D');
                SecurityTooltip_it.SetAnalysisDate(categories, PrevMeanFilledDateTime, '\u0358', 851);
                GammaScalping.SetStrikeAndRate(categories, PrevMeanRiskFreeRate, 934, 901);
                OptionFutureBinomialCall.SetUnderlyingPrice(categories, PrevMeanUnderlying, '\u0304', 821);
                FXOptionTouchPut.SetVolatility(categories, this.PrevMeanImpliedVolatility, 200, 212);
                FXOptionTouchPut.SetCalcEnabled(categories, true, '\u03EF', '\u03FA');

                // ApplyRiskUpdate runs for indices 0 to 3 in parallel; slots 0 to 3 are then read
                // as the delta, theta, vega and rho comparisons.
                state.riskOptionCalcs = new OptionCalc[4];
                Parallel.For(0, 4, state.ApplyRiskUpdate);

                // Each part is the change in the calculator reading between its slot and the base
                // calculator, scaled by quantityFactor.
                deltaRealized = (ItemSnapshot.ReadCalcValue(state.riskOptionCalcs[0], '\u017B', '\u013E') - ItemSnapshot.ReadCalcValue(categories, '\u0377', '\u0332')) * quantityFactor;
                double deltaOpenBase = ItemSnapshot.ReadCalcValue(categories, 'I', '\u000C') * quantityFactor * PrevMeanExchangeRate;
                double deltaCloseBase = ItemSnapshot.ReadCalcValue(state.riskOptionCalcs[0], '\u00AF', '\u00EA') * quantityFactor * FilledExchangeRate;
                // The base-currency results for slots 1, 2 and 3 are stored in VegaRealizedAmount,
                // RhoRealizedAmount and LocalEstimate respectively.
                AssetRealized = deltaCloseBase - deltaOpenBase;

                thetaRealized = (ItemSnapshot.ReadCalcValue(state.riskOptionCalcs[1], '\u0386', '\u03C3') - ItemSnapshot.ReadCalcValue(categories, '\u02E9', '\u02AC')) * quantityFactor;
                double thetaOpenBase = ItemSnapshot.ReadCalcValue(categories, '\u03B2', '\u03F7') * quantityFactor * PrevMeanExchangeRate;
                double thetaCloseBase = ItemSnapshot.ReadCalcValue(state.riskOptionCalcs[1], '\u0082', '\u00C7') * quantityFactor * FilledExchangeRate;
                VegaRealizedAmount = thetaCloseBase - thetaOpenBase;

                vegaRealized = (ItemSnapshot.ReadCalcValue(state.riskOptionCalcs[2], '\u026F', '\u022A') - ItemSnapshot.ReadCalcValue(categories, '\u01EB', '\u01AE')) * quantityFactor;
                double vegaOpenBase = ItemSnapshot.ReadCalcValue(categories, '\u03CD', '\u0388') * quantityFactor * PrevMeanExchangeRate;
                double vegaCloseBase = ItemSnapshot.ReadCalcValue(state.riskOptionCalcs[2], '\u0136', '\u0173') * quantityFactor * FilledExchangeRate;
                RhoRealizedAmount = vegaCloseBase - vegaOpenBase;

                rhoRealized = (ItemSnapshot.ReadCalcValue(state.riskOptionCalcs[3], '\u0185', '\u01C0') - ItemSnapshot.ReadCalcValue(categories, '\u01E6', '\u01A3')) * quantityFactor;
                double rhoOpenBase = ItemSnapshot.ReadCalcValue(categories, '\u0128', '\u016D') * quantityFactor * PrevMeanExchangeRate;
                double rhoCloseBase = ItemSnapshot.ReadCalcValue(state.riskOptionCalcs[3], '\u03D1', '\u0394') * quantityFactor * FilledExchangeRate;
                LocalEstimate = rhoCloseBase - rhoOpenBase;

                // Gamma is the residual, so delta, gamma, theta, vega and rho always add up to the
                // total in asset currency.
                gammaRealized = totalRealized_AssetCurrency - deltaRealized - thetaRealized - vegaRealized - rhoRealized;

                LocalCache = totalRealized_Base - AssetRealized - VegaRealizedAmount - RhoRealizedAmount - LocalEstimate;

                // Each filled slot is passed to FetchBrokerCosts and then cleared so the array
                // holds no calculators after this step.
                for (int i = 0; i < state.riskOptionCalcs.Length; i++)
                {
                    if (state.riskOptionCalcs[i] != null)
                    {
                        OptionFutureBlackScholesPut.FetchBrokerCosts(state.riskOptionCalcs[i], '|', 'F');
                    }
                    state.riskOptionCalcs[i] = null;
                }
            }
            finally
            {
                if (state.riskOptionCalc != null) ((IDisposable)state.riskOptionCalc).Dispose();
            }

            #region compositions greeks
            double normTotal = PersistentTradeList.TransformValue(deltaRealized, 983, '\u039A') + PersistentTradeList.TransformValue(thetaRealized, 874, '\u0327') + PersistentTradeList.TransformValue(vegaRealized, 186, '\u00F7') + PersistentTradeList.TransformValue(rhoRealized, 156, '\u00D1');
            if (normTotal > double.Epsilon)
            {
                // The gamma residual is shared out by each part's absolute weight, so the total is
                // kept and gamma becomes zero. If normTotal is not above epsilon, gamma keeps the
                // residual and the saved properties are not updated.
                deltaRealized = deltaRealized + gammaRealized * (Math.Abs(deltaRealized) / normTotal);
                thetaRealized = thetaRealized + gammaRealized * (Math.Abs(thetaRealized) / normTotal);
                vegaRealized = vegaRealized + gammaRealized * (Math.Abs(vegaRealized) / normTotal);
                rhoRealized = rhoRealized + gammaRealized * (Math.Abs(rhoRealized) / normTotal);
                gammaRealized = 0;
                //==========
                DeltaRealizedTotal = deltaRealized;
                GammaRealizedSaved = gammaRealized;
                ThetaRealizedSaved = thetaRealized;
                VegaRealizedSaved = vegaRealized;
                RhoRealizedSaved = rhoRealized;
            }

            // Example: with AssetRealized 60, VegaRealizedAmount -20, RhoRealizedAmount 20,
            // LocalEstimate 0 and LocalCache 100, the norm is 100. The results are 120, 0, 40 and
            // 0, and they still sum to 160.
            normTotal = Math.Abs(AssetRealized) + Math.Abs(VegaRealizedAmount) + Math.Abs(RhoRealizedAmount) + Math.Abs(LocalEstimate);
            if (normTotal > double.Epsilon)
            {
                AssetRealized += LocalCache * (Math.Abs(AssetRealized) / normTotal);
                VegaRealizedAmount += LocalCache * (Math.Abs(VegaRealizedAmount) / normTotal);
                RhoRealizedAmount += LocalCache * (Math.Abs(RhoRealizedAmount) / normTotal);
                LocalEstimate += LocalCache * (Math.Abs(LocalEstimate) / normTotal);
            }
            // LocalCache is cleared even when the norm was too small to spread it, so in that case
            // the residual is dropped.
            LocalCache = 0;
            #endregion
        }
        #endregion
    }
}
