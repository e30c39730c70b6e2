/*
 * Saves an Underlying's state to a BinaryWriter as one fixed, ordered sequence of fields, and
 * loads an Underlying back by copying bytes from a BinaryReader into a memory stream and passing
 * them to Deserialize. Because the save writes bare values with no names, any reader of this data
 * must consume the fields in exactly this order and with these types. Both directions log
 * exceptions and swallow them instead of letting them propagate.
 */
using System;
using System.IO;

using zalneBex;
using veltaNix;

namespace galdaLio
{
    public partial class Underlying : Security
    {
        #region SaveBinaryWriterBase
        /// <summary>
        /// Does nothing when b is null; otherwise writes the integer 20 first and then each field
        /// in turn, so adding, removing or reordering a write changes the layout every reader
        /// depends on.
        /// </summary>
        protected virtual void SaveBinaryWriterBase(BinaryWriter b)
        {
            if (b != null)
            {
                // This local is never assigned, so each of the three calls below passes null.
                ValueItem valueItem = null;

                try
                {
                    b.Write(20);
                    b.Write(m_id.ToString());
                    SerializationSupport.Write(b, m_symbol);
                    // Enums are stored as their int values, so renumbering an enum member changes
                    // what earlier saved data loads as.
                    b.Write((int)m_securityType);
                    SerializationSupport.Write(b, m_brokerCosts);
                    SerializationSupport.WriteTradeList(b, m_trades);
                    SerializationSupport.Write(b, valueItem);
                    SerializationSupport.Write(b, valueItem);
                    SerializationSupport.Write(b, valueItem);

                    //成交量信息
                    b.Write(m_bidSize);
                    b.Write(m_askSize);
                    b.Write(m_tradeVolume);

                    b.Write(m_connected);
                    b.Write(m_name);
                    // ToBinary keeps the DateTime's Kind along with its ticks, so
                    // DateTime.FromBinary can restore it.
                    b.Write(m_expiryDate.ToBinary());
                    b.Write((int)ProfitLossPriceType);
                    b.Write(m_currentPositionMaxProfit);
                    b.Write(m_canTrade);
                    b.Write(m_hedgingWeightPercent);
                    b.Write(m_useForHedge);
                    b.Write(m_canShort);

                    b.Write((int)m_hedgePriority);
                    b.Write((int)m_hedgePriceType);
                    SerializationSupport.Write(b, m_hedgeSmartMove);
                    b.Write((int)m_hedgeOrderDirection);
                    b.Write(m_hedgeMinQuantity);
                    b.Write(m_sampledRTVolatility);

                    b.Write(Proto_legColor);        //颜色
                    SerializationSupport.Write(b, m_dividends);

                    b.Write(base.ReferencePrice);
                    b.Write(TheoreticalData.Rate);
                    b.Write(TheoreticalData.Yield);
                    b.Write(Amount);
                    calneVo.LoadSave.WriteObject(b, TheoreticalData.PriceByDate);
                    b.Write(TheoreticalData.Spread);
                    b.Write(BaseVolatility);
                    b.Write(TheoreticalData.Id.ToString());
                    SerializationSupport.Write(b, TheoreticalData.Symbol);

                    // Each collection is written as a count followed by that many items; a null
                    // collection and an empty one both produce a single 0, so a reader cannot tell
                    // them apart.
                    if (Futures != null && Futures.Count >= 1)
                    {
                        b.Write(Futures.Count);
                        foreach (var und in Futures)
                        {
                            SerializationSupport.WriteUnderlying(b, und);
                        }
                    }
                    else
                    {
                        b.Write(0);
                    }

                    if (Options != null && Options.Count >= 1)
                    {
                        b.Write(Options.Count);
                        foreach (var option in Options)
                        {
                            SerializationSupport.WriteOption(b, option);
                        }
                    }
                    else
                    {
                        b.Write(0);
                    }

                    b.Write(m_lightAsk);
                    b.Write(m_lightBid);
                    b.Write(m_lightLast);
                    b.Write(m_lightUnRealized);
                    // Only the Ticks of these timestamps are written, so their DateTimeKind is not
                    // kept.
                    b.Write(m_lightAskLastTick.Ticks);
                    b.Write(m_lightBidLastTick.Ticks);
                    b.Write(m_lightLastLastTick.Ticks);

                    if (Forwards != null && Forwards.Count >= 1)
                    {
                        b.Write(Forwards.Count);
                        foreach (var forward in Forwards)
                        {
                            SerializationSupport.WriteUnderlying(b, forward);
                        }
                    }
                    else
                    {
                        b.Write(0);
                    }
                    b.Write(m_invertedPrices);
                    b.Write(m_fixedDecimalDigits);
                    b.Write(m_fixedMinTick);

                    // The bar series is written while holding TheoreticalData.SyncRoot, so this
                    // call waits for any other code that locks that same object.
                    lock (TheoreticalData.SyncRoot)
                    {
                        global::DataFeed.SerializationSupport.Write(b, barSerie);
                    }

                    b.Write((int)m_notionalMode);
                    b.Write(m_bondCoupon);
                    b.Write((int)OptionPremiumConvention);
                    b.Write((int)OptionDeltaConvention);
                    b.Write((int)OptionPaymentForeignDomestic);
                    b.Write(m_analysisPricePercent);
                    b.Write(m_analysisPriceMultiplier);
                    b.Write(TheoreticalData.Shift);
                    b.Write(m_importPriceMultiplier);
                    SerializationSupport.WriteDoubleHistory(b, TheoreticalData.History);
                    SerializationSupport.Write(b, TheoreticalData.VolatilityHistory);
                    beeTheoreticals.SerializationSupport.Write(b, TheoreticalData.Theoreticals);
                    b.Write(NetProfitLoss);
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
            }
        }
        #endregion


        #region LoadSave
        /// <summary>
        /// Returns null when reader is null or when reading or deserializing throws; callers must
        /// check for null rather than catch exceptions.
        /// </summary>
        internal static Underlying ReadBinary(BinaryReader reader, bool flag)
        {
            object underlying;

            try
            {
                if (reader != null)
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        DailyRealizedTrade.ReadFromStream(reader, memoryStream, 95, '\u0002');
                        underlying = Deserialize(memoryStream, flag);
                    }
                }
                else
                {
                    Logger.Iceberg.Warn("possible loading problem 3");
                    underlying = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                underlying = null;
            }

            // The cast is outside the try, so if Deserialize returned an object that is not an
            // Underlying, the InvalidCastException would reach the caller instead of being logged.
            return (Underlying)underlying;
        }
        #endregion
    }
}
