/*
 * Splits a trade's current result into delta, gamma, theta, vega, rho and bond accrued-interest
 * parts for a given quantity. It first blends the previous mean fill state (underlying price,
 * implied volatility, risk-free rate, fill time) with the current quotation, weighted by quantity.
 * For options, it prices a copied calculator at those mean inputs and compares it with four
 * variant calculators filled in parallel. Any unexplained remainder is then spread over the other
 * parts.
 */
using App.Trading;
using BaseItems;
using beeCorrelation;
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Resources;
using beeTheoreticals;
using Export;
using System;
using System.Threading.Tasks;
using Timer = System.Threading.Timer;

namespace galdaLio
{
    public partial class Trade : IDisposable
    {
        public virtual void GetAtNowParts(double qty, double totalAtNow, ref double deltaAtNow, ref double gammaAtNow, ref double thetaAtNow, ref double vegaAtNow, ref double rhoAtNow, ref double bondRateoAtNow)
        {
            CalcContext context = new CalcContext();
            // All outputs are zeroed first, so each early return leaves zeros in the parts it does
            // not set.
            deltaAtNow = gammaAtNow = thetaAtNow = vegaAtNow = rhoAtNow = bondRateoAtNow = 0d;
            if (Math.Abs(qty) < double.Epsilon || SecurityRef == null)
                return;

            context.underlyingPrice = 0d;
            context.volatility = 0d;
            context.riskFreeRate = 0d;

            double meanUnderlying = 0d;
            double meanVolatility = 0d;
            double meanRiskFreeRate = 0d;
            DateTime meanFilledDateTime = DateTime.MinValue;
            // Now is read once and used both as the last fill-time fallback and for the bond
            // accrual period.
            context.now = DateTime.Now;

            // Without a quotation there is no new data, so the previous means are used as they
            // are.
            if (Quotation == null)
            {
                meanUnderlying = PrevMeanUnderlying;
                meanVolatility = PrevMeanImpliedVolatility;
                meanRiskFreeRate = PrevMeanRiskFreeRate;
                meanFilledDateTime = PrevMeanFilledDateTime;
            }
            else
            {
                double quantity = GetQuantity();
                // A fill on the same side as the existing position averages by quantity. For
                // example, a previous 2 at 100 plus a new 1 at 130 gives (130 + 200) / 3 = 110. If
                // both quantities are zero, the signs match but the total is zero, so the means
                // stay 0 and the date stays MinValue.
                if (Math.Sign(quantity) == Math.Sign(PrevQuantity))
                {
                    double totalQuantity = PrevQuantity + quantity;
                    if (Math.Abs(totalQuantity) > double.Epsilon)
                    {
                        meanUnderlying = (UnderlyingNetPrice * quantity + PrevMeanUnderlying * PrevQuantity) / totalQuantity;
                        meanVolatility = (FXOptionEuropeanCallBarrierUpIn.GetImplVolatility(Quotation, 249, 198) * quantity + PrevMeanImpliedVolatility * PrevQuantity) / totalQuantity;
                        meanRiskFreeRate = (UnderlyingCurrencyCross.ReadQuotationMetric(Quotation, 'ȁ', 589) * quantity + PrevMeanRiskFreeRate * PrevQuantity) / totalQuantity;

                        // The fill time is ClosedAt for a complete trade, otherwise OpenedAt. A
                        // MinValue or MaxValue sentinel falls back to OpenedAt, then to now.
                        DateTime filledAt = IsComplete() ? ClosedAt : OpenedAt;
                        if (filledAt == DateTime.MinValue || filledAt == DateTime.MaxValue)
                            filledAt = OpenedAt;
                        if (filledAt == DateTime.MinValue || filledAt == DateTime.MaxValue)
                            filledAt = context.now;

                        // The dates are averaged as OLE Automation day numbers, so they can be
                        // weighted like plain doubles.
                        meanFilledDateTime = DateTime.FromOADate((filledAt.ToOADate() * quantity + PrevMeanFilledDateTime.ToOADate() * PrevQuantity) / totalQuantity);
                    }
                }
                else if (Math.Abs(PrevQuantity) > Math.Abs(quantity))
                {
                    meanUnderlying = PrevMeanUnderlying;
                    meanVolatility = PrevMeanImpliedVolatility;
                    meanRiskFreeRate = PrevMeanRiskFreeRate;
                    meanFilledDateTime = PrevMeanFilledDateTime;
                }
                else
                {
                    meanUnderlying = UnderlyingNetPrice;
                    meanVolatility = FXOptionEuropeanCallBarrierUpIn.GetImplVolatility(Quotation, 444, 387);
                    meanRiskFreeRate = UnderlyingCurrencyCross.ReadQuotationMetric(Quotation, 'ó', 191);

                    DateTime filledAt = IsComplete() ? ClosedAt : OpenedAt;
                    if (filledAt == DateTime.MinValue || filledAt == DateTime.MaxValue)
                        filledAt = OpenedAt;
                    if (filledAt == DateTime.MinValue || filledAt == DateTime.MaxValue)
                        filledAt = context.now;

                    meanFilledDateTime = filledAt;
                }
            }

            // The multiplier converts per-unit prices to money. For example, qty 2, point value 50
            // and lot size 1 give 100.
            double multiplier = qty * SecurityRef.PointValue * SecurityRef.LotSize;

            UnderlyingBond bond = SecurityRef as UnderlyingBond;
            if (bond != null && Math.Abs(bond.Coupon) > double.Epsilon)
            {
                TimeSpan elapsed = context.now - meanFilledDateTime;
                // Days are rounded to whole days before dividing by 365. For example, 73 days
                // gives 0.2, and with coupon 0.05 and multiplier 1000 the accrual is 10.
                double yearFraction = (int)Math.Round(elapsed.TotalDays) / 365d;
                bondRateoAtNow = bond.Coupon * yearFraction * multiplier;
            }

            Option option = SecurityRef as Option;
            if (option == null)
            {
                // A non-option security puts its whole unrealized result into delta.
                deltaAtNow = SecurityRef.UnRealized_AssetCurrency;
                gammaAtNow = thetaAtNow = vegaAtNow = rhoAtNow = 0d;
                return;
            }

            context.underlyingPrice = option.UnderlyingNetPrice;
            context.volatility = option.Volatility;
            context.riskFreeRate = option.RiskFreeRate;
            // The calculator is a copy, so the option's own calculator is not changed. The copy is
            // disposed in the finally block.
            context.calcOptionCalc = option.GetCalcObjectCopy();
            try
            {
                // The mean inputs are written while the calculator is disabled and take effect
                // when it is enabled again.
                FXOptionTouchPut.SetCalcEnabled(context.calcOptionCalc, false, ';', '.');
                SecurityTooltip_it.SetAnalysisDate(context.calcOptionCalc, meanFilledDateTime, 'Ð', 219);
                GammaScalping.SetStrikeAndRate(context.calcOptionCalc, meanRiskFreeRate, 391, 420);
                OptionFutureBinomialCall.SetUnderlyingPrice(context.calcOptionCalc, meanUnderlying, 'ʾ', 655);
                FXOptionTouchPut.SetVolatility(context.calcOptionCalc, meanVolatility, 760, 740);
                FXOptionTouchPut.SetCalcEnabled(context.calcOptionCalc, true, 'Ⱦ', 'ȫ');

                context.optionCalcs = new OptionCalc[4];
                // Each index from 0 to 3 fills one slot of optionCalcs. The lines below read slots
                // 0 to 3 as delta, theta, vega and rho.
                Parallel.For(0, 4, new Action<int>(context.ApplyCalcUpdate));

                // Each part is the change in theoretical price from the base calculator to its
                // variant, scaled by the multiplier.
                deltaAtNow = (ItemSnapshot.GetTheoreticalPrice(context.optionCalcs[0], '͜', '̙') - ItemSnapshot.GetTheoreticalPrice(context.calcOptionCalc, 'φ', '\u0383')) * multiplier;
                thetaAtNow = (ItemSnapshot.GetTheoreticalPrice(context.optionCalcs[1], '͂', '̇') - ItemSnapshot.GetTheoreticalPrice(context.calcOptionCalc, 'T', '\u0011')) * multiplier;
                vegaAtNow = (ItemSnapshot.GetTheoreticalPrice(context.optionCalcs[2], 'Ʌ', 'Ȁ') - ItemSnapshot.GetTheoreticalPrice(context.calcOptionCalc, 'ω', 'Ό')) * multiplier;
                rhoAtNow = (ItemSnapshot.GetTheoreticalPrice(context.optionCalcs[3], 'Ś', 'ğ') - ItemSnapshot.GetTheoreticalPrice(context.calcOptionCalc, 'Đ', 'ŕ')) * multiplier;
                // Gamma here holds whatever of the unrealized result the four parts do not
                // explain.
                gammaAtNow = SecurityRef.UnRealized_AssetCurrency - deltaAtNow - thetaAtNow - vegaAtNow - rhoAtNow;

                for (int i = 0; i < context.optionCalcs.Length; i++)
                {
                    OptionCalc calc = context.optionCalcs[i];
                    if (calc != null)
                        calc.Dispose();
                    context.optionCalcs[i] = null;
                }
            }
            finally
            {
                if (context.calcOptionCalc != null)
                    ((IDisposable)context.calcOptionCalc).Dispose();
            }

            double total = Math.Abs(deltaAtNow) + Math.Abs(thetaAtNow) + Math.Abs(vegaAtNow) + Math.Abs(rhoAtNow);
            // With no parts to share it across, the remainder is dropped.
            if (total < double.Epsilon)
            {
                gammaAtNow = 0d;
                return;
            }

            // The remainder is shared by each part's absolute size. For example, parts 30, -10, 0
            // and 0 with a remainder of 8 get 6 and 2 added.
            deltaAtNow = deltaAtNow + gammaAtNow * (Math.Abs(deltaAtNow) / total);
            thetaAtNow = thetaAtNow + gammaAtNow * (Math.Abs(thetaAtNow) / total);
            vegaAtNow = vegaAtNow + gammaAtNow * (Math.Abs(vegaAtNow) / total);
            rhoAtNow = rhoAtNow + gammaAtNow * (Math.Abs(rhoAtNow) / total);
            gammaAtNow = 0d;
        }
    }
}
