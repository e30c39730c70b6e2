/*
 * Part of the Option security: it computes the position commitment, solves implied volatility from
 * a price, and derives elasticity and sensitivity measures. Most measures re-price a disposable
 * copy of the option calculator after bumping one input: the underlying rises 1%, the evaluation
 * date moves 1% of the way to maturity, or volatility gains one point. Each result is the copy's
 * price or delta minus the live calculator's value. Where inputs change, calculation is switched
 * off first and back on afterwards, so the copy recomputes once with every new input set.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using calneVo;
using elbeRen;
using galdaLio.Resources;
using DataFeed;
using galdaLio.Analysis;
namespace galdaLio
{
    public partial class Option : Security
    {
        /// <summary>
        /// Commitment is delta times the position multiplier. For a currency-cross underlying it
        /// stays in delta units. Otherwise it is scaled by the underlying price, e.g. delta 0.5,
        /// multiplier 100 and underlying 50 give 2500.
        /// </summary>
        public override double GetCommitment()
        {
            double d = 0;
            if(m_underlying is UnderlyingCurrencyCross)
            {
                return Delta * PositionMultiplier;
            }
            else
            {
                d = Delta * PositionMultiplier;
                return UnderlyingPrice * d;
            }
        }

        /// <summary>
        /// Solves volatility from the profit/loss price, falling back to the calculator's current
        /// volatility when that price is zero. The result is solved to one more digit than the
        /// price's decimals.
        /// </summary>
        protected virtual double GetVolatility()
        {
            if(Calculator == null)
                return 0;
            // Calcolo la minima volatilita
            double price = GetProfitLossPrice();
            if(price < double.Epsilon)
                return Calculator.Volatility;
            double minVol = double.NaN;
            double maxVol = double.NaN;
            double def = double.NaN;
            // A historical volatility of zero, or of exactly 20, is ignored. Otherwise it becomes
            // the default guess with bounds of 0.33x to 3x, e.g. 30 gives 9.9 to 90.
            if(!Underlying.HistoricalVolatility.Equals(0))
            {
                if(Math.Abs(Underlying.HistoricalVolatility - 20) > double.Epsilon)
                {
                    def = Underlying.HistoricalVolatility;
                    minVol = def * 0.33;
                    maxVol = def * 3;
                }
            }
            // When the option's own volatility is set, its bounds replace the historical ones but
            // the historical default is kept, e.g. 25 gives 8.25 to 75.
            if(!Volatility.Equals(0))
            {
                minVol = Volatility * 0.33;
                maxVol = Volatility * 3;
            }
            return Calculator.CalculateVolatility(price,true,PriceDecimalDigits + 1,minVol,maxVol,def);
        }
        /// <summary>
        /// Returns false with res 0 when there is no calculator or copy, avgPrice is not positive,
        /// or the portfolio is zeroed. Unlike the parameterless overload, the copy's volatility
        /// only sets bounds when historical volatility is unusable.
        /// </summary>
        public virtual bool GetVolatility(out double res, double avgPrice, DateTime analysisDate)
        {
            res = 0;
            if(Calculator == null)
                return false;
            using(OptionCalc ocCopy = CreateOptionCalcCopy(true) as OptionCalc)
            {
                if(ocCopy != null)
                {
                    // The date and underlying price are set while calculation is off, so the copy
                    // recomputes only when re-enabled below.
                    ocCopy.CalcEnabled = false;
                    ocCopy.EvaluationDate = analysisDate;
                    if(avgPrice < double.Epsilon)
                    {
                        // Verifico la validita del prezzo
                        return false;
                    }
                    // Non ricalcolo il costo fiscale di ogni gamba nel caso di portafoglio zerato
                    if (m_zeroed)
                        return false;
                    if(m_underlying != null)
                        ocCopy.UnderlyingPrice = m_underlying.Last;
                    // Calcolo il numero di decimali
                    int decimalDigits = GetDecimalDigits(GetMinTick(avgPrice));
                    ocCopy.CalcEnabled = true;
                    double minVol = double.NaN;
                    double maxVol = double.NaN;
                    double def = double.NaN;
                    if(!Underlying.HistoricalVolatility.Equals(0) && Math.Abs(Underlying.HistoricalVolatility - 20) > double.Epsilon)
                    {
                        def = Underlying.HistoricalVolatility;
                        minVol = def * 0.33;
                        maxVol = def * 3;
                    }
                    else if (!ocCopy.Volatility.Equals(0))
                    {
                        minVol = ocCopy.Volatility * 0.33;
                        maxVol = ocCopy.Volatility * 3;
                    }
                    res = ocCopy.CalculateVolatility(avgPrice, true, decimalDigits + 1, minVol, maxVol, def);

                    // Low solved volatilities are refined by stepping. Volatility rises by 0.1
                    // until the copy's price reaches the tick-rounded price plus half a tick. The
                    // result is the last step before crossing, e.g. rounded price 1.25 with tick
                    // 0.05 gives target 1.275. If volatility reaches 1000 first, the solver's
                    // result stands.
                    if (res <= 0.2 && m_symbol != null)
                    {
                        // With a zero price or price delta, stepping cannot move the price, so the
                        // copy's volatility is returned with false.
                        if (ocCopy.PriceDelta <= double.Epsilon || ocCopy.Price <= double.Epsilon)
                        {
                            res = ocCopy.Volatility;
                            return false;
                        }
                        double min_tick = m_symbol.GetMinTick(ocCopy.Price);
                        double roundedPrice = ocCopy.Price.RoundTick(min_tick);
                        double roundedPrice2 = roundedPrice + min_tick / 2;
                        while (true)
                        {
                            ocCopy.Volatility += 0.1;
                            if (ocCopy.Price >= roundedPrice2)
                            {
                                res = ocCopy.Volatility - 0.1;
                                break;
                            }
                            if (ocCopy.Volatility >= 1000) break;
                        }
                    }
                }
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Elasticity is delta times underlying price times Bid over Ask squared. For example,
        /// delta 0.5, price 100, bid 2 and ask 2.5 give 8. It is 0 when any of these is zero.
        /// </summary>
        protected virtual double GetElasticity()
        {
            double uPrice = UnderlyingPrice;
            double delta = Delta;
            if(uPrice < double.Epsilon)
                return 0;
            if(delta.EpsCompare(0) == 0)
                return 0;
            if((Bid >= double.Epsilon) && (Ask >= double.Epsilon))
                return delta * uPrice * Bid / Math.Pow(Ask, 2);
            return 0;
        }
        protected override double GetDeltaPercent(DateTime analysisDate)
        {
            // Held quantity times the value change for a 1% underlying rise.
            if(Quantity != 0)
            {
                return Quantity * GetShockedPnl(analysisDate);
            }
            return 0;
        }
        protected double GetPendingDeltaPercent(DateTime analysisDate)
        {
            if(m_trades == null)
                return 0;
            if(m_trades.Trades == null)
                return 0;
            // Only trades that are not evaluated, evaluating or rejected count as pending, and
            // their quantities are summed.
            double quantity = m_trades.Trades.Where(trd => !trd.Evaluated && !trd.Evaluating && !trd.Rejected).Sum(trd => trd.Quantity);
            if(quantity.EpsCompare(0) == 0)
                return 0;
            return quantity * GetShockedPnl(analysisDate);
        }

        /// <summary>
        /// Re-prices a copy with the underlying at Last plus 1% and subtracts the live calculator's
        /// price. The difference is scaled by point value and lot size. The loop always breaks on
        /// its first pass, so it runs at most once and only for a non-null copy.
        /// </summary>
        private double GetShockedPnl(DateTime a)
        {
            if(m_underlying == null)
                return 0;
            double s = m_underlying.Last;
            s *= 1.01;//Scostamento dell' 1%
            double s1;

            if(Calculator == null) return 0;
            s1 = Calculator.Price;

            using(OptionCalc oc = CreateOptionCalcCopy(true) as OptionCalc)
            {
                while (oc != null)
                {
                    oc.CalcEnabled = false;
                    oc.UnderlyingPrice = s;
                    oc.CalcEnabled = true;
                    // Calcolo del cambiamento
                    s1 = (oc.Price - s1) * PointValue * LotSize;
                    break;
                }
            }
            return s1;
        }
        /// <summary>
        /// Gamma-style measure: the change in the copy's price delta after a 1% underlying rise,
        /// times the position multiplier.
        /// </summary>
        protected double GetGammaPercent(DateTime analysisDate)
        {
            Underlying und = m_underlying;
            if (und == null)
                return 0;
            double s = m_underlying.Last;
            double s1;
            if(Calculator == null) return 0;
            s1 = Calculator.PriceDelta;
            using(OptionCalc oc = CreateOptionCalcCopy(true) as OptionCalc)
            {
                while (oc != null)
                {
                    oc.CalcEnabled = false;
                    oc.UnderlyingPrice = s * 1.01;
                    oc.CalcEnabled = true;
                    // Calcolo della variazione
                    s1 = (oc.PriceDelta - s1) * PositionMultiplier;
                    break;
                }
            }
            return s1;
        }
        /// <summary>
        /// Theta-style measure: the evaluation date advances by 1% of the time left to maturity, so
        /// 50 days left moves it half a day. The price change is then scaled by the position
        /// multiplier.
        /// </summary>
        protected double GetThetaPercent()
        {
            double s, s1 = 0;
            s = Calculator.Price;

            using(OptionCalc oc = CreateOptionCalcCopy(true) as OptionCalc)
            {
                while (oc != null)
                {
                    DateTime dtStart = oc.EvaluationDate;
                    TimeSpan tsDelta = oc.Maturity - dtStart;
                    double days = tsDelta.TotalDays;
                    DateTime newDate = dtStart.AddDays(days * 0.01);

                    oc.EvaluationDate = newDate;

                    oc.CalcEnabled = true;
                    // Calcolo della variazione
                    s1 = (oc.Price - s) * PositionMultiplier;
                    break;
                }
            }
            return s1;
        }
        /// <summary>
        /// Vega-style measure: the copy's volatility gains one unit, e.g. 20 becomes 21. The
        /// resulting price change is scaled by the position multiplier after the copy is disposed.
        /// </summary>
        protected double GetVegaPercent()
        {
            double vol_step = 0;
            double s = Calculator.Price;
            double s1 = 0;

            using (OptionCalc oc = CreateOptionCalcCopy(true) as OptionCalc)
            {
                while (oc != null)
                {
                    vol_step = oc.Volatility;
                    vol_step++;
                    oc.Volatility = vol_step;
                    oc.CalcEnabled = true;
                    // Calcolo della variazione
                    s1 = oc.Price - s;
                    break;
                }
            }
            return s1 * PositionMultiplier;
        }
    }
}
