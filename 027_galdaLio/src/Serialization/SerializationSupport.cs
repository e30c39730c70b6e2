/*
 * Round-trips the program's model and settings objects through a BinaryWriter and BinaryReader by
 * way of paired extension methods. For each object type, a Write method puts a one-byte bool flag
 * first: true means the value was null, and nothing follows. False means the object's own save
 * method comes next. The matching Read method reads that flag and, only when it is false, hands
 * the reader to the type's static load method. Enum lists use an Int32 count prefix instead of the
 * flag. Readers must be called in the same order the writers ran, since the stream carries no tags
 * or lengths beyond these prefixes.
 */
using galdaLio.Misc;
using galdaLio.Strategies;
using galdaLio.Options.PutCallParity;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using galdaLio.Trades;
using galdaLio.Portfolio;
using galdaLio.Options;
using zalneBex;

namespace galdaLio.Serialization
{
    /// <summary>
    /// Static holder for the write and read extension methods and two small nested data types; it
    /// keeps no state of its own, so each call depends only on its arguments and the stream
    /// position.
    /// </summary>
    public static class SerializationSupport
    {

        /// <summary>
        /// Template for every single-object writer below: null writer writes nothing, null value
        /// writes the flag true, otherwise the flag false is followed by the object's payload;
        /// ReadPayoffChartTemplate consumes exactly this shape.
        /// </summary>
        internal static void WritePayoffChartTemplate(this BinaryWriter w, PayoffChartTemplate template)
        {
            // With no writer not even the flag is emitted, so whatever reads this stream later
            // must not expect a record for this call.
            if (w == null)
                return;

            if (template == null)
            {
                // A null template costs one byte (BinaryWriter stores a bool as a single byte);
                // the reader sees true and returns null without touching
                // PayoffChartTemplate.ReadFromBinary.
                w.Write(true);
                return;
            }

            // The false flag must come before the payload because the reader decides from it
            // whether to call ReadFromBinary at all.
            w.Write(false);
            template.Serialize(w);
        }

        /// <summary>
        /// Same flag-then-payload layout; the payload comes from Serialize and is read back by
        /// EquityChartTemplate.Deserialize via ReadEquityChartTemplate.
        /// </summary>
        internal static void WriteEquityChartTemplate(this BinaryWriter w, EquityChartTemplate template)
        {
            if (w == null)
                return;

            if (template == null)
            {
                w.Write(true);
                return;
            }

            w.Write(false);
            template.Serialize(w);
        }

        /// <summary>
        /// Strategy settings go through SerializeSettings here and come back through
        /// StrategySettings.DeserializeSettings, so those two must stay in step.
        /// </summary>
        internal static void WriteStrategySettings(this BinaryWriter w, StrategySettings settings)
        {
            if (w == null)
                return;

            if (settings == null)
            {
                w.Write(true);
                return;
            }

            w.Write(false);
            settings.SerializeSettings(w);
        }

