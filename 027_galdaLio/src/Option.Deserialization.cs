/*
 * Rebuilds an Option from a binary stream by reading a leading Int32 type code, creating the
 * matching concrete option class, and then reading a format version that decides which fields
 * follow and how they are encoded. Every value is read in one fixed order with no field markers,
 * so each read, including those whose result is discarded, keeps later reads aligned. Filling in
 * the fields sits between the instance's INT_OnDeserializing and INT_OnDeserialized calls. A
 * second helper maps a small integer index straight to a new instance of one of the option
 * classes.
 */
using System;
using System.IO;
using DataFeed;
using calneVo;
using veltaNix;
using beeTheoreticals;
using elbeRen;
using galdaLio.Options.FX; using galdaLio.Strategies; using galdaLio.Trades; using galdaLio.Underlyings; using galdaLio.Portfolio;

namespace galdaLio.Options
{
    public partial class Option : Security
    {
        /// <summary>
        /// Returns null for a null stream or an unrecognised type code. Otherwise it returns a
        /// fully populated option. A stream that ends early makes the BinaryReader throw
        /// EndOfStreamException, so no half-read option is returned.
        /// </summary>
        internal static Option Deserialize(MemoryStream myStrem)
        {
            if (myStrem == null)
                return null;

            // Rewinding makes the result independent of where the caller left the stream's
            // position.
            myStrem.Seek(0L, SeekOrigin.Begin);
            // Disposing a BinaryReader built with this constructor also closes the underlying
            // MemoryStream, so the caller's stream is closed after the call, whichever way it
            // returns.
            using (BinaryReader BinStream = new BinaryReader(myStrem))
            {
                // The type code comes before anything else and alone decides which class's
                // instance receives the fields read below.
                int typeCode = BinStream.ReadInt32();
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
                        // Each code is the MAGIC_NUMBER the class's SaveBinaryWriter writes.
                        MySerializer = new OptionBlackScholesCall();
                        break;
                    case 125173085:
                        MySerializer = new FXOptionFendetixBlackScholesCall();
                        break;
                    case 127368665:
                        MySerializer = new FXOptionEuropeanVanillaCall();
                        break;
                    case 139336455:
                        MySerializer = new FXOptionTouchPutWindow();
                        break;
                    case 139403814:
                        MySerializer = new WarrantCall();
                        break;
                    case 141559412:
                        MySerializer = new OptionFiniteDiffAmericanPut();
                        break;
                    case 151185132:
                        MySerializer = new FXOptionEuropeanCallBarrierUpIn();
                        break;
                    case 155423978:
                        MySerializer = new OptionFiniteDiffEuropeanCall();
                        break;
                    case 174819939:
                        MySerializer = new FXOptionEuropeanPutBarrierDoubleOut();
                        break;
                    case 201126338:
                        MySerializer = new FXOptionDoubleNoTouchWindow();
                        break;
                    case 236095039:
                        MySerializer = new FXOptionEuropeanPutBarrierUpIn();
                        break;
                    case 253845725:
                        MySerializer = new FXOptionDoubleTouchWindow();
                        break;
                    case 334891306:
                        MySerializer = new FXOptionEuropeanCallBarrierDownOut();
                        break;
                    case 345447346:
                        MySerializer = new FXOptionFendetixBlackScholesPutCrypto();
                        break;
                    case 355151084:
                        MySerializer = new FXOptionFendetixBlackScholesCallCrypto();
                        break;
                    case 355334157:
                        MySerializer = new OptionFutureBinomialPut();
                        break;
                    case 364257236:
                        MySerializer = new FXOptionDoubleNoTouch();
                        break;
                    case 389905303:
                        MySerializer = new FXOptionTouchCall();
                        break;
                    case 502811505:
                        MySerializer = new OptionFiniteDiffEuropeanPut();
                        break;
                    case 502938471:
                        MySerializer = new FXOptionCallWindowBarrierDownOut();
                        break;
                    case 502938474:
                        MySerializer = new FXOptionPutWindowBarrierUpOut();
                        break;
                    case 502938475:
                        MySerializer = new FXOptionCallWindowBarrierDownIn();
                        break;
                    case 502938476:
                        MySerializer = new FXOptionCallWindowBarrierUpIn();
                        break;
                    case 502938477:
                        MySerializer = new FXOptionPutWindowBarrierDownIn();
                        break;
                    case 502938478:
                        MySerializer = new FXOptionPutWindowBarrierUpIn();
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
                    case 571034326:
                        MySerializer = new FXOptionBinaryPutWindow();
                        break;
                    case 602247420:
                        MySerializer = new OptionBinomialAmericanCall();
                        break;
                    case 643549868:
                        MySerializer = new FXOptionEuropeanVanillaPut();
                        break;
                    case 650714457:
                        MySerializer = new FXOptionEuropeanCallBarrierDownIn();
                        break;
                    case 658629696:
                        MySerializer = new OptionBinomialEuropeanPut();
                        break;
                    case 670639096:
                        MySerializer = new FXOptionTouchPut();
                        break;
                    case 696016247:
                        MySerializer = new OptionBAWPut();
                        break;
                    case 702887555:
                        MySerializer = new FXOptionEuropeanPutBarrierUpOut();
                        break;
                    case 763225163:
                        MySerializer = new FXOptionEuropeanPutBarrierDownIn();
                        break;
                    case 765557342:
                        MySerializer = new OptionFutureBinomialCall();
                        break;
                    case 778959944:
                        MySerializer = new OptionFutureBlackScholesCall();
                        break;
                    case 785634307:
                        MySerializer = new FXOptionBinaryPut();
                        break;
                    case 788327126:
                        MySerializer = new FXOptionEuropeanPutBarrierDownOut();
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
                        MySerializer = new OptionBAWCall();
                        break;
                    case 949046945:
                        MySerializer = new FXOptionEuropeanCallBarrierDoubleOut();
                        break;
                    case 952028587:
                        MySerializer = new OptionFutureBlackScholesPut();
                        break;
                    // An unknown code leaves no instance, and the null check below returns null
                    // without reading further.
                    default:
                        MySerializer = null;
                        break;
                }

                // The "as" cast also yields null if a created object were not an Option, so both
                // that case and the default case end in the same early return.
                Option ret = MySerializer as Option;
                if (ret == null)
                    return null;

                // The version is read only once a known type has been found. Every later branch
                // compares against it: for example, version 12 takes the Int64 sizes below, the
                // Int32 minimum quantity and the 13 discarded doubles.
                int version = BinStream.ReadInt32();
                // The hook runs before any field is assigned, so whatever it sets up can still be
                // replaced by the stored values that follow.
                ret.INT_OnDeserializing();
                // A Guid needs exactly 16 bytes. If fewer remain, ReadBytes returns a shorter
                // array and the Guid constructor throws.
                ret.m_id = new Guid(BinStream.ReadBytes(16));
                ret.m_symbol = BinStream.ReadSymbolSelection(false);
                // Casting an Int32 to an enum does not check that the value is a defined member,
                // so an unknown stored value passes through as it is.
                ret.m_securityType = (DataFeed.SecurityType)BinStream.ReadInt32();
                ret.m_brokerCosts = BinStream.ReadBrokerCosts();
                ret.m_trades = galdaLio.Serialization.SerializationSupport.ReadTradeList(BinStream);
                // The three value items are read only to move past them; their results are
                // dropped.
                BinStream.ReadValueItem();
                BinStream.ReadValueItem();
                BinStream.ReadValueItem();

                // From version 13 the sizes are stored as doubles. Earlier versions stored them as
                // Int64, which is widened on assignment.
                if (version >= 13)
                {
                    ret.m_bidSize = BinStream.ReadDouble();
                    ret.m_askSize = BinStream.ReadDouble();
                    ret.m_tradeVolume = BinStream.ReadDouble();
                }
                else
                {
                    ret.m_bidSize = BinStream.ReadInt64();
                    ret.m_askSize = BinStream.ReadInt64();
                    ret.m_tradeVolume = BinStream.ReadInt64();
                }

                ret.m_connected = BinStream.ReadBoolean();
                ret.m_name = BinStream.ReadString();
                ret.m_expiryDate = new DateTime(BinStream.ReadInt64());
                // This Int32 is consumed and dropped to keep the following fields aligned.
                BinStream.ReadInt32();
                ret.m_currentPositionMaxProfit = BinStream.ReadDouble();
                ret.m_canTrade = BinStream.ReadBoolean();
                ret.m_hedgingWeightPercent = BinStream.ReadDouble();
                ret.m_useForHedge = BinStream.ReadBoolean();
                ret.m_canShort = BinStream.ReadBoolean();
                // These enum casts, like the earlier one, accept any stored integer.
                ret.m_hedgePriority = (HedgePriority)BinStream.ReadInt32();
                ret.m_hedgePriceType = (DataFeed.TradeLimitPrice)BinStream.ReadInt32();
                ret.m_hedgeSmartMove = BinStream.ReadOrderSmartMove();
                ret.m_hedgeOrderDirection = (HedgeOrderDirection)BinStream.ReadInt32();

                // The minimum hedge quantity changed from Int32 to double at version 14, so the
                // branch picks the width that the stored version used.
                if (version >= 14)
                    ret.m_hedgeMinQuantity = BinStream.ReadDouble();
                else
                    ret.m_hedgeMinQuantity = BinStream.ReadInt32();

                ret.m_sampledRTVolatility = BinStream.ReadDouble();
                ret.Proto_legColor = BinStream.ReadInt32();
                // The calculator has to be read before the handler is attached on the next line,
                // because the subscription goes on the object that was just read.
                ret.m_calculator = BinStream.ReadOptionCalc();
                // The exotic alive-changed handler is attached once the fenmenix is read, so
                // changes raised by that calc reach this option.
                ret.m_calculator.OnExoticAliveChanged += new EventHandler(ret.OnExoticAliveChangedHandler);
                ret.settlement = BinStream.ReadDouble();
                ret.thresholdON = BinStream.ReadDouble();
                ret.thresholdOFF = BinStream.ReadDouble();
                ret.lastThresholdValue = BinStream.ReadBoolean();
                ret.theoreticalQuote = BinStream.ReadTheoreticalQuotation();
                ret.isGreeksValid = BinStream.ReadBoolean();
                ret.hedgingEnabled = BinStream.ReadBoolean();
                ret.m_numTimesThresholdOn = BinStream.ReadInt32();
                ret.m_numTimesThresholdOff = BinStream.ReadInt32();
                // The history ends the block of fields that every version shares; everything after
                // this depends on the version.
                ret.m_impliedVolatilityHistory = galdaLio.Serialization.SerializationSupport.ReadDoubleHistory(BinStream);

                // Version 1 streams carry no light quote data. In that case only the unrealized
                // value and the three tick times are set, and m_lightAsk, m_lightBid and
                // m_lightLast keep whatever the constructor and INT_OnDeserializing left.
                if (version > 1)
                {
                    ret.m_lightAsk = BinStream.ReadDouble();
                    ret.m_lightBid = BinStream.ReadDouble();
                    ret.m_lightLast = BinStream.ReadDouble();
                    ret.m_lightUnRealized = BinStream.ReadDouble();
                    ret.m_lightAskLastTick = new DateTime(BinStream.ReadInt64());
                    ret.m_lightBidLastTick = new DateTime(BinStream.ReadInt64());
                    ret.m_lightLastLastTick = new DateTime(BinStream.ReadInt64());
                }
                else
                {
                    ret.m_lightUnRealized = 0d;
                    // The three tick times share a single default date value.
                    DateTime defaultTick = galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings.GetDefaultDate('B', 85);
                    ret.m_lightLastLastTick = defaultTick;
                    ret.m_lightBidLastTick = defaultTick;
                    ret.m_lightAskLastTick = defaultTick;
                }

                // For versions up to 2, m_exoticPayout is not read and keeps its value from
                // construction.
                if (version > 2)
                    ret.m_exoticPayout = BinStream.ReadDouble();

                // This is the first of two places that read m_invertedPrices; the version 15 block
                // further down reads it again.
                if (version > 3)
                    ret.m_invertedPrices = BinStream.ReadBoolean();

                // Barrier state (the KIKO status and the lower and upper barrier types) exists
                // only in versions 5 and later. Older streams keep the instance's initial values.
                if (version > 4)
                {
                    ret.m_kikoStatus = (KIKOStatus)BinStream.ReadInt32();
                    ret.m_lowerBarrierType = (elbeRen.BarrierKnockInOutEnum)BinStream.ReadInt32();
                    ret.m_upperBarrierType = (elbeRen.BarrierKnockInOutEnum)BinStream.ReadInt32();
                }

                // These formatting values are also read a second time for version 15 and later.
                if (version > 5)
                {
                    ret.m_fixedDecimalDigits = BinStream.ReadInt32();
                    ret.m_fixedMinTick = BinStream.ReadDouble();
                }

                // Versions 7 through 15 store 13 doubles that are read and thrown away, and
                // version 16 dropped them. For example, version 16 skips this loop and the two
                // discarded reads below, then reads the analysis and version 15 blocks.
                if (version > 6 && version < 16)
                {
                    for (int t = 0; t < 13; t++)
                        BinStream.ReadDouble();
                }

                // For versions up to 7, m_fixedVolatility keeps its value from construction.
                if (version > 7)
                    ret.m_fixedVolatility = BinStream.ReadDouble();

                if (version > 8)
                    ret.m_notionalMode = (DataFeed.NotionalMode)BinStream.ReadInt32();

                // This Int32 is present only in versions 10 to 15 and is discarded.
                if (version > 9 && version < 16)
                    BinStream.ReadInt32();

                // This double is present only in versions 11 to 15 and is discarded.
                if (version > 10 && version < 16)
                    BinStream.ReadDouble();

                // The analysis price flag and multiplier are read from version 12 onward.
                if (version > 11)
                {
                    ret.m_analysisPricePercent = BinStream.ReadBoolean();
                    ret.m_analysisPriceMultiplier = BinStream.ReadDouble();
                }

                // In version 15 and later streams these three values appear again after the
                // earlier copies, and the later reads replace them. A version 15 stream therefore
                // assigns m_invertedPrices twice, and the second value is the one kept.
                if (version > 14)
                {
                    ret.m_invertedPrices = BinStream.ReadBoolean();
                    ret.m_fixedDecimalDigits = BinStream.ReadInt32();
                    ret.m_fixedMinTick = BinStream.ReadDouble();
                }

                // The value is reset before the version check, so streams up to version 16, which
                // do not hold it, always yield 0.
                ret.m_netProfitLossOnDeserialization = 0d;
                if (version > 16)
                {
                    ret.m_netProfitLossOnDeserialization = BinStream.ReadDouble();
                    // A stored NaN or infinity is replaced by 0, so only finite numbers reach the
                    // option.
                    if (double.IsInfinity(ret.m_netProfitLossOnDeserialization) || double.IsNaN(ret.m_netProfitLossOnDeserialization))
                        ret.m_netProfitLossOnDeserialization = 0d;
                }

                // Version 18 adds the position theta and vega targets, each a presence flag and its value.
                if (version > 17)
                {
                    if (BinStream.ReadBoolean())
                        ret.TargetPositionTheta = BinStream.ReadDouble();
                    if (BinStream.ReadBoolean())
                        ret.TargetPositionVega = BinStream.ReadDouble();
                }

                // This runs only on the success path, after every field for the stream's version
                // has been assigned.
                ret.INT_OnDeserialized();
                return ret;
            }
        }

        /// <summary>
        /// Creates a new, empty instance chosen by index without reading any stream. These index
        /// values are separate from the type codes in Deserialize, and the two sets of numbers do
        /// not match.
        /// </summary>
        private static object CreateFromTableIndex(int index)
        {
            // Nineteen indices are recognised, and any other index returns null.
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
