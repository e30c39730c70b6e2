/*
 * Adds option pricing curves, volatility lookup, threshold state and binary persistence to the
 * option security. GetCurveTimeValue samples a priced calculator across a range of underlying
 * prices, and PayoffRecalculateVolatility reads volatility under the same lock that guards the
 * calculator during saving. SaveBinaryWriter builds the whole record in a memory buffer and then
 * hands that buffer to LoadSave for the outer writer. ReadOption does the reverse: LoadSave fills
 * a buffer from the reader, and Deserialize parses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataFeed;
using System.Threading;
using calneVo;
using zalneBex;
using veltaNix;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid.Style;
using elbeRen;
using galdaLio.Underlyings;
using galdaLio;
using galdaLio.Serialization;
using beeTheoreticals;

namespace galdaLio.Options
{
    public partial class Option : Security
    {
        #region Accessors
        /// <summary>
        /// Returns null when the option is disposed or numSteps is below one, and an all-zero array
        /// when there is no position, so callers must handle both cases.
        /// </summary>
        public override double[] GetCurveTimeValue(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            if (IsDisposed)
                return null;
            if (numSteps < 1)
                return null;
            double[] res = new double[numSteps];
            if (m_trades == null || m_trades.Quantity == 0)
                return res;
            // The step divides the range by numSteps, so the last sample is xMax minus one step.
            // For example, xMin 90, xMax 110 and 4 steps give samples at 90, 95, 100 and 105.
            var xStep = (xMax - xMin) / numSteps;
            double x = xMin;
            // Works on the calculator returned by CreateOptionCalcCopy, which the using block
            // disposes when sampling ends.
            using (OptionCalc calc = CreateOptionCalcCopy())
            {
                int i = 0;
                calc.CalcEnabled = false;
                calc.AnalysisDate = analysisDate;

                while (i < numSteps)
                {
                    // Calculation is switched off while the price is set and switched back on
                    // before Price is read, so each reading follows the new underlying price.
                    calc.CalcEnabled = false;
                    calc.UnderlyingPrice = x;
                    calc.CalcEnabled = true;
                    // Each value is scaled by the position multiplier, so the curve is in position
                    // terms rather than per contract.
                    res[i] = calc.Price * prop_PositionMultiplier;
                    x += xStep;
                    i++;
                }
            }
            return res;
        }

        protected virtual double PayoffRecalculateVolatility(double referencePrice)
        {
            double volatility;

            // The lock keeps the calculator from being swapped while its volatility is read.
            lock (m_calculatorLock)
            {
                // Without a calculator this falls back to the underlying's historical volatility,
                // and to 20 when there is no underlying either.
                if (m_calculator == null)
                    volatility = m_underlying == null ? 20d : m_underlying.HistoricalVolatility;

                else volatility = m_calculator.Volatility;
            }
            return volatility;

        }

        #endregion
        #region MessageHandlers
        #endregion
        #region PublicMethods
        public void SetThresholdActiveStatus(bool active)
        {
            // A repeated call with the same value returns early, so the on and off counters are
            // reset only when the status actually changes.
            if (active == lastThresholdValue)
                return;
            bawState.IsValid = active;
            lastThresholdValue = active;
            m_numTimesThresholdOff = 0;
            m_numTimesThresholdOn = 0;
        }
        #endregion
        #region Events
        #endregion
        #region ThreadStart
        #endregion
        #region PublicAndInternalMethods
        internal static List<int> GetDefaultColumnOrder()
        {
            // A new list is built on each call, so a caller can reorder its copy without affecting
            // later defaults.
            return new List<int>()
            {
                3, 4, 0, 6, 10, 5, 9, 18, 19, 20,
                21, 22, 23, 26, 25, 27, 28, 2, 29, 1,
                30, 31, 32, 60, 33, 61, 35, 34, 36, 37,
                39, 40, 41, 42, 43, 44, 53, 57, 51, 56,
                62, 58, 59
            };
        }
        internal virtual void WriteBinaryState(System.IO.BinaryWriter writer)
        {
        }
        protected void SaveBinaryWriter(System.IO.BinaryWriter bw, int MAGIC_NUMBER)
        {
            // A null writer writes nothing, not even the magic number.
            if (bw == null)
                return;
            System.IO.Stream stream = new System.IO.MemoryStream();
            try
            {
                using (BinaryWriter bw1 = new BinaryWriter((stream as System.IO.MemoryStream)))
                {
                    // The record starts with the caller's magic number and the version 18,
                    // followed by the fields in a fixed order. Changing the order or the type of
                    // any write changes the byte layout of the record.
                    bw1.Write(MAGIC_NUMBER);
                    bw1.Write(18);//version
                    bw1.Write(m_id.ToByteArray());
                    bw1.Write(m_symbol);
                    bw1.Write((int)m_securityType);
                    LoadSave.Write(bw1, m_brokerCosts);
                    galdaLio.Serialization.SerializationSupport.WriteTradeList(bw1, m_trades);
                    // Three null ValueItem values keep their slots in the layout.
                    bw1.Write((ValueItem)null);
                    bw1.Write((ValueItem)null);
                    bw1.Write((ValueItem)null);
                    bw1.Write(m_bidSize);
                    bw1.Write(m_askSize);
                    bw1.Write(m_tradeVolume);
                    bw1.Write(m_connected);
                    bw1.Write(m_name);
                    bw1.Write(m_expiryDate.Ticks);
                    bw1.Write((int)ProfitLossPriceType);
                    bw1.Write(m_currentPositionMaxProfit);
                    bw1.Write(m_canTrade);
                    bw1.Write(m_hedgingWeightPercent);
                    bw1.Write(m_useForHedge);
                    bw1.Write(m_canShort);
                    bw1.Write((int)m_hedgePriority);
                    bw1.Write((int)m_hedgePriceType);
                    bw1.Write(m_hedgeSmartMove);
                    bw1.Write((int)m_hedgeOrderDirection);
                    bw1.Write(m_hedgeMinQuantity);
                    bw1.Write(m_sampledRTVolatility);
                    bw1.Write(Proto_legColor);
                    // The calculator is serialized under its lock so it cannot be replaced halfway
                    // through the write.
                    lock (m_calculatorLock)
                    {
                        bw1.Write(m_calculator);
                    }
                    bw1.Write(settlement);
                    bw1.Write(thresholdON);
                    bw1.Write(thresholdOFF);
                    bw1.Write(lastThresholdValue);
                    bw1.Write(theoreticalQuote);
                    bw1.Write(isGreeksValid);
                    bw1.Write(hedgingEnabled);
                    bw1.Write(m_numTimesThresholdOn);
                    bw1.Write(m_numTimesThresholdOff);
                    galdaLio.Serialization.SerializationSupport.WriteDoubleHistory(bw1, m_impliedVolatilityHistory);
                    bw1.Write(m_lightAsk);
                    bw1.Write(m_lightBid);
                    bw1.Write(m_lightLast);
                    bw1.Write(m_lightUnRealized);
                    bw1.Write(m_lightAskLastTick.Ticks);
                    bw1.Write(m_lightBidLastTick.Ticks);
                    bw1.Write(m_lightLastLastTick.Ticks);
                    bw1.Write(m_exoticPayout);
                    bw1.Write(m_invertedPrices);
                    bw1.Write((int)m_kikoStatus);
                    bw1.Write((int)m_lowerBarrierType);
                    bw1.Write((int)m_upperBarrierType);
                    bw1.Write(m_fixedDecimalDigits);
                    bw1.Write(m_fixedMinTick);
                    bw1.Write(m_fixedVolatility);
                    bw1.Write((int)m_notionalMode);
                    bw1.Write(m_analysisPricePercent);
                    bw1.Write(m_analysisPriceMultiplier);
                    bw1.Write(m_invertedPrices);
                    bw1.Write(m_fixedDecimalDigits);
                    bw1.Write(m_fixedMinTick);
                    bw1.Write(NetProfitLoss);
                    // Each nullable target is written as a presence flag, followed by the value
                    // only when the flag is true.
                    bw1.Write(TargetPositionTheta.HasValue);
                    if(TargetPositionTheta.HasValue)
                        bw1.Write(TargetPositionTheta.Value);
                    bw1.Write(TargetPositionVega.HasValue);
                    if(TargetPositionVega.HasValue)
                        bw1.Write(TargetPositionVega.Value);
                    // The finished buffer is passed to the outer writer only after every field has
                    // been written into it.
                    LoadSave.Write(bw, stream as System.IO.MemoryStream);
                }
            }
            finally
            {
                if ((stream as System.IO.MemoryStream) != null)
                    (stream as System.IO.MemoryStream).Dispose();
            }
        }
        internal static Option ReadOption(System.IO.BinaryReader bw)
        {
            // A null reader yields null instead of throwing.
            if (bw == null)
                return null;
            System.IO.Stream bw1 = new System.IO.MemoryStream();
            try
            {
                // LoadSave fills the buffer from the reader, and Deserialize then parses it. The
                // finally block disposes the buffer even when parsing throws.
                LoadSave.Read(bw, (System.IO.MemoryStream)bw1);
                return Deserialize(bw1 as System.IO.MemoryStream);
            }
            finally
            {
                if (bw1 is System.IO.MemoryStream)
                    (bw1 as System.IO.MemoryStream).Dispose();
            }
        }
        #endregion
        #region InternalClasses
        #endregion
    }


}
