/*
 * Splits a trade's unrealized result at the current moment into parts driven by underlying price,
 * time, volatility and rate, plus a bond coupon accrual. Entry conditions come either from the
 * previous means alone or from the quotation blended with them. For options, a copy of the
 * calculation object is priced at those entry conditions, and four further copies each move one
 * input to its current value. The price differences, scaled by quantity, point value and lot size,
 * give the parts. Whatever they leave unexplained is shared among them by size.
 */
using System;
using System.Threading.Tasks;
using elbeRen;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// All outputs are zeroed first, so every early return leaves them at zero. gammaAtNow also
        /// ends as zero on every path.
        /// </summary>
        public virtual void GetAtNowParts(double qty, double totalAtNow, ref double deltaAtNow, ref double gammaAtNow, ref double thetaAtNow, ref double vegaAtNow, ref double rhoAtNow, ref double bondRateoAtNow)
        {
            deltaAtNow = gammaAtNow = thetaAtNow = vegaAtNow = rhoAtNow = bondRateoAtNow = 0d;

            if (Math.Abs(qty) < double.Epsilon)
                return;

            if (Instrument == null)
                return;

            double atNowUnderlyingNetPrice = 0d, funcVolatility = 0d, funcRiskFreeRate = 0d;
            DateTime filledDateTime = DateTime.MinValue;
            DateTime now = DateTime.Now;

            // Picks the date for the current fill: EndDate once complete, otherwise CreatedAt. A
            // MinValue or MaxValue sentinel falls back to CreatedAt, then to now.
            DateTime ReferenceDate()
            {
                DateTime adde = CreatedAt;

                if (IsComplete())
                    adde = EndDate;

                if (adde == DateTime.MinValue || adde == DateTime.MaxValue)
                    adde = CreatedAt;

                if (adde == DateTime.MinValue || adde == DateTime.MaxValue)
                    adde = now;

                return adde;
            }

            if (Quotation == null)
            {
                atNowUnderlyingNetPrice = PrevMeanUnderlying;
                funcVolatility = PrevMeanImpliedVolatility;
                funcRiskFreeRate = PrevMeanRiskFreeRate;
                filledDateTime = PrevMeanFilledDateTime;
            }
            else
            {
                var qtyDouble = GetQuantity();

                // Math.Sign(0) is 0, so a zero PrevQuantity with a nonzero quantity lands here and
                // takes the current quotation values.
                if (Math.Sign(qtyDouble) != Math.Sign(PrevQuantity))
                {
                    // When the previous size is larger, the net position keeps its side, so the
                    // previous means stay in effect.
                    if (Math.Abs(PrevQuantity) > Math.Abs(qtyDouble))
                    {
                        atNowUnderlyingNetPrice = PrevMeanUnderlying;
                        funcVolatility = PrevMeanImpliedVolatility;
                        funcRiskFreeRate = PrevMeanRiskFreeRate;
                        filledDateTime = PrevMeanFilledDateTime;
                    }
                    else
                    {
                        atNowUnderlyingNetPrice = UnderlyingNetPrice;
                        funcVolatility = Quotation.ImplVolatility;
                        funcRiskFreeRate = Quotation.RiskFreeRate;
                        filledDateTime = ReferenceDate();
                    }
                }
                else
                {
                    // Same side: quantity-weighted average, e.g. previous 10 at 100 plus 5 at 110
                    // gives (550+1000)/15 ≈ 103.33. A zero net leaves all entry values at zero and
                    // MinValue.
                    var qtyN = PrevQuantity + qtyDouble;

                    if (Math.Abs(qtyN) > double.Epsilon)
                    {
                        atNowUnderlyingNetPrice = (UnderlyingNetPrice * qtyDouble + PrevMeanUnderlying * PrevQuantity) / qtyN;
                        funcVolatility = (Quotation.ImplVolatility * qtyDouble + PrevMeanImpliedVolatility * PrevQuantity) / qtyN;
                        funcRiskFreeRate = (Quotation.RiskFreeRate * qtyDouble + PrevMeanRiskFreeRate * PrevQuantity) / qtyN;
                        // Dates are averaged through their OLE Automation numbers, weighted the
                        // same way as the prices.
                        filledDateTime = DateTime.FromOADate((ReferenceDate().ToOADate() * qtyDouble + PrevMeanFilledDateTime.ToOADate() * PrevQuantity) / qtyN);
                    }
                }
            }

            // Multiplier from one unit of price change to money for the whole quantity, used by
            // the accrual and by every part.
            var prevValue = qty * Instrument.PointValue * Instrument.LotSize;

            var bond = Instrument as UnderlyingBond;

            if (bond != null && Math.Abs(bond.Coupon) > double.Epsilon)
            {
                TimeSpan elapsed = now - filledDateTime;
                // Whole elapsed days over 365, e.g. 400.7 days gives 400/365 ≈ 1.096 years.
                double years = (int)Math.Floor(elapsed.TotalDays) / 365d;
                bondRateoAtNow = bond.Coupon * years * prevValue;
            }

            Option optionObject = Instrument as Option;

            if (optionObject == null)
            {
                // Without an option model, the whole unrealized amount is reported as the price
                // part.
                deltaAtNow = Instrument.UnRealized_AssetCurrency;
                gammaAtNow = thetaAtNow = vegaAtNow = rhoAtNow = 0d;
                return;
            }

            double spotPrice = optionObject.UnderlyingNetPrice;
            double volatility = optionObject.Volatility;
            double riskFreeRate = optionObject.RiskFreeRate;
            OptionCalc optionCalc0 = optionObject.GetCalcObjectCopy();

            try
            {
                // Calculation is switched off while the four entry inputs are set and switched
                // back on after they are all in place.
                optionCalc0.CalcEnabled = false;
                optionCalc0.AnalysisDate = filledDateTime;
                optionCalc0.RiskFreeRate = funcRiskFreeRate;
                optionCalc0.UnderlyingPrice = atNowUnderlyingNetPrice;
                optionCalc0.Volatility = funcVolatility;
                optionCalc0.CalcEnabled = true;

                OptionCalc[] optionCalcs = new OptionCalc[4];

                // Each copy starts from the entry state and changes exactly one input to its
                // current value. Each iteration writes only its own array slot.
                Parallel.For(0, 4, x =>
                {
                    var calcCopy = optionCalc0.CreateCopy();

                    switch (x)
                    {
                        case 0:
                            calcCopy.UnderlyingPrice = spotPrice;
                            break;
                        case 1:
                            calcCopy.AnalysisDate = now;
                            break;
                        case 2:
                            calcCopy.Volatility = volatility;
                            break;
                        case 3:
                            calcCopy.RiskFreeRate = riskFreeRate;
                            break;
                    }

                    optionCalcs[x] = calcCopy;
                });

                deltaAtNow = (optionCalcs[0].Price - optionCalc0.Price) * prevValue;
                thetaAtNow = (optionCalcs[1].Price - optionCalc0.Price) * prevValue;
                vegaAtNow = (optionCalcs[2].Price - optionCalc0.Price) * prevValue;
                rhoAtNow = (optionCalcs[3].Price - optionCalc0.Price) * prevValue;
                // Residual left unexplained by the four one-at-a-time moves, such as cross effects
                // between inputs.
                gammaAtNow = Instrument.UnRealized_AssetCurrency - deltaAtNow - thetaAtNow - vegaAtNow - rhoAtNow;

                for (int index = 0; index < optionCalcs.Length; index++)
                {
                    var calc = optionCalcs[index];

                    if (calc != null)
                        calc.Dispose();

                    optionCalcs[index] = null;
                }
            }
            finally
            {
                if (optionCalc0 != null)
                    optionCalc0.Dispose();
            }

            // If all four parts are zero there is no basis for sharing, so the residual is
            // dropped.
            var total = Math.Abs(deltaAtNow) + Math.Abs(thetaAtNow) + Math.Abs(vegaAtNow) + Math.Abs(rhoAtNow);

            if (total < double.Epsilon)
            {
                gammaAtNow = 0d;
                return;
            }

            // The residual is shared by each part's absolute share. With delta 60, theta -20, vega
            // 20, rho 0 and unrealized 80, the residual is 20 and total is 100, giving delta 72,
            // theta -16, vega 24 and rho 0, which sum to 80.
            deltaAtNow = deltaAtNow + gammaAtNow * (Math.Abs(deltaAtNow) / total);
            thetaAtNow = thetaAtNow + gammaAtNow * (Math.Abs(thetaAtNow) / total);
            vegaAtNow = vegaAtNow + gammaAtNow * (Math.Abs(vegaAtNow) / total);
            rhoAtNow = rhoAtNow + gammaAtNow * (Math.Abs(rhoAtNow) / total);
            gammaAtNow = 0d;
        }
    }
}
