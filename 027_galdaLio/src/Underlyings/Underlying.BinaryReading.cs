/*
 * Rebuilds an Underlying from a versioned binary stream by reading fields in one fixed order:
 * first a header that yields a format version and the object id, then a block every version
 * shares, then one optional block per later version, each read only when the header's version is
 * high enough. Nested futures, forwards and options are read through SerializationSupport and
 * attached through AddFuture, AddForward and AddOption, so their counts and contents must match
 * the order the writer used. A null reader makes the method log and return without reading
 * anything. Any exception inside the read is logged and swallowed, so fields read before the
 * failure keep their new values and the rest keep what they held.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using System.IO;
using zalneBex;
using galdaLio.Resources;
using galdaLio.Misc;
using calneVo;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using System.Linq;
using galdaLio.Portfolio;
using galdaLio.Serialization;
using galdaLio.Strategies;
using beeTheoreticals;
using elbeRen;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Analysis;
using veltaNix;

namespace galdaLio.Underlyings
{
    /// <summary>
    /// Base security class
    /// </summary>
    public partial class Underlying : Security
    {  
        protected virtual void ReadBinaryReaderBase(BinaryReader b, int streamVersion,
            bool reloadSymbolFromSymbolManager)
        {
            try
            {
                if (b == null)
                {
                    Logger.Iceberg.Error(new ArgumentNullException(nameof(b)));
                    return;
                }

                // The first four bytes are either a version number or, in the oldest format, the
                // start of the 16-byte object id, so they are kept as raw bytes until the range
                // check decides which.
                byte[] versionBytes = b.ReadBytes(4);
                int version = BitConverter.ToInt32(versionBytes, 0);

                byte[] objId;

                // A value outside 0 to 23 is taken as the oldest, unversioned layout: the four
                // bytes already read plus the next twelve form the id, and reading continues as
                // version 1.
                if (version < 0 || version > 23)
                {
                    version = 1;
                    List<byte> idBytes = new List<byte>();
                    idBytes.AddRange(versionBytes);
                    idBytes.AddRange(b.ReadBytes(12));
                    objId = idBytes.ToArray();
                }
                else
                {
                    // In versioned streams the full 16-byte id follows the version number.
                    objId = b.ReadBytes(16);
                }

                #region version 1
                m_id = new Guid(objId);

                // The symbol honours the caller's reloadSymbolFromSymbolManager flag, while
                // DataSymbol further down always passes true.
                var tempString = Security.ReadBinaryReaderString(b, reloadSymbolFromSymbolManager);
                m_symbol = tempString;

                m_securityType = (SecurityType)ReadBinaryReaderInt(b);
                // A boolean flag comes first; when it is false no broker-cost data follows in the
                // stream and the field is set to null.
                m_brokerCosts = b.ReadBoolean() ? calneVo.BrokerCosts.ReadBinaryReader(b) : null;

                m_trades = galdaLio.Serialization.SerializationSupport.ReadTradeList(b);
                // These three value items are read only to advance the stream and their values are
                // discarded.
                b.ReadValueItem();
                b.ReadValueItem();
                b.ReadValueItem();

                // Streams before version 12 stored bid size, ask size and trade volume as 64-bit
                // integers; from version 12 on they are read with ReadBinaryReaderDouble.
                if (version < 12)
                {
                    m_bidSize = b.ReadInt64();
                    m_askSize = b.ReadInt64();
                    m_tradeVolume = b.ReadInt64();
                }
                else
                {
                    m_bidSize = ReadBinaryReaderDouble(b);
                    m_askSize = ReadBinaryReaderDouble(b);
                    m_tradeVolume = ReadBinaryReaderDouble(b);
                }

                m_connected = b.ReadBoolean();
                m_name = b.ReadString();
                m_expiryDate = new DateTime(b.ReadInt64());

                ReadBinaryReaderInt(b);  // reserved
                
                m_currentPositionMaxProfit = ReadBinaryReaderDouble(b);
                m_canTrade = b.ReadBoolean();
                m_hedgingWeightPercent = ReadBinaryReaderDouble(b);
                m_useForHedge = b.ReadBoolean();

                m_canShort = b.ReadBoolean();
                m_hedgePriority = (HedgePriority)ReadBinaryReaderInt(b);
                m_hedgePriceType = (TradeLimitPrice)ReadBinaryReaderInt(b);
                m_hedgeSmartMove = b.ReadOrderSmartMove();
                m_hedgeOrderDirection = (HedgeOrderDirection)ReadBinaryReaderInt(b);

                // Before version 13 the minimum hedge quantity was written as an int; later
                // versions write a double, so the reader must pick the matching width to stay
                // aligned.
                if (version < 13)
                {
                    m_hedgeMinQuantity = ReadBinaryReaderInt(b);
                }
                else
                {
                    m_hedgeMinQuantity = ReadBinaryReaderDouble(b);
                }

                m_sampledRTVolatility = ReadBinaryReaderDouble(b);

                Proto_legColor = ReadBinaryReaderInt(b);

                m_dividends = ReadBinaryReaderList<renlaVel.DividendEntry>(b);

                // Streams before version 19 carry exactly two surfaces inline at this point; they
                // are stored as one pair in the surfaces collection, replacing any pair already
                // under the same key, and downloadFlag is set. From version 19 the collection is
                // read at the end of the stream instead.
                if (version < 19)
                {
                    if (this.theoreticalSurfaces == null)
                    {
                        this.theoreticalSurfaces = new TheoreticalSurfacesCollection();
                    }

                    var surfaces = new Tuple<TheoreticalSurface, TheoreticalSurface>(
                        ReadBinaryReaderTheoreticalSurface(b),
                        ReadBinaryReaderTheoreticalSurface(b));
              
                    theoreticalSurfaces.Surfaces.AddOrUpdate(string.Empty, surfaces,
                        (string k, Tuple<TheoreticalSurface, TheoreticalSurface> v) => surfaces);

                    downloadFlag = true;
                }

                HistoricalVolatility2 = ReadBinaryReaderDouble(b);
                ReferenceVolatility = ReadBinaryReaderDouble(b);
                ReferenceRate = ReadBinaryReaderDouble(b);
                PricingState.PreviousValue = ReadBinaryReaderDouble(b);
                HistoricalPrices = calneVo.LoadSave.ReadObject<ConcurrentDictionary<DateTime, double>>(b);
                CachedStdDev = ReadBinaryReaderDouble(b);
                PricingState.CurrentValue = ReadBinaryReaderDouble(b);

                // A second 16-byte Guid follows, assigned to Identifier, which is separate from
                // the object id read in the header.
                var underlyingIdBytes = b.ReadBytes(16);
                Identifier = new Guid(underlyingIdBytes);
                DataSymbol = Security.ReadBinaryReaderString(b, true);

                if (Futures2 == null)
                {
                    Futures2 = new List<UnderlyingFuture>();
                }

                // Each future is read whether or not it is kept: entries that come back null or as
                // another type are consumed from the stream but not added.
                int count = ReadBinaryReaderInt(b);
                for (int i = 0; i < count; i++)
                {
                    UnderlyingFuture future = galdaLio.Serialization.SerializationSupport.ReadUnderlying(b, false) as UnderlyingFuture;
                    if (future is UnderlyingFuture)
                    {
                        AddFuture(future);
                    }
                }

                if (OptionList == null)
                {
                    OptionList = new List<Option>();
                }

                // Options follow the same count-then-items layout; null results are skipped, so
                // the list may end up shorter than the count.
                count = ReadBinaryReaderInt(b);
                for (int i = 0; i < count; i++)
                {
                    Option option = galdaLio.Serialization.SerializationSupport.ReadOption(b);

                    if (option != null)
                    {
                        AddOption(ref option);
                    }
                }

                #endregion

                #region version 2

                // When the block is present the four light prices are read; version 1 streams
                // leave them unchanged and only reset the unrealized value and stamp all three
                // tick times with the current local time.
                if (version > 1)
                {
                    m_lightAsk = ReadBinaryReaderDouble(b);
                    m_lightBid = ReadBinaryReaderDouble(b);
                    m_lightLast = ReadBinaryReaderDouble(b);
                    m_lightUnRealized = ReadBinaryReaderDouble(b);
                    m_lightAskLastTick = new DateTime(b.ReadInt64());
                    m_lightBidLastTick = new DateTime(b.ReadInt64());
                    m_lightLastLastTick = new DateTime(b.ReadInt64());
                }
                else
                {
                    m_lightUnRealized = 0.0;
                    m_lightAskLastTick = m_lightBidLastTick = m_lightLastLastTick = DateTime.Now;
                }

                #endregion

                #region version 3

                // Forwards use the same count-then-items layout as futures, and only non-null
                // results are added.
                if (version > 2)
                {
                    if (Forwards2 == null)
                    {
                        Forwards2 = new List<UnderlyingForward>();
                    }

                    count = ReadBinaryReaderInt(b);
                    for (int i = 0; i < count; i++)
                    {
                        UnderlyingForward forward = galdaLio.Serialization.SerializationSupport.ReadUnderlying(b, false) as UnderlyingForward;

                        if (forward != null)
                        {
                            AddForward(forward);
                        }
                    }
                }

                #endregion

                #region version 4

                if (version > 3)
                {
                    m_invertedPrices = b.ReadBoolean();
                }
                
                #endregion

                #region version 5

                if (version > 4)
                {
                    m_fixedDecimalDigits = ReadBinaryReaderInt(b);
                    m_fixedMinTick = ReadBinaryReaderDouble(b);
                }
                
                #endregion

                #region version 6

                // The bar series read here is passed to OnPriceChanged rather than assigned to a
                // field; versions 6 to 16 also wrote a second series, which is read and discarded
                // so the next field lines up.
                if (version > 5)
                {
                    OnPriceChanged(null, b.ReadBarSerie() as global::DataFeed.BarSerie);

                    if (version < 17)
                    {
                        b.ReadBarSerie();
                    }
                }

                #endregion

                #region version 7

                if (version > 6)
                {
                    m_notionalMode = (NotionalMode)b.ReadInt32();
                }

                #endregion

                #region version 8

                if (version > 7)
                {
                    m_bondCoupon = b.ReadDouble();
                }

                #endregion

                #region version 9

                if (version > 8)
                {
                    OptionPremiumConvention = (FXPremiumConvention)b.ReadInt32();
                    OptionDeltaConvention = (FXDeltaConvention)b.ReadInt32();
                }

                #endregion

                #region version 10

                if (version > 9)
                {
                    OptionPaymentForeignDomestic = (FXPaymentForeignDomesticEnum)b.ReadInt32();
                }

                #endregion

                #region version 11

                if (version > 10)
                {
                    m_analysisPricePercent = b.ReadBoolean();
                    m_analysisPriceMultiplier = b.ReadDouble();
                }

                #endregion

                #region version 14

                if (version > 13)
                {
                    VegaMultiplier = b.ReadDouble();
                }

                #endregion

                #region version 15

                if (version > 14)
                {
                    m_importPriceMultiplier = b.ReadDouble();
                }

                #endregion

                #region version 16

                if (version > 15)
                {
                    MultiTimeframePrices = galdaLio.Serialization.SerializationSupport.ReadDoubleHistory(b);
                }

                #endregion

                #region version 18

                // The existing calculator is disposed and replaced only when a new one was read; a
                // null result keeps the current calculator.
                if (version > 17)
                {
                    var deserialized = galdaLio.Serialization.SerializationSupport.ReadPutCallParity(b, this);

                    if (deserialized != null)
                    {
                        PutCallParityCalculator?.Dispose();
                        PutCallParityCalculator = deserialized;
                    }
                }

                #endregion

                #region version 19

                // The surfaces collection is read only when the stream reports unread bytes, so a
                // version 19 or later stream that ends here keeps whatever collection the object
                // already held.
                if (version > 18)
                {
                    if (b.BaseStream != null)
                    {
                        if (b.BaseStream.Length > b.BaseStream.Position)
                        {
                            this.theoreticalSurfaces = beeTheoreticals.SerializationSupport.ReadTheoreticalSurfacesCollection(b);
                        }
                    }
                }

                #endregion

                // Reset before the version 20 check so that older streams always yield zero here.
                m_netProfitLossOnDeserialization = 0.0;

                #region version 20

                if (version > 19)
                {
                    m_netProfitLossOnDeserialization = b.ReadDouble();

                    // Infinite and NaN values are both replaced by zero, so the field only ever
                    // holds a finite number after this step.
                    if (Double.IsInfinity(m_netProfitLossOnDeserialization))
                    {
                        m_netProfitLossOnDeserialization = 0.0;
                    }
                    else if (Double.IsNaN(m_netProfitLossOnDeserialization))
                    {
                        m_netProfitLossOnDeserialization = 0.0;
                    }
                }

                #endregion

                #region version 21

                if (version > 20)
                {
                    ExoticOptionPremiumConvention = (FXPremiumConvention)b.ReadInt32();
                }

                #endregion

                #region version 22

                // Only version 22 exactly has this trailing block: when the stream is a
                // MemoryStream, pairs of doubles are read and discarded while at least 16 bytes
                // remain. For example, with 40 bytes left, two pairs (32 bytes) are read and the
                // last 8 bytes are left unread. Other stream types skip the block without reading.
                if (version == 22)
                {
                    var ms = b.BaseStream as MemoryStream;
                
                    if (ms != null)
                    {
                        while (ms.Position <= ms.Length - 16)
                        {
                            b.ReadDouble();
                            b.ReadDouble();
                        }
                    }
                }

                #endregion

                #region version 23

                // From version 23 on, m_riskFreeRate is cleared, the first double is read only to
                // advance the stream, and the second becomes ForeignRiskFreeRate.
                if (version > 22)
                {
                    m_riskFreeRate = null;
                    b.ReadDouble();
                    ForeignRiskFreeRate = b.ReadDouble();
                }

                #endregion
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so callers get no sign that the object was
                // only partly read.
                Logger.Iceberg.Error(e);
            }
        }
    }
}