        /// <summary>
        /// Chain view settings are written by Serialize and restored by
        /// ChainViewSettings.Deserialize in ReadChainViewSettings.
        /// </summary>
        internal static void WriteChainViewSettings(this BinaryWriter w, ChainViewSettings s)
        {
            if (w == null)
                return;
            if (s == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            s.Serialize(w);
        }

        /// <summary>
        /// Writes an Int32 count followed by one Int32 per enum value, with no null flag; for
        /// example a two-item list writes 2 and then two values, twelve bytes in all.
        /// </summary>
        internal static void WriteSecurityPropertiesList(this BinaryWriter w, List<Security.Properties> sl)
        {
            if (w == null)
                return;
            if (sl == null)
            {
                // A null list is written as count 0, exactly like an empty list, and
                // ReadSecurityPropertiesList returns null for both.
                w.Write(0);
                return;
            }
            w.Write(sl.Count);
            
            // Each enum member is stored by its numeric value, so renumbering Security.Properties
            // members changes what previously saved data reads back as.
            foreach(Security.Properties p in sl)
                w.Write((int)p);
        }

        /// <summary>
        /// Same count-prefixed Int32 layout as the security list, for Trade.Properties; read back
        /// by ReadTradePropertiesList.
        /// </summary>
        internal static void WriteTradePropertiesList(this BinaryWriter w, List<Trade.Properties> sl)
        {
            if (w == null)
                return;
            if (sl == null)
            {
                w.Write(0);
                return;
            }
            w.Write(sl.Count);
            
            foreach(Trade.Properties p in sl)
                w.Write((int)p);
        }

        /// <summary>
        /// Count-prefixed Int32 layout for StrategyContext.Properties, mirrored by
        /// ReadStrategyContextPropertiesList.
        /// </summary>
        internal static void WriteStrategyContextPropertiesList(this BinaryWriter w, List<StrategyContext.Properties> sl)
        {
            if (w == null)
                return;
            if (sl == null)
            {
                w.Write(0);
                return;
            }
            w.Write(sl.Count);

            foreach (StrategyContext.Properties p in sl)
                w.Write((int)p);
        }
        
        /// <summary>
        /// Flags and saves a Greeks composition history through its Save method;
        /// ReadGreeksCompositionHistory restores it with ReadVersion1, so the two formats have to
        /// agree.
        /// </summary>
        internal static void WriteGreeksCompositionHistory(this BinaryWriter w, MultiTimeframeHistory<GreeksComposition> mtfh)
        {
            if (w == null)
                return;
            
            if (mtfh == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            mtfh.Save(w);
        }

        /// <summary>
        /// Portfolio history variant of the flagged history writer, restored through
        /// MultiTimeframeHistory ReadVersion1.
        /// </summary>
        internal static void WritePortfolioHistory(this BinaryWriter w, MultiTimeframeHistory<Portfolio.PortfolioHistoryData> mtfh)
        {
            if (w == null)
                return;
            
            if (mtfh == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            mtfh.Save(w);
        }

        /// <summary>
        /// Hedge-history variant; this writes the whole multi-timeframe history, whereas
        /// WritePortfolioHedgeHistoryData further down writes a single data item.
        /// </summary>
        internal static void WritePortfolioHedgeHistory(this BinaryWriter w, MultiTimeframeHistory<Portfolio.PortfolioHedgeHistoryData> mtfh)
        {
            if (w == null)
                return;
            
            if (mtfh == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            mtfh.Save(w);
        }

        /// <summary>
        /// History of plain doubles, using the same flag and Save call as the other history
        /// writers.
        /// </summary>
        internal static void WriteDoubleHistory(this BinaryWriter w, MultiTimeframeHistory<double> mtfh)
        {
            if (w == null)
                return;

            if (mtfh == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            mtfh.Save(w);
        }

        /// <summary>
        /// A trade's payload comes from Trade.Serialize and is rebuilt by Trade.Deserialize in
        /// ReadTrade.
        /// </summary>
        internal static void WriteTrade(this BinaryWriter w, Trade t)
        {
            if (w == null)
                return;
            if (t == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            t.Serialize(w);
        }

        /// <summary>
        /// Writes a whole trade list with TradeList.Save, restored by TradeList.LoadFromReader.
        /// </summary>
        internal static void WriteTradeList(this BinaryWriter w, TradeList tl)
        {
            if (w == null)
                return;
            if (tl == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            tl.Save(w);
        }

        /// <summary>
        /// Option payload comes from WriteBinaryState and is read by the static Option.ReadOption.
        /// </summary>
        internal static void WriteOption(this BinaryWriter w, Option o)
        {
            if (w == null)
                return;
            if (o == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            o.WriteBinaryState(w);
        }

        /// <summary>
        /// Unlike the other writers, this one logs the missing writer and missing underlying cases
        /// and catches exceptions.
        /// </summary>
        internal static void WriteUnderlying(this BinaryWriter w, Underlying uh)
        {
            if (w == null)
            {
                // Logs at error level and writes nothing, not even the null flag.
                Logger.Iceberg.Error("Write Underlying: no writer");
                return;
            }
            // Any exception from writing the flag or from WriteBinary is logged and swallowed, so
            // the caller returns normally and cannot tell from the call alone that the record was
            // not fully written.
            try
            {

                if (uh == null)
                {
                    // A null underlying is only a warning; the true flag is still written so the
                    // reader stays aligned and returns null.
                    Logger.Iceberg.Warn("Write Underlying: no underlying");
                    w.Write(true);
                    return;
                }
                w.Write(false);
                // Underlying.WriteBinary writes the body; ReadUnderlying restores it with
                // Underlying.LoadBinary.
                uh.WriteBinary(w);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Flags and serializes one what-if plan element; ReadWhatIfPlanElement calls
        /// WhatIfPlanElement.Deserialize.
        /// </summary>
        internal static void WriteWhatIfPlanElement(this BinaryWriter w, WhatIfPlanElement wiipe)
        {
            if (w == null)
                return;
            if (wiipe == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            wiipe.Serialize(w);
        }

        /// <summary>
        /// What-if plan conditions use Serialize and WhatIfPlanConditions.Deserialize as their
        /// pair.
        /// </summary>
        internal static void WriteWhatIfPlanConditions(this BinaryWriter w, WhatIfPlanConditions wiipc)
        {
            if (w == null)
                return;
            if (wiipc == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            wiipc.Serialize(w);
        }

        /// <summary>
        /// A what-if plan item is saved with Save and loaded with WhatIfPlanItem.Load.
        /// </summary>
        internal static void WriteWhatIfPlanItem(this BinaryWriter w, WhatIfPlanItem wiip)
        {
            if (w == null)
                return;
            if (wiip == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            wiip.Save(w);
        }
        /// <summary>
        /// Whole what-if plan, serialized after the flag and read back by WhatIfPlan.Deserialize.
        /// </summary>
        internal static void WriteWhatIfPlan(this BinaryWriter w, WhatIfPlan wiip)
        {
            if (w == null)
                return;
            if (wiip == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            wiip.Serialize(w);
        }

        /// <summary>
        /// Per-item snapshots of a what-if plan, paired with WhatIfPlanItemSnapshots.Deserialize.
        /// </summary>
        internal static void WriteWhatIfPlanItemSnapshots(this BinaryWriter w, WhatIfPlanItemSnapshots wiip)
        {
            if (w == null)
                return;
            if (wiip == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            wiip.Serialize(w);
        }
        /// <summary>
        /// Plan-level snapshots use Save here and WhatIfPlanSnapshots.Load when read.
        /// </summary>
        internal static void WriteWhatIfPlanSnapshots(this BinaryWriter w, WhatIfPlanSnapshots wiips)
        {
            if (w == null)
                return;
            if (wiips == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            wiips.Save(w);
        }

        /// <summary>
        /// Payoff view settings of the portfolio view, paired with
        /// PortfolioViewPayoffSettings.Deserialize.
        /// </summary>
        internal static void WritePortfolioViewPayoffSettings(this BinaryWriter w, PortfolioViewPayoffSettings pvbds)
        {
            if (w == null)
                return;
            if (pvbds == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvbds.Serialize(w);
        }

        /// <summary>
        /// Legs state is written by SaveState and read by PortfolioViewLegs.LoadState.
        /// </summary>
        internal static void WritePortfolioViewLegs(this BinaryWriter w, PortfolioViewLegs pvls)
        {
            if (w == null)
                return;
            if (pvls == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvls.SaveState(w);
        }

        /// <summary>
        /// Cash-flow view settings use Save and PortfolioViewCashFlowSettings.Load.
        /// </summary>
        internal static void WritePortfolioViewCashFlowSettings(this BinaryWriter w, PortfolioViewCashFlowSettings pvbds)
        {
            if (w == null)
                return;
            if (pvbds == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvbds.Save(w);
        }

        /// <summary>
        /// Exposure view settings, restored with PortfolioViewExposureSettings.Deserialize.
        /// </summary>
        internal static void WritePortfolioViewExposureSettings(this BinaryWriter w, PortfolioViewExposureSettings pves)
        {
            if (w == null)
                return;
            if (pves == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pves.Serialize(w);
        }


        /// <summary>
        /// Commitment view settings, restored with PortfolioViewCommitmentSettings.Deserialize.
        /// </summary>
        internal static void WritePortfolioViewCommitmentSettings(this BinaryWriter w, PortfolioViewCommitmentSettings pvbds)
        {
            if (w == null)
                return;
            if (pvbds == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvbds.Serialize(w);
        }

        /// <summary>
        /// Margins histogram settings are written by Save and rebuilt by
        /// PortfolioViewMarginsHistogramSettings.FromBinaryReader.
        /// </summary>
        internal static void WritePortfolioViewMarginsHistogramSettings(this BinaryWriter w, PortfolioViewMarginsHistogramSettings pvmhs)
        {
            if (w == null)
                return;
            if (pvmhs == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvmhs.Save(w);
        }

        /// <summary>
        /// Margins pie chart settings, paired with
        /// PortfolioViewMarginsPieChartSettings.Deserialize.
        /// </summary>
        internal static void WritePortfolioViewMarginsPieChartSettings(this BinaryWriter w, PortfolioViewMarginsPieChartSettings pvmhs)
        {
            if (w == null)
                return;
            if (pvmhs == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvmhs.Serialize(w);
        }

        /// <summary>
        /// Greeks view settings go out through WriteSettings and come back through
        /// PortfolioViewGreeksSettings.ReadSettings.
        /// </summary>
        internal static void WritePortfolioViewGreeksSettings(this BinaryWriter w, PortfolioViewGreeksSettings pvbds)
        {
            if (w == null)
                return;
            if (pvbds == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvbds.WriteSettings(w);
        }

        /// <summary>
        /// History-data view settings, written by Save and loaded by
        /// PortfolioViewHistoryDataSettings.Load.
        /// </summary>
        internal static void WritePortfolioViewHistoryDataSettings(this BinaryWriter w, PortfolioViewHistoryDataSettings pvs)
        {
            if (w == null)
                return;
            if (pvs == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvs.Save(w);
        }

        /// <summary>
        /// Hedge history view settings use SaveSettings and LoadSettings as their pair.
        /// </summary>
        internal static void WritePortfolioViewHedgeHistoryDataSettings(this BinaryWriter w, PortfolioViewHedgeHistoryDataSettings pvs)
        {
            if (w == null)
                return;
            if (pvs == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvs.SaveSettings(w);
        }


        /// <summary>
        /// Top-level portfolio view settings are written by WriteState and read by
        /// PortfolioViewSettings.ReadState.
        /// </summary>
        internal static void WritePortfolioViewSettings(this BinaryWriter w, PortfolioViewSettings pvs)
        {
            if (w == null)
                return;
            if (pvs == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pvs.WriteState(w);
        }

        /// <summary>
        /// Breakdown view settings, saved with Save and restored by
        /// PortfolioViewBreakDownSettings.Load.
        /// </summary>
        internal static void WritePortfolioViewBreakDownSettings(this BinaryWriter w, PortfolioViewBreakDownSettings vs)
        {
            if (w == null)
                return;
            if (vs == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            vs.Save(w);
        }

        /// <summary>
        /// Single hedge history record written by WriteTo, restored by
        /// PortfolioHedgeHistoryData.ReadFrom.
        /// </summary>
        internal static void WritePortfolioHedgeHistoryData(this BinaryWriter w, PortfolioHedgeHistoryData hds)
        {
            if (w == null)
                return;
            if (hds == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            hds.WriteTo(w);
        }
        /// <summary>
        /// Portfolio data payload, paired with PortfolioData.Deserialize.
        /// </summary>
        internal static void WritePortfolioData(this BinaryWriter w, PortfolioData pd)
        {
            if (w == null)
                return;
            if (pd == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pd.Serialize(w);
        }

        /// <summary>
        /// Only the exchange info itself is written; its reader also needs a StrategyContext, which
        /// the caller must supply at load time.
        /// </summary>
        internal static void WriteStrategyMonetaryExchangeInfo(this BinaryWriter w, StrategyMonetaryExchangeInfo info)
        {
            if (w == null)
                return;
            if (info == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            info.Save(w);
        }

        /// <summary>
        /// Session times go out via SerializeSessionTimes and come back via
        /// CustomMarketSessionTimes.DeserializeSessionTimes.
        /// </summary>
        internal static void WriteCustomMarketSessionTimes(this BinaryWriter w, CustomMarketSessionTimes times)
        {
            if (w == null)
                return;
            if (times == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            times.SerializeSessionTimes(w);
        }

        /// <summary>
        /// Simulation parameters, paired with PortfolioSimulationParameters.Deserialize.
        /// </summary>
        internal static void WritePortfolioSimulationParameters(this BinaryWriter w, PortfolioSimulationParameters psp)
        {
            if (w == null)
                return;
            if (psp == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            psp.Serialize(w);
        }

        /// <summary>
        /// One snapshot property element, restored by SnapshotPropertyElement.Deserialize.
        /// </summary>
        internal static void WriteSnapshotPropertyElement(this BinaryWriter w, SnapshotPropertyElement spe)
        {
            if (w == null)
                return;
            if (spe == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            spe.Serialize(w);
        }

        /// <summary>
        /// Strategy context snapshot written by SaveTo and read by
        /// StrategyContextSnapshot.ReadFrom.
        /// </summary>
        internal static void WriteStrategyContextSnapshot(this BinaryWriter w, StrategyContextSnapshot scs)
        {
            if (w == null)
                return;
            if (scs == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            scs.SaveTo(w);
        }

        /// <summary>
        /// Payoff chart data uses Save and PayoffChartData.Load.
        /// </summary>
        internal static void WritePayoffChartData(this BinaryWriter w, PayoffChartData pcd)
        {
            if (w == null)
                return;
            if (pcd == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pcd.Save(w);
        }

        /// <summary>
        /// The underlying is not written here; ReadPutCallParity takes it as an argument and passes
        /// it to LoadState.
        /// </summary>
        internal static void WritePutCallParity(this BinaryWriter w, PutCallParity pcp)
        {
            if (w == null)
                return;
            if (pcp == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pcp.SaveState(w);
        }

        /// <summary>
        /// Portfolio layout, paired with PortfolioLayout.Deserialize.
        /// </summary>
        internal static void WritePortfolioLayout(this BinaryWriter w, PortfolioLayout pl)
        {
            if (w == null)
                return;
            if (pl == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            pl.Serialize(w);
        }

        /// <summary>
        /// Strike range settings saved with Save and loaded with ChainStrikeRangeSettings.Load.
        /// </summary>
        internal static void WriteChainStrikeRangeSettings(this BinaryWriter w, ChainStrikeRangeSettings csrs)
        {
            if (w == null)
                return;
            if (csrs == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            csrs.Save(w);
        }

        /// <summary>
        /// Public and named plainly Write, so callers use it as bw.Write(filters); it still uses
        /// the flag format, read back by ReadPriceFilters.
        /// </summary>
        public static void Write(this BinaryWriter bw, PriceFilters f)
        {
            if (bw == null)
                return;
            if (f == null)
            {
                bw.Write(true);
                return;
            }
            bw.Write(false);
            f.SaveBinaryWriter(bw);
        }

        /// <summary>
        /// Gamma scalping state saved with Save; its reader needs a StrategyContext as well as the
        /// stream.
        /// </summary>
        internal static void WriteGammaScalping(this BinaryWriter w, GammaScalping gs)
        {
            if (w == null)
                return;
            if (gs == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            gs.Save(w);
        }

        /// <summary>
        /// Start status needs no context on reading and is restored by
        /// GammaScalpingStartStatus.Load.
        /// </summary>
        internal static void WriteGammaScalpingStartStatus(this BinaryWriter w, GammaScalpingStartStatus gss)
        {
            if (w == null)
                return;
            if (gss == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            gss.Save(w);
        }

        /// <summary>
        /// Call side written by SaveState and read by GammaScalpingCall.ReadState, which also takes
        /// a StrategyContext.
        /// </summary>
        internal static void WriteGammaScalpingCall(this BinaryWriter w, GammaScalpingCall gsc)
        {
            if (w == null)
                return;
            if (gsc == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            gsc.SaveState(w);
        }

        /// <summary>
        /// Put side written by WriteState and read by GammaScalpingPut.Load with a StrategyContext.
        /// </summary>
        internal static void WriteGammaScalpingPut(this BinaryWriter w, GammaScalpingPut gsp)
        {
            if (w == null)
                return;
            if (gsp == null)
            {
                w.Write(true);
                return;
            }
            w.Write(false);
            gsp.WriteState(w);
        }

        /// <summary>
        /// Template for the single-object readers: the || short-circuits, so a null reader returns
        /// null without reading, otherwise exactly one flag byte is consumed before the payload is
        /// read.
        /// </summary>
        internal static PayoffChartTemplate ReadPayoffChartTemplate(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;

            // Reached only when the flag was false, so the stream is positioned at the template's
            // payload.
            return PayoffChartTemplate.ReadFromBinary(br);
        }

        /// <summary>
        /// Reads the flag, then the payload through EquityChartTemplate.Deserialize.
        /// </summary>
        internal static EquityChartTemplate ReadEquityChartTemplate(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;

            return EquityChartTemplate.Deserialize(br);
        }

        /// <summary>
        /// Counterpart of WriteStrategySettings, delegating to DeserializeSettings.
        /// </summary>
        internal static StrategySettings ReadStrategySettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;

            return StrategySettings.DeserializeSettings(br);
        }

        /// <summary>
        /// Counterpart of WriteChainViewSettings.
        /// </summary>
        internal static ChainViewSettings ReadChainViewSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return ChainViewSettings.Deserialize(br);
        }

        /// <summary>
        /// Reads the Int32 count and then that many Int32 enum values, with no null flag in front.
        /// </summary>
        internal static List<Security.Properties> ReadSecurityPropertiesList(this BinaryReader br)
        {
            if (br == null)
                return null;

            int count = br.ReadInt32();

            // Zero or a negative count returns null, so an empty list that was written comes back
            // as null rather than as an empty list.
            if (count < 1)
                return null;

            List<Security.Properties> sl = new List<Security.Properties>();
            int count_2 = 0;
            // Runs at least once, which is safe because count is at least 1 here; for a count of 3
            // it adds items as count_2 goes to 1, 2 and 3, then stops.
            while (true)
            {
                // An enum cast from int does not check that the value is a defined member, so
                // unknown numbers are kept as they are.
                sl.Add((Security.Properties)br.ReadInt32());
                count_2++;
                if (count_2 >= count)
                    break;
            }
            return sl;
        }

        /// <summary>
        /// Same count-then-values reading for Trade.Properties, including the null result for
        /// counts below 1.
        /// </summary>
        internal static List<Trade.Properties> ReadTradePropertiesList(this BinaryReader br)
        {
            if (br == null)
                return null;

            int count = br.ReadInt32();

            if (count < 1)
                return null;

            List<Trade.Properties> sl = new List<Trade.Properties>();
            int count_2 = 0;
            while (true)
            {
                sl.Add((Trade.Properties)br.ReadInt32());
                count_2++;
                if (count_2 >= count)
                    break;
            }
            return sl;
        }

        /// <summary>
        /// Reads StrategyContext.Properties with the same count rules as the two list readers
        /// above.
        /// </summary>
        internal static List<StrategyContext.Properties> ReadStrategyContextPropertiesList(this BinaryReader br)
        {
            if (br == null)
                return null;

            int count = br.ReadInt32();

            if (count < 1)
                return null;

            List<StrategyContext.Properties> sl = new List<StrategyContext.Properties>();
            int count_2 = 0;
            while (true)
            {
                sl.Add((StrategyContext.Properties)br.ReadInt32());
                count_2++;
                if (count_2 >= count)
                    break;
            }
            return sl;
        }

        /// <summary>
        /// Flag check, then MultiTimeframeHistory ReadVersion1 for the Greeks composition history.
        /// </summary>
        internal static MultiTimeframeHistory<GreeksComposition> ReadGreeksCompositionHistory(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return MultiTimeframeHistory<GreeksComposition>.ReadVersion1(br);
        }

        /// <summary>
        /// Portfolio history counterpart of WritePortfolioHistory.
        /// </summary>
        internal static MultiTimeframeHistory<Portfolio.PortfolioHistoryData> ReadPortfolioHistory(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return MultiTimeframeHistory<Portfolio.PortfolioHistoryData>.ReadVersion1(br);
        }

        /// <summary>
        /// Hedge history counterpart of WritePortfolioHedgeHistory.
        /// </summary>
        internal static MultiTimeframeHistory<Portfolio.PortfolioHedgeHistoryData> ReadPortfolioHedgeHistory(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return MultiTimeframeHistory<Portfolio.PortfolioHedgeHistoryData>.ReadVersion1(br);
        }

        /// <summary>
        /// Double history counterpart of WriteDoubleHistory.
        /// </summary>
        internal static MultiTimeframeHistory<double> ReadDoubleHistory(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return MultiTimeframeHistory<double>.ReadVersion1(br);
        }
        /// <summary>
        /// Restores a trade via Trade.Deserialize after the flag.
        /// </summary>
        internal static Trade ReadTrade(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return Trade.Deserialize(br);
        }
        /// <summary>
        /// Restores a trade list via TradeList.LoadFromReader.
        /// </summary>
        internal static TradeList ReadTradeList(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return TradeList.LoadFromReader(br);
        }
        /// <summary>
        /// Restores an option via the static Option.ReadOption.
        /// </summary>
        internal static Option ReadOption(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return Option.ReadOption(br);
        }


        /// <summary>
        /// loadHistory is passed straight to Underlying.LoadBinary; the rest of the logic mirrors
        /// WriteUnderlying, including logging and catching.
        /// </summary>
        internal static Underlying ReadUnderlying(this BinaryReader br, bool loadHistory)
        {
            try
            {
                if (br == null)
                {
                    // A missing reader is logged as an error and nothing is consumed.
                    Logger.Iceberg.Error("Read Underlying: no reader");
                    return null;
                }

                // this is just if the object is null
                if (br.ReadBoolean())
                {
                    Logger.Iceberg.Warn("Read Underlying: no underlying");
                    return null;
                }

                // Only reached after a false flag, so LoadBinary starts at the underlying's own
                // data.
                return Underlying.LoadBinary(br, loadHistory);
            }
            catch (Exception ex)
            {
                // Any exception while reading is logged and turned into a null result, the same
                // value returned for a stored null, so only the log tells the two apart.
                Logger.Iceberg.Error(ex);
            }
            return null;
        }


        /// <summary>
        /// Counterpart of WriteWhatIfPlanElement.
        /// </summary>
        internal static WhatIfPlanElement ReadWhatIfPlanElement(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return WhatIfPlanElement.Deserialize(br);
        }

        /// <summary>
        /// Counterpart of WriteWhatIfPlanConditions.
        /// </summary>
        internal static WhatIfPlanConditions ReadWhatIfPlanConditions(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return WhatIfPlanConditions.Deserialize(br);
        }

        /// <summary>
        /// Counterpart of WriteWhatIfPlanItem, loading through WhatIfPlanItem.Load.
        /// </summary>
        internal static WhatIfPlanItem ReadWhatIfPlanItem(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return WhatIfPlanItem.Load(br);
        }
        /// <summary>
        /// Counterpart of WriteWhatIfPlan.
        /// </summary>
        internal static WhatIfPlan ReadWhatIfPlan(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return WhatIfPlan.Deserialize(br);
        }
        /// <summary>
        /// Counterpart of WriteWhatIfPlanItemSnapshots.
        /// </summary>
        internal static WhatIfPlanItemSnapshots ReadWhatIfPlanItemSnapshots(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return WhatIfPlanItemSnapshots.Deserialize(br);
        }

        /// <summary>
        /// Counterpart of WriteWhatIfPlanSnapshots, loading through WhatIfPlanSnapshots.Load.
        /// </summary>
        internal static WhatIfPlanSnapshots ReadWhatIfPlanSnapshots(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return WhatIfPlanSnapshots.Load(br);
        }

        /// <summary>
        /// Reads payoff view settings written by WritePortfolioViewPayoffSettings.
        /// </summary>
        internal static PortfolioViewPayoffSettings ReadPortfolioViewPayoffSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewPayoffSettings.Deserialize(br);
        }

        /// <summary>
        /// Reads legs state written by SaveState.
        /// </summary>
        internal static PortfolioViewLegs ReadPortfolioViewLegs(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewLegs.LoadState(br);
        }

        /// <summary>
        /// Reads cash-flow view settings.
        /// </summary>
        internal static PortfolioViewCashFlowSettings ReadPortfolioViewCashFlowSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewCashFlowSettings.Load(br);
        }

        /// <summary>
        /// Reads exposure view settings.
        /// </summary>
        internal static PortfolioViewExposureSettings ReadPortfolioViewExposureSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewExposureSettings.Deserialize(br);
        }

        /// <summary>
        /// Reads commitment view settings.
        /// </summary>
        internal static PortfolioViewCommitmentSettings ReadPortfolioViewCommitmentSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewCommitmentSettings.Deserialize(br);
        }

        /// <summary>
        /// Reads margins histogram settings through FromBinaryReader.
        /// </summary>
        internal static PortfolioViewMarginsHistogramSettings ReadPortfolioViewMarginsHistogramSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewMarginsHistogramSettings.FromBinaryReader(br);
        }

        /// <summary>
        /// Reads margins pie chart settings.
        /// </summary>
        internal static PortfolioViewMarginsPieChartSettings ReadPortfolioViewMarginsPieChartSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewMarginsPieChartSettings.Deserialize(br);
        }

        /// <summary>
        /// Reads Greeks view settings through ReadSettings.
        /// </summary>
        internal static PortfolioViewGreeksSettings ReadPortfolioViewGreeksSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewGreeksSettings.ReadSettings(br);
        }
        /// <summary>
        /// Reads history-data view settings.
        /// </summary>
        internal static PortfolioViewHistoryDataSettings ReadPortfolioViewHistoryDataSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewHistoryDataSettings.Load(br);
        }

        /// <summary>
        /// Reads hedge history view settings through LoadSettings.
        /// </summary>
        internal static PortfolioViewHedgeHistoryDataSettings ReadPortfolioViewHedgeHistoryDataSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewHedgeHistoryDataSettings.LoadSettings(br);
        }

        /// <summary>
        /// Reads top-level portfolio view settings through ReadState.
        /// </summary>
        internal static PortfolioViewSettings ReadPortfolioViewSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewSettings.ReadState(br);
        }

        /// <summary>
        /// Reads breakdown view settings.
        /// </summary>
        internal static PortfolioViewBreakDownSettings ReadPortfolioViewBreakDownSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioViewBreakDownSettings.Load(br);
        }

        /// <summary>
        /// Reads a single hedge history record through ReadFrom.
        /// </summary>
        internal static PortfolioHedgeHistoryData ReadPortfolioHedgeHistoryData(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioHedgeHistoryData.ReadFrom(br);
        }

        /// <summary>
        /// Reads portfolio data.
        /// </summary>
        internal static PortfolioData ReadPortfolioData(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioData.Deserialize(br);
        }

        /// <summary>
        /// The context is not part of the stream; it is passed to StrategyMonetaryExchangeInfo.Load
        /// along with the reader.
        /// </summary>
        internal static StrategyMonetaryExchangeInfo ReadStrategyMonetaryExchangeInfo(this BinaryReader br, StrategyContext context)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return StrategyMonetaryExchangeInfo.Load(br, context);
        }
        /// <summary>
        /// Reads session times written by SerializeSessionTimes.
        /// </summary>
        internal static CustomMarketSessionTimes ReadCustomMarketSessionTimes(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return CustomMarketSessionTimes.DeserializeSessionTimes(br);
        }

        /// <summary>
        /// Reads simulation parameters.
        /// </summary>
        internal static PortfolioSimulationParameters ReadPortfolioSimulationParameters(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioSimulationParameters.Deserialize(br);
        }

        /// <summary>
        /// Reads one snapshot property element.
        /// </summary>
        internal static SnapshotPropertyElement ReadSnapshotPropertyElement(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return SnapshotPropertyElement.Deserialize(br);
        }
        /// <summary>
        /// Reads a strategy context snapshot through ReadFrom.
        /// </summary>
        internal static StrategyContextSnapshot ReadStrategyContextSnapshot(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return StrategyContextSnapshot.ReadFrom(br);
        }

        /// <summary>
        /// Reads payoff chart data through Load.
        /// </summary>
        internal static PayoffChartData ReadPayoffChartData(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PayoffChartData.Load(br);
        }

        /// <summary>
        /// The caller supplies the underlying, which LoadState receives alongside the reader since
        /// the writer did not store it.
        /// </summary>
        internal static PutCallParity ReadPutCallParity(this BinaryReader br, Underlying u)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PutCallParity.LoadState(br,u);
        }

        /// <summary>
        /// Reads the portfolio layout.
        /// </summary>
        internal static PortfolioLayout ReadPortfolioLayout(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PortfolioLayout.Deserialize(br);
        }

        /// <summary>
        /// Reads strike range settings through Load.
        /// </summary>
        internal static ChainStrikeRangeSettings ReadChainStrikeRangeSettings(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;

            return ChainStrikeRangeSettings.Load(br);
        }

        /// <summary>
        /// Public like the matching Write overload; reads the flag, then
        /// PriceFilters.ReadBinaryReader.
        /// </summary>
        public static PriceFilters ReadPriceFilters(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return PriceFilters.ReadBinaryReader(br);
        }

        /// <summary>
        /// Needs the StrategyContext that the writer did not store, passed to GammaScalping.Load.
        /// </summary>
        internal static GammaScalping ReadGammaScalping(this BinaryReader br, StrategyContext context)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return GammaScalping.Load(br, context);
        }

        /// <summary>
        /// Reads the start status with no extra context.
        /// </summary>
        internal static GammaScalpingStartStatus ReadGammaScalpingStartStatus(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return GammaScalpingStartStatus.Load(br);
        }

        /// <summary>
        /// Reads the call side through ReadState with the caller's context.
        /// </summary>
        internal static GammaScalpingCall ReadGammaScalpingCall(this BinaryReader br, StrategyContext context)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return GammaScalpingCall.ReadState(br, context);
        }

        /// <summary>
        /// Reads the put side through Load with the caller's context.
        /// </summary>
        internal static GammaScalpingPut ReadGammaScalpingPut(this BinaryReader br, StrategyContext context)
        {
            if (br == null || br.ReadBoolean())
                return null;
            return GammaScalpingPut.Load(br, context);
        }

        /// <summary>
        /// Groups a simulation mode and label with per-key double values and a single total.
        /// </summary>
        internal sealed class SimulationState
        {
            internal PortfolioSimulationMode SimulationMode;
            internal string Label;
            internal Dictionary<string, double> ValuesByKey;
            internal double Total;
        }

        /// <summary>
        /// Auto layout lets the runtime order these two fields as it sees fit, which also means the
        /// struct cannot be marshaled to unmanaged code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct UnderlyingEntry
        {
            internal double Price;

            internal Underlying Instrument;
        }
    }
}
