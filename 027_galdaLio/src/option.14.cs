using System;
using System.IO;
using App.Trading;

namespace galdaLio
{
    public partial class Option : Security
    {
        internal static Option Deserialize(MemoryStream myStrem)
        {
            if (myStrem == null)
                return null;

            // The stream is rewound first, so a snapshot that was just written or partly read
            // still deserializes from its header.
            GenericComparer.Seek<Stream>(myStrem, 0L, SeekOrigin.Begin, 401, '\u01BE');
            // Disposing the BinaryReader also closes the underlying stream, so the caller cannot
            // reuse myStrem after this call.
            using (BinaryReader BinStream = new BinaryReader(myStrem))
            {
                // The leading int selects the concrete option class. Its value must match the
                // writer's code for the same class, or the snapshot restores as the wrong pricing
                // model.
                int typeCode = PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, '\u0321', '\u032E');
                object MySerializer;
                switch (typeCode)
                {
                    case 33504809:
                        MySerializer = new FXOptionBinaryCall();
                        break;
                    case 63184956:
                        MySerializer = new FXOptionEuropeanCallBarrierUpOut();
                        break;
                    case 69622297:
                        // Some codes do not name a class directly. They compute an index from a
                        // lookup table entry and resolve it through CreateFromTableIndex, so
                        // changing those tables changes which class these codes produce.
                        MySerializer = CreateFromTableIndex(PayoffData.PayoffOffsets[173] - 31116);
                        break;
                    case 125173085:
                        MySerializer = new FXOptionFendetixBlackScholesCall();
                        break;
                    case 127368665:
                        MySerializer = CreateFromTableIndex(PortfolioHistoryData.HistoryOffsets[113] - 15129);
                        break;
                    case 139403814:
                        MySerializer = CreateFromTableIndex(galdaLio.Underlyings.DownloadData.DownloadOffsets[234] - 39458);
                        break;
                    case 141559412:
                        MySerializer = new OptionFiniteDiffAmericanPut();
                        break;
                    case 151185132:
                        MySerializer = CreateFromTableIndex(LookupTables.Characters[76] - 43122);
                        break;
                    case 155423978:
                        MySerializer = CreateFromTableIndex(AutoHedgeNormalLogDelta.AutoHedgeOffsets[175] - 48);
                        break;
                    case 174819939:
                        MySerializer = new FXOptionEuropeanPutBarrierDoubleOut();
                        break;
                    case 236095039:
                        MySerializer = new FXOptionEuropeanPutBarrierUpIn();
                        break;
                    case 334891306:
                        MySerializer = new FXOptionEuropeanCallBarrierDownOut();
                        break;
                    case 345447346:
                        MySerializer = CreateFromTableIndex(FXOptionTouchCall.TouchCallOffsets[27] - 39);
                        break;
                    case 355151084:
                        MySerializer = CreateFromTableIndex(ChainDownloadStatus.ChainStatusOffsets[240] - 161);
                        break;
                    case 355334157:
                        MySerializer = CreateFromTableIndex(galdaLio.Underlyings.DownloadData.DownloadOffsets[481] - 57187);
                        break;
                    case 364257236:
                        MySerializer = new FXOptionDoubleNoTouch();
                        break;
                    case 389905303:
                        MySerializer = new FXOptionTouchCall();
                        break;
                    case 502811505:
                        MySerializer = CreateFromTableIndex(galdaLio.Underlyings.DownloadData.DownloadOffsets[148] - 48728);
                        break;
                    case 511416319:
                        MySerializer = new OptionFiniteDiffAmericanCall();
                        break;
                    case 517686019:
                        MySerializer = new OptionBlackScholesPut();
                        break;
                    case 542231839:
                        MySerializer = new FXOptionFendetixBlackScholesPut();
                        break;
                    case 548262163:
                        MySerializer = new OptionBinomialAmericanPut();
                        break;
                    case 602247420:
                        MySerializer = CreateFromTableIndex(galdaLio.Underlyings.DownloadData.DownloadOffsets[623] - 63573);
                        break;
                    case 643549868:
                        MySerializer = CreateFromTableIndex(FXOptionTouchCall.TouchCallOffsets[72] + FXOptionTouchCall.TouchCallOffsets[202]);
                        break;
                    case 650714457:
                        MySerializer = new FXOptionEuropeanCallBarrierDownIn();
                        break;
                    case 658629696:
                        MySerializer = CreateFromTableIndex(PayoffData.PayoffOffsets[228] - 46308);
                        break;
                    case 670639096:
                        MySerializer = new FXOptionTouchPut();
                        break;
                    case 696016247:
                        MySerializer = CreateFromTableIndex(UnderlyingBond.BondOffsets[160] - 47659);
                        break;
                    case 702887555:
                        MySerializer = new FXOptionEuropeanPutBarrierUpOut();
                        break;
                    case 763225163:
                        MySerializer = CreateFromTableIndex(FXOptionFendetixBlackScholesCallCrypto.CryptoCallOffsets[234] + 73);
                        break;
                    case 765557342:
                        MySerializer = CreateFromTableIndex(galdaLio.WhatIf.WhatIfPlanItemSnapshots.WhatIfPlanOffsets[35]);
                        break;
                    case 778959944:
                        MySerializer = new OptionFutureBlackScholesCall();
                        break;
                    case 785634307:
                        MySerializer = CreateFromTableIndex(PortfolioHistoryData.HistoryOffsets[49] - 27262);
                        break;
                    case 788327126:
                        MySerializer = CreateFromTableIndex(UnderlyingBond.BondOffsets[418] - 16553);
                        break;
                    case 842283876:
                        MySerializer = new FXOptionDoubleTouch();
                        break;
                    case 870506990:
                        MySerializer = new WarrantPut();
                        break;
                    case 877190316:
                        MySerializer = new OptionBinomialEuropeanCall();
                        break;
                    case 920204962:
                        MySerializer = CreateFromTableIndex(StrategyContextSnapshot.SnapshotSymbols[10] - 21497);
                        break;
                    case 949046945:
                        MySerializer = CreateFromTableIndex(LookupTables.Characters[16] - 27427);
                        break;
                    case 952028587:
                        MySerializer = CreateFromTableIndex(ChainDownloadStatus.ChainStatusOffsets[176] - 86);
                        break;
                    // An unknown type code yields null, and the method then returns null without
                    // reading further.
                    default:
                        MySerializer = null;
                        break;
                }

                // Any created object that is not an Option is treated like an unknown code and
                // gives null.
                Option ret = MySerializer as Option;
                if (ret == null)
                    return null;

                // The format version follows the type code. Every optional block below depends on
                // it, so it must be read before any field.
                int version = PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, '\u00F9', '\u00F6');
                // The deserializing and deserialized hooks bracket all field reads.
                // INT_OnDeserialized runs only after the last field is assigned.
                ret.INT_OnDeserializing();
                // The id is read as exactly 16 bytes, the size Guid's byte-array constructor
                // takes.
                ret.m_id = new Guid(galdaLio.Portfolio.PortfolioViewCashFlowSettings.ReadByteArray<BinaryReader>(BinStream, 16, 924, '\u03F2'));
                ret.m_symbol = galdaLio.Resources.Trade.ReadSymbol<BinaryReader>(BinStream, false, '\u024D', 632);
                ret.m_securityType = (DataFeed.SecurityType)PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, '\u034F', '\u0300');
                ret.m_brokerCosts = galdaLio.Resources.SecurityTooltip.ReadBrokerCosts<BinaryReader>(BinStream, 20, '\u001B');
                ret.m_trades = SerializationSupport.ReadTrades(BinStream);
                // These three values are skipped in every version, but they occupy space in the
                // stream, so the skips must stay in this order.
                FXOptionTouchPut.SkipValue<BinaryReader>(BinStream, 358, 336);
                FXOptionTouchPut.SkipValue<BinaryReader>(BinStream, 529, 551);
                FXOptionTouchPut.SkipValue<BinaryReader>(BinStream, 135, 177);

