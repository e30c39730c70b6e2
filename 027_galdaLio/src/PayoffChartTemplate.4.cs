/*
 * Serializes a payoff chart template's display and analysis settings into a memory buffer and then
 * hands that buffer with the caller's writer to LoadSave.Write. Two int constants head the
 * payload, followed by booleans, numbers, enums cast to int, a date, a time frame and the values
 * of the numbered GetSetting accessors. BinaryWriter stores no field names, so each value's
 * position is its only identity, and any reader must consume them in exactly this order.
 */
using calneVo;
using DataFeed;
using System.IO;

namespace galdaLio
{
    public partial class PayoffChartTemplate
    {
        /// <summary>
        /// Writes the template to file
        /// </summary>
        internal void Serialize(BinaryWriter sw)
        {
            // A null writer makes the call a silent no-op: nothing is built or written.
            if (sw == null)
                return;

            // The settings are written into a private buffer rather than straight to sw; only the
            // finished buffer reaches the caller's writer, in the final step.
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                // These two int constants precede every setting, so they always open the buffered
                // payload.
                bw.Write(99310375);
                bw.Write(16);
                CompareColorsToDefaults();
                bw.Write(StandardDeviations);
                bw.Write(ShowLegs);
                bw.Write(ShowAtExpiry);
                bw.Write(ShowAtNow);
                bw.Write(ShowInfoBar);
                bw.Write(ShowPaperTrading);
                bw.Write(ShowRealMarket);
                bw.Write(ShowGreek);
                bw.Write(ShowBEPs);
                bw.Write(ShowStandardDeviations);
                bw.Write(ShowProbabilityMap);
                bw.Write(ShowMontecarloLines);
                bw.Write(ShowCalendarEntryVolatility);
                bw.Write(StddevDays);
                // Enums are stored as their 4-byte int values, so renumbering an enum member
                // changes what earlier saved data decodes to.
                bw.Write((int)SelectedGreek);
                // ToBinary packs the DateTime into one Int64 that keeps its Kind, which
                // DateTime.FromBinary can restore.
                bw.Write(FixedAnalysisDate.ToBinary());
                bw.Write(ShowUnderlyingExcursion);
                bw.Write(UnderlyingExcursionDays);
                // Inserting, removing or reordering any value here shifts every later field, so
                // new values belong at the end.
                bw.Write(GetSetting01());
                bw.Write(GetSetting02());
                bw.Write(GetSetting03());
                bw.Write(GetSetting04());
                bw.Write(GetSetting05());
                bw.Write(GetSetting06());
                bw.Write(GetSetting07());
                bw.Write(GetSetting08());
                bw.Write(GetSetting09());
                bw.Write(GetSetting10());
                bw.Write(GetSetting11());
                bw.Write(GetSetting12());
                bw.Write(GetSetting13());
                bw.Write(GetSetting14());
                bw.Write(GetSetting15());
                bw.Write(GetSetting16());
                bw.Write(GetSetting17());
                bw.Write(GetSetting18());
                bw.Write(GetSetting19());
                bw.Write(GetSetting20());
                bw.Write(GetSetting21());
                bw.Write(GetSetting22());
                bw.Write(GetSetting23());
                bw.Write(GetSetting24());
                bw.Write(GetSetting25());
                bw.Write(GetSetting26());
                bw.Write(GetSetting27());
                bw.Write(GetSetting28());
                bw.Write(GetSetting29());
                bw.Write(GetSetting30());
                bw.Write(GetSetting31());
                bw.Write(GetSetting32());
                bw.Write(dailyTrade.IsVisible);
                bw.Write(ShowInitialExposure);
                bw.Write(GetSetting33());
                bw.Write(GetSetting34());
                bw.Write(TheoreticalExcursionPeriods);
                bw.Write(ShowTheoreticalExcursion);
                bw.Write(GetSetting35());
                bw.Write(GetSetting36());
                bw.Write(GetSetting37());
                bw.Write(GetSetting38());
                bw.Write(GetSetting39());
                bw.Write((int)CrossedOverlay);
                bw.Write((int)InfoBarDataSelection);
                bw.Write(XAxisInPercentage);
                bw.Write(SyncAtNow);
                bw.Write(ShowTriggerLevels);
                bw.Write(TriggerLevelsUseVWAP);
                bw.Write(TriggerLevelsRounding);
                // This value goes through the SerializationSupport helper instead of a
                // BinaryWriter overload.
                SerializationSupport.Write(bw, LastSelectedTimeFrame);
                bw.Write(GetSetting40());
                bw.Write(GammaScalpingEnabled);
                bw.Write(GetSetting41());
                bw.Write(GetSetting42());
                bw.Write(GetSetting43());
                bw.Write(GetSetting44());
                bw.Write(GetSetting45());
                bw.Write(GetSetting46());
                bw.Write(GetSetting47());
                bw.Write(GetSetting48());
                bw.Write(GetSetting49());
                bw.Write(GetSetting50());
                bw.Write(GetSetting51());
                bw.Write(GetSetting52());
                bw.Write(GetSetting53());
                bw.Write(GetSetting54());
                bw.Write(GetSetting55());
                // This runs inside both using blocks, so ms is still open when the buffer is
                // passed on.
                LoadSave.Write(sw, ms);
            }
        }
    }
}
