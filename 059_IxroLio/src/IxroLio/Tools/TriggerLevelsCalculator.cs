/*
 * Computes eight price levels above and eight below a reference price for a strategy's main
 * underlying, spaced by a blend of call and put volatilities taken from two option expiries.
 * InitializeSelections picks two expiries around a target date offset 30 from now and weights them
 * by closeness. It also derives a rounding step and starts a one-minute history request whose bars
 * feed the VWAP. Calculate is called repeatedly: it waits until data is ready and both skew
 * calculators give stable results, then fills the level arrays once and leaves them until
 * something clears them. Accepted statuses are shared across instances through a static cache
 * keyed by symbol name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

using calneVo;
using galdaLio.Strategies;
using galdaLio.Underlyings;

using DataFeed;

namespace IxroLio.Tools
{
    public partial class TriggerLevelsCalculator : IDisposable
    {
        /// <summary>
        /// Shared by every instance and keyed by the main underlying's symbol name. Item1 is the
        /// first-expiry status and Item2 the second-expiry status. Calculate writes entries and
        /// ForceRecalculate removes them.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Tuple<SkewnessStatus, SkewnessStatus>> _SkewCache =
            new ConcurrentDictionary<string, Tuple<SkewnessStatus, SkewnessStatus>>();

        /// <summary>
        /// _Call1 works on the first selected expiry and _Put1 on the second; each reports both
        /// call and put volatility and delta.
        /// </summary>
        private SkewCalculator _Call1;
        private SkewCalculator _Put1;
        /// <summary>
        /// Statuses accepted by the last successful Calculate, either fresh or from the cache. They
        /// are null until then and after ForceRecalculate, in which case the volatility and delta
        /// getters read the calculators directly.
        /// </summary>
        private SkewnessStatus _C1Status;
        private SkewnessStatus _P1Status;
        /// <summary>
        /// Blend weights for the first and second expiry. They sum to 1 and start at 0.5 each until
        /// InitializeSelections sets them from the distances to the target date.
        /// </summary>
        private double _C1ExpiryWeight;
        private double _C2ExpiryWeight;
        /// <summary>
        /// Fixed at eight entries each and reused for the life of the instance. InitializeLevels
        /// resets them to zero, and Calculate refills them only when HasInvalidLevels finds an
        /// entry that fails IsValidPrice.
        /// </summary>
        private readonly double[] _UpLevels;
        private readonly double[] _DownLevels;
        private PriceTypeEnum _PriceType;
        /// <summary>
        /// Counts consecutive Calculate passes in which all four strike directions are at their
        /// default; the statuses are accepted on the third such pass.
        /// </summary>
        private int _StatusCounter;
        private double _LastOrVWAP;
        private double _CallWeightedVolatility;
        private double _PutWeightedVolatility;
        private double _DailyCallWeightedVolatility;
        private double _DailyPutWeightedVolatility;
        /// <summary>
        /// Step the levels are rounded to; the PriceRounding setter keeps it positive and finite.
        /// </summary>
        private double _PriceRounding;
        /// <summary>
        /// Set only at the end of a complete InitializeSelections. While it is false, Calculate
        /// retries the selection and produces no levels.
        /// </summary>
        private bool _RoundingCalculatedInitialized;
        private StrategyContext _Strategy;
        /// <summary>
        /// Id of the active history request, Guid.Empty when none runs; data callbacks carrying any
        /// other id are ignored.
        /// </summary>
        private Guid _HistorySymbolId;
        /// <summary>
        /// Latest bar series delivered for the active request; CalculateVWAP returns NaN while it
        /// is null.
        /// </summary>
        private DataFeed.BarSerie _HistoryData;

        /// <summary>
        /// Raised after InitializeSelections has set new expiries, weights and rounding.
        /// </summary>
        public event EventHandler OnChangedSkewSelection;

        public enum PriceTypeEnum
        {
            Last,
            VWAP
        }

        public TriggerLevelsCalculator()
        {
            // Rounding starts at 1 and both weights at 0.5, so usable values exist before any
            // strategy is assigned.
            _Call1 = new SkewCalculator();
            _Put1 = new SkewCalculator();
            _C1ExpiryWeight = 0.5;
            _C2ExpiryWeight = 0.5;
            _PriceRounding = 1d;
            _UpLevels = new double[8];
            _DownLevels = new double[8];
            _HistorySymbolId = Guid.Empty;
        }

        public void Dispose()
        {
            // Stops the running history request so no more bars are delivered to this instance.
            if (_HistorySymbolId != Guid.Empty)
            {
                Resources.ctlMontecarlo.StopHistoryContext(_HistorySymbolId, 'ɯ', 556);
                _HistorySymbolId = Guid.Empty;
                _HistoryData = null;
            }

            // With both calculators null afterwards, Calculate and InitializeSelections return
            // before doing any work.
            if (_Call1 != null)
            {
                _Call1.Dispose();
                _Call1 = null;
            }

            if (_Put1 != null)
            {
                _Put1.Dispose();
                _Put1 = null;
            }
        }

        public StrategyContext Strategy
        {
            get
            {
                return _Strategy;
            }
            set
            {
                // Assigning the same instance does nothing. Otherwise the levels and the
                // initialized flag are cleared first so nothing from the previous strategy
                // survives. The strategy then goes to both calculators, expiries are reselected,
                // and the main-underlying subscription moves to the new strategy.
                if (value != _Strategy)
                {
                    if (_Strategy != null)
                    {
                        _Strategy.OnMainUnderlyingChanged -= _Strategy_OnMainUnderlyingChanged;
                    }

                    InitializeLevels();
                    _RoundingCalculatedInitialized = false;
                    _Strategy = value;

                    _Call1.Strategy = value;
                    _Put1.Strategy = value;
                    InitializeSelections();

                    if (_Strategy != null)
                    {
                        _Strategy.OnMainUnderlyingChanged += _Strategy_OnMainUnderlyingChanged;
                    }
                }
            }
        }

        public PriceTypeEnum PriceType
        {
            get
            {
                return _PriceType;
            }
            set
            {
                // Clearing the levels is needed because Calculate keeps finished levels while they
                // pass validation, and would otherwise keep the ones built from the other price
                // source.
                if (value != _PriceType)
                {
                    _PriceType = value;
                    InitializeLevels();
                }
            }
        }

        /// <summary>
        /// Reference price used by the last level calculation; it is reset to 0 together with the
        /// levels.
        /// </summary>
        public double LastOrVWAP
        {
            get
            {
                return _LastOrVWAP;
            }
            private set
            {
                _LastOrVWAP = value;
            }
        }

        public IList<double> UpLevels
        {
            get
            {
                // Returns the backing array itself, so readers see later recalculations in place.
                return _UpLevels;
            }
        }
        
        public IList<double> DownLevels
        {
            get
            {
                return  _DownLevels;
            }
        }
        
        public string Expiry1
        {
            get
            {
                // Text of the first expiry selection, or null when the calculator is disposed or
                // nothing has been selected yet.
                var c1 = _Call1;
                if (c1 == null)
                {
                    return null;
                }

                var v1 = c1.Selection;
                if (v1 == null)
                {
                    return null;
                }

                return v1.ToString();
            }
        }

        public string Expiry2
        {
            get
            {
                // Second-expiry counterpart, read from _Put1.
                var c1 = _Put1;
                if (c1 == null)
                {
                    return null;
                }

                var v1 = c1.Selection;
                if (v1 == null)
                {
                    return null;
                }

                return v1.ToString();
            }
        }

        public double Call1Volatility
        {
            get
            {
                // Prefers the status accepted by Calculate. Before that it reads the first
                // calculator's live status, and falls back to 0 when there is none.
                var s1 = _C1Status;
                if (s1 != null)
                {
                    return s1.CallVolatility;
                }
                else
                {
                    return _Call1?.Status?.CallVolatility ?? 0;
                }
            }
        }

        public double Put1Volatility
        {
            get
            {
                var s1 = _C1Status;
                if (s1 != null)
                {
                    return s1.PutVolatility;
                }
                else
                {
                    return _Call1?.Status?.PutVolatility ?? 0;
                }
            }
        }

        public double Call2Volatility
        {
            get
            {
                // Second-expiry counterpart: reads _P1Status first, then _Put1's live status, then
                // 0.
                var s1 = _P1Status;
                if (s1 != null)
                {
                    return s1.CallVolatility;
                }
                else
                {
                    return _Put1?.Status?.CallVolatility ?? 0;
                }
            }
        }

        public double Put2Volatility
        {
            get
            {
                var s1 = _P1Status;
                if (s1 != null)
                {
                    return s1.PutVolatility;
                }
                else
                {
                    return _Put1?.Status?.PutVolatility ?? 0;
                }
            }
        }

        public double Call1Delta
        {
            get
            {
                // The delta getters follow the same order as the volatility getters: accepted
                // status, then live calculator status, then 0.
                var s1 = _C1Status;
                if (s1 != null)
                {
                    return s1.CallDelta;
                }
                else
                {
                    return _Call1?.Status?.CallDelta ?? 0;
                }
            }
        }

        public double Put1Delta
        {
            get
            {
                var s1 = _C1Status;
                if (s1 != null)
                {
                    return s1.PutDelta;
                }
                else
                {
                    return _Call1?.Status?.PutDelta ?? 0;
                }
            }
        }

        public double Call2Delta
        {
            get
            {
                var s1 = _P1Status;
                if (s1 != null)
                {
                    return s1.CallDelta;
                }
                else
                {
                    return _Put1?.Status?.CallDelta ?? 0;
                }
            }
        }

        public double Put2Delta
        {
            get
            {
                var s1 = _P1Status;
                if (s1 != null)
                {
                    return s1.PutDelta;
                }
                else
                {
                    return _Put1?.Status?.PutDelta ?? 0;
                }
            }
        }

        public double CallWeightedVolatility
        {
            get
            {
                return _CallWeightedVolatility;
            }
            private set
            {
                _CallWeightedVolatility = value;
            }
        }

        public double PutWeightedVolatility
        {
            get
            {
                return _PutWeightedVolatility;
            }
            private set
            {
                _PutWeightedVolatility = value;
            }
        }

        public double DailyCallWeightedVolatility
        {
            get
            {
                return _DailyCallWeightedVolatility;
            }
            private set
            {
                _DailyCallWeightedVolatility = value;
            }
        }

        public double DailyPutWeightedVolatility
        {
            get
            {
                return _DailyPutWeightedVolatility;
            }
            private set
            {
                _DailyPutWeightedVolatility = value;
            }
        }

        public double PriceRounding
        {
            get
            {
                return _PriceRounding;
            }
            set
            {
                // NaN, infinity, values below double.Epsilon (which covers zero and negatives) and
                // values equal to the current step are all ignored without error. As a result, an
                // unusable rounding from InitializeSelections leaves the previous step in place.
                if (double.IsNaN(value))
                {
                    return;
                }

                if (double.IsInfinity(value))
                {
                    return;
                }

                if (value < double.Epsilon)
                {
                    return;
                }

                if (Math.Abs(value - _PriceRounding) < double.Epsilon)
                {
                    return;
                }

                // Only an actual change clears the levels, so the next Calculate rebuilds them
                // with the new step.
                _PriceRounding = value;
                InitializeLevels();
            }
        }

        public void Calculate()
        {
            // Retries the expiry selection on every call until one succeeds, because the option
            // chain may not be loaded when the strategy is set.
            if
                (!_RoundingCalculatedInitialized)
            {
                InitializeSelections();
            }

            // Null only after Dispose.
            if (_Call1 == null || _Put1 == null)
            {
                return;
            }

            // Both readiness checks must pass, and a missing underlying counts as downloading. In
            // either case the levels are cleared so stale values are not shown while data loads.
            var vUnderlying1 = _Strategy == null ? null : Forms.frmVolatilityCalculator.GetMainUnderlying(_Strategy, 545, 539);
            var vDownloading1 = vUnderlying1 == null || LongShortPremiumIntelligence.SerializationSupport.IsUnderlyingDownloading(vUnderlying1, 489, 471);

            var vUnderlying2 = _Strategy == null ? null : Forms.frmVolatilityCalculator.GetMainUnderlying(_Strategy, 31, 37);
            var vDownloading2 = vUnderlying2 == null || PremiumIntelligenceUi.PremiumEntryList.IsUnderlyingDownloading(vUnderlying2, '\u0084', 'ù');

            if (vDownloading1 | vDownloading2)
            {
                InitializeLevels();
                return;
            }

            // Reached when InitializeSelections could not complete, for example because the chain
            // has fewer than two expiries.
            if (!_RoundingCalculatedInitialized)
            {
                InitializeLevels();
                return;
            }

            var vUnderlying3 = Forms.frmVolatilityCalculator.GetMainUnderlying(_Strategy, 236, 214);
            var vOptionChain = vUnderlying3 == null ? null : LongShortPremiumIntelligence.PremiumIntelligenceData.GetOptionsChain(vUnderlying3, 829, '͔');

            if (vOptionChain == null)
            {
                InitializeLevels();
                return;
            }

            // Finished levels are kept as they are. Once the reference price and every level pass
            // IsValidPrice, nothing is recalculated until InitializeLevels or ForceRecalculate
            // clears them.
            if (!HasInvalidLevels())
            {
                return;
            }

            var vFromCache = false;
            SkewnessStatus m1 = null;
            SkewnessStatus m2 = null;

            // The cache key is the symbol name of the main underlying's selection. When that name
            // is empty, the cache is neither read nor written.
            string vKey = null;
            var vUnderlying4 = Forms.frmVolatilityCalculator.GetMainUnderlying(_Strategy, 15, 53);
            var vSelection = vUnderlying4 == null ? null : Properties.Resources.GetSymbolSelection(vUnderlying4, '\u000F', 23);
            if (vSelection != null)
            {
                vKey = Forms.frmVolatilityCalculator.GetSymbolName(vSelection, 388, 'Ǭ');
            }

            if (!ProbabilityMapCalculator.IsEmptyValue(vKey, '\u009E', 213))
            {
                if (_SkewCache.TryGetValue(vKey, out Tuple<SkewnessStatus, SkewnessStatus> tCached) && tCached != null)
                {
                    m1 = tCached.Item1;
                    m2 = tCached.Item2;
                    vFromCache = true;
                }
            }

            // On a cache miss both calculators run. Any strike direction other than default
            // restarts the count. Three consecutive passes with all four at default are needed
            // before the statuses are taken. For example, directions default, default, set,
            // default, default, default are accepted on the sixth call.
            if (m1 == null || m2 == null)
            {
                _Call1.Calculate();
                _Put1.Calculate();

                if (_Call1.LastCallStrikeDirection != default ||
                    _Put1.LastCallStrikeDirection != default ||
                    _Call1.LastPutStrikeDirection != default ||
                    _Put1.LastPutStrikeDirection != default
                    )
                {
                    _StatusCounter = 0;
                    return;
                }

                _StatusCounter++;
                if
                    (_StatusCounter < 3)
                {
                    return;
                }

                m1 = _Call1.Status;
                m2 = _Put1.Status;
            }

            // A calculator may still have no status after stabilizing; the levels are then
            // cleared.
            if (m1 == null || m2 == null)
            {
                InitializeLevels();
                return;
            }

            // Only freshly computed results are stored, and they replace any entry another
            // instance wrote for the same key.
            if (!ProbabilityMapCalculator.IsEmptyValue(vKey, 'ʏ', 708) && !vFromCache)
            {
                var tItem = new Tuple<SkewnessStatus, SkewnessStatus>(m1, m2);
                _SkewCache.AddOrUpdate(vKey, tItem, (a, b) => tItem);
            }

            _C1Status = m1;
            _P1Status = m2;

            // Blends the two expiries with the distance weights. For example, call volatilities 20
            // and 24 with weights 0.6 and 0.4 give 21.6.
            CallWeightedVolatility = m1.CallVolatility * _C1ExpiryWeight + m2.CallVolatility * _C2ExpiryWeight;
            PutWeightedVolatility = m1.PutVolatility * _C1ExpiryWeight + m2.PutVolatility * _C2ExpiryWeight;

            // Scales the blended values by a fixed divisor; for example, 21.6 becomes about 1.36.
            // These scaled values set the level spacing below.
            DailyCallWeightedVolatility = CallWeightedVolatility / 15.874507866387544;
            DailyPutWeightedVolatility = PutWeightedVolatility / 15.874507866387544;

            double vLastOrVwap = 0d;
            // In VWAP mode the VWAP over recent one-minute bars is used, falling back to the last
            // price when no VWAP can be formed.
            if (PriceType == PriceTypeEnum.VWAP)
            {
                vLastOrVwap = CalculateVWAP();

                if (double.IsNaN(vLastOrVwap))
                {
                    vLastOrVwap = SerializationSupport.GetLastPrice(Forms.frmVolatilityCalculator.FindMainUnderlying(_Strategy, 704, 'ˁ'), 513, 'ɔ');
                }
            }
            else
            {
                // In Last mode the last price is replaced by the close of the most recent bar when
                // that close is valid.
                vLastOrVwap = SerializationSupport.GetLastPrice(Forms.frmVolatilityCalculator.FindMainUnderlying(_Strategy, 21, '\u0014'), 84, '\u0001');

                var vBars = Forms.CtlAnalysisChartSettingsAxis.GetBarSeries(Forms.frmVolatilityCalculator.FindMainUnderlying(_Strategy, 625, 'ɰ'), 909, '\u038B');
                var vCount = vBars == null ? 0 : ctlOptionEvaluatorChart2D.GetCount(vBars, 'Ή', 950);

                if (vCount > 0)
                {
                    //In some case the last price is 0 While the close price is good
                    var vBar = PremiumIntelligenceUi.SelectionDialog.GetBarItem(
                        Forms.CtlAnalysisChartSettingsAxis.GetBarSeries(Forms.frmVolatilityCalculator.FindMainUnderlying(_Strategy, 747, '˪'), 409, 'Ɵ'),
                        vCount - 1, 409, 'ơ');

                    var vClose = vBar == null ? double.NaN : vBar.Close;

                    if (vClose.IsValidPrice())
                    {
                        vLastOrVwap = vClose;
                    }
                }
            }

            LastOrVWAP = vLastOrVwap;

            // Each level moves one quarter of a daily move, a daily move being the price times the
            // scaled volatility in percent. For example, price 100 and a scaled call volatility of
            // 1.36 give a move of 1.36, a step of 0.34 and up levels from 100.34 to 102.72 before
            // rounding.
            var vUpValue1 = vLastOrVwap * DailyCallWeightedVolatility * 0.01;
            var vDownValue1 = vLastOrVwap * DailyPutWeightedVolatility * 0.01;
            
            var vIncrement1 = vUpValue1 * 0.25;
            var vIncrement2 = vDownValue1 * 0.25;

            var vMinTick = SkewCalculator.GetMinTick(Forms.frmVolatilityCalculator.FindMainUnderlying(_Strategy, 1000, 'ϩ'), '¯', 215);

            // The rounding falls back to the underlying's minimum tick, and then to 1 when the
            // tick is not a valid price either.
            var vRoundingCalculated = PriceRounding;

            if (double.IsNaN(vRoundingCalculated) || double.IsInfinity(vRoundingCalculated) || vRoundingCalculated < 1e-323)
            {
                vRoundingCalculated = vMinTick;
            }

            if (!vRoundingCalculated.IsValidPrice())
            {
                vRoundingCalculated = 1d;
            }
            
            if
                (_UpLevels != null)
            {
                for
                    (var i1 = 0; i1 < _UpLevels.Length; i1++)
                {
                    // Level i sits i+1 steps from the price, so the eighth level is two full daily
                    // moves away.
                    _UpLevels[i1] = (vLastOrVwap + (i1 + 1) * vIncrement1).RoundTick(vRoundingCalculated);
                }
            }

            if
                (_DownLevels != null)
            {
                for
                    (var i1 = 0; i1 < _DownLevels.Length; i1++)
                {
                    _DownLevels[i1] = (vLastOrVwap - (i1 + 1) * vIncrement2).RoundTick(vRoundingCalculated);
                }
            }
        }

        /// <summary>
        /// Calculate the RoundingCalculated
        /// </summary>
        public static double CalculateRounding(StrategyContext strategy)
        {
            // Returns NaN when there is no strategy, underlying or chain, or fewer than two
            // expiries, the same requirement InitializeSelections applies. Otherwise the rounding
            // is derived for the strategy's user-defined main underlying.
            DataFeed.OptionChain dfOptionChain = null;

            if (strategy != null)
            {
                var vUnderlying = Forms.frmVolatilityCalculator.GetMainUnderlying(strategy, 944, 906);
                if (vUnderlying != null)
                {
                    dfOptionChain = LongShortPremiumIntelligence.PremiumIntelligenceData.GetOptionsChain(vUnderlying, 352, 'ĉ');
                }
            }

            if (dfOptionChain == null)
            {
                return double.NaN;
            }

            var vTradingClass = ctlOptionEvaluatorChart3D.GetTradingClass(dfOptionChain, 'b', 66);
            var vDate = dfOptionChain.GetExpiries(vTradingClass);

            if (vDate == null || vDate.Count < 2)
            {
                return double.NaN;
            }

            return CalculateUnderlyingRounding(strategy.UserDefinedMainUnderlying, dfOptionChain, vTradingClass, vDate);
        }

        public void ForceRecalculate()
        {
            // Drops the accepted statuses, the stability count, this symbol's cache entry and the
            // levels. The next Calculate therefore reruns both calculators and again needs three
            // stable passes. Expiry selections, weights and rounding are kept.
            _C1Status = null;
            _P1Status = null;

            _StatusCounter = 0;

            string vKey = null;
            var vUnderlying = _Strategy == null ? null : Forms.frmVolatilityCalculator.GetMainUnderlying(_Strategy, 398, 436);
            var vSelection = vUnderlying == null ? null : Properties.Resources.GetSymbolSelection(vUnderlying, 'ʯ', 695);
            if (vSelection != null)
            {
                vKey = Forms.frmVolatilityCalculator.GetSymbolName(vSelection, 999, 'Ώ');
            }

            if (!ProbabilityMapCalculator.IsEmptyValue(vKey, 'ɘ', 531))
            {
                _SkewCache.TryRemove(vKey, out Tuple<SkewnessStatus, SkewnessStatus> tItem);
            }

            InitializeLevels();
        }

        private void InitializeLevels()
        {
            // Zeroes the reference price and all sixteen levels in place; the arrays are never
            // replaced, so references obtained from UpLevels and DownLevels stay current.
            LastOrVWAP = 0d;

            if (_UpLevels != null)
            {
                for
                    (var i1 = 0; i1 < _UpLevels.Length; i1++)
                {
                    _UpLevels[i1] = 0d;
                }
            }

            if (_DownLevels != null)
            {
                for
                    (var i1 = 0; i1 < _DownLevels.Length; i1++)
                {
                    _DownLevels[i1] = 0d;
                }
            }
        }

        private bool HasInvalidLevels()
        {
            // True as soon as the reference price or any single level fails IsValidPrice;
            // Calculate uses this to decide whether the levels still need building.
            if
                (!LastOrVWAP.IsValidPrice())
            {
                return true;
            }

            if (_UpLevels == null)
            {
                return true;
            }

            if (_DownLevels == null)
            {
                return true;
            }

            for
                (var i1 = 0; i1 < _UpLevels.Length; i1++)
            {
                if (!_UpLevels[i1].IsValidPrice())
                {
                    return true;
                }
            }

            for
                (var i1 = 0; i1 < _DownLevels.Length; i1++)
            {
                if (!_DownLevels[i1].IsValidPrice())
                {
                    return true;
                }
            }

            return false;
        }

        private void InitializeSelections()
        {
            // Stops the previous history request first, so its later callbacks no longer match
            // _HistorySymbolId.
            if (_HistorySymbolId != Guid.Empty)
            {
                Resources.ctlMontecarlo.StopHistoryContext(_HistorySymbolId, 'ɓ', 528);
                _HistorySymbolId = Guid.Empty;
                _HistoryData = null;
            }

            var vUnderlying = _Strategy == null ? null : Forms.frmVolatilityCalculator.GetMainUnderlying(_Strategy, 412, 422);
            var vOC = vUnderlying == null ? null : LongShortPremiumIntelligence.PremiumIntelligenceData.GetOptionsChain(vUnderlying, 347, 'Ĳ');

            // Any early return below leaves the initialized flag false, so Calculate retries on
            // its next call.
            if (vOC == null)
            {
                return;
            }

            var vTradingClass = ctlOptionEvaluatorChart3D.GetTradingClass(vOC, 'Ȩ', 520);
            var vExpiries = vOC.GetExpiries(vTradingClass);

            if (vExpiries == null || vExpiries.Count < 2)
            {
                return;
            }

            // The target date is offset 30 from the current timestamp, and the expiry nearest to
            // it becomes the first selection.
            var vNow = LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(100, 14);
            var vTargetDate = Resources.ctlMarketStrategy.OffsetDate(ref vNow, 30d, 35, 105);

            var vExpiry = vExpiries.FindNearest(vTargetDate);
            var vExpiry2 = vExpiry;

            // The second expiry comes from the other side of the target so that the pair brackets
            // it. When the nearest expiry is earlier, it is the first expiry after the target;
            // otherwise it is the last expiry before it. If no such expiry exists, the default
            // DateTime.MinValue comes back and the nearest expiry is reused, so both calculators
            // share one date.
            if (ctlMontecarlo.IsEarlierThan(vExpiry, vTargetDate, 839, 847))
            {
                vExpiry2 = vExpiries.FirstOrDefault(d => PremiumIntelligenceUi.SelectionDialog.IsAfter(d, vTargetDate, 504, 'Ƣ'));

                if (vExpiry2 == DateTime.MinValue || vExpiry2 == DateTime.MaxValue)
                {
                    vExpiry2 = vExpiry;
                }
            }
            else
            {
                vExpiry2 = vExpiries.LastOrDefault(d => ctlMontecarlo.IsEarlierThan(d, vTargetDate, 177, 185));

                if (vExpiry2 == DateTime.MinValue || vExpiry2 == DateTime.MaxValue)
                {
                    vExpiry2 = vExpiry;
                }
            }

            // Checked after the dates are chosen; null calculators mean the instance was disposed.
            if (_Call1 == null || _Put1 == null)
            {
                return;
            }

            _Call1.Selection = new DataFeed.OptionChainTradingClassExpirySelection(vTradingClass, vExpiry);
            _Put1.Selection = new DataFeed.OptionChainTradingClassExpirySelection(vTradingClass, vExpiry2);

            // Each weight comes from the other expiry's distance to the target, so the closer
            // expiry counts more. For example, distances 5 and 7 give weights 7/12 ≈ 0.58 for the
            // first expiry and 5/12 ≈ 0.42 for the second.
            var vDifference = Forms.frmOptionEvaluator.GetTimeDifference(vExpiry, vTargetDate, '˸', 'ʝ');
            var vDistance1 = Math.Abs(ctlMarketStrategy.GetDurationInUnit(ref vDifference, '\u0085', '\u009F'));
            vDifference = Forms.frmOptionEvaluator.GetTimeDifference(vExpiry2, vTargetDate, 'ɨ', 'ȍ');
            var vDistance2 = Math.Abs(ctlMarketStrategy.GetDurationInUnit(ref vDifference, '̜', '̆'));
            var vTotalDistance = vDistance1 + vDistance2;

            _C1ExpiryWeight = vDistance2 / vTotalDistance;
            _C2ExpiryWeight = 1d - _C1ExpiryWeight;

            // A NaN result is ignored by the PriceRounding setter, which leaves the previous step.
            PriceRounding = CalculateUnderlyingRounding(Forms.frmVolatilityCalculator.FindMainUnderlying(_Strategy, 304, 'ı'), vOC, vTradingClass, vExpiries);

            _RoundingCalculatedInitialized = true;

            OnChangedSkewSelection?.Invoke(this, EventArgs.Empty);

            // Requests 500 one-minute bars for the strategy's user-defined main underlying.
            // _HistoryManager_OnDataAvailable stores the delivered series and CalculateVWAP reads
            // it.
            var v8 = new DataFeed.ChartSelection();
            v8.SymbolSelection = _Strategy.UserDefinedMainUnderlying.Symbol;
            v8.Periodicity = DataFeed.Periodicity.Minutely;
            v8.Interval = 1;
            v8.BarsCount = 500;

            // A fresh id for each request lets the data callback discard bars from requests
            // started earlier.
            _HistorySymbolId = Guid.NewGuid();

            DataFeed.HistoryContextEvents vHCEvents = new DataFeed.HistoryContextEvents();
            vHCEvents.OnDataAvailable += _HistoryManager_OnDataAvailable;

            DataFeed.HistoryContextManager.Start(_HistorySymbolId, v8, vHCEvents);
        }

        private static double CalculateMinStrikeIncrement(DataFeed.OptionChain d, string e, List<DateTime> m)
        {
            // Smallest gap between adjacent strikes across all given expiries. For example,
            // strikes 95, 100, 102.5 and 105 give gaps 5, 2.5 and 2.5, so the result is 2.5.
            // Missing input returns NaN.
            if (d == null || m == null || m.Count < 1)
            {
                return double.NaN;
            }

            var vMinIncrement = double.MaxValue;

            foreach (var vExpiry in m)
            {
                var vStrikeList = d.GetStrikes(e, vExpiry);

                // Strike lists that are not List<double>, or that hold fewer than two strikes, are
                // skipped. If every list is skipped, the minimum stays double.MaxValue until the
                // validity check.
                if (!(vStrikeList is List<double> vList) || vList.Count < 2)
                {
                    continue;
                }

                // Sorts that list instance in place so that neighbouring entries give the gaps; a
                // repeated strike produces a gap of zero.
                vList.Sort();
                var vAlpha = double.NaN;

                foreach (var vOmega in vList)
                {
                    if (double.IsNaN(vAlpha))
                    {
                        vAlpha = vOmega;
                        continue;
                    }

                    var vDiff = vOmega - vAlpha;
                    vMinIncrement = Math.Min(vMinIncrement, vDiff);
                    vAlpha = vOmega;
                }
            }

            if (!vMinIncrement.IsValidPrice())
            {
                return double.NaN;
            }

            return vMinIncrement;
        }

        private static double CalculateUnderlyingRounding(Underlying a, DataFeed.OptionChain b, string c, List<DateTime> d)
        {
            // Chooses the rounding step from the underlying's security type code. It falls back to
            // the smallest strike gap when the underlying has no symbol selection or its type code
            // has no dedicated rule.
            DataFeed.SymbolSelection v = null;

            if (a != null)
            {
                v = Properties.Resources.GetSymbolSelection(a, 'ƣ', 443);
            }

            if
                (v == null)
            {
                return CalculateMinStrikeIncrement(b, c, d);
            }

            var vType = DpdChartControl.GetSecurityType(a, 'ˉ', 763);

            switch ((int)vType)
            {
                case 0:
                    return SkewCalculator.GetMinTick(a, '̣', 859);

                case 2:
                case 22:
                case 36:
                case 39:
                    return a.MinTick;

                case 3:
                case 4:
                    // For type codes 3 and 4, the futures entry with the largest PointValue times
                    // LotSize supplies the TickID, and the tick is looked up at the current last
                    // price. Without futures data the strike gap is used instead.
                    var vFuturesData = Properties.Resources.GetSymbolSelection(a, 'ɭ', 629).FuturesData;
                    if (vFuturesData == null || vFuturesData.Count <= 0)
                    {
                        return CalculateMinStrikeIncrement(b, c, d);
                    }

                    var x = Properties.Resources.GetSymbolSelection(a, '͐', 840).FuturesData
                        .OrderByDescending(f => f.PointValue * f.LotSize)
                        .FirstOrDefault();

                    if (x == null)
                    {
                        return CalculateMinStrikeIncrement(b, c, d);
                    }

                    return ctlOptionEvaluatorChart3D.GetMinimumTick(x.TickID, SerializationSupport.GetLastPrice(a, 593, 'Ȅ'), 566, 607);

                // Type codes 66 and 67 round to a quarter of the smallest strike gap, for example
                // 0.625 for a gap of 2.5.
                case 66:
                case 67:
                    return 0.25 * CalculateMinStrikeIncrement(b, c, d);

                default:
                    return CalculateMinStrikeIncrement(b, c, d);
            }
        }

        private void _Strategy_OnMainUnderlyingChanged(object d, Underlying e)
        {
            // A new main underlying invalidates the levels, expiries and rounding, so selection
            // runs again and restarts the history request.
            InitializeLevels();

            _RoundingCalculatedInitialized = false;
            InitializeSelections();
        }

        private double CalculateVWAP()
        {
            // Volume-weighted typical price, (high + low + close) / 3, over the bars of the most
            // recent calendar day in the history series. It returns NaN when this cannot be
            // formed, which makes Calculate use the last price.
            if (_HistoryData == null)
            {
                return double.NaN;
            }

            if (ctlOptionEvaluatorChart2D.GetCount(_HistoryData, 'Ğ', 289) < 3)
            {
                return double.NaN;
            }

            double[] vDates = null;
            double[] vOpen = null;
            double[] vHigh = null;
            double[] vLow = null;
            double[] vClose = null;
            double[] vVolume = null;

            // Loads every bar; all arrays must then be present and of equal length.
            Forms.frmOptionEvaluator.LoadBarArrays(_HistoryData, -1, ref vDates, ref vOpen, ref vHigh, ref vLow, ref vClose, ref vVolume, 280, 'Ć');

            if (vDates == null || vHigh == null || vLow == null || vClose == null || vVolume == null)
            {
                return double.NaN;
            }

            var vEnd = vDates.Length;

            if (vEnd < 2)
            {
                return double.NaN;
            }

            if (vEnd != vHigh.Length || vEnd != vLow.Length || vEnd != vClose.Length || vEnd != vVolume.Length)
            {
                return double.NaN;
            }

            var vStart = -1;

            // Scans back from the newest bar to the first bar sharing its calendar date; the date
            // array holds tick counts as doubles. The day is used if it has 21 or more bars, or if
            // all bars share one date. For example, with 500 bars and the last day starting at
            // index 470, bars 470 to 499 are averaged. A last day of fewer than 21 bars with any
            // earlier bar before it ends in NaN.
            while (true)
            {
                var vLastDate = new DateTime((long)vDates[vEnd - 1]);
                var vIndex = vEnd - 1;

                while (vIndex >= 0)
                {
                    var vDate = new DateTime((long)vDates[vIndex]);

                    if (vDate.Date != vLastDate.Date)
                    {
                        vStart = vIndex + 1;
                        break;
                    }

                    vIndex--;
                }

                if (vIndex < 0 || vEnd - vStart - 1 >= 20)
                {
                    break;
                }

                if (vStart > 1)
                {
                    return double.NaN;
                }

                var vNextEnd = vStart + 1;

                if (vNextEnd >= vEnd)
                {
                    return double.NaN;
                }

                vEnd = vNextEnd;
            }

            if (vStart < 0)
            {
                vStart = 0;
            }

            var vDpd = 0.0;
            var vSum = 0.0;

            for (var i1 = vStart; i1 < vEnd; i1++)
            {
                var vValue = (vHigh[i1] + vLow[i1] + vClose[i1]) / 3d;
                var vWeight = vVolume[i1];

                vDpd += vValue * vWeight;
                vSum += vWeight;
            }

            // A volume total that fails IsValidPrice gives NaN instead of a division.
            if (!vSum.IsValidPrice())
            {
                return double.NaN;
            }

            return vDpd / vSum;
        }
        
        private void _HistoryManager_OnDataAvailable(Guid d, DataFeed.BarSerie e)
        {
            // Only bars for the current request id are kept; late deliveries for a stopped request
            // are dropped.
            if (d == _HistorySymbolId)
            {
                _HistoryData = e;
            }
        }
    }
}
