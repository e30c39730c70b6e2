/*
 * Computes profit-and-loss and Greek curves for a linear position in the underlying over an evenly
 * spaced price grid, and manages subscriptions to download-complete events. The payoff is a
 * straight line, (price − average load price) × quantity × point value × lot size, shifted up by a
 * dividend amount for long positions. Delta is flat, and every higher-order Greek is a zero curve
 * from CreateZeroCurve. GetPayoffChartData reuses the same line for its expiry, now and Monte
 * Carlo series. The curve methods return null once disposed or when numSteps is below 1. The
 * add-handler methods call the new handler at once if TheoreticalData.Chain is already set.
 */
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using renlaVel;
using beeHistoricalData;
using elbeRen;
using galdaLio.Resources;

namespace galdaLio
{
    public partial class Underlying : Security
    {
        #region Greeks

        #region GetCurvePayOff, GetCurveDelta, GetCurveGamma, GetCurveTheta, GetCurveVega

        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            if (IsDisposed)
            {
                return null;
            }

            if (numSteps < 1)
            {
                return null;
            }

            double[] array = new double[numSteps];
            double averageLoadPrice;
            double num;
            // The selection decides which average price and quantity feed the line. An
            // unrecognised value gives a zero multiplier, which leads to the all-zero return
            // below.
            switch (selection)
            {
                case TradeSelection.PAPER_TRADING:
                    averageLoadPrice = PaperTradingAverageLoadPrice;
                    num = PaperTradingQuantity * PointValue * LotSize;
                    break;
                case TradeSelection.REAL_MARKET:
                    averageLoadPrice = RealMarketAverageLoadPrice;
                    num = RealMarketQuantity * PointValue * LotSize;
                    break;
                case TradeSelection.ALL:
                    averageLoadPrice = AverageLoadPrice;
                    num = Quantity * PointValue * LotSize;
                    break;
                default:
                    averageLoadPrice = 0.0;
                    num = 0.0;
                    break;
            }
            // A flat position returns the zero-filled array rather than null. Null is kept for a
            // disposed object or a bad step count.
            if (Math.Abs(num) < double.Epsilon)
            {
                return (double[])array;
            }
            double num2 = 0.0;
            // The dividend amount is added only for long positions and lifts every point by the
            // same constant. It is the yield from m_dividends between now and analysisDate, scaled
            // by the position multiplier.
            if (showDividends && num > 0.0)
            {
                if (m_dividends != null)
                {
                    num2 = m_dividends.GetYield(DateTime.Now, analysisDate) * num;
                }
            }
            // Points start at xMin and stop one step short of xMax. For example, xMin 90, xMax 110
            // and numSteps 4 give a step of 5 and points 90, 95, 100, 105.
            double num3 = (xMax - xMin) / numSteps;
            double num4 = xMin;
            for (int i = 0; i < numSteps; i++)
            {
                // Example with a load price of 100, a quantity of 2, point value 1, lot size 1 and
                // no dividends: 95 gives −10 and 105 gives +10.
                array[i] = (0 + num4 - averageLoadPrice) * num + num2;
                num4 += num3;
            }
            return (double[])array;
        }

