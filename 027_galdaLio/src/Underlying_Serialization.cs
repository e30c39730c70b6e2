/*
 * Restores an Underlying from a binary stream by reading fields in a fixed order. A leading
 * version number decides which later fields are present and which encoding some older fields use.
 * Scalar fields are read first, then the optional theoretical surfaces and the nested futures and
 * options. After those come the light price values, the forwards and a chain of blocks, each gated
 * on a higher version. Every read must match the writer's order exactly, or all later fields
 * shift. Nested futures, options and forwards are read through SerializationSupport and attached
 * with AddFuture, AddOption and AddForward.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

using App.Trading;

using calneVo;

using renlaVel;

using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

using beeTheoreticals;

using DataFeed;

namespace galdaLio
{
    public partial class Underlying : Security
    {



        /// <summary>
        /// Fills the object from a binary stream.
        /// </summary> 
        /// <param name="b">The binary stream.</param>
        /// <param name="streamVersion">The serialized stream version; it is read again from the stream.</param>
        protected virtual void ReadBinaryReaderBase(System.IO.BinaryReader b, int streamVersion, bool reloadSymbolFromSymbolManager)
        {
            // Any exception inside this block is logged by the handler at the end and is not
            // rethrown. Fields assigned before the failing read keep their new values, and later
            // fields keep whatever they held before.
            try

            {
                // With no reader, the method logs and returns without touching any field.
                if(b == null)
                {
                   zalneBex.Logger.Iceberg.Error("Crap!! Empty Binary source. cannot deserialize from here...");
                   return;
                }

                byte[] idbytes = null;
                Object ids = galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႣ<System.IO.BinaryReader>(b, 4); // version, or start of the ID in old streams
                // The streamVersion argument is overwritten here, so the value the caller passed
                // has no effect. The accepted range is 0 to 20 inclusive. For example, a decoded 7
                // takes the else branch, and a decoded 300 takes the legacy branch.
                streamVersion = PayoffChartTemplate.ReadInt32FromBytes(ids as byte[], 0);
                if (streamVersion < 0 || streamVersion > 20)
                {
                    zalneBex.Logger.Iceberg.Error("Unknown Version!!! " + streamVersion);
                    // A value outside 0..20 is taken to mean the stream has no version header.
                    // Those first bytes then belong to the Guid, so they are kept and joined with
                    // the next chunk, and the rest of the stream is parsed as version 1.
                    streamVersion = 1;
                    System.Collections.Generic.List<byte> intermediate = new System.Collections.Generic.List<byte>();
                    intermediate.AddRange(ids as byte[]);
                    intermediate.AddRange(galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႣ<System.IO.BinaryReader>(b, 12));
                    // System.Guid(byte[]) requires exactly 16 bytes. The 4 bytes already read plus
                    // the chunk read with 12 must total 16. Any other length throws, and the outer
                    // handler logs it.
                    idbytes = intermediate.ToArray();
                }
                else
                {
                    idbytes = galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႣ<System.IO.BinaryReader>(b, 16);
                }

                m_id = new System.Guid(idbytes);
                // The reloadSymbolFromSymbolManager flag is passed only to this symbol read. The
                // TheoreticalData symbol read further down always passes true.
                m_symbol = galdaLio.Resources.Trade.Ⴄ<System.IO.BinaryReader>(b, reloadSymbolFromSymbolManager);
                m_securityType = (DataFeed.SecurityType)PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);
                m_brokerCosts = galdaLio.Resources.SecurityTooltip.Ⴓ<System.IO.BinaryReader>(b);
                m_trades = SerializationSupport.ႠႣ(b);
                // These three results are discarded. The reads exist only to move the stream past
                // values that this method does not keep.
                FXOptionTouchPut.Ⴄ<System.IO.BinaryReader>(b);
                FXOptionTouchPut.Ⴄ<System.IO.BinaryReader>(b);
                FXOptionTouchPut.Ⴄ<System.IO.BinaryReader>(b);
                // Versions 0 through 11 store the bid size, ask size and trade volume with one
                // reader, and version 12 onward with another. Both branches assign the same three
                // fields.
                if (streamVersion < 12)
                {
                    m_bidSize = galdaLio.WhatIf.WhatIfPlanElement.ႭႥ<System.IO.BinaryReader>(b);
                    m_askSize = galdaLio.WhatIf.WhatIfPlanElement.ႭႥ<System.IO.BinaryReader>(b);
                    m_tradeVolume = galdaLio.WhatIf.WhatIfPlanElement.ႭႥ<System.IO.BinaryReader>(b);
                }
                else
                {
                    m_bidSize = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                    m_askSize = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                    m_tradeVolume = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                }
                m_connected = galdaLio.Portfolio.PortfolioViewPayoffSettings.ႳႤ<System.IO.BinaryReader>(b);
                m_name = OptionFiniteDiffAmericanCall.Ⴄ<System.IO.BinaryReader>(b);
                // The stored value is passed as DateTime ticks.
                m_expiryDate = new System.DateTime(galdaLio.WhatIf.WhatIfPlanElement.ႭႥ<System.IO.BinaryReader>(b));
                // The currency value is read and dropped, only to keep the following fields
                // aligned.
                PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);  // CURRENCY
                m_currentPositionMaxProfit = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                m_canTrade = galdaLio.Portfolio.PortfolioViewPayoffSettings.ႳႤ<System.IO.BinaryReader>(b);
                m_hedgingWeightPercent = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                m_useForHedge = galdaLio.Portfolio.PortfolioViewPayoffSettings.ႳႤ<System.IO.BinaryReader>(b);
                m_canShort = galdaLio.Portfolio.PortfolioViewPayoffSettings.ႳႤ<System.IO.BinaryReader>(b);
                m_hedgePriority = (HedgePriority)PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);
                m_hedgePriceType = (TradeLimitPrice)PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);
                m_hedgeSmartMove = galdaLio.Resources.Security.Ⴗ<System.IO.BinaryReader>(b);
                m_hedgeOrderDirection = (HedgeOrderDirection)PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);
                // The hedge minimum quantity switches reader at version 13.
                if (streamVersion < 13)
                {
                    m_hedgeMinQuantity = PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);
                }
                else
                {
                    m_hedgeMinQuantity = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                }
                m_sampledRTVolatility = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                Proto_legColor = PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);
                m_dividends = FXOptionFendetixBlackScholesCall.ႳႳ<System.IO.BinaryReader>(b);

                // Streams older than version 19 carry two surfaces inline. They are stored as a
                // pair under the empty-string key, replacing any pair already there, and the
                // collection is created first if missing. Version 19 and later read the whole
                // collection near the end instead.
                if (streamVersion < 19)
                {
                    if (TheoreticalData.Ⴃ == null)
                    {
                        TheoreticalData.Ⴃ = new TheoreticalSurfacesCollection();
                    }
                    var theoreticalSurfaceKeysList = new System.Tuple<TheoreticalSurface, TheoreticalSurface>(galdaLio.Resources.StrategyContextTooltip_it.ReadSurface<System.IO.BinaryReader>(b), galdaLio.Resources.StrategyContextTooltip_it.ReadSurface<System.IO.BinaryReader>(b));
                    TheoreticalData.Ⴃ.Surfaces.AddOrUpdate(string.Empty, theoreticalSurfaceKeysList, (key, existing) => theoreticalSurfaceKeysList);
                    SurfacesInitialized = true;
                }

                base.Ⴍ = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                TheoreticalData.Ⴓ = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                TheoreticalData.Ⴍ = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                Amount = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                // The cast assumes ReadObject returns a ConcurrentDictionary keyed by DateTime.
                // Any other runtime type throws InvalidCastException, which ends the read through
                // the outer handler.
                TheoreticalData.Ⴄ = (System.Collections.Concurrent.ConcurrentDictionary<System.DateTime, double>)LoadSave.ReadObject<System.Collections.Concurrent.ConcurrentDictionary<System.DateTime, double>>(b);
                TheoreticalData.Ⴗ = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                BaseVolatility = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                TheoreticalData.Ⴈ = new Guid(galdaLio.Portfolio.PortfolioViewCashFlowSettings.ႥႣ<System.IO.BinaryReader>(b, 16));
                TheoreticalData.Ⴐ = (DataFeed.SymbolSelection)galdaLio.Resources.Trade.Ⴄ<System.IO.BinaryReader>(b, true);

                // Existing lists are kept rather than replaced, so items read here are added to
                // any futures, options or forwards already present.
                if (Futures == null)
                {
                    Futures = new List<UnderlyingFuture>();
                }
                // A 32-bit count precedes each nested list, and that many entries are always read.
                // An entry that does not come back as the expected type is still consumed but not
                // added, which keeps the stream position correct.
                int fLength = PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);
                for (int i = 0; i < fLength; ++i)
                {
                    object o = SerializationSupport.ReadUnderlying(b, false);
                    UnderlyingFuture f = o as UnderlyingFuture;
                    if (f is UnderlyingFuture)
                    {
                        AddFuture(f);
                    }
                }
                if (Options == null)
                {
                    Options = new List<Option>();
                }
                int oLength = PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);
                for (int i = 0; i < oLength; ++i)
                {
                    Option o = SerializationSupport.ReadOption(b);
                    if (o != null)
                    {
                        // AddOption takes the option by ref, so it may replace the local
                        // reference.
                        AddOption(ref o);
                    }
                }

                m_lightAsk = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                m_lightBid = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                m_lightLast = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                m_lightUnRealized = PutCallParity.Ⴀ<System.IO.BinaryReader>(b);
                // Version 1 streams have no tick timestamps. m_lightUnRealized is reset to 0 even
                // though a value was just read for it, and all three timestamps become
                // DateTime.MinValue.
                if (streamVersion > 1)
                {
                    m_lightAskLastTick = new DateTime(galdaLio.WhatIf.WhatIfPlanElement.ႭႥ<System.IO.BinaryReader>(b));
                    m_lightBidLastTick = new DateTime(galdaLio.WhatIf.WhatIfPlanElement.ႭႥ<System.IO.BinaryReader>(b));
                    m_lightLastLastTick = new DateTime(galdaLio.WhatIf.WhatIfPlanElement.ႭႥ<System.IO.BinaryReader>(b));
                }
                else
                {
                    m_lightUnRealized = 0;
                    m_lightLastLastTick = m_lightBidLastTick = m_lightAskLastTick = new DateTime();
                }

                if (streamVersion > 2)
                {
                    if (Forwards == null)
                    {
                        Forwards = new List<UnderlyingForward>();
                    }
                    int wLength = PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(b);
                    for (int i = 0; i < wLength; ++i)
                    {
                        UnderlyingForward w = SerializationSupport.ReadUnderlying(b, false) as UnderlyingForward;
                        if (w != null)
                        {
                            AddForward(w);
                        }
                    }
                }
                // From here on, each block is present only if the version exceeds its threshold.
                // For example, a version 9 stream reads inverted prices, decimal digits and min
                // tick, the bar series, notional mode, bond coupon and both FX conventions, then
                // skips everything gated above 9.
                if (streamVersion > 3)
                {
                    m_invertedPrices = b.ReadBoolean();
                }
                if (streamVersion > 4)
                {
                    m_fixedDecimalDigits = b.ReadInt32();
                    m_fixedMinTick = b.ReadDouble();
                }
                if (streamVersion > 5)
                {
                    ProcessBarSerie(null, global::DataFeed.SerializationSupport.ReadBarSerie(b) as DataFeed.BarSerie);
                    // Versions 6 through 16 store a second bar series, which is read and
                    // discarded. Only the first is passed to ProcessBarSerie.
                    if (streamVersion < 17)
                    {
                        global::DataFeed.SerializationSupport.ReadBarSerie(b);
                    }
                }
                if (streamVersion > 6)
                {
                    m_notionalMode = (NotionalMode)b.ReadInt32();
                }
                if (streamVersion > 7)
                {
                    m_bondCoupon = b.ReadDouble();
                }
                if (streamVersion > 8)
                {
                    OptionPremiumConvention = (FXPremiumConvention)b.ReadInt32();
                    OptionDeltaConvention = (FXDeltaConvention)b.ReadInt32();
                }
                if (streamVersion > 9)
                {
                    OptionPaymentForeignDomestic = (elbeRen.FXPaymentForeignDomesticEnum)b.ReadInt32();
                }
                if (streamVersion > 10)
                {
                    m_analysisPricePercent = b.ReadBoolean();
                    m_analysisPriceMultiplier = b.ReadDouble();
                }
                // Threshold 13 is skipped, since version 13 added no field in this position.
                if (streamVersion > 13)
                {
                    TheoreticalData.Ⴅ = b.ReadDouble();
                }
                if (streamVersion > 14)
                {
                    m_importPriceMultiplier = b.ReadDouble();
                }
                if (streamVersion > 15)
                {
                    TheoreticalData.Ⴀ = (MultiTimeframeHistory<double>)SerializationSupport.ႠႷ(b);
                }
                if (streamVersion > 17)
                {
                    // Only a result that is a PutCallParity replaces TheoreticalData.Ⴜ, and the
                    // previous instance is disposed before it is overwritten. Any other result
                    // leaves the existing value in place.
                    System.IDisposable cblo = SerializationSupport.ႣႥ(b, this);
                    if (cblo is PutCallParity)
                    {
                        if (TheoreticalData.Ⴜ != null)
                        {
                            TheoreticalData.Ⴜ.Dispose();
                        }
                        TheoreticalData.Ⴜ = cblo as PutCallParity;
                    }
                }
                // The surfaces collection is read only when bytes remain, so a version 19+ stream
                // that ends here still loads. The existing collection is replaced by the result of
                // the as-cast, which is null if the read returns another type.
                if (streamVersion > 18 && b.BaseStream != null && b.BaseStream.Length > b.BaseStream.Position)
                {
                    TheoreticalData.Ⴃ = beeTheoreticals.SerializationSupport.ReadTheoreticalSurfacesCollection(b) as TheoreticalSurfacesCollection;
                }

                // The field is zeroed first, so any stream of version 19 or below ends with a net
                // profit/loss of 0.
                m_netProfitLossOnDeserialization = 0;
                if (streamVersion <= 19)
                {
                    return;
                }

                m_netProfitLossOnDeserialization = b.ReadDouble();
                // Infinity or NaN read from the stream is stored as 0, which keeps the field a
                // finite number.
                if (double.IsInfinity(m_netProfitLossOnDeserialization) || double.IsNaN(m_netProfitLossOnDeserialization))
                {
                    m_netProfitLossOnDeserialization = 0;
                }
            }
            catch(Exception e)
            {
                zalneBex.Logger.Iceberg.Error(e);
            }
        }
    }
}
