using DataFeed;
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Globalization;
using System.Numerics;
using System.ComponentModel;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using zalneBex;
using elbeRen;

namespace galdaLio
{
    /// <summary>
    /// Riferito a un sottostante sensibile alle variazioni di valore del punto (exchange rate)
    /// </summary>
    public abstract class FXOptionPut : OptionPut
    {
        #region Greeks Position values

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul prezzo dell’opzione. 
        /// Posizione delta dell’opzione.
        /// </summary>
        public override double PositionDelta_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                // In asset-currency notional mode, the base value is divided by the underlying
                // price when that price passes the range check. A base value of 500 at price 25000
                // gives 0.02. Otherwise the base value is returned as is.
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 79, 105))
                    return base.PositionDelta_AssetCurrency / underlyingValue;
                else
                    return base.PositionDelta_AssetCurrency;
            }

        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul tes della posizione in posizioni lunghe di short call options. 
        /// Posizione gamma dell’opzione.
        /// </summary>
        public override double PositionGamma_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                // Same asset-currency rescaling as PositionDelta_AssetCurrency, with its own range
                // bounds.
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 107, 77))
                    return base.PositionGamma_AssetCurrency / underlyingValue;
                else
                    return base.PositionGamma_AssetCurrency;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del punto (exchange rate) sul valore della posizione. 
        /// Posizione rho dell’opzione.
        /// </summary>
        public override double PositionRho_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 830, 792))
                    return base.PositionRho_AssetCurrency / underlyingValue;
                else
                    return base.PositionRho_AssetCurrency;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul Fx dell’opzione. 
        /// Posizione vanna dell’opzione.
        /// </summary>
        public override double PositionVanna_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 307, 277))
                    return base.PositionVanna_AssetCurrency / underlyingValue;
                else
                    return base.PositionVanna_AssetCurrency;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul Dx(delta precedente) dell’opzione. 
        /// Posizione Vomma dell’opzione.
        /// </summary>
        public override double PositionVomma_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 242, 212))
                    return base.PositionVomma_AssetCurrency / underlyingValue;
                else
                    return base.PositionVomma_AssetCurrency;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul Gx(gamma precedente) dell’opzione. 
        /// Posizione Charm dell’opzione.
        /// </summary>
        public override double PositionCharm_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 266, 300))
                    return base.PositionCharm_AssetCurrency / underlyingValue;
                else
                    return base.PositionCharm_AssetCurrency;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul Vx(vega precedente) dell’opzione. 
        /// Posizione Veta dell’opzione.
        /// </summary>
        public override double PositionVeta_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 882, 852))
                    return base.PositionVeta_AssetCurrency / underlyingValue;
                else
                    return base.PositionVeta_AssetCurrency;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul dx(delta precedente) dell’opzione. 
        /// Posizione Color dell’opzione.
        /// </summary>
        public override double PositionColor_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 132, 162))
                    return base.PositionColor_AssetCurrency / underlyingValue;
                else
                    return base.PositionColor_AssetCurrency;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul delta dell’opzione. 
        /// Posizione Speed dell’opzione.
        /// </summary>
        public override double PositionSpeed_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 520, 558))
                    return base.PositionSpeed_AssetCurrency / underlyingValue;
                else
                    return base.PositionSpeed_AssetCurrency;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul speed dell’opzione. 
        /// Posizione Ultima dell’opzione.
        /// </summary>
        public override double PositionUltima_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 807, 769))
                    return base.PositionUltima_AssetCurrency / underlyingValue;
                else
                    return base.PositionUltima_AssetCurrency;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul gamma dell’opzione.
        /// Posizione Zomma dell’opzione.
        /// </summary>
        public override double PositionZomma_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 566, 528))
                    return base.PositionZomma_AssetCurrency / underlyingValue;
                else
                    return base.PositionZomma_AssetCurrency;
            }
        }


        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul ritorno dell’opzione
        /// </summary>
        public override double DeltaPercent
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                // Percent greeks are rescaled by the underlying price under the same rule as the
                // position greeks.
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 479, 505))
                    return base.DeltaPercent / underlyingValue;
                else
                    return base.DeltaPercent;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul ritorno dell’opzione. 
        /// Gamma percentuale dell’opzione.
        /// </summary>
        public override double GammaPercent
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 860, 890))
                    return base.GammaPercent / underlyingValue;
                else
                    return base.GammaPercent;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul ritorno dell’opzione. 
        /// Theta percentuale dell’opzione.
        /// </summary>
        public override double ThetaPercent
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 52, 18))
                    return base.ThetaPercent / underlyingValue;
                else
                    return base.ThetaPercent;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul ritorno dell’opzione. 
        /// Vega percentuale dell’opzione.
        /// </summary>
        public override double VegaPercent
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 443, 413))
                    return base.VegaPercent / underlyingValue;
                else
                    return base.VegaPercent;
            }
        }

        /// <summary>
        /// Misura dell’effetto di una variazione di 1% del prezzo del sottostante sul ritorno dell’opzione. 
        /// Rho percentuale dell’opzione.
        /// </summary>
        public override double RhoPercent
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 578, 612))
                    return base.RhoPercent / underlyingValue;
                else
                    return base.RhoPercent;
            }
        }

        /// <summary>
        /// Impegno di capitale nella posizione
        /// </summary>
        public override double Commitment_AssetCurrency
        {
            get
            {
                double underlyingValue = UnderlyingPrice;
                // The commitment is also expressed per unit of underlying price when the notional
                // is in asset currency.
                if (NotionalMode == NotionalMode.NOTIONAL_ASSET_CURRENCY && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingValue, 822, 784))
                    return base.Commitment_AssetCurrency / underlyingValue;
                else
                    return base.Commitment_AssetCurrency;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initialize a new instance of the <see cref="FXOptionPut"/> class. </summary>
        internal FXOptionPut()
            : base()
        {
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="FXOptionPut"/> class with the specified datafeed and symbol selection.</summary>
        internal FXOptionPut(IDataFeed dataFeed, SymbolSelection symSel)
            : base(dataFeed, symSel)
        {
        }


        /// <summary>
        /// Initialize a new instance of the <see cref="FXOptionPut"/> class with the specified FullOption data. 
        /// Cloning constructor.</summary>
        internal FXOptionPut(FXOptionPut source)
            : base(source)
        {
        }

        #endregion

        #region BreakEvenPoint
        /// <summary>
        /// Calcola il prezzo di Benefit e Loss per il contratto sulla base del prezzo medio di carico
        /// </summary>
        /// <returns>Punto di pareggio. Prezzo teorico a cui va il sottostante</returns>
        protected override double GetBreakEvenPoint()
        {
            double avgPrice;
            double strike = Strike;
            
            avgPrice = AverageLoadPrice;
            // An average load price that fails the range check is replaced by the underlying's
            // profit/loss price.
            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(avgPrice, 941, 907))
            {
                avgPrice = GetProfitLossPrice(ProfitLossPrice.UNDERLYING);
            }
            // The price is converted by the average exchange rate only when that rate passes the
            // check. Otherwise it is used unconverted.
            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(AverageExchangeRate, 707, 741))
            {
                avgPrice *= AverageExchangeRate;
            }
            // For a put the break-even lies below the strike. Strike 100, price 4 and rate 1.1
            // give 100 - 4.4 = 95.6. Unlike GetContractBreakEvenPoint, the result is not clamped
            // at zero here.
            return strike - avgPrice;
        }

        /// <summary>
        /// Calcola il prezzo di Benefit e Loss per il contratto sulla base del prezzo medio di carico
        /// </summary>
        /// <param name="avgPrice"></param>
        /// <returns>Punto di pareggio. Prezzo teorico a cui va il sottostante</returns>
        protected override double GetContractBreakEvenPoint(double avgPrice = double.NaN)
        {
          
            double breakEven = 0.0;
           
            if (Calculator != null)
            {
                breakEven = Calculator.Strike;
            }
            else
            {
                // Without a calculator there is no strike to work from, so 0 is returned.
                return 0;
            }

            //prezzo non valido: si usa quello di profit/loss del sottostante
            if (Underlying.IsInvalidNumber(avgPrice, 368, 356) || Underlying.IsInvalidNumber(avgPrice, 207, 218))
            {
                avgPrice = GetProfitLossPrice(ProfitLossPrice.UNDERLYING);
            }

            // A zero or negative price falls back to the theoretical quote when one exists.
            // Otherwise it is kept.
            if (avgPrice < double.Epsilon && theoreticalQuote != null)
            {
                avgPrice = theoreticalQuote.Quotation;
            }
            
            // The exchange-rate conversion is applied only when the average rate passes the range
            // check.
            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(AverageExchangeRate, 371, 341))
            {
                avgPrice *= AverageExchangeRate;
            }

            double contractBreakEven = breakEven - avgPrice;

            // The result is clamped at zero, so a premium above the strike reads as 0 and never as
            // a negative price.
            if (contractBreakEven < 0) return 0;
            else return contractBreakEven;
        }
        #endregion

        /// <summary>
        /// Profit/loss of an OptionPut as a function of underlying reference price.
        /// </summary>
        /// <param name="xPrice">Current price of the underlying.</param>
        /// <param name="analysisDate">Date in which evaluate the theoretical value.</param>
        /// <param name="referencePrice">Reference price of the underlying asset (closing or last).</param>
        /// <param name="showDividends">If true, the dividends are shown along the theoretical value.</param>
        /// <param name="selection">Switch for real or paper trading selection.</param>
        /// <returns>Future value of the option.</returns>
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            try
            {
                #region Checks
                // A disposed instance always reports zero profit or loss.
                if (IsDisposed)
                    return 0;

                double quantity = 0;
                double avgPrice = 0;
                double notional = 0;

                switch (selection)
                {
                    case TradeSelection.ALL:
                        quantity = Quantity;
                        avgPrice = AverageLoadPrice;
                        break;
                    case TradeSelection.PAPER_TRADING:
                        quantity = PaperTradingQuantity;
                        avgPrice = PaperTradingAverageLoadPrice;
                        break;
                    case TradeSelection.REAL_MARKET:
                        quantity = RealMarketQuantity;
                        avgPrice = RealMarketAverageLoadPrice;
                        break;
                    default:
                        break;
                }

                notional = quantity * PointValue * LotSize;

                // A selection outside the three cases leaves quantity at 0, so it returns 0 here
                // like a flat position.
                if (quantity == 0)
                    return 0;
                else if (analysisDate == DateTime.MinValue)
                    return 0;
                #endregion

                //Verifiche su data di valutazione e scadenza
                if ((m_expiryDate - analysisDate).TotalDays >= 0.5)
                {
                    #region Payoff at non Expiration dates
                    bool self = true;
                    using (OptionCalc fopz = CreateOptionCalcCopy(self))
                    {
                        // The copy stays in the false state while its date, volatility and price
                        // are set. It is switched back to true just before GetPrice reads it.
                        fopz.SetBuySell(false);
                        fopz.SetEvaluationDate(analysisDate);
                        //Se la volatilità ricalcolata non è valida e il sottostante esiste,
                        //si usa la volatilità storica del sottostante
                        double vola = PayoffRecalculateVolatility(referencePrice);
                        // A zero or negative recalculated volatility falls back to the
                        // underlying's historical volatility. Without an underlying the bad value
                        // is passed on unchanged.
                        if (vola < double.Epsilon && m_underlying != null)
                        {
                            vola = m_underlying.HistoricalVolatility;
                        }
                        fopz.SetVolatility(vola);
                        fopz.SetUnderlyingPrice(xPrice);
                        fopz.SetBuySell(true);

                        // Profit or loss is notional times (model price - avgPrice). With quantity
                        // 2, PointValue 1 and LotSize 100 the notional is 200, so avgPrice 3 and
                        // model price 5 give 400.
                        return notional * -avgPrice + fopz.GetPrice() * notional;
                    }//Fine using

                    #endregion
                }
                else
                {
                    #region Payoff at Expiration Dates
                    // Under half a day to expiry, or an analysis date after expiry, the put is
                    // valued at its expiry payoff instead of the model price.
                    double breakEven = Calculator.GetPayoffAtExpiry(xPrice);
                   
                    double profitLoss = notional * -avgPrice;

                    return profitLoss + breakEven * notional;                    
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as 0, which cannot be told apart from a flat
                // position or an unset date.
                zalneBex.Logger.Iceberg.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Prepara il curvePayoff in presenza
        /// </summary>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        /// <param name="numSteps"></param>
        /// <param name="analysisDate"></param>
        /// <param name="showDividends"></param>
        /// <param name="selection"></param>
        /// <returns></returns>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            #region Checks
            // A disposed instance gives null, and so does numSteps <= 0 below.
            if (IsDisposed)
                return null;

            double quantity = 0;
            double avgPrice = 0;
            double notional = 0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    quantity = Quantity;
                    avgPrice = AverageLoadPrice;
                    break;
                case TradeSelection.PAPER_TRADING:
                    quantity = PaperTradingQuantity;
                    avgPrice = PaperTradingAverageLoadPrice;
                    break;
                case TradeSelection.REAL_MARKET:
                    quantity = RealMarketQuantity;
                    avgPrice = RealMarketAverageLoadPrice;
                    break;
                default:
                    break;
            }

            if (numSteps <= 0) return null;
            
            notional = quantity * PointValue * LotSize;
            var curve = new double[numSteps];

            // A zero quantity yields an all-zero array, not null. null is kept for a disposed
            // instance or numSteps <= 0.
            if (quantity == 0) return curve; //returning array empty
            #endregion

            // Every point starts from the premium paid, -avgPrice * notional. With avgPrice 3 and
            // notional 200 each point starts at -600, and the option value is added later.
            double step = -avgPrice * notional;

            if (Vector.IsHardwareAccelerated)
            {
                #region Vectorial
                Vector<double> data = new Vector<double>(step);
                int numElements = Vector<double>.Count;
                int i = 0;
                // The broadcast value is copied Count elements at a time while a full block fits.
                // The tail loop covers the last numSteps % Count points.
                while (i <= numSteps - numElements)
                {
                    data.CopyTo(curve, i);
                    i += numElements;
                }
                while (i < numSteps)
                {
                    curve[i] = step;
                    i++;
                }
                #endregion
            }
            else
            {
                int j = 0;
                #region Scalar
                while (j < numSteps)
                {
                    curve[j] = step;
                    j++;
                }
                #endregion
            }

            if ((m_expiryDate - analysisDate).TotalDays >= 0.5)
            {
                #region Payoff at not Expiration dates
                object vectorResults;
                // No volatility is set on the copy, so the curve uses whatever volatility the copy
                // starts with. Compare GetCurvePayoffFixedVolatility, which sets one.
                using (OptionCalc fopz = CreateOptionCalcCopy(useOriginalValue: true))
                {
                    vectorResults = fopz.CurvePayoffVector(xMin, xMax, numSteps, analysisDate);
                }

                // On a null result the curve holds only the premium offset, not zeros.
                if ((object)vectorResults == null)
                    return curve; //returning array empty


                // A result shorter than numSteps is not used. The vector loads below read numSteps
                // elements, and a shorter array would fail.
                if (((double[])vectorResults).Length < numSteps)
                    return curve; //returning array empty

                if (Vector.IsHardwareAccelerated)
                {
                    Vector<double> stepVector = new Vector<double>(notional);//converte una variabile double in una vettore
                    Vector<double> backgroundResultVector;
                    Vector<double> backgroundCurveVector;

                    int numElements = Vector<double>.Count;
                    int i = 0;

                    #region Elements by numElements elements

                    while (i <= numSteps - numElements)
                    {
                        // The model values are scaled by notional and added to the premium offset
                        // already in curve. Each point becomes notional * (value - avgPrice).
                        backgroundResultVector = new Vector<double>((double[])vectorResults, i) * stepVector;
                        backgroundCurveVector = new Vector<double>(curve, i);

                        backgroundCurveVector = backgroundCurveVector + backgroundResultVector;
                        backgroundCurveVector.CopyTo(curve, i);

                        i += numElements;
                    }

                    while (i < numSteps)
                    {
                        curve[i] += ((double[])vectorResults)[i] * notional;
                        i++;
                    }

                    #endregion

                }else {
                    int j = 0;
                    #region Scalar
                    while (j < numSteps)
                    {
                        curve[j] += ((double[])vectorResults)[j] * notional;
                        j++;
                    }
                    #endregion
                }

                return curve;
                #endregion
            }
            else
            {
                // By this point step holds the premium offset, which has already been written into
                // curve. Here it is reassigned to the grid spacing, so the expiry payoff is added
                // on top of that offset. With xMin 90, xMax 110 and numSteps 10 the spacing is 2,
                // and points are taken at 90, 92, ... 108.
                GetAtExpiryPayoffArray_WithoutRealized(ref curve, numSteps,
                    xMin, step = (xMax - xMin) / numSteps, avgPrice, notional);
                return curve;
            }
        }

        /// <summary>
        /// Prepara il curvePayoff con una volatilità fissata; se non valida si usa quella dell'opzione
        /// o, in sua assenza, quella storica del sottostante
        /// </summary>
        /// <param name="volatility">Volatilità del sottostante</param>
        /// <param name="xMin">Valore di inizio del grafico (sull'asse x)</param>
        /// <param name="xMax">Valore di fine del grafico (sull'asse x)</param>
        /// <param name="numSteps">numero dei punti </param>
        /// <param name="analysisDate">data di valutazione dell'evento</param>
        /// <param name="showDividends">indica se visualizzare o meno i dividendi</param>
        /// <param name="selection">valore dell'enumerazione tradeselection</param>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            #region Checks
            // A disposed instance gives null before any volatility is resolved.
            if (IsDisposed)
                return null;

            // Volatility is chosen in this order: the given value, then the calculator's
            // volatility, then the underlying's historical volatility. A value that is zero,
            // negative or fails either check moves to the next source.
            if (Underlying.IsInvalidNumber(volatility, 638, 618) || Underlying.IsInvalidNumber(volatility, 376, 365) || volatility < double.Epsilon)
            {
                if (Calculator.Volatility < double.Epsilon)
                {
                    //prende la volatilità storica del sottostante
                    if (m_underlying != null)
                    {
                        volatility = m_underlying.HistoricalVolatility;
                    }
                }
                else
                {
                    //prende la volatilità settata come valore di partenza
                    volatility = Calculator.Volatility;
                }
            }

            // If no source gave a positive, valid volatility, no curve is produced.
            if (Underlying.IsInvalidNumber(volatility, 537, 525) || Underlying.IsInvalidNumber(volatility, 450, 471) || volatility < double.Epsilon)
                return null;

            double quantity = 0;
            double avgPrice = 0;
            double notional = 0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    quantity = Quantity;
                    avgPrice = AverageLoadPrice;
                    break;
                case TradeSelection.PAPER_TRADING:
                    quantity = PaperTradingQuantity;
                    avgPrice = PaperTradingAverageLoadPrice;
                    break;
                case TradeSelection.REAL_MARKET:
                    quantity = RealMarketQuantity;
                    avgPrice = RealMarketAverageLoadPrice;
                    break;
                default:
                    break;
            }

            if (numSteps <= 0)
                return null;

            notional = quantity * PointValue * LotSize;
            var curve = new double[numSteps];

            if (quantity == 0)
                return curve; //returning array empty
            #endregion
           
            double step = -avgPrice * notional;

            if (!Vector.IsHardwareAccelerated)
            {
                int i = 0;
                #region Scalar
                while (i < numSteps)
                {
                    curve[i] = step;
                    i++;
                }
                #endregion
            }
            else
            {

                Vector<double> data = new Vector<double>(step);
                int numElements = Vector<double>.Count;
                int i = 0;

                #region Elements by numElements elements
                while (i <= numSteps - numElements)
                {
                    data.CopyTo(curve, i);
                    i += numElements;
                }
                while (i < numSteps)
                {
                    curve[i] = step;
                    i++;
                }
                #endregion
            }


            if ((m_expiryDate - analysisDate).TotalDays >= 0.5)
            {
                #region Payoff at not Expiration dates
                object vectorResults;
                using (OptionCalc fopz = CreateOptionCalcCopy(useOriginalValue: true))
                {
                    fopz.SetBuySell(false);
                    // The copy is set to false before the fixed volatility is applied and the
                    // vector is computed.
                    fopz.SetVolatility(volatility);

                    vectorResults = fopz.CurvePayoffVector(xMin, xMax, numSteps, analysisDate);
                }

                // The type test also rejects null and any result that is not a double array,
                // leaving the premium offset only.
                if (!(vectorResults is double[]))
                    return curve; //returning array empty


                if (((double[])vectorResults).Length < numSteps)
                    return curve; //returning array empty

                
                if (Vector.IsHardwareAccelerated)
                {
                    Vector<double> stepVector = new Vector<double>(notional);//converte una variabile double in una vettore
                    Vector<double> backgroundResultVector;
                    Vector<double> backgroundCurveVector;

                    int numElements = Vector<double>.Count;
                    int i = 0;

                    #region Elements by numElements elements
                    while (i <= numSteps - numElements)
                    {
                        backgroundResultVector = new Vector<double>((double[])vectorResults, i) * stepVector;
                        backgroundCurveVector = new Vector<double>(curve, i);

                        backgroundCurveVector = backgroundCurveVector + backgroundResultVector;
                        backgroundCurveVector.CopyTo(curve, i);

                        i += numElements;
                    }

                    while (i < numSteps)
                    {
                        curve[i] = curve[i] + ((double[])vectorResults)[i] * notional;
                        i++;
                    }
                    #endregion
                }
                else
                {

                    int j = 0;
                    #region Scalar
                    while (j < numSteps)
                    {
                        curve[j] = curve[j] +  ((double[])vectorResults)[j] * notional;
                        j++;
                    }
                    #endregion
                }
                return curve;
                #endregion
            }
            else
            {
                #region Payoff at Expiration dates
                // step is reassigned from the premium offset to the grid spacing (xMax - xMin) /
                // numSteps. The offset is already in curve, so the expiry payoff is added to it.
                GetAtExpiryPayoffArray_WithoutRealized(ref curve, numSteps,
                    xMin, step = (xMax - xMin) / numSteps, avgPrice, notional);
                return curve;
                #endregion    
            }
        }        
        
        #region Payoff chart curve

        /// <summary>
        /// Crea un PayoffChartData, dati necessari alla creazione  della curva di pay-off.
        /// </summary>
        /// <param name="xMin">Minimum price value</param>
        /// <param name="xMax">Maximum price value</param>
        /// <param name="numSteps">Number of steps (points)</param>
        /// <param name="expiryDate">Date in which evaluate the option expiration.</param>
        /// <param name="atnowDate">Date in which evaluate the last classic pay-off chart.</param>
        /// <param name="montecarloDate">Date in which evaluate the montecarlo pay-off chart.</param>
        /// <param name="referencePrice">Reference price of the underlying asset (closing or last).</param>
        /// <returns>PayoffChartData if succeed, otherwise null.</returns>
        public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate,
                                                           ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
        {
            #region Checks

            // null is returned when there is nothing to compute: a disposed instance, no
            // calculator, or no points.
            if (IsDisposed)
                return null;

            if (Calculator == null)
                return null;

            if (numSteps <= 0)
                return null;
            #endregion


            object payoffData = new PayoffChartData();
            //lenght double array
            (payoffData as PayoffChartData).SetNumPoints(numSteps);

            // With zero quantity the chart keeps its NumPoints size, and its series are left as
            // SetNumPoints made them.
            if (Quantity == 0)
                return (PayoffChartData)payoffData; //returning array empty


            // The chart always uses all trades (Quantity and AverageLoadPrice). There is no paper
            // or real-market selection here.
            double avgPrice = AverageLoadPrice;
            double numMultiplier = Quantity * PointValue * LotSize;
            double breakEven = -avgPrice * numMultiplier;

            // All three series start at the premium offset -avgPrice * numMultiplier. The option
            // values are summed onto it afterwards.
            PayoffChartData.SetArrayValue(ref (payoffData as PayoffChartData).AtExpiry, breakEven);
            PayoffChartData.SetArrayValue(ref (payoffData as PayoffChartData).AtNow, breakEven);
            PayoffChartData.SetArrayValue(ref (payoffData as PayoffChartData).AtMontecarlo, breakEven);

            double vola = PayoffRecalculateVolatility(referencePrice);

            using (OptionCalc fopzPut = CreateOptionCalcCopy(useOriginalValue: true))
            {
                fopzPut.SetBuySell(false);

                // The fallback below reads back the calculator's stored volatility. So it also
                // applies when PayoffRecalculateVolatility returned zero or less.
                fopzPut.SetVolatility(vola);

                //volatilità non valida: si usa quella storica del sottostante
                if (fopzPut.Volatility < double.Epsilon && m_underlying != null)
                {
                    fopzPut.SetVolatility(m_underlying.HistoricalVolatility);
                }

                // The dates are passed by reference through to CalcPayoffArray.
                object obj = fopzPut.CalcPayoffArray(xMin, xMax, numSteps, expiryDate, atnowDate, montecarloDate);
                // A null result leaves each series at the premium offset only.
                if (obj != null)
                {
                    (payoffData as PayoffChartData).SumWithSingleOption(obj as elbeRen.PayoffData, numMultiplier);
                }
            }
            //restituisco il valore del PayoffChartData
            return payoffData as PayoffChartData;
        }

        /// <summary>
        /// Preparing data array for the exact option payoff in presence of a given option state.
        /// </summary>
        /// <param name="dstBuffer">Array of double to fill with data.</param>
        /// <param name="numSteps">Number of steps (points).</param>
        /// <param name="x">Minimum price value</param>
        /// <param name="step">Step variation in price</param>
        /// <param name="avgPrice">Average price</param>
        /// <param name="multiplier">Active records quantity</param>
        protected override void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double avgPrice, double multiplier)
        {
            // Nothing is written when the buffer is missing, shorter than numSteps, or numSteps is
            // not positive.
            if (dstBuffer == null)
                return;

            if (dstBuffer.Length < numSteps)
                return;

            if (numSteps <= 0)
                return;

            // Payoffs are gathered first and then added to dstBuffer, so this method accumulates
            // and never overwrites. Callers prefill the buffer with the premium offset, and a
            // zero-filled buffer would give the bare payoff times multiplier.
            double[] exprValues = new double[numSteps];
            for (int i = 0; i < numSteps; i++)
            {
                exprValues[i] = Calculator.GetPayoffAtExpiry(x);
                // x moves from the minimum by a fixed step. With x 90 and step 2, point i is
                // priced at 90 + 2i, so the last of 10 points is 108.
                x += step;
            }

            if (Vector.IsHardwareAccelerated)
            {
                Vector<double> multiplierVector = new Vector<double>(multiplier);//converte una variabile double in una vettore
                Vector<double> futureVector;
                Vector<double> dstBufferVector;
                int numElements = Vector<double>.Count;
                int i = 0;

                #region Elements by numElements elements
                // Vector<double>(array, i) reads Count elements from i, so the bound keeps i +
                // Count within numSteps. With numSteps 10 and Count 4, blocks start at 0 and 4,
                // and the tail loop fills 8 and 9.
                while (i <= numSteps - numElements)
                {
                    futureVector = new Vector<double>(exprValues, i) * multiplierVector;
                    dstBufferVector = new Vector<double>(dstBuffer, i);

                    dstBufferVector = dstBufferVector + futureVector;
                   
                    dstBufferVector.CopyTo(dstBuffer, i);

                    i += numElements;
                }
                while (i < numSteps)
                {
                    dstBuffer[i] += exprValues[i] * multiplier;
                    i++;
                }
                #endregion
            }
            else
            {
                int j = 0;
                #region Scalar
                while (j < numSteps)
                {
                    dstBuffer[j] += exprValues[j] * multiplier;
                    j++;
                }
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// Restituisce la stringa localizzata della risorsa indicata.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetLocalizedString<T0, T1, T2>(T1 resourceManager, T2 name, T0 culture, short seed, int key)
            where T0 : CultureInfo where T1 : ResourceManager where T2 : class
        {
            // name is cast through object to string. A non-string name throws
            // InvalidCastException, and a null name passes through as null.
            return resourceManager.GetString((string)(object)name, culture);
        }

        /// <summary>
        /// Confronta due Guid.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool AreGuidsEqual(Guid first, Guid second, char seed, short key)
        {
            return first == second;
        }

        /// <summary>
        /// Elimina il componente.
        /// </summary>
        [SecuritySafeCritical]
        internal static void DisposeComponent<T0>(T0 component, char seed, int key)
            where T0 : Component
        {
            // A null component throws NullReferenceException here.
            component.Dispose();
        }

        /// <summary>
        /// Restituisce l'assembly che ha richiesto la risoluzione.
        /// </summary>
        [SecuritySafeCritical]
        internal static Assembly ResolveRequestingAssembly<T0>(T0 args, int seed, int key)
            where T0 : ResolveEventArgs
        {
            // RequestingAssembly can be null when the runtime cannot tell which assembly made the
            // request.
            return args.RequestingAssembly;
        }

        internal sealed class TradeAggregate
        {
            internal double Amount;
            internal double Balance;
            internal HashSet<DailyRealizedTrade> Trades;

            /// <summary>
            /// Trades is not initialised here and stays null until assigned. Amount and Balance
            /// start at zero.
            /// </summary>
            internal TradeAggregate()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime reorder these fields, so this struct cannot be marshalled
        /// to unmanaged code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct EventSubscription
        {
            internal double Weight;
            internal EventHandler Handler;
            internal bool IsActive;
        }
    }
}