                // Versions 13 and later store bid size, ask size and trade volume as doubles.
                // Older snapshots store them as 64-bit integers, so the version chooses how many
                // bytes these three fields use.
                if (version >= 13)
                {
                    ret.m_bidSize = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 1005, 993);
                    ret.m_askSize = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 67, 79);
                    ret.m_tradeVolume = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 190, 178);
                }
                else
                {
                    ret.m_bidSize = galdaLio.WhatIf.WhatIfPlanElement.ReadInt64Value<BinaryReader>(BinStream, 86, 'T');
                    ret.m_askSize = galdaLio.WhatIf.WhatIfPlanElement.ReadInt64Value<BinaryReader>(BinStream, 81, 'S');
                    ret.m_tradeVolume = galdaLio.WhatIf.WhatIfPlanElement.ReadInt64Value<BinaryReader>(BinStream, 821, '\u0337');
                }

                ret.m_connected = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<BinaryReader>(BinStream, 81, 29);
                ret.m_name = OptionFiniteDiffAmericanCall.ReadStringValue<BinaryReader>(BinStream, 944, '\u03D7');
                // Dates are stored as tick counts and rebuilt with the DateTime(long) constructor.
                ret.m_expiryDate = new DateTime(galdaLio.WhatIf.WhatIfPlanElement.ReadInt64Value<BinaryReader>(BinStream, 818, '\u0330'));
                // This header int is read and discarded. It still has to be consumed to keep the
                // following fields aligned.
                PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, '\u0177', '\u0178');
                ret.m_currentPositionMaxProfit = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 734, 722);
                ret.m_canTrade = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<BinaryReader>(BinStream, 773, 841);
                ret.m_hedgingWeightPercent = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 541, 529);
                ret.m_useForHedge = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<BinaryReader>(BinStream, 757, 697);
                ret.m_canShort = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<BinaryReader>(BinStream, 531, 607);
                ret.m_hedgePriority = (HedgePriority)PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, 'M', 'B');
                ret.m_hedgePriceType = (DataFeed.TradeLimitPrice)PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, '\u00E2', '\u00ED');
                ret.m_hedgeSmartMove = galdaLio.Resources.Security.ReadHedgeSmartMove<BinaryReader>(BinStream, '\u027B', 588);
                ret.m_hedgeOrderDirection = (HedgeOrderDirection)PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, '\u01E5', '\u01EA');

                // From version 14 the minimum hedge quantity is a double. Earlier versions stored
                // it as an int, which is widened here.
                if (version >= 14)
                    ret.m_hedgeMinQuantity = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 827, 823);
                else
                    ret.m_hedgeMinQuantity = PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, '\u03F6', '\u03F9');

                ret.m_sampledRTVolatility = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 453, 457);
                ret.Proto_legColor = PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, 'g', 'h');
                ret.m_optionCalc = UnderlyingIndex.ReadOptionCalc<BinaryReader>(BinStream, '\u02A4', '\u02AC');
                // The exotic alive-changed handler is attached once the fenmenix is read, so
                // changes raised by that calc reach this option.
                UnderlyingPhysical.AddExoticAliveChanged<elbeRen.OptionCalc, EventHandler>(ret.m_optionCalc, new EventHandler(ret.OnExoticAliveChangedHandler), 512, 534);
                ret.settlement = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 395, 391);
                ret.thresholdON = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 916, 920);
                ret.thresholdOFF = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 919, 923);
                ret.lastThresholdValue = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<BinaryReader>(BinStream, 285, 337);
                ret.theoreticalQuote = galdaLio.Underlying.ReadQuoteValue<BinaryReader>(BinStream, 776, '\u0301');
                ret.m_theoreticalQuoteFlag = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<BinaryReader>(BinStream, 958, 1010);
                ((Security)ret).m_securityFlag = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<BinaryReader>(BinStream, 469, 409);
                ret.m_numTimesThresholdOn = PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, '\u01F1', '\u01FE');
                ret.m_numTimesThresholdOff = PositionTradeList.ReadHeaderInt<BinaryReader>(BinStream, '\u033A', '\u0335');
                ret.m_impliedVolatilityHistory = SerializationSupport.ReadImpliedVolatilityHistory(BinStream);

                // Version 1 snapshots have no light quote block. Unrealized is zeroed, and all
                // three last-tick times share one default date instead of being left at
                // DateTime.MinValue.
                if (version > 1)
                {
                    ret.m_lightAsk = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 572, 560);
                    ret.m_lightBid = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 280, 276);
                    ret.m_lightLast = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 669, 657);
                    ret.m_lightUnRealized = PutCallParity.ReadDoubleValue<BinaryReader>(BinStream, 88, 84);
                    ret.m_lightAskLastTick = new DateTime(galdaLio.WhatIf.WhatIfPlanElement.ReadInt64Value<BinaryReader>(BinStream, 1016, '\u03FA'));
                    ret.m_lightBidLastTick = new DateTime(galdaLio.WhatIf.WhatIfPlanElement.ReadInt64Value<BinaryReader>(BinStream, 462, '\u01CC'));
                    ret.m_lightLastLastTick = new DateTime(galdaLio.WhatIf.WhatIfPlanElement.ReadInt64Value<BinaryReader>(BinStream, 22, '\u0014'));
                }
                else
                {
                    ret.m_lightUnRealized = 0d;
                    DateTime defaultTick = galdaLio.Resources.PortfolioData.GetDefaultDate('B', 85);
                    ret.m_lightLastLastTick = defaultTick;
                    ret.m_lightBidLastTick = defaultTick;
                    ret.m_lightAskLastTick = defaultTick;
                }

                // Each version check from here on guards fields added in that format version. The
                // order of the reads must match the write order exactly. Reading a field that an
                // older version never wrote would shift every later value.
                if (version > 2)
                    ret.m_exoticPayout = BinStream.ReadDouble();

                if (version > 3)
                    ret.m_invertedPrices = BinStream.ReadBoolean();

                if (version > 4)
                {
                    ret.m_kikoStatus = (KIKOStatus)BinStream.ReadInt32();
                    ret.m_lowerBarrierType = (elbeRen.BarrierKnockInOutEnum)BinStream.ReadInt32();
                    ret.m_upperBarrierType = (elbeRen.BarrierKnockInOutEnum)BinStream.ReadInt32();
                }

                if (version > 5)
                {
                    ret.m_fixedDecimalDigits = BinStream.ReadInt32();
                    ret.m_fixedMinTick = BinStream.ReadDouble();
                }

                // Versions 7 to 15 wrote thirteen doubles that are read here and discarded. They
                // still have to be consumed so the fields after them line up. Version 16 and later
                // no longer write them.
                if (version > 6 && version < 16)
                {
                    for (int t = 0; t < 13; t++)
                        BinStream.ReadDouble();
                }

                if (version > 7)
                    ret.m_fixedVolatility = BinStream.ReadDouble();

                if (version > 8)
                    ret.m_notionalMode = (DataFeed.NotionalMode)BinStream.ReadInt32();

                // Versions 10 to 15 wrote an extra int that is read and dropped only to keep the
                // stream aligned.
                if (version > 9 && version < 16)
                    BinStream.ReadInt32();

                // Versions 11 to 15 wrote an extra double that is read and dropped only to keep
                // the stream aligned.
                if (version > 10 && version < 16)
                    BinStream.ReadDouble();

                if (version > 11)
                {
                    ret.m_analysisPricePercent = BinStream.ReadBoolean();
                    ret.m_analysisPriceMultiplier = BinStream.ReadDouble();
                }

                // From version 15 these three fields are written again at this later position. The
                // values read here replace the ones read for versions above 3 and above 5, so in
                // newer snapshots this later copy wins.
                if (version > 14)
                {
                    ret.m_invertedPrices = BinStream.ReadBoolean();
                    ret.m_fixedDecimalDigits = BinStream.ReadInt32();
                    ret.m_fixedMinTick = BinStream.ReadDouble();
                }

                ret.m_netProfitLossOnDeserialization = 0d;
                // Net profit/loss exists only from version 17. Older snapshots keep the 0 set just
                // above. A stored NaN or infinity is also reset to 0 so it cannot carry into later
                // totals.
                if (version > 16)
                {
                    ret.m_netProfitLossOnDeserialization = BinStream.ReadDouble();
                    if (double.IsInfinity(ret.m_netProfitLossOnDeserialization) || double.IsNaN(ret.m_netProfitLossOnDeserialization))
                        ret.m_netProfitLossOnDeserialization = 0d;
                }

                ret.INT_OnDeserialized();
                return ret;
            }
        }

        /// <summary>
        /// Maps a computed table index to a new option instance. Any index not listed returns null,
        /// which Deserialize treats as an unreadable snapshot.
        /// </summary>
        private static object CreateFromTableIndex(int index)
        {
            switch (index)
            {
                case 29:
                    return new OptionBinomialAmericanCall();
                case 31:
                    return new FXOptionFendetixBlackScholesCallCrypto();
                case 38:
                    return new OptionBlackScholesCall();
                case 58:
                    return new OptionFutureBinomialPut();
                case 59:
                    return new OptionFiniteDiffEuropeanPut();
                case 68:
                    return new FXOptionEuropeanVanillaCall();
                case 72:
                    return new FXOptionEuropeanPutBarrierDownOut();
                case 78:
                    return new OptionFutureBinomialCall();
                case 83:
                    return new OptionBinomialEuropeanPut();
                case 103:
                    return new OptionFutureBlackScholesPut();
                case 107:
                    return new OptionFiniteDiffEuropeanCall();
                case 120:
                    return new FXOptionFendetixBlackScholesPutCrypto();
                case 124:
                    return new OptionBAWCall();
                case 125:
                    return new OptionBAWPut();
                case 128:
                    return new FXOptionEuropeanVanillaPut();
                case 134:
                    return new FXOptionEuropeanPutBarrierDownIn();
                case 147:
                    return new WarrantCall();
                case 163:
                    return new FXOptionBinaryPut();
                case 171:
                    return new FXOptionEuropeanCallBarrierUpIn();
                default:
                    return null;
            }
        }
    }
}