        /// <summary>
        /// The volatility argument does not enter the calculation, so the result is identical to
        /// GetCurvePayoff for the same other arguments.
        /// </summary>
        public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            return GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);
        }

        public override double[] GetCurveDelta(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            if (IsDisposed)
            {
                return null;
            }
            if (numSteps < 1)
            {
                return null;
            }
            double[] array = new double[numSteps];
            // Delta is read once from the base class and copied to every point, so it does not
            // vary with price or date.
            double prop_PositionMultiplier = base.prop_PositionMultiplier;
            for (int i = 0; i < numSteps; i++)
            {
                array[i] = prop_PositionMultiplier;
            }
            return (double[])array;
        }

        /// <summary>
        /// Shared by all the higher-order Greek curves, which are zero everywhere for the
        /// underlying. Returning null for a disposed object or numSteps below 1 matches the other
        /// curve methods.
        /// </summary>
        private double[] CreateZeroCurve(int numSteps)
        {
            if (IsDisposed)
            {
                return null;
            }
            if (numSteps < 1)
            {
                return null;
            }
            double[] array = new double[numSteps];
            Array.Clear(array, 0, numSteps);
            return (double[])array;
        }

        public override double[] GetCurveGamma(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveTheta(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveVega(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveRho(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveVanna(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveCharm(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveSpeed(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveZomma(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveColor(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveVeta(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveVomma(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveUltima(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        public override double[] GetCurveTimeValue(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            return CreateZeroCurve(numSteps);
        }

        /// <summary>
        /// Fills all chart series in one pass from the total Quantity and AverageLoadPrice,
        /// ignoring trade selection. The dividend amount is measured between atnowDate and
        /// expiryDate. The ref dates are only read here.
        /// </summary>
        public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
        {
            if (IsDisposed)
            {
                return null;
            }
            if (numSteps < 1)
            {
                return null;
            }
            PayoffChartData payoffChartData = new PayoffChartData();
            payoffChartData.SetNumPoints(numSteps);
            // For a zero quantity, the chart data comes back sized to numSteps, but this method
            // fills none of its series.
            if (Math.Abs(Quantity) < double.Epsilon)
            {
                return payoffChartData;
            }
            double averageLoadPrice = AverageLoadPrice;
            double num = Quantity * PointValue * LotSize;
            double num2 = 0.0;
            if (num > 0.0)
            {
                if (m_dividends != null)
                {
                    num2 = m_dividends.GetYield(atnowDate, expiryDate) * num;
                }
            }
            double num3 = (xMax - xMin) / numSteps;
            double num4 = xMin;
            for (int i = 0; i < numSteps; i++)
            {
                payoffChartData.AtExpiry[i] = (0 + num4 - averageLoadPrice) * num + num2;
                num4 += num3;
            }
            // The at-now and Monte Carlo series copy the expiry line, since a linear position's
            // value does not depend on time or path.
            Array.Copy(payoffChartData.AtExpiry, payoffChartData.AtNow, payoffChartData.NumPoints);
            Array.Copy(payoffChartData.AtExpiry, payoffChartData.AtMontecarlo, payoffChartData.NumPoints);
            // The delta curve gets the full multiplier num, whereas GetCurveDelta uses
            // prop_PositionMultiplier.
            PayoffChartData.SetArrayValue(ref payoffChartData.DeltaCurve, num);
            Array.Clear(payoffChartData.GammaCurve, 0, payoffChartData.NumPoints);
            Array.Clear(payoffChartData.ThetaCurve, 0, payoffChartData.NumPoints);
            Array.Clear(payoffChartData.VegaCurve, 0, payoffChartData.NumPoints);
            Array.Clear(payoffChartData.RhoCurve, 0, payoffChartData.NumPoints);
            return payoffChartData;
        }

        #endregion


        #endregion


        /// <summary>
        /// The handler is registered and then invoked immediately if the chain is already loaded,
        /// so a late subscriber still sees a completed download. A null handler is ignored.
        /// </summary>
        public void OnDataDownloadCompleteAddHandler(OnDataDownloadCompleteDelegate handler)
        {
            if (handler != null)
            {
                OnDataDownloadComplete += handler;
                if (TheoreticalData.Chain != null)
                {
                    handler(this);
                }
            }
        }

        public void OnDataDownloadCompleteRemoveHandler(OnDataDownloadCompleteDelegate handler)
        {
            if (handler != null)
            {
                OnDataDownloadComplete -= handler;
            }
        }

        public void OnOptionChainDownloadCompleteAddHandler(OnChainDownloadCompleteDelegate handler)
        {
            if (handler != null)
            {
                // Delegate.Combine appends the handler just as += would. The immediate call passes
                // the chain that is currently loaded.
                OnOptionChainDownloadComplete = (OnChainDownloadCompleteDelegate)Delegate.Combine(OnOptionChainDownloadComplete, handler);
                if (TheoreticalData.Chain != null)
                {
                    handler(this, TheoreticalData.Chain);
                }
            }
        }

        /// <summary>
        /// A null handler is ignored. Removing a handler that was never added leaves the invocation
        /// list unchanged, as standard delegate removal does.
        /// </summary>
        public void OnOptionChainDownloadCompleteRemoveHandler(OnChainDownloadCompleteDelegate handler)
        {
            if (handler != null)
            {
                OnChainDownloadCompleteDelegate obj = handler;
                OnOptionChainDownloadComplete -= obj;
            }
        }

        #region ISerializable

        internal override void SerializeState(BinaryWriter writer)
        {
        }

        #endregion
    }
}
