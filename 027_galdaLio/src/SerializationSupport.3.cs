/*
 * Extension methods on BinaryReader that turn a binary stream back into option, underlying,
 * what-if plan, portfolio view settings and portfolio objects. Each method returns null when the
 * reader itself is null, and otherwise hands the reader to a static read method on the target
 * type. Methods share no state beyond the reader, whose position moves forward by whatever each
 * read consumes, so callers must read values in the same order they were written. ReadUnderlying
 * is the only method here that catches exceptions; it logs them and returns null.
 */
using System;
using System.IO;
using calneVo;
using beeHistoricalData;
using zalneBex;
using elbeRen;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

namespace galdaLio
{
    public static partial class SerializationSupport
	{

        /// <summary>
        /// A null reader gives null instead of throwing, so callers holding an optional reader can
        /// call this directly; any error from Option.Deserialize reaches the caller.
        /// </summary>
        internal static Option ReadOption(this BinaryReader reader)
        {
            if (reader == null) return null;
            return Option.Deserialize(reader);
        }

        /// <summary>
        /// A null result here has three possible causes: a null reader, an invalid record when
        /// returnNullForInvalid is true, or an exception from Underlying.ReadBinary. The caller
        /// cannot tell them apart.
        /// </summary>
        internal static Underlying ReadUnderlying(this BinaryReader reader, bool returnNullForInvalid)
        {
            // The try also covers the null check, but only the ReadBinary call can throw.
            try
            {
                if (reader == null) return null;
                return Underlying.ReadBinary(reader, returnNullForInvalid);
            }
            catch (Exception e)
            {
                // After a failure the reader may be left partway through the record, so later
                // reads from the same stream may not line up with the written data.
                Logger.Iceberg.Error(e as Exception);
                return null;
            }
        }

        /// <summary>
        /// The what-if readers below follow the same pattern as ReadOption: no exception handling,
        /// and null only when the reader is null.
        /// </summary>
        internal static WhatIfPlanElement ReadWhatIfPlanElement(this BinaryReader reader)
        {
            if (reader == null) return null;
            return WhatIfPlanElement.Deserialize(reader);
        }

        internal static WhatIfPlanConditions ReadWhatIfPlanConditions(this BinaryReader reader)
        {
            if (reader == null) return null;
            return WhatIfPlanConditions.Deserialize(reader);
        }

        internal static WhatIfPlanItem ReadWhatIfPlanItem(this BinaryReader reader)
        {
            if (reader == null) return null;
            return WhatIfPlanItem.Deserialize(reader);
        }

        internal static WhatIfPlan ReadWhatIfPlan(this BinaryReader reader)
        {
            if (reader == null) return null;
            return WhatIfPlan.Deserialize(reader);
        }

        internal static WhatIfPlanItemSnapshots ReadWhatIfPlanItemSnapshots(this BinaryReader reader)
        {
            if (reader == null) return null;
            return WhatIfPlanItemSnapshots.Deserialize(reader);
        }

        internal static WhatIfPlanSnapshots ReadWhatIfPlanSnapshots(this BinaryReader reader)
        {
            if (reader == null) return null;
            return WhatIfPlanSnapshots.Deserialize(reader);
        }

        /// <summary>
        /// This begins a run of portfolio view settings readers that differ only in the type whose
        /// Deserialize they call.
        /// </summary>
        internal static PortfolioViewPayoffSettings ReadPortfolioViewPayoffSettings(this BinaryReader reader)
        {
            if (reader == null) return null;

            return PortfolioViewPayoffSettings.Deserialize(reader);
        }
                
        internal static PortfolioViewLegs ReadPortfolioViewLegs(this BinaryReader reader)
        {
            if (reader == null) return null;
            return PortfolioViewLegs.Deserialize(reader);
        }
        
        internal static PortfolioViewCashFlowSettings ReadPortfolioViewCashFlowSettings(
	        this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewCashFlowSettings.Deserialize(reader);
        }

        internal static PortfolioViewExposureSettings ReadPortfolioViewExposureSettings(
	        this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewExposureSettings.Deserialize(reader);
        }

        internal static PortfolioViewCommitmentSettings ReadPortfolioViewCommitmentSettings(
	        this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewCommitmentSettings.Deserialize(reader);
        }

        internal static PortfolioViewMarginsHistogramSettings ReadPortfolioViewMarginsHistogramSettings(
	        this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewMarginsHistogramSettings.Deserialize(reader);
        }

        internal static PortfolioViewMarginsPieChartSettings ReadPortfolioViewMarginsPieChartSettings(
	        this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewMarginsPieChartSettings.Deserialize(reader);
        }

        internal static PortfolioViewGreeksSettings ReadPortfolioViewGreeksSettings(
	        this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewGreeksSettings.Deserialize(reader);
        }

        internal static PortfolioViewHistoryDataSettings ReadPortfolioViewHistoryDataSettings(
	        this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewHistoryDataSettings.Deserialize(reader);
        }

        internal static PortfolioViewHedgeHistoryDataSettings ReadPortfolioViewHedgeHistoryDataSettings(
	        this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewHedgeHistoryDataSettings.Deserialize(reader);
        }            

        /// <summary>
        /// Reads the settings type itself, separate from the per-view settings readers above.
        /// </summary>
        internal static PortfolioViewSettings ReadPortfolioViewSettings(this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewSettings.Deserialize(reader);
        }

        internal static PortfolioViewBreakDownSettings ReadPortfolioViewBreakDownSettings(this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioViewBreakDownSettings.Deserialize(reader);
        }

        /// <summary>
        /// Exceptions thrown by PortfolioHedgeHistoryData.Deserialize reach the caller unchanged.
        /// </summary>
        internal static PortfolioHedgeHistoryData ReadPortfolioHedgeHistoryData(this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioHedgeHistoryData.Deserialize(reader);
        }

        /// <summary>
        /// Unlike the other methods, this one calls PortfolioData.ReadPortfolio rather than a
        /// Deserialize method, but a null reader still gives null.
        /// </summary>
        internal static PortfolioData ReadPortfolioData(this BinaryReader reader)
        {
	        if (reader == null) return null;
	        return PortfolioData.ReadPortfolio(reader);
        }

    }
}
