/*
 * Persists an underlying's state to a binary stream and rebuilds one from it. SaveBinaryWriterBase
 * writes an Int32 marker of 23 and then every field, including nested futures, options and
 * forwards, in one fixed order, so any reader has to consume them in exactly that order.
 * LoadBinary copies a block from the reader into a memory stream and passes it to Deserialize with
 * the templateonly flag. Both methods log exceptions and swallow them instead of passing them to
 * the caller.
 */
using System;
using System.Collections.Concurrent;
using DataFeed;
using renlaVel;
using zalneBex;
using galdaLio.Hedging;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using veltaNix;
using beeTheoreticals;
using galdaLio.Serialization;
using Loader;


namespace galdaLio.Underlyings
{ 
    public partial class Underlying : Security
    {
        #region Binary serialization

        /// <summary>
        /// Writes the binary state of the underlying
        /// </summary>
        /// <param name="bw">The bw.</param>
        protected virtual void SaveBinaryWriterBase(System.IO.BinaryWriter bw)
        {
            // A null writer logs a warning and returns without writing anything, so the caller
            // gets no bytes and no exception.
            if (bw == null)
            {
                Resources.Security.Log<object, Logger>(OptionFutureBinomialCall.ResolveLogger('̡', 880), WarrantPut.DecodeString(1, 35492054, null), 560, 'ȑ');
                return;
            }

            // Bytes already written are not undone if a later step throws, so a failed save can
            // leave a partial record in the stream.
            try
            {
                // The literal is an int, so four bytes come before the identifier.
                bw.Write(23);  // indicates version
                // Guid.ToByteArray always gives 16 bytes, so this slot has a fixed size.
                bw.Write(this.m_id.ToByteArray());
                FXOptionDoubleNoTouch.WriteSymbolSelection(bw, this.m_symbol, 20, '4');
                bw.Write((Int32)this.m_securityType);
                GreeksSnapshot.WriteBrokerCosts(bw, this.m_brokerCosts, 410, 499);
                Serialization.SerializationSupport.WriteTradeList(bw, this.m_trades); // variable size

                // All three calls pass null as the item, so these slots are written from null
                // every time; the bytes that come out depend on WriteValueItem.
                GammaScalpingCall.WriteValueItem<System.IO.BinaryWriter, ValueItem>(bw, null, 430, 'ǎ');
                GammaScalpingCall.WriteValueItem<System.IO.BinaryWriter, ValueItem>(bw, null, 894, '̞');
                GammaScalpingCall.WriteValueItem<System.IO.BinaryWriter, ValueItem>(bw, null, 50, 'R');

                bw.Write(this.m_bidSize);
                bw.Write(this.m_askSize);
                bw.Write(this.m_tradeVolume);
                bw.Write(this.m_connected);
                bw.Write(this.m_name);
                // Only the Ticks value (an Int64) is stored, so the DateTime's Kind is lost.
                bw.Write(this.m_expiryDate.Ticks);  // дата экспирации инструмента
                // Enums are stored as their Int32 values here and below, so renumbering an enum
                // member changes how saved data is read.
                bw.Write((int)ProfitLossPriceType);
                bw.Write(this.m_currentPositionMaxProfit);
                
                bw.Write(m_canTrade);
                bw.Write(m_hedgingWeightPercent);
                bw.Write(m_useForHedge);
                bw.Write(m_canShort);
                bw.Write((int)m_hedgePriority);
                bw.Write((int)m_hedgePriceType);
                OptionBinomialEuropeanPut.WriteSmartMove(bw, m_hedgeSmartMove, 'Ϝ', 1006);
                bw.Write((int)m_hedgeOrderDirection);
                bw.Write(m_hedgeMinQuantity);
                bw.Write(m_sampledRTVolatility);
                bw.Write(Proto_legColor);
                // Dividends
                FXOptionPutWindowBarrierUpIn.WriteDividends(bw, m_dividends, 570, 638);

                bw.Write(HistoricalVolatility2);
                bw.Write(ReferenceVolatility);

                bw.Write(ReferenceRate);
                bw.Write(PricingState.PreviousValue);

                calneVo.LoadSave.WriteObject<ConcurrentDictionary<DateTime, double>>(bw, HistoricalPrices);
                bw.Write(CachedStdDev);
                bw.Write(PricingState.CurrentValue);
                bw.Write(Identifier.ToByteArray());
                FXOptionDoubleNoTouch.WriteSymbolSelection(bw, DataSymbol, 554, 'Ȋ');

                // Collections are stored as a count followed by that many items. A null collection
                // writes 0, the same as an empty one, so the two cannot be told apart on load.
                if (Futures2 == null)
                    bw.Write(0);
                else
                {
                    bw.Write(Futures2.Count);
                    foreach (UnderlyingFuture fut in Futures2)
                    {
                        Serialization.SerializationSupport.WriteUnderlying(bw, fut);
                    }
                }
                // Options use the same count-then-items layout, with 0 written for null.
                if (OptionList == null)
                    bw.Write(0);
                else
                {
                    bw.Write(this.OptionList.Count);
                    foreach (Option opt in this.OptionList)
                    {
                        Serialization.SerializationSupport.WriteOption(bw, opt);
                    }
                }
                bw.Write(this.m_lightAsk);
                bw.Write(this.m_lightBid);
                bw.Write(this.m_lightLast);
                bw.Write(this.m_lightUnRealized);
                // The three last-tick timestamps are stored as Ticks, in ask, bid, last order.
                bw.Write(this.m_lightAskLastTick.Ticks);
                bw.Write(this.m_lightBidLastTick.Ticks);
                bw.Write(this.m_lightLastLastTick.Ticks);
                
                if (Forwards2 == null)
                    bw.Write(0);
                else
                {
                    bw.Write(this.Forwards2.Count);
                    
                    foreach (UnderlyingForward fwd in Forwards2)
                    {
                        Serialization.SerializationSupport.WriteUnderlying(bw, fwd);
                    }
                }
                bw.Write(m_invertedPrices);
                bw.Write(m_fixedDecimalDigits);
                bw.Write(m_fixedMinTick);

                // The write runs while syncLock is held, so code that also locks syncLock cannot
                // change barSeries partway through.
                lock (syncLock)
                    bw.Write(this.barSeries);
                bw.Write((int)m_notionalMode);
                bw.Write(this.m_bondCoupon);
                bw.Write((int)OptionPremiumConvention);
                bw.Write((int)OptionDeltaConvention);
                bw.Write((int)OptionPaymentForeignDomestic);
                bw.Write(m_analysisPricePercent);
                bw.Write(m_analysisPriceMultiplier);
                bw.Write(VegaMultiplier);
                bw.Write(m_importPriceMultiplier);
                Serialization.SerializationSupport.WriteDoubleHistory(bw, this.MultiTimeframePrices);
                Serialization.SerializationSupport.WritePutCallParity(bw, this.PutCallParityCalculator);
                // Surfaces
                beeTheoreticals.SerializationSupport.Write(bw, theoreticalSurfaces);

                // These four values end the record. Any new field appended after them changes
                // where the record ends.
                bw.Write(this.NetProfitLoss);
                bw.Write((int)ExoticOptionPremiumConvention);
                bw.Write(RiskFreeRate);
                bw.Write(ForeignRiskFreeRate);
            }
            catch (System.Exception e)
            {
                // The exception is only logged, so a caller cannot tell a failed save from a good
                // one.
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Reads an underlying from the binary reader.
        /// </summary>
        /// <returns></returns>
        internal static Underlying LoadBinary(System.IO.BinaryReader br, bool templateonly)
        {
            // Stays null unless Deserialize finishes, which makes null the result for every
            // failure path.
            object a = null;
            try
            {
                if (br != null)
                {
                    // The block is copied out of br into its own stream before Deserialize runs,
                    // and the stream is disposed once Deserialize returns.
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                    {
                        ChainSelection.ReadInto(br, stream, 'Ÿ', 338);
                        a = Deserialize(stream, templateonly);
                    }
                }
                else
                {
                    // A null reader only logs; the method then returns null.
                    Resources.Security.Log<object, Logger>(OptionFutureBinomialCall.ResolveLogger('Ǳ', 416), FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(Resources.PortfolioData), 1921023873), 118, 'W');
                }
            }
            catch (System.Exception e)
            {
                Logger.Iceberg.Error(e);
                // Resetting here means an exception thrown in Deserialize also yields null.
                a = null;

            }
            // The as cast returns null instead of throwing when Deserialize returns an object that
            // is not an Underlying.
            return a as Underlying;
        }

        #endregion
    }
}
