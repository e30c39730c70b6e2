using System;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeTheoreticals;

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
        /// <summary>
        /// Ensures the volatility surfaces exists.
        /// </summary>
        public void EnsureVolatilitySurfacesExists()
        {
            // The surfaces are created once and then reused; later calls do nothing.
            if (theoreticalSurfaces != null) return;

            theoreticalSurfaces = new TheoreticalSurfacesCollection();

            // Requesting the container for the historical volatility creates it up front. The
            // returned value is not needed here.
            _ = theoreticalSurfaces.GetContainer(HistoricalVolatility);
        }

        /// <summary>
        /// Gets the total payoff the security represents, based on its trades and the price parameter to this method.
        /// </summary>
        /// <returns>The payoff at a given price.</returns>
        /// <param name="xPrice">The value of the underlying where the payoff will be calculated at.</param>
        public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice,
                                           bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            double result, avgLoadPrice, quantity, dividendValues = 0.0;

            if (IsDisposed) return 0;

            result = 0.0;

            avgLoadPrice = 0.0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    avgLoadPrice = AverageLoadPrice;
                    // The scaled quantity converts lots into money per unit of price: quantity *
                    // point value * lot size. For example, 2 lots of size 100 with a point value
                    // of 1 give 200.
                    quantity = Quantity * PointValue * LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    avgLoadPrice = PaperTradingAverageLoadPrice;
                    quantity = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    avgLoadPrice = RealMarketAverageLoadPrice;
                    quantity = RealMarketQuantity * PointValue * LotSize;
                    break;
                // An unknown selection gives a zero payoff instead of an exception.
                default:
                    return 0d;
            }

            // A flat position yields zero payoff at any price, so the dividend lookup is skipped.
            // The tolerance treats a tiny floating-point residue as flat.
            if (Math.Abs(quantity) < double.Epsilon)
                return 0d;

            // Dividends count only when requested, only for long positions, and only when dividend
            // data exists. The amount covers today to analysisDate and is scaled by the position
            // size.
            if (showDividends)
                if (quantity > 0)
                    if (m_dividends != null)
                        dividendValues = m_dividends.Sum(DateTime.Today, analysisDate) * quantity;

            result = ((xPrice - avgLoadPrice) * quantity) + dividendValues;

            return result;
        }

        /// <summary>
        /// Gets a array of Payoff values from a minimum and maximum prices informed and what is the partial amount of increments
        /// that must be returned.
        /// </summary>
        /// <returns>The payoff array.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date</param>
        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true,
                                                TradeSelection selection = TradeSelection.ALL)
        {
            double[] payoffs = null;

            double avgLoadPrice, quantity, incVal, xValue, dividendValues = 0.0;

            int index;

            if (IsDisposed) return null;

            // A step count below 1 yields null instead of an empty array. Callers must handle null
            // here as well as when the object is disposed.
            if (numSteps < 1) return null;

            payoffs = new double[numSteps];

            avgLoadPrice = 0;

            quantity = 0;

            switch (selection)
            {
                case TradeSelection.ALL:
                    avgLoadPrice = AverageLoadPrice;
                    quantity = Quantity * PointValue * LotSize;
                    break;
                case TradeSelection.PAPER_TRADING:
                    avgLoadPrice = PaperTradingAverageLoadPrice;
                    quantity = PaperTradingQuantity * PointValue *
                               LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    avgLoadPrice = RealMarketAverageLoadPrice;
                    quantity = RealMarketQuantity * PointValue *
                               LotSize;
                    break;
                default:
                    // An unknown selection returns null, while a flat position returns a
                    // zero-filled array of numSteps values.
                    return null;
            }

            // The array is freshly allocated, so it is already all zeros for a flat position.
            if (Math.Abs(quantity) < double.Epsilon)
                return payoffs;

            if (showDividends)
                if (quantity > 0)
                    if (m_dividends != null)
                        dividendValues = m_dividends.Sum(DateTime.Today, analysisDate) * quantity;

            // The step is the range divided by numSteps, so the last point stays one step short of
            // xMax. For example, xMin 90, xMax 110 and numSteps 4 give a step of 5 and points at
            // 90, 95, 100 and 105.
            incVal = (xMax - xMin) / numSteps;

            xValue = xMin;

            // cria os payoffs
            for (index = 0; index < numSteps; index++)
            {
                // Payoff is linear in price: (price - average load price) * scaled quantity, plus
                // a dividend amount that is the same at every point. With an average of 100 and a
                // scaled quantity of 200, the point at 105 is 1000 before dividends.
                payoffs[index] = ((xValue - avgLoadPrice) * quantity) + dividendValues;

                xValue += incVal;
            }

            return payoffs;
        }

        /// <summary>
        /// Gets a array of Payoff values from a minimum and maximum prices informed and what is the partial amount of increments
        /// that must be returned.
        /// </summary>
        /// <returns>The payoff array.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date</param>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true,
                                                               TradeSelection selection = TradeSelection.ALL)
        {
            // The underlying's payoff does not depend on volatility, so the volatility argument is
            // ignored and the ordinary curve is returned.
            return GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);
        }

        /// <summary>
        /// Gets the curve delta.
        /// </summary>
        /// <returns>The curve delta.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveDelta(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            double[] delta = null;

            double d;

            int index;

            if (IsDisposed) return null;

            if (numSteps < 1) return null;

            delta = new double[numSteps];

            // Delta is the same at every price, so one value fills the whole curve. The xMin, xMax
            // and analysisDate arguments are not used.
            d = prop_PositionMultiplier;

            index = 0;

            while (index < numSteps)
            {
                delta[index] = d;

                index++;
            }

            return delta;
        }

        /// <summary>
        /// Creates a curve of zeros with the given number of points.
        /// </summary>
        /// <returns>The zeroed curve.</returns>
        /// <param name="numSteps">Number steps.</param>
        private double[] CreateCurveBuffer(int numSteps)
        {
            if (IsDisposed) return null;

            if (numSteps < 1) return null;

            double[] curve = new double[numSteps];

            // A new double array is already zero-filled, so this clear does not change its
            // contents.
            Array.Clear(curve, 0, numSteps);

            return curve;
        }

        /// <summary>
        /// Gets the curve gamma.
        /// </summary>
        /// <returns>The curve gamma.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveGamma(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            // The underlying has no second-order or time sensitivity, so this greek is a zero
            // curve of numSteps points. It is null when numSteps is below 1 or the object is
            // disposed.
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve theta.
        /// </summary>
        /// <returns>The curve theta.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveTheta(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }

        /// <summary>
        /// Gets the curve vega.
        /// </summary>
        /// <returns>The curve vega.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveVega(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve rho.
        /// </summary>
        /// <returns>The curve rho.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveRho(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve vanna.
        /// </summary>
        /// <returns>The curve vanna.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveVanna(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve charm.
        /// </summary>
        /// <returns>The curve charm.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveCharm(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve speed.
        /// </summary>
        /// <returns>The curve speed.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveSpeed(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve zomma.
        /// </summary>
        /// <returns>The curve zomma.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveZomma(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve color.
        /// </summary>
        /// <returns>The curve color.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveColor(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve veta.
        /// </summary>
        /// <returns>The curve veta.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveVeta(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve vomma.
        /// </summary>
        /// <returns>The curve vomma.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveVomma(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve ultima.
        /// </summary>
        /// <returns>The curve ultima.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveUltima(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }
        /// <summary>
        /// Gets the curve time value.
        /// </summary>
        /// <returns>The curve time value.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="analysisDate">Date.</param>
        public override double[] GetCurveTimeValue(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateCurveBuffer(numSteps);
        }

        /// <summary>
        /// Gets the payoff chart data that will be used to draw the payoff curves.
        /// </summary>
        /// <returns>The payoff chart data.</returns>
        /// <param name="xMin">X minimum.</param>
        /// <param name="xMax">X max.</param>
        /// <param name="numSteps">Number steps.</param>
        /// <param name="expiryDate">Expiry date.</param>
        /// <param name="montecarloDate">Montecarlo date.</param>
        public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps,
                                                           ref DateTime expiryDate, ref DateTime atnowDate,
                                                           ref DateTime montecarloDate, double referencePrice)
        {
            PayoffChartData result = null;

            double avgLoadPrice, quantity, incVal, xValue,
                   dividendValues = 0.0;

            int index = 0;

            if (IsDisposed) return null;

            if (numSteps < 1) return null;

            result = new PayoffChartData();

            result.SetNumPoints(numSteps);

            // This checks the raw Quantity, before PointValue and LotSize are applied. A flat
            // position returns the chart with the point count set and no values filled in.
            if (Math.Abs(Quantity) < double.Epsilon)
                return result;

            avgLoadPrice = AverageLoadPrice;
            quantity = Quantity * PointValue * LotSize;

            // This uses the same spacing as GetCurvePayoff: the range divided by numSteps,
            // starting at xMin, so xMax itself is not sampled.
            incVal = (xMax - xMin) / numSteps;
            xValue = xMin;

            // initialize the arrays
            while (index < numSteps)
            {
                result.AtNow[index] = ((xValue - avgLoadPrice) * quantity);

                xValue += incVal;
                index++;
            }

            // AtExpiry and AtMontecarlo start as copies of AtNow because the underlying's price
            // payoff does not depend on the date. Only the dividend amounts added below make the
            // three curves differ.
            Array.Copy(result.AtNow, result.AtExpiry,
                       result.NumPoints);

            Array.Copy(result.AtNow, result.AtMontecarlo,
                       result.NumPoints);

            // Dividends are added only for long positions (scaled quantity above zero). Short or
            // flat positions get the plain price payoff on every curve.
            if (quantity > 0 && m_dividends != null)
            {
                // This amount is computed from the dividend data alone. Unlike GetPayoffAt and
                // GetCurvePayoff, it is not multiplied by the quantity.
                dividendValues =
                    m_dividends.Sum(atnowDate, expiryDate);

                // add the dividends the expiry date
                if (dividendValues != 0.0)
                    PayoffChartData.AddValueToArray(ref result.AtExpiry,
                                                    dividendValues);

                // add the dividends the montecarlo date
                if (montecarloDate >= expiryDate)
                    dividendValues = m_dividends.Sum(atnowDate, montecarloDate);

                if (dividendValues != 0.0)
                    PayoffChartData.AddValueToArray(ref result.AtMontecarlo,
                                                    dividendValues);
            }

            // An underlying's delta is its scaled quantity at every price, and the other greeks of
            // the chart are zero.
            PayoffChartData.SetArrayValue(ref result.DeltaCurve, quantity);
            Array.Clear(result.GammaCurve, 0, result.NumPoints);
            Array.Clear(result.ThetaCurve, 0, result.NumPoints);
            Array.Clear(result.VegaCurve, 0, result.NumPoints);
            Array.Clear(result.RhoCurve, 0, result.NumPoints);

            return result;
        }

        /// <summary>
        /// Adds a handler encapsulating the OnDataDonwloadComplete event handler.
        /// </summary>
        /// <param name="handler">Handler.</param>
        public void OnDataDownloadCompleteAddHandler(OnDataDownloadCompleteDelegate handler)
        {
            // A null handler is ignored, so nothing null is ever subscribed or invoked.
            if (handler == null) return;

            // A handler added after the option chain has loaded is called at once, so late
            // subscribers still get the notification. It is also kept for later downloads.
            OnDataDownloadComplete += handler;

            if (optionChain != null)
                handler(this);
        }

        /// <summary>
        /// Removes a handler encapsulating the OnDataDonwloadComplete event handler.
        /// </summary>
        /// <param name="handler">Handler.</param>
        public void OnDataDownloadCompleteRemoveHandler(OnDataDownloadCompleteDelegate handler)
        {
            if (handler == null) return;

            // Removing a handler that was never added leaves the event unchanged.
            OnDataDownloadComplete -= handler;
        }

        /// <summary>
        /// Adds a handler to the option chain download complete event.
        /// </summary>
        /// <param name="handler">Handler.</param>
        public void OnOptionChainDownloadCompleteAddHandler(OnChainDownloadCompleteDelegate handler)
        {
            if (handler == null) return;

            // As with the data-download handler, a subscriber added after the chain is available
            // is called immediately with the current chain.
            OnOptionChainDownloadComplete += handler;

            if (optionChain != null)
                handler(this, optionChain);
        }

        /// <summary>
        /// Removes a handler from the option chain download complete event.
        /// </summary>
        /// <param name="handler">Handler.</param>
        public void OnOptionChainDownloadCompleteRemoveHandler(OnChainDownloadCompleteDelegate handler)
        {
            if (handler == null) return;

            OnOptionChainDownloadComplete -= handler;
        }
    }
}
