/*
 * Rebuilds the comparison payoff chart's data by sampling the current strategy over 750 evenly
 * spaced prices between the last price and the exposure cursor, after clearing the calculator's
 * caches. It snapshots the strategy contexts, picks one context and an expiry, and takes its
 * at-now payoff and, if enabled, the selected Greek curve. It then marks spot and net-price
 * points, writes price-keyed caches, and passes standard-deviation, Monte Carlo and historical
 * excursion bounds to the calculator. Any exception is logged and ends the build, so calculator
 * state already set by earlier steps stays as it was.
 */
namespace IxroLio.Payoff.Controls
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using PrinoTec.EasyScript;
    using galdaLio.Options.PutCallParity;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using DataFeed;

    public partial class ctlComparisonPayoff : IxroLio.UI.AbstractPartControl
    {
        private void BuildComparisonPayoffChart()
        {
            try
            {
                // Without a strategy, its payoff template or a calculator there is nothing to
                // draw, so the build stops before touching any cache.
                if (strategy == null || strategy.PayoffTemplate == null || calculator == null)
                {
                    return;
                }

                // Caches are cleared first so that an early return below leaves no curve data from
                // a previous build.
                calculator.ClearAllCaches();

                double _min = lastPrice, _max = exposure.CursorValue;

                // IsWithinBounds may adjust the range by reference; when it rejects the range, the
                // build stops after the caches have already been cleared.
                if (!IsWithinBounds(ref _min, ref _max))
                {
                    return;
                }

                // The range is split into 750 steps, but only 750 points are sampled starting at
                // _min, so the last key is _max minus one step. For example, a range of 100 to 175
                // gives a step of 0.1 and keys 100, 100.1, up to 174.9.
                var _step = (_max - _min) / 750;
                var _from = _min;

                List<StrategyContext> _settings;

                // The contexts are copied under the lock so that the rest of the method reads a
                // snapshot rather than the live list.
                lock (this)
                {
                    _settings = new List<StrategyContext>(strategyContexts);
                }

                var _payoffDate = calculator.ExpiryDate;

                // Sentinel dates mean the calculator has no usable expiry, so the current time is
                // used as the payoff date instead.
                if (_payoffDate == DateTime.MinValue || _payoffDate == DateTime.MaxValue)
                {
                    _payoffDate = DateTime.Now;
                }

                var _context = SelectStrategy(_settings, out var _expDate);
                // The expiry returned by SelectStrategy is replaced with the expiry nearest the
                // payoff date, and that nearest expiry is the one used for the chart request and
                // the parity lookup.
                _expDate = ResolveNearestExpiry(_payoffDate, _settings);

                double[] _atNowPayoff = null;
                double[] _greekPayoff = null;

                if (_context != null)
                {
                    var _fromDate = _expDate;
                    var _toDate = _payoffDate;
                    var _analysisDate = _payoffDate;

                    var _payoffChartData = _context.GetPayoffChartData(_min, _max, 750, ref _fromDate, ref _toDate, ref _analysisDate, true, true, false);

                    _atNowPayoff = _payoffChartData.AtNow;

                    // A curve with any length other than 750 is dropped, which keeps the fixed
                    // 750-step loops below from indexing past its end.
                    if (_atNowPayoff != null && _atNowPayoff.Length != 750)
                    {
                        _atNowPayoff = null;
                    }

                    if (strategy.PayoffTemplate.ShowGreek)
                    {
                        // A Greek not listed here leaves _greekPayoff null, so no Greek cache is
                        // written.
                        switch (strategy.PayoffTemplate.SelectedGreek)
                        {
                            case StrategyContext.Properties.Delta:
                                _greekPayoff = _payoffChartData.DeltaCurve;
                                break;
                            case StrategyContext.Properties.Gamma:
                                _greekPayoff = _payoffChartData.GammaCurve;
                                break;
                            case StrategyContext.Properties.Theta:
                                _greekPayoff = _payoffChartData.ThetaCurve;
                                break;
                            case StrategyContext.Properties.Vega:
                                _greekPayoff = _payoffChartData.VegaCurve;
                                break;
                            case StrategyContext.Properties.Rho:
                                _greekPayoff = _payoffChartData.RhoCurve;
                                break;
                        }

                        if (_greekPayoff != null && _greekPayoff.Length != 750)
                        {
                            _greekPayoff = null;
                        }
                    }
                }

                double[] _defaultCurve = null;
                double[] _firstCurve = null;
                double[] _secondCurve = null;
                double[] _thirdCurve = null;
                double[] _fourthCurve = null;

                calculator.ReadSeries(out _defaultCurve, out _firstCurve, out _secondCurve, out _thirdCurve, out _fourthCurve);

                double[] _selectedCurve;

                // Index 0 to 3 selects the first to fourth comparison series. Any other index,
                // including negative ones, falls back to the default series.
                switch (CurrentStrategyIndex)
                {
                    case 0:
                        _selectedCurve = _firstCurve;
                        break;
                    case 1:
                        _selectedCurve = _secondCurve;
                        break;
                    case 2:
                        _selectedCurve = _thirdCurve;
                        break;
                    case 3:
                        _selectedCurve = _fourthCurve;
                        break;
                    default:
                        _selectedCurve = _defaultCurve;
                        break;
                }

                SmoothSeries(ref _atNowPayoff, CurrentPrice);

                Tuple<double, double> _spotPoint = null;
                Tuple<double, double> _netPoint = null;

                if (_context != null && _context.MainUnderlying is Underlying _underlying)
                {
                    var _spotPrice = _underlying.GetProfitLossPrice(ProfitLossPrice.LAST);

                    // The spot point is kept only for a positive price inside the sampled range.
                    // Its Y value is read from the selected series only when a Greek is shown and
                    // is otherwise 0.
                    if (_spotPrice > double.Epsilon && _spotPrice >= _min && _spotPrice <= _max)
                    {
                        var _spotValue = 0d;

                        if (strategy.PayoffTemplate.ShowGreek)
                        {
                            _spotValue = InterpolateValue(_spotPrice, _min, _max, _selectedCurve);
                        }

                        _spotPoint = new Tuple<double, double>(_spotPrice, _spotValue);
                    }

                    var _netPrice = _spotPrice;

                    // In put-call parity mode, a valid parity result replaces the spot price. If
                    // no result is returned, the net price stays equal to spot, and the net point
                    // is then skipped by the MinTick test below.
                    if (_context.Settings.MoneynessMode == StrategyMoneynessMode.PUT_CALL_PARITY)
                    {
                        var _tradingClass = _underlying.GetTradingClassAtExpiry(_expDate);
                        var _parityResults = (PutCallParityResults)null;
                        var _parityFlag = true;

                        if (_underlying.GetPutCallParity(_tradingClass, _expDate, out _parityResults, out _parityFlag) && _parityResults != null)
                        {
                            if (_context.Settings.MoneynessMode == StrategyMoneynessMode.THEORETICAL_DIVIDENDS)
                            {
                                if (!double.IsInfinity(_parityResults.TheoreticalDividends) && !double.IsNaN(_parityResults.TheoreticalDividends))
                                {
                                    _netPrice -= _parityResults.TheoreticalDividends;
                                }
                            }
                            else if (_parityResults.IsValid)
                            {
                                _netPrice = _parityResults.Parity;
                            }
                        }
                    }
                    else
                    {
                        // Outside parity mode, the underlying derives the net price from the spot
                        // price, the payoff date and the chosen expiry.
                        _netPrice = _underlying.GetNetPrice(_payoffDate, _expDate, _spotPrice);
                    }

                    // A net point is added only when it differs visibly from spot by at least one
                    // tick. For example, with a spot of 50.00, a net price of 49.995 and a MinTick
                    // of 0.01, the gap is 0.005, so no net point is drawn.
                    if (Math.Abs(_spotPrice - _netPrice) >= _underlying.MinTick && _netPrice > double.Epsilon && _netPrice >= _min && _netPrice <= _max)
                    {
                        var _netValue = 0d;

                        if (strategy.PayoffTemplate.ShowGreek)
                        {
                            _netValue = InterpolateValue(_netPrice, _min, _max, _selectedCurve);
                        }

                        _netPoint = new Tuple<double, double>(_netPrice, _netValue);
                    }
                }

                calculator.ApplyBounds(_spotPoint, _netPoint);

                if (_atNowPayoff != null)
                {
                    var _resDict = new Dictionary<double, double>();

                    var _fromXPrice = _from;

                    // Keys are built by repeated addition from _from, so they carry floating-point
                    // drift. A zero step would repeat a key, and Dictionary.Add would throw,
                    // ending the build through the catch below.
                    for (int X = 0; X < 750; X++)
                    {
                        _resDict.Add(_fromXPrice, _atNowPayoff[X]);
                        _fromXPrice += _step;
                    }

                    // The cache is replaced with a new dictionary rather than updated in place, so
                    // the at-now curve exists only when this build produced one.
                    calculator.spotPriceCache = new ConcurrentDictionary<double, double>(_resDict);
                }

                if (_greekPayoff != null)
                {
                    var _resGreekDict = new Dictionary<double, double>();
                    var _fromXPriceGreek = _from;

                    for (int X = 0; X < 750; X++)
                    {
                        _resGreekDict.Add(_fromXPriceGreek, _greekPayoff[X]);
                        _fromXPriceGreek += _step;
                    }

                    calculator.priceCache = new ConcurrentDictionary<double, double>(_resGreekDict);
                }

                // NaN stands for "no range" and is passed on when the bands cannot be computed.
                var _topRange = double.NaN;
                var _bottomRange = double.NaN;

                if (_spotPoint != null)
                {
                    var _strategyUnderlying = strategy.MainUnderlying;

                    // The band needs at least StdDevDays bars of history. It is centred on the
                    // spot point, so with a spot of 100 and a deviation of 4 the bounds are 96 and
                    // 104.
                    if (_strategyUnderlying != null && _strategyUnderlying.HistoricalData != null && _strategyUnderlying.HistoricalData.Count >= StdDevDays)
                    {
                        var _closes = new TaSdkField(_strategyUnderlying.HistoricalData.GetCloseAsList(-1));
                        var stdDev = TechnicalAnalysis.StandardDeviation(_closes, StdDevDays, StdDevDeviations, 1);

                        if (stdDev != null && stdDev.Data != null && stdDev.DataLength > 0)
                        {
                            _topRange = _spotPoint.Item1 + stdDev.Value;
                            _bottomRange = _spotPoint.Item1 - stdDev.Value;
                        }
                    }
                }

                calculator.Margin = _bottomRange;
                calculator.SetStartValue(_topRange);

                // Without a simulation, NaN is passed explicitly so that no earlier simulation's
                // extremes stay in use.
                if (_context != null && _context.MontecarloSimulation != null)
                {
                    var _highestPrice = double.NaN;
                    var _lowestPrice = double.NaN;

                    _context.MontecarloSimulation.GetFinalPricesExtremes(out _highestPrice, out _lowestPrice);
                    calculator.SetEndValue(_highestPrice);
                    calculator.SetCachedValue(_lowestPrice);
                }
                else
                {
                    calculator.SetEndValue(double.NaN);
                    calculator.SetCachedValue(double.NaN);
                }

                if (strategy.UserDefinedMainUnderlying != null)
                {
                    if (ExcursionVisible && strategy.UserDefinedMainUnderlying.HistoricalData != null)
                    {
                        var lastBarIndex = strategy.UserDefinedMainUnderlying.HistoricalData.Count - 1;
                        // The excursion window covers the last ExcursionDays bars, clamped to the
                        // first bar. With 30 bars and ExcursionDays of 50, target becomes 0 and
                        // the whole history is scanned.
                        int target = (lastBarIndex - ExcursionDays);
                        if (target < 0) target = 0;

                        var _highestPrice = double.NaN;
                        var _lowestPrice = double.NaN;

                        // The lowest and highest prices are filled by reference over the bar range
                        // from target to the last bar, and the calculator receives them as its
                        // offset and step values.
                        strategy.UserDefinedMainUnderlying.HistoricalData.GetHighestLowest(
                            target, lastBarIndex, ref _lowestPrice, ref _highestPrice);

                        calculator.SetOffsetValue(_lowestPrice);
                        calculator.SetStepValue(_highestPrice);
                    }
                }
            }
            catch (Exception _logException)
            {
                // Failures are logged but not rethrown, so a broken build leaves the chart with
                // whatever cache and bound values were set before the exception.
                zalneBex.Logger.Iceberg.Error(_logException);
            }
        }
    }
}
