/*
 * Turns domain objects and lists into a binary layout through extension methods on BinaryWriter.
 * Each object writer first puts a one-byte bool marker. The marker is true when the value is null,
 * and false when a payload follows. The writer then hands itself to the object's own Serialize or
 * SerializeData method, so nested objects land inline in one stream. Each enum-list writer instead
 * puts an Int32 count followed by one Int32 per value. A null writer makes every method return
 * without writing anything, and a reader must consume fields in the same order the calls were
 * made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace galdaLio
{
	public static partial class SerializationSupport
    {
        #region extensions
        /// <summary>
        /// A null template writes only the marker byte and no payload, so a reader must check the
        /// bool before reading any template data.
        /// </summary>
        internal static void WritePayoffChart(this BinaryWriter pWriter, PayoffChartTemplate pTemplate)
        {
            // Returning here leaves the stream untouched, without even a marker, so the caller's
            // layout silently loses this field and everything after it shifts.
            if(pWriter == null) return;
            if (pTemplate == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            // The template writes its own fields into the same writer, directly after the false
            // marker.
            pTemplate.Serialize(pWriter);
        }
        internal static void WriteEquityChart(this BinaryWriter pWriter, EquityChartTemplate pTemplate)
        {
            if(pWriter == null) return;
            if (pTemplate == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            // This type is written through SerializeData rather than Serialize, but the marker
            // layout around it is identical.
            pTemplate.SerializeData(pWriter);
        }
        internal static void WriteStrategySettings(this BinaryWriter pWriter, StrategySettings pSettings)
        {
            if (pWriter == null) return;
            if (pSettings == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pSettings.SerializeData(pWriter);
        }
        internal static void WriteChainViewSettings(this BinaryWriter pWriter, ChainViewSettings pSettings)
        {
            if (pWriter == null) return;
            if (pSettings == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pSettings.SerializeData(pWriter);
        }
        /// <summary>
        /// Example: a list of two properties writes the count 2 as four bytes, then two four-byte
        /// values, twelve bytes in all.
        /// </summary>
        internal static void WriteSecurityPropertiesList(this BinaryWriter pWriter, List<Security.Properties> pProperties)
        {
            if (pWriter == null) return;
            // Null and empty lists both write a count of 0, so on reading they look the same and
            // cannot be told apart.
            if (pProperties == null) { pWriter.Write(0); return; }
            if (pProperties.Count < 1) { pWriter.Write(0); return; }
            pWriter.Write(pProperties.Count);
            // Each enum is stored by its Int32 value, so renumbering enum members changes what
            // previously written data reads back as.
            foreach (Security.Properties p in pProperties) pWriter.Write((Int32)p);
        }
        internal static void WriteTradePropertiesList(this BinaryWriter pWriter, List<Trade.Properties> pProperties)
        {
            if (pWriter == null) return;
            if (pProperties == null) { pWriter.Write(0); return; }
            // This uses the same count-then-values layout as the security list; an empty or null
            // list costs exactly four bytes.
            if (pProperties.Count < 1) { pWriter.Write(0); return; }
            pWriter.Write(pProperties.Count);
            foreach (Trade.Properties p in pProperties) pWriter.Write((Int32)p);
        }
        internal static void WriteStrategyContextPropertiesList(this BinaryWriter pWriter, List<StrategyContext.Properties> pProperties)
        {
            if (pWriter == null) return;
            if (pProperties == null) { pWriter.Write(0); return; }
            if (pProperties.Count < 1) { pWriter.Write(0); return; }
            pWriter.Write(pProperties.Count);
            foreach (StrategyContext.Properties p in pProperties) pWriter.Write((Int32)p);
        }
        /// <summary>
        /// Each history element type has its own method, but all of them share the
        /// marker-plus-SerializeData pattern.
        /// </summary>
        internal static void WriteGreeksHistory(this BinaryWriter pWriter, MultiTimeframeHistory<GreeksComposition> pComposition)
        {
            if (pWriter == null) return;
            if (pComposition == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pComposition.SerializeData(pWriter);
        }
        internal static void WritePortfolioHistory(this BinaryWriter pWriter, MultiTimeframeHistory<PortfolioHistoryData> pComposition)
        {
            if (pWriter == null) return;
            if (pComposition == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pComposition.SerializeData(pWriter);
        }
        internal static void WritePortfolioHedgeHistory(this BinaryWriter pWriter, MultiTimeframeHistory<PortfolioHedgeHistoryData> pComposition)
        {
            if (pWriter == null) return;
            if (pComposition == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pComposition.SerializeData(pWriter);
        }
        internal static void WriteDoubleHistory(this BinaryWriter pWriter, MultiTimeframeHistory<double> pComposition)
        {
            if (pWriter == null) return;
            if (pComposition == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pComposition.SerializeData(pWriter);
        }
        /// <summary>
        /// A single trade is written through Serialize, while WriteTradeList below calls
        /// SerializeData on the list type.
        /// </summary>
        internal static void WriteTrade(this BinaryWriter pWriter, Trade pTrade)
        {
            if (pWriter == null) return;
            if (pTrade == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pTrade.Serialize(pWriter);
        }
        internal static void WriteTradeList(this BinaryWriter pWriter, TradeList pTrades)
        {
            if (pWriter == null) return;
            if (pTrades == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pTrades.SerializeData(pWriter);
        }
        internal static void WriteOption(this BinaryWriter pWriter, Option pOption)
        {
            if (pWriter == null) return;
            if (pOption == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pOption.Serialize(pWriter);
        }
        /// <summary>
        /// Unlike the other writers, this one catches and logs every exception, then throws it
        /// again to the caller.
        /// </summary>
        internal static void WriteUnderlying(this BinaryWriter pWriter, Underlying pUnderlying)
        {
            try
            {
                // A null writer returns before anything can throw, so nothing is logged in that
                // case.
                if (pWriter == null) return;
                if (pUnderlying == null) { pWriter.Write(true); return; }
                // The flag is written before Serialize runs. If Serialize throws partway, the
                // stream keeps the flag and a partial payload, so the error is passed up to the
                // caller.
                pWriter.Write(false);
                pUnderlying.Serialize(pWriter);
            }
            catch (Exception ex)
            {
                // The error is logged here and thrown again.
                zalneBex.Logger.Iceberg.Error(ex);
                // A bare throw keeps the original exception and its stack trace for the caller,
                // after logging.
                throw;
            }
        }
        /// <summary>
        /// The what-if writers from here on follow the same rule of a marker byte, then Serialize
        /// only for a non-null value.
        /// </summary>
        internal static void WriteWhatIfPlanElement(this BinaryWriter pWriter, galdaLio.WhatIf.WhatIfPlanElement pElement)
        {
            if (pWriter == null) return;
            if (pElement == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pElement.Serialize(pWriter);
        }
        internal static void WriteWhatIfPlanConditions(this BinaryWriter pWriter, galdaLio.WhatIf.WhatIfPlanConditions pConditions)
        {
            if (pWriter == null) return;
            if (pConditions == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pConditions.Serialize(pWriter);
        }
        internal static void WriteWhatIfPlanItem(this BinaryWriter pWriter, galdaLio.WhatIf.WhatIfPlanItem pItem)
        {
            if (pWriter == null) return;
            if (pItem == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pItem.Serialize(pWriter);
        }
        internal static void WriteWhatIfPlan(this BinaryWriter pWriter, galdaLio.WhatIf.WhatIfPlan pSnapshot)
        {
            if (pWriter == null) return;
            if (pSnapshot == null) { pWriter.Write(true); return; }
            pWriter.Write(false);
            pSnapshot.Serialize(pWriter);
        }
        #endregion
    }

}
