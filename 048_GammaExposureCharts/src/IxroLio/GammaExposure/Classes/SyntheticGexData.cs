using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using zalneBex;
using galdaLio.Underlyings;
using DataFeed;

namespace IxroLio.GammaExposure.Classes
{
    /// <summary>
    /// Contains all the data of the series synthetic gex, divided in different arrays,
    /// length is the same for all the lists contained.
    /// </summary>
    public class SyntheticGexData
    {

        /// <summary>
        /// Actual total gex computed from the underlying's option chain, it should be different from the last
        /// point of SyntheticGexHistory
        /// </summary>
        public double RealTotalGex { get; set; } = 0;

        /// <summary>
        /// The gex acquisition date of the real gex point
        /// </summary>
        public DateTime RealGexAcquisitionDate { get; set; }

        /// <summary>
        /// Synthetic gex history, calculated from timeframe of series passed
        /// </summary>
        public List<double> SyntheticGexHistory { get; set; }

        /// <summary>
        /// Hedge signal of every period: 1 when the high meets its regression, -1 when the low does, 0 otherwise
        /// </summary>
        public List<int> GexHedgeSignals { get; set; }

        /// <summary>
        /// Compute SyntheticGex, periods passed are the number of periods on which numbers are collected from netgex
        /// </summary>
        /// <param name="underlying">Underlying given to get netgex</param>
        /// <param name="syntheticGexPeriods">Number of periods on which numbers are collected when computing synthetic gex</param>
        /// <param name="hedgePeriods">Number of periods on which numbers are collected when computing synthetic gex (hedge algo)</param>
        /// <returns>Returns false when errors occurred</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool Calculate(Underlying underlying, int syntheticGexPeriods = 14, int hedgePeriods = 10)
            => Calculate(underlying, underlying?.SerieFirst_A5, syntheticGexPeriods, hedgePeriods);

        /// <summary>
        /// Compute SyntheticGex, periods passed are the number of periods on which numbers are collected from netgex
        /// </summary>
        /// <param name="underlying">Underlying given to get netgex</param>
        /// <param name="history">Series in order to compute synthetic gex</param>
        /// <param name="syntheticGexPeriods">Number of periods on which numbers are collected when computing synthetic gex</param>
        /// <param name="hedgePeriods">Number of periods on which numbers are collected when computing synthetic gex (hedge algo)</param>
        /// <returns>Returns false when errors occurred</returns>
        public bool Calculate(Underlying underlying, BarSerie history, int syntheticGexPeriods = 14, int hedgePeriods = 10)
        {
            // With no bar series there is nothing to build the history or signals from.
            if (history == default)
                return false;
            var periodCount = history.Count;

            try
            {
                var gexData = GammaExposureByStrike.GetData(underlying, null, out DateTime date);
                // A date of DateTime.MinValue or DateTime.MaxValue means no usable chain data, so
                // the result is false.
                if (date == DateTime.MinValue)
                    return false;

                if (date == DateTime.MaxValue)
                    return false;

                // sum net exposures of every strike
                var totalGex = 0.0;
                // With no chain data the total stays 0 and the synthetic history is still computed
                // from that value.
                if (gexData != default)                
                    foreach (var kvp in gexData)
                    {
                        // Strikes with no exposure entry add nothing to the total.
                        if (kvp.Value == null) continue;
                        totalGex += kvp.Value.Net;
                    }

                // Receives the real total and its date, so the synthetic series is built from the
                // current exposure.
                var syntheticGex = SyntheticGexEstimator.Calculate(history, syntheticGexPeriods, totalGex, date);
                if (syntheticGex == null)
                    return false;

                // The synthetic series must line up with the bars one to one, because signals are
                // indexed by the same period.
                if (syntheticGex.Count != periodCount)
                    return false;

                List<double> dates = null;
                List<double> opens = null;
                List<double> highs = null;
                List<double> lows = null;
                List<double> closes = null;
                List<double> volumes = null;

                // int.MaxValue asks for the whole series, so the lengths can be compared with
                // periodCount.
                HistoryAsArrays.GetTimeSeriesData(history, int.MaxValue, ref dates, ref opens, ref highs, ref lows, ref closes, ref volumes);

                // calculate regression over highs and lows
                PrinoTec.EasyScript.TaSdkField
                    fhighs = new PrinoTec.EasyScript.TaSdkField(highs),
                    flows = new PrinoTec.EasyScript.TaSdkField(lows);
                var fHighs3BarVLREG = fhighs.Vlreg(hedgePeriods);
                var fLows3BarVLREG = flows.Vlreg(hedgePeriods);

                if (highs == default)
                    return false;

                if (lows == default)
                    return false;

                var highs3BarVlReg = fHighs3BarVLREG?.Data;
                if (highs3BarVlReg == default)
                    return false;

                var bidAsk3BarVlReg = fLows3BarVLREG?.Data;
                if (bidAsk3BarVlReg == default)
                    return false;

                // Every array is read at the same period index below, so any length other than the
                // bar count aborts before indexing.
                if (highs.Count != periodCount)
                    return false;
                else if (lows.Count != periodCount)
                    return false;
                else if (highs3BarVlReg.Length != periodCount)
                    return false;
                else if (bidAsk3BarVlReg.Length != periodCount)
                    return false;

                // Starts at 0, so the first match on either side can signal.
                var r =  0;
                // Holds exactly one entry per bar.
                var signals = new List<int>(periodCount);
                for(var period = 0; period < periodCount; period++)
                {
                    double xrHighVolReg = highs3BarVlReg[period];

                    // NaN or the value -9.87654321E08 counts as no regression value, so this side
                    // cannot signal for the period.
                    bool xrHighVolRegIsNan = double.IsNaN(xrHighVolReg) || Math.Abs(xrHighVolReg - -9.87654321E08) < Double.Epsilon;

                    double xrBidAskVolReg = bidAsk3BarVlReg[period];
                    bool xrBidAskVolRegIsNan = double.IsNaN(xrBidAskVolReg) || Math.Abs(xrBidAskVolReg - -9.87654321E08) < Double.Epsilon;

                    // r holds the last nonzero signal, so a side signals again only after the
                    // other side has signalled. Repeated matches on the same side add 0. The high
                    // is tested first, so a bar that matches both lines gives 1 unless the last
                    // signal was already 1.
                    if (r != 1 && !xrHighVolRegIsNan
                        && Math.Abs(highs[period] - xrHighVolReg) < Double.Epsilon)
                    {
                        r = 1;
                        signals.Add(r);
                    }
                    else if (r != -1 && !xrBidAskVolRegIsNan
                        && Math.Abs(lows[period] - xrBidAskVolReg) < Double.Epsilon)
                    {
                        r = -1;
                        signals.Add(r);
                    }
                    else
                        signals.Add(0);
                }

                // update state variables 
                RealTotalGex = totalGex;
                RealGexAcquisitionDate = date;
                SyntheticGexHistory = syntheticGex;
                GexHedgeSignals = signals;


            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false, leaving the properties unchanged.
                Logger.Iceberg.Error(ex);
                return false;
            }

            return true;
        }
    }
}
