using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using App.Trading;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        #region Exposure Analysis
        /// <summary>
        /// Returns the curve trading strategy with respect to varying x.
        /// </summary>
        /// <param name="xMin">Minimum x value</param>
        /// <param name="xMax">Maximum x value</param>
        /// <param name="numSteps">Number of steps</param>
        /// <param name="analysisDate">Pricing date for computation (&lt;= contract's pricing date)</param>
        /// <param name="showDividends">If TRUE, [pseudo-]forward values are used for Underlying</param>
        /// <param name="withRealized">If TRUE, realized P&amp;L is also used when plotting the curve</param>
        /// <param name="selection">Option selection</param>
        /// <param name="withInitialExposure">TRUE: Use the initial exposure to offset the analysis graph. If FALSE, the x0 values will be some hypothetical exposure.</param>
        /// <returns>Computed f(x) values</returns>
        internal double[] ComputeCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, bool withRealized = true, TradeSelection selection = TradeSelection.ALL, MarketState existing = null, bool withInitialExposure = true, bool applyCurrencyConversion = true)
        {
            #region Preliminaries
            // A null result, not an empty array, is returned when the context is not set up for
            // computing or the position list is missing, so callers must check for null.
            if (isReady || null == this.securities)
                return null;

            // With fewer than one step there is no grid to evaluate, and null is returned instead
            // of an empty array.
            if (numSteps < 1)
            {
                return null;            
            }

            // If no market state is passed in, the cached plan state supplies the realized
            // figures.
            if (existing == null)
                existing = this.PlanCache;

            double[] data = new double[numSteps];           
            #endregion

            #region Compute additional (not cached) exposuer (e.g. Realized P&L)
            double additional = 0.0;

            // Realized P&L is read under the settings lock before the position loop. With no
            // market state available it stays 0.0, so the later loop adds nothing.
            if (withRealized)
            {
                lock (settings.SyncRoot)
                {
                    if (existing != null)
                        additional = existing.RealizedGain - existing.RealizedLoss + UserDefinedRealized;
                }
            }
            #endregion

            #region Compute main payoff
            // The loop runs over a copy, so changes to the securities collection made while it
            // runs are not seen here.
            List<Security> _list = new List<Security>(securities);

            Vector<double> dataVector;
            // The cap is read once so that every position in this call is clamped to the same
            // value.
            double upperLimit = settings.UpperLimit;

            foreach (var sec in _list)
            {
                if (null != sec && !sec.IsDisposed )
                {
                    // Zero-quantity positions are not skipped here, unlike in ComputeMeasureCurve;
                    // the position's own curve decides their contribution.
                    double[] secDat = (double[])sec.GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);

                    // A position whose curve is null or has a different length is left out
                    // silently rather than failing the whole curve.
                    if (null != secDat && secDat.Length == numSteps)
                    {
                        // The cap is applied to the running total after each position is added,
                        // not once to the final sum. With a cap of 10, a running 8 plus 5 becomes
                        // 10; a later -3 then gives 7 instead of the 10 a single final clamp would
                        // give. All three branches keep this order.
                        if (Vector.IsHardwareAccelerated)
                        {
                            Nullable<Vector<double>> upperLimitVector = new Nullable<Vector<double>>();
                            // The cap is used only when Underlying.IsInvalidNumber accepts it;
                            // otherwise values are summed unclamped.
                            if (!Underlying.IsInvalidNumber(upperLimit, 375, 355))
                                upperLimitVector = new Vector<double>(upperLimit);

                            int numElements = Vector<double>.Count;
                            int count = 0;

                            // The strict "<" leaves the last block to the scalar loop even when it
                            // would fit a vector. For example, with numSteps 8 and 4 lanes, lanes
                            // 0..3 are vectorized and 4..7 go through the loop below.
                            while (count < numSteps - numElements)
                            {
                                Vector<double> vector = new Vector<double>(data, count);
                                dataVector = new Vector<double>(secDat, count);

                                vector = vector + dataVector;
                                if (upperLimitVector.HasValue)
                                {
                                    vector = Vector.Min(vector, upperLimitVector.Value);
                                }

                                vector.CopyTo(data, count);

                                count += numElements;                                           
                            }

                            //  the data
                            while (count < numSteps)
                            {
                                // Scalar tail for the points the vector loop left over, with the
                                // same cap rule applied per element.
                                data[count] += secDat[count];
                                if (!Underlying.IsInvalidNumber(upperLimit, 892, 872))
                                {
                                    data[count] = Math.Min(data[count], upperLimit);
                                }

                                count++;
                            }
                        }
                        else if (Underlying.IsInvalidNumber(upperLimit, 748, 760))
                        {
                            // Without hardware acceleration, Zip builds a new array that replaces
                            // data; the lengths already match, so no points are dropped.
                            data = data.Zip(secDat, (p, q) => p + q).ToArray();
                        }
                        else
                        {
                            data = data.Zip(secDat, (p, q) => Math.Min(p + q, upperLimit)).ToArray();
                        }
                    }
                }
            }

            #endregion

            #region Apply Initial Payoff Translation
            // The initial-exposure offset is added after capping, so it can move values above the
            // upper limit.
            if (withInitialExposure)
            {
                AccumulateSplineValues(ref data, xMin, xMax, numSteps);
            }
            #endregion

            #region Apply currency offset 
            // Conversion acts on the capped, offset curve. It is skipped when no converter is
            // configured, so values then stay in the positions' own units.
            if (applyCurrencyConversion && settings.CurrencyConverter != null) 
            {
                ApplyExchangeRate(ref data, xMin, xMax, numSteps);
            }
            #endregion

            #region Apply Additional Payoff Translation
            // Realized P&L is added after currency conversion, so it is not passed through
            // ApplyExchangeRate. The same amount is added to every point.
            if (withRealized)
            {
                int i = 0;
                
                while (i < numSteps) 
                {
                    data[i] += additional;
                    i++;
                }
            }

            #endregion
            return data;
        }

        /// <summary>
        /// Returns the curve trading strategy with respect to varying x.
        /// </summary>
        /// <param name="xMin">Minimum x value</param>
        /// <param name="xMax">Maximum x value</param>
        /// <param name="numSteps">Number of steps</param>
        /// <param name="analysisDate">Pricing date for computation (&lt;= contract's pricing date)</param>
        /// <param name="showDividends">If TRUE, [pseudo-]forward values are used for Underlying</param>
        /// <param name="withRealized">If TRUE, realized P&amp;L is also used when plotting the curve</param>
        /// <param name="selection">Option selection</param>
        /// <param name="withInitialExposure">TRUE: Use the initial exposure to offset the analysis graph. If FALSE, the x0 values will be some hypothetical exposure.</param>
        /// <returns>Computed f(x) values</returns>
        public double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, bool withRealized = true, TradeSelection selection = TradeSelection.ALL, bool withInitialExposure = true, bool applyCurrencyConversion = true)
        {
            // Passing null for the market state makes the computation fall back to the cached plan
            // state.
            return ComputeCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, withRealized, selection,
            null, withInitialExposure, applyCurrencyConversion);

        }

        /// <summary>
        /// Sums one Greek curve over all live, non-zero-quantity positions and optionally converts
        /// it. No cap, initial exposure or realized amount is applied here.
        /// </summary>
        private double[] ComputeMeasureCurve(AnalysisMeasureType measureType, double xMin, double xMax, int numSteps, DateTime analysisDate,
            bool applyCurrencyConversion = true)
        {
            #region Preliminaries
            if (null == securities)
                return null;

            if (numSteps < 1)
            {
                return null;
            }

            double[] dat = new double[numSteps];
            #endregion
            #region Main Payoff Computation

            foreach (var sec in securities)
            {
                if (sec is null) continue;
                if (sec.IsDisposed) continue;
                // Positions with zero quantity are skipped before their curve is requested.
                if (sec.Quantity == 0) continue;

                Array secDat = null;

                // A measure type not matched below leaves secDat null, so that position adds
                // nothing and the result can be all zeros.
                if (AnalysisMeasureType.Delta == measureType)
                    secDat = sec.GetCurveDelta(xMin, xMax, numSteps, analysisDate);
                else if (AnalysisMeasureType.Gamma == measureType)
                    secDat = sec.GetCurveGamma(xMin, xMax, numSteps, analysisDate);
                else if (AnalysisMeasureType.Theta == measureType)
                    secDat = sec.GetCurveTheta(xMin, xMax, numSteps, analysisDate);
                else if (AnalysisMeasureType.Vega == measureType)
                    secDat = sec.GetCurveVega(xMin, xMax, numSteps, analysisDate);
                else if (AnalysisMeasureType.Rho == measureType)
                    secDat = sec.GetCurveRho(xMin, xMax, numSteps, analysisDate);

                if (null != secDat && secDat.Length == numSteps)
                {
                    /// SIMD (Single Instruction, Multiple Data) operations handle multiple numbers simultaneously 
                    /// in a single CPU instruction. This can significantly speed up vector operations. 
                    if (Vector.IsHardwareAccelerated)
                    {
                        int numElements = Vector<double>.Count;
                        int i = 0;

                        // As in the payoff loop, the final block always goes to the scalar tail
                        // because of the strict "<".
                        while (i < numSteps - numElements)
                        {
                            Vector<double> v1 = new Vector<double>(dat, i);
                            Vector<double> v2 = new Vector<double>((double[])secDat, i);

                            Vector<double> v = v1 + v2;
                            v.CopyTo(dat, i);

                            i += numElements;
                        }

                        while (i < numSteps)
                        {
                            dat[i] += ((double[])secDat)[i];
                            i++;
                        }
                    }
                    else
                    {
                        // Without hardware acceleration, Zip builds a new array that replaces dat.
                        dat = dat.Zip((double[])secDat, (p, q) => p + q).ToArray();
                    }
                }                
            }
            #endregion

            #region Apply Currency Offset 

            // Conversion happens after every position has been summed, so it is applied once to
            // the total curve.
            if (applyCurrencyConversion && settings.CurrencyConverter != null)
            {
                ApplyExchangeRate(ref dat, xMin, xMax, numSteps);
            }
            #endregion

            return dat;
        }

        /// <summary>
        /// Retuns the Delta analysis curve with respect to varying x.
        /// </summary>
        /// <param name="xMin">Minimum x value</param>
        /// <param name="xMax">Maximum x value</param>
        /// <param name="numSteps">Number of steps</param>
        /// <param name="analysisDate">Pricing date for computation (&lt;= contract's pricing date)</param>
        /// <param name="applyCurrencyConversion">TRUE: Use the CurrencyConverter instread of unit exchanges</param>
        /// <returns>Computed f(x) values</returns>
        public double[] GetCurveDelta(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
        {
            return ComputeMeasureCurve(AnalysisMeasureType.Delta, xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
        }

        /// <summary>
        /// Retuns the Gamma analysis curve with respect to varying x.
        /// </summary>
        /// <param name="xMin">Minimum x value</param>
        /// <param name="xMax">Maximum x value</param>
        /// <param name="numSteps">Number of steps</param>
        /// <param name="analysisDate">Pricing date for computation (&lt;= contract's pricing date)</param>
        /// <param name="applyCurrencyConversion">TRUE: Use the CurrencyConverter instread of unit exchanges</param>
        /// <returns>Computed f(x) values</returns>
        public double[] GetCurveGamma(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
        {
            return ComputeMeasureCurve(AnalysisMeasureType.Gamma, xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
        }

        /// <summary>
        /// Retuns the Theta analysis curve with respect to varying x.
        /// </summary>
        /// <param name="xMin">Minimum x value</param>
        /// <param name="xMax">Maximum x value</param>
        /// <param name="numSteps">Number of steps</param>
        /// <param name="analysisDate">Pricing date for computation (&lt;= contract's pricing date)</param>
        /// <param name="applyCurrencyConversion">TRUE: Use the CurrencyConverter instread of unit exchanges</param>
        /// <returns>Computed f(x) values</returns>
        public double[] GetCurveTheta(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
        {
            var result = ComputeMeasureCurve(AnalysisMeasureType.Theta, xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
            return result;
        }

        /// <summary>
        /// Retuns the Vega analysis curve with respect to varying x.
        /// </summary>
        /// <param name="xMin">Minimum x value</param>
        /// <param name="xMax">Maximum x value</param>
        /// <param name="numSteps">Number of steps</param>
        /// <param name="analysisDate">Pricing date for computation (&lt;= contract's pricing date)</param>
        /// <param name="applyCurrencyConversion">TRUE: Use the CurrencyConverter instread of unit exchanges</param>
        /// <returns>Computed f(x) values</returns>
        public double[] GetCurveVega(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
        {
            return ComputeMeasureCurve(AnalysisMeasureType.Vega, xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
        }

        /// <summary>
        /// Retuns the Rho analysis curve with respect to varying x.
        /// </summary>
        /// <param name="xMin">Minimum x value</param>
        /// <param name="xMax">Maximum x value</param>
        /// <param name="numSteps">Number of steps</param>
        /// <param name="analysisDate">Pricing date for computation (&lt;= contract's pricing date)</param>
        /// <param name="applyCurrencyConversion">TRUE: Use the CurrencyConverter instread of unit exchanges</param>
        /// <returns>Computed f(x) values</returns>
        public double[] GetCurveRho(double xMin, double xMax, int numSteps, DateTime analysisDate, bool applyCurrencyConversion = true)
        {
            return ComputeMeasureCurve(AnalysisMeasureType.Rho, xMin, xMax, numSteps, analysisDate, applyCurrencyConversion);
        }
        #endregion
    }
}
