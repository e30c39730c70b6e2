/*
 * Serializes an option's state into a binary record and reads one back. SaveBinaryWriter writes a
 * magic number, a fixed int and then the option's fields, trade list and implied-volatility
 * history into an in-memory buffer, then passes that buffer with the caller's writer to
 * LoadSave.Write. LoadBinaryReader has ReadBaseInfoBin fill a memory stream from a reader and
 * hands that stream to Deserialize. Fields are written positionally with no names, so the write
 * order here is the record's layout.
 */
using elbeRen;
using System.IO;
using DataFeed;
using renlaVel;
using calneVo;
using beeTheoreticals;
using veltaNix;
using beeHistoricalData;
using zalneBex;
using beeSettings;
using galdaLio.Analysis;
using galdaLio.WhatIf;
using static galdaLio.AutoHedgeBase;
using Settings = galdaLio.Properties.Settings;
using beeNetwork;
using beeBook;
using galdaLio.Underlyings;

namespace galdaLio
{
    public partial class Option : Security
    {
        internal override void WriteBinary(BinaryWriter writer)
        {
        }

        protected void SaveBinaryWriter(BinaryWriter bw, int MAGIC_NUMBER)
        {
            object o = null;
            // A null writer makes the call a no-op instead of throwing.
            if (bw == null)
                return;
            // Fields are collected in a separate memory stream, so nothing reaches the caller's
            // writer until the whole record has been built.
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                // BinaryWriter writes ints as four little-endian bytes, so the magic number fills
                // the record's first four bytes.
                w.Write(MAGIC_NUMBER);
                w.Write(17);
                // Write(byte[]) adds no length prefix, so a reader must already know how many
                // bytes the id takes.
                w.Write(m_id.ToByteArray());
                // BinaryWriter prefixes each string with its length as a 7-bit encoded int; a null
                // string throws ArgumentNullException.
                w.Write(m_symbol);
                // Enums are stored as their int values, so reordering enum members changes what
                // earlier records decode to.
                w.Write((int)m_securityType);
                w.Write(m_brokerCosts);
                SerializationSupport.WriteTradeList(w, m_trades);
                WriteEasyScriptVMValues(w, (o as ValueItem));
                WriteEasyScriptVMValues(w, (o as ValueItem));
                WriteEasyScriptVMValues(w, (o as ValueItem));
                w.Write(m_bidSize);
                w.Write(m_askSize);
                w.Write(m_tradeVolume);
                w.Write(m_connected);
                w.Write(m_name);
                // Dates are kept only as DateTime.Ticks, so their DateTimeKind is not stored.
                w.Write(m_expiryDate.Ticks);
                w.Write((int)ProfitLossPriceType);
                w.Write(m_currentPositionMaxProfit);
                w.Write(m_canTrade);
                w.Write(m_hedgingWeightPercent);
                w.Write(m_useForHedge);
                w.Write(m_canShort);
                w.Write((int)m_hedgePriority);
                w.Write((int)m_hedgePriceType);
                w.Write(m_hedgeSmartMove);
                w.Write((int)m_hedgeOrderDirection);
                w.Write(m_hedgeMinQuantity);
                w.Write(m_sampledRTVolatility);
                w.Write(Proto_legColor);
                w.Write(Calculator);
                w.Write(settlement);
                w.Write(thresholdON);
                w.Write(thresholdOFF);
                w.Write(lastThresholdValue);
                w.Write(theoreticalQuote);
                w.Write(isEnabled);
                w.Write(base.Ⴐ);
                w.Write(m_numTimesThresholdOn);
                w.Write(m_numTimesThresholdOff);
                SerializationSupport.WriteDoubleHistory(w, m_impliedVolatilityHistory);
                w.Write(m_lightAsk);
                w.Write(m_lightBid);
                w.Write(m_lightLast);
                w.Write(m_lightUnRealized);
                w.Write(m_lightAskLastTick.Ticks);
                w.Write(m_lightBidLastTick.Ticks);
                w.Write(m_lightLastLastTick.Ticks);
                w.Write(m_exoticPayout);
                w.Write(m_invertedPrices);
                w.Write((int)m_kikoStatus);
                w.Write((int)m_lowerBarrierType);
                w.Write((int)m_upperBarrierType);
                w.Write(m_fixedDecimalDigits);
                w.Write(m_fixedMinTick);
                w.Write(m_fixedVolatility);
                w.Write((int)m_notionalMode);
                w.Write(m_analysisPricePercent);
                w.Write(m_analysisPriceMultiplier);
                w.Write(m_invertedPrices);
                w.Write(m_fixedDecimalDigits);
                w.Write(m_fixedMinTick);
                w.Write(NetProfitLoss);

                // If any earlier write throws, this line is never reached and the caller's writer
                // receives nothing.
                LoadSave.Write(bw, ms);
            }
        }

        internal static Option LoadBinaryReader(BinaryReader reader)
        {
            // A null reader yields null rather than an exception.
            if (reader == null)
                return null;
            using (MemoryStream b = new MemoryStream())
            {
                ReadBaseInfoBin(reader, b);
                // The cast passes a null result through but throws InvalidCastException if
                // Deserialize returns another type.
                return (Option)Deserialize(b);
            }
        }
    }
}
