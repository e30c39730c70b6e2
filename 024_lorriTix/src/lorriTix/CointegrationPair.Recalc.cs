/*
 * Recomputes the cointegration result for a pair of instrument series held in AssetA and Actions,
 * and manages how long the pair stays subscribed. Both recalculation methods run only when both
 * selections are set. Each derives a per-lot value for both series and lets an optional handler
 * change the calculation mode. The outcome goes into Results and the two series ratios. Start
 * subscribes both series and increments activeCount, while Stop releases them, decrements it and
 * disposes at zero or below, so the two calls must be paired.
 */
using System;
using System.Collections.Concurrent;
using lorriTix.Resources.Forms;
using DataFeed;
using calneVo;
using System.Threading;
using lorriTix.Resources.Controls;
using zalneBex;
using System.Timers;

using Timer = System.Timers.Timer;
using App.Charting;

namespace lorriTix
{
    /// <summary>
    /// Calculate cointegration of the two instruments.
    /// </summary>
    public partial class CointegrationPair: IDisposable
    {
        /// <summary>
        /// Wraps one delegate that receives the calculation mode by reference, so a subscriber can
        /// overwrite the mode before the calculation uses it.
        /// </summary>
        public class OnGetCalculationTypeDelegate
        {
            public delegate void OnValueChanged(ref CointegrationCalculation e);

            private OnValueChanged _event;

            public OnValueChanged Event
            {
                get
                {
                    return _event;
                }
                set
                {
                    _event = value;
                }
            }

            public void Invoke(ref CointegrationCalculation e)
            {
                // Copying to a local means the null check and the call use the same delegate even
                // if Event is reassigned between them.
                OnValueChanged evnt = _event;
                if (evnt != null)
                {
                    evnt(ref e);
                }
            }
        }

        #region Public methods

        /// <summary>
        /// Recalculate the chart or the result
        /// </summary>
        /// <returns></returns>
        public bool ChartRecalc()
        {
            bool result;
            try
            {
                // If the two charts are set
                if (AssetA != null && AssetA.selection != null && AssetA.selection.SymbolSelection != null && Actions != null && Actions.selection != null && Actions.selection.SymbolSelection != null)
                {
                    // Calculate the value of one lot of each serie...
                    double commPerLot0 = AssetA.selection.SymbolSelection.PointValue * AssetA.selection.SymbolSelection.LotSize, commPerLot1 = Actions.selection.SymbolSelection.PointValue * Actions.selection.SymbolSelection.LotSize;
                    // The per-lot values above are PointValue times LotSize, so a PointValue of 10
                    // with a LotSize of 100 gives 1000. The mode starts as NONE and is used
                    // unchanged when no handler is set or the handler leaves it alone.
                    CointegrationCalculation calculation = CointegrationCalculation.NONE;
                    if (getCalculationTypeHandler != null)
                        getCalculationTypeHandler.Invoke(ref calculation);
                    // ... and calculate the cointegration.
                    BacktestRunner.FillResults(ref Results, ref parameters, AssetA.barSeries, Actions.barSeries, new PeriodicityPair(AssetA.selection.Periodicity, AssetA.selection.Interval), commPerLot0, commPerLot1, calculation, ref invalidSerie0Data, ref invalidSerie1Data);
                    // Set the ratio of the serie 0 and 1.
                    if (Results != null)
                    {
                        Serie0Ratio = Results.serie0Ratio;
                        Serie1Ratio = Results.serie1Ratio;
                    }
                    // True is reported whenever both selections were present, even if FillResults
                    // left Results null.
                    result = true;
                }
                else
                    result = false;
            }
            catch (Exception ex)
            {
				Logger.Overspread.Error(ex);
                // Any exception during the calculation is logged and turned into a false result
                // instead of propagating.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Forces the total recalculation of the charts or the cointegration result.
        /// </summary>
        /// <returns>
        /// Recalculation success.
        /// </returns>
        public bool FullRecalc()
        {
            try
            {
                // If the two charts are set...
                if (AssetA != null && AssetA.selection != null && AssetA.selection.SymbolSelection != null && Actions != null && Actions.selection != null && Actions.selection.SymbolSelection != null)
                {
                    // ... calculate the value of one lot of each chart...
                    double commPerLot0 = AssetA.selection.SymbolSelection.PointValue * AssetA.selection.SymbolSelection.LotSize, commPerLot1 = Actions.selection.SymbolSelection.PointValue * Actions.selection.SymbolSelection.LotSize;
                    // The default here is FULL, unlike the NONE default in ChartRecalc.
                    CointegrationCalculation calculation = CointegrationCalculation.FULL;
                    if (getCalculationTypeHandler != null)
                        getCalculationTypeHandler.Invoke(ref calculation);

                    // The result goes into a local first, so Results and the ratios change only
                    // after the checks below pass.
                    JohansenCointegrationResults res = SpreadUtilities.ComputeCointegration(AssetA.barSeries, Actions.barSeries, new PeriodicityPair(AssetA.selection.Periodicity, AssetA.selection.Interval), commPerLot0, commPerLot1, parameters, calculation, ref invalidSerie0Data, ref invalidSerie1Data);

                    // A null result keeps the previous Results and ratios.
                    if (res == null)
                        return false;

                    // Keep a valid result rather than replacing it with an empty one.
                    if (Results != null && res.cointegrationFactor < double.Epsilon && Results.cointegrationFactor > double.Epsilon)
                        return false;

                    // Replacing Results and both ratios together keeps them consistent with one
                    // calculation.
                    Results = res;
                    // Set the ratio of serie0 and serie1.
                    if (Results != null)
                    {
                        Serie0Ratio = res.serie0Ratio;
                        Serie1Ratio = res.serie1Ratio;
                    }
                    return true;
                }
                // Reached when either selection is missing, and nothing is changed.
                return false;
            }
            catch (Exception ex)
            {
				Logger.Overspread.Error(ex);
                return false;
            }
        }

        public void Start()
        {
            // Both series are subscribed with the same IsStatic flag.
            AssetA.Subscribe(IsStatic);
            Actions.Subscribe(IsStatic);

            activeCount++;
        }

        public void Stop()
        {
            if (AssetA != null)
                AssetA.ReleaseReference();
            if (Actions != null)
                Actions.ReleaseReference();

            // activeCount counts Start calls not yet matched by Stop. The pair is disposed once no
            // starts remain, and also if Stop has been called more often than Start.
            activeCount--;
            if (activeCount <= 0)
                Dispose();
        }

        public TimeSpan GetTimeToNextTimerTick()
        {
            DateTime now = DateTime.Now;
            DateTime old = LastUpdate.Value;

            // The offset from the last update minus the current time gives the wait. The result is
            // negative when that moment has already passed.
            return ctlSpreadViewComplete.OffsetTime(ref old, PairState.RowIndex, 401, 468) - now;
        }

        public PeriodicityPair GetTimeFrame()
        {
            Periodicity periodicity;
            int interval;
            // Without a parent there is no timeframe to report, so callers must handle null.
            if (Parent == null)
                return null;
            Parent.GetTimeframe(out periodicity, out interval);
            return new PeriodicityPair(periodicity, interval);
        }
        #endregion Public methods
    }
}
