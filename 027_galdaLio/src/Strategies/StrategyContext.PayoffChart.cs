/*
 * Computes strategy payoff values, either as a single value at one price or as a curve of evenly
 * spaced points, by summing the payoffs of the strategy's securities and then applying optional
 * initial exposure, currency conversion and realized profit. The single-price path sums securities
 * in parallel under a private lock, while the curve path adds per-security arrays element by
 * element, using SIMD vectors when the hardware supports them. Both read realized profit from the
 * display layout under simulationParameters.lockHandle, so other users of that lock must not be
 * holding it indefinitely. FillPayoffChart separately adjusts an existing payoff curve in place
 * around a given spot price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using System.Numerics;
using System.Threading;
using System.Runtime;
using System.Threading.Tasks;
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using calneVo;
using renlaVel;
using galdaLio.Resources;
using galdaLio.Trades;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio;
using galdaLio;
using galdaLio.WhatIf;
using galdaLio.Underlyings;
using galdaLio;
using galdaLio;
using galdaLio.Hedging;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Adjusts payoff.AtNow in place with a raised-cosine bump centred on atNow, and returns
        /// silently without changes when any precondition fails.
        /// </summary>
        void FillPayoffChart(PayoffChartData payoff, double atNow)
        {
            if (payoff == null)
                return;

            if (payoff.AtNow == null)
                return;

            if (payoff.NumPoints < 1)
                return;

            // The curve must have exactly one value per point, because the loop below indexes
            // AtNow by point number.
            if (payoff.AtNow.Length != payoff.NumPoints)
                return;

            if (Settings == null)
                return;

            if (UserDefinedMainUnderlying == null)
                return;

            if (atNow == 0)
                return;

            if (!IsCalendar)
                return;

            // The step divides by NumPoints rather than NumPoints - 1, so the last point lies one
            // step short of XMax; for example, XMin 90, XMax 110 and 200 points give a step of 0.1
            // and a last point of 109.9.
            double stepSize = (payoff.XMax - payoff.XMin) / payoff.NumPoints;

            if (stepSize == 0)
                return;

            // The half-width of the adjusted window is nine times StandardDeviation21, and values
            // of 0 stop here before the division below.
            var _26D = 9d * UserDefinedMainUnderlying.StandardDeviation21;

            if (_26D == 0)
                return;

            var _26DMin = atNow - _26D;
            var _26DMax = atNow + _26D;
            // This truncates toward zero to get the curve index nearest below atNow; with XMin 90,
            // a step of 0.1 and atNow 100.05 it gives index 100.
            var _26DAtNow = (int)((atNow - payoff.XMin) / stepSize);

            if (_26DAtNow < 0)
                return;

            if (_26DAtNow >= payoff.NumPoints)
                return;

            // Half of the gap between the AtNow member and the curve's value at atNow; doubled by
            // the peak factor below, it moves the point at atNow by the full gap.
            var _25DAdjustment = (AtNow - payoff.AtNow[_26DAtNow]) * 0.5;

            double _26DSpot;
            double _VolatilityFactor;

            // Only points within atNow ± the window are changed, and all other points keep their
            // values.
            for (int i = 0; (i < payoff.NumPoints); i++)
            {
                var _Price = payoff.XMin + (i * stepSize);

                if (_Price < _26DMin)
                    continue;

                if (_Price > _26DMax)
                    continue;

                // This maps the window onto -π..π, so 1 + cos runs from 0 at both edges to 2 at
                // atNow; a price halfway to an edge gets factor 1, i.e. half of the peak shift.
                _26DSpot = Math.PI * ((_Price - atNow) / _26D);
                _VolatilityFactor = 1 + ((double)Math.Cos(_26DSpot));

                payoff.AtNow[i] += _25DAdjustment * _VolatilityFactor;
            }
        }

        /// <summary>
        /// Uses all of the strategy's Securities.
        /// </summary>
        public double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, bool withRealized = true, TradeSelection selection = TradeSelection.ALL, bool withInitialExposure = true, bool applyCurrencyConversion = true)
            => GetPayoffAt(xPrice, analysisDate, referencePrice, Securities, showDividends, withRealized, selection, withInitialExposure, applyCurrencyConversion);

        /// <summary>GetPayoffAt over the given securities only (a node's options, a snapshot's deals), each at xPrice.</summary>
        public double GetPayoffAt(double xPrice, DateTime analysisDate, List<Security> securities, bool showDividends = true, bool withRealized = true, TradeSelection selection = TradeSelection.ALL, bool withInitialExposure = true, bool applyCurrencyConversion = true)
            => GetPayoffAt(xPrice, analysisDate, xPrice, securities, showDividends, withRealized, selection, withInitialExposure, applyCurrencyConversion);

        /// <summary>
        /// Combines the realized profit, the parallel sum of security payoffs, initial exposure and
        /// currency conversion in that order; the realized part is added last, so it is never
        /// multiplied by a price or an exchange rate.
        /// </summary>
        private double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, List<Security> securities, bool showDividends, bool withRealized, TradeSelection selection, bool withInitialExposure, bool applyCurrencyConversion)
        {            
            double _Realized = 0, _ExchangeRate;

            double _Result = 0;

            object _Lock = simulationParameters.lockHandle;

            var _IsCalendarPayoffCalc = false;

            try
            {
                // The ref flag records whether the lock was actually acquired, so the finally
                // block only releases a lock this call holds.
                Monitor.Enter(_Lock, ref _IsCalendarPayoffCalc);

                if (withRealized)
                {
                    if (simulationParameters.displayLayout != null)
                        _Realized = simulationParameters.displayLayout.RealizedProfit - simulationParameters.displayLayout.RealizedCosts + UserDefinedRealized;
                }
               
            }
            finally
            {
                if (_IsCalendarPayoffCalc)
                    Monitor.Exit(_Lock);
            }

            // Iterates a copy of the list so the parallel loop does not read the caller's list
            // directly.
            var _Securities = new List<Security>(securities);

            // Without a main underlying this returns 0, and the realized amount read above is not
            // added.
            if (UserDefinedMainUnderlying == null)
                return _Result;

            var _ParallelLock = new object();

            // Each security's payoff is computed concurrently, and only the addition into _Result
            // is serialized, because += on a shared double is not atomic.
            Parallel.ForEach(_Securities, (_Security) =>
            {
                double[] _Payoff;

                if (!_Security.IsDisposed)
                {
                    _Payoff = new[] { _Security.GetPayoffAt(xPrice, analysisDate, referencePrice, showDividends, selection) };

                    double _Impact;

                    if (_Payoff != null)
                    {
                        lock (_ParallelLock)
                        {
                            _Impact = _Payoff[0];
                            _Result += _Impact;
                        }
                    }
                }
            });

            if (withInitialExposure)
            {
                if (InitialExposure != null)
                {
                    _Result += InitialExposure.Get(xPrice);
                }
            }

            if (BaseRealized == 0)
                _Result = Math.Min(_Result, BaseRealized);

            //exchange calculations
            if (applyCurrencyConversion)
            {
                if (MonetaryExchangeInfo != null)
                {
                    // When exchange is tied to the main underlying itself, the sum is scaled by
                    // the evaluated price, so a payoff of 2 at price 50 becomes 100; a price of 0
                    // leaves it unscaled.
                    if (MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING && MonetaryExchangeInfo.UnderlyingID.Equals(UserDefinedMainUnderlying.ID))
                    {
                        if (xPrice != 0)
                        {
                            _Result *= xPrice;
                        }
                    }
                    else
                    {
                        //monetary exchange operations
                        _ExchangeRate = MonetaryExchangeInfo.CurrentExchangeRate;

                        // The rate is applied only when IsValidPrice accepts it, and otherwise the
                        // result stays in the unconverted currency.
                        if (_ExchangeRate.IsValidPrice())
                        {
                            _Result *= _ExchangeRate;
                        }
                    }
                }
            }

            _Result += _Realized;

            return _Result;
        }

        /// <summary>
        /// Returns one payoff per evenly spaced point between xInitial and xFinal, or null when the
        /// context is disposed, has no Securities or is asked for fewer than one point.
        /// </summary>
        internal double[] GetCurvePayoffs(double xInitial, double xFinal, int NumPoints, DateTime analysisDate, bool showDividends = true, bool withRealized = true, TradeSelection selection = TradeSelection.ALL, PayoffState cache = null, bool withInitialExposure = true, bool applyCurrencyConversion = true)
        {
            if (IsDisposed)
                return null;

            if (Securities == null)
                return null;

            if (NumPoints < 1)
                return null;

            // When no cache is passed in, realized profit is taken from the display layout.
            if (cache == null)
                cache = simulationParameters.displayLayout;

            var _Result = new double[NumPoints];
            double _Realized = 0;

            if (withRealized)
            {
                lock (simulationParameters.lockHandle)
                {
                    if (cache != null)
                        _Realized = cache.RealizedProfit - cache.RealizedCosts + UserDefinedRealized;
                }
              
            }

            var _Securities = new List<Security>(Securities);
            var _RealizedValue = BaseRealized;

            foreach (var _Security in _Securities)
            {
                if (!_Security.IsDisposed)
                {
                    // Each security supplies its own whole curve, and curves that are null or have
                    // a different length are skipped instead of being partly added.
                    var _ConvertedPrice = _Security.GetCurvePayoff(xInitial, xFinal, NumPoints, analysisDate, showDividends, selection);

                    if (_ConvertedPrice == null)
                        continue;

                    if (_ConvertedPrice.Length != NumPoints)
                        continue;

                    if (Vector.IsHardwareAccelerated)
                    {
                        Vector<double>? _VectorRealized = null;

                        if (_RealizedValue == 0)
                            _VectorRealized = new Vector<double>(_RealizedValue);

                        int i = 0;

                        // The strict < leaves at least the final block, or the final partial
                        // block, to the scalar loop, so a vector never reads past the end of
                        // either array; with 10 points and 4 lanes, indices 0 to 7 use vectors and
                        // 8 to 9 are scalar.
                        for (; (i < NumPoints - Vector<double>.Count); i += Vector<double>.Count)
                        {
                            Vector<double> _TempResult = new Vector<double>(_Result, i);
                            Vector<double> _Impact = new Vector<double>(_ConvertedPrice, i);
                            var _Value = _TempResult + _Impact;

                            if (_VectorRealized != null)
                                _Value = Vector.Min(_Value, _VectorRealized.Value);

                            _Value.CopyTo(_Result, i);
                        }

                        //fallback approach
                        for (; (i < NumPoints); i++)
                        {
                            _Result[i] += _ConvertedPrice[i];

                            if (_RealizedValue == 0)
                            {
                                _Result[i] = Math.Min(_Result[i], _RealizedValue);
                            }
                        }
                    }
                    else
                    {
                        if (_RealizedValue != 0)
                            _Result = _Result.Zip(_ConvertedPrice, (first, second) => first + second).ToArray();
                        else
                            _Result = _Result.Zip(_ConvertedPrice, (first, second) => Math.Min(first + second, _RealizedValue)).ToArray();
                    }
                }                
            }

            // Initial exposure, exchange scaling and realized profit are applied once to the
            // summed curve after all securities, and in the same order as in the single-price
            // path.
            if (withInitialExposure)
                FillExposureFromSpline(ref _Result, xInitial, xFinal, NumPoints);

            //asset-based currencies
            if (applyCurrencyConversion)
            {
                if (MonetaryExchangeInfo != null)
                    ScaleByExchangeRate(ref _Result, xInitial, xFinal, NumPoints);
            }

            // The realized amount is added unconverted to every point, as in GetPayoffAt.
            if (_Realized != 0)
            {
                for (int i = 0; (i < NumPoints); i++)
                {
                    _Result[i] += _Realized;

                }
            }
                return _Result;
        }
    }
}
