/*
 * Writes a payoff chart template's display settings (flags, counts, the selected greek, a fixed
 * analysis date and a long run of color values) as one binary record. Each value is written in a
 * fixed order to an in-memory buffer through a private BinaryWriter, partly via shared write
 * helpers and partly via BinaryWriter.Write directly. Once every field is buffered, the buffer and
 * the caller's writer are handed to LoadSave.Write, so this method does nothing with the caller's
 * writer before that call. Nothing in the output names a field, so the order of the writes is
 * itself the record layout.
 */
using calneVo;
using galdaLio.Options;
using galdaLio.Options.FX;
using DataFeed;
using System;
using System.IO;

namespace galdaLio.Strategies
{
  public partial class PayoffChartTemplate
  {
    /// <summary>
    /// The caller's writer is never used for individual fields and is not disposed here, so the
    /// caller keeps ownership of bw and its underlying stream.
    /// </summary>
    internal void Serialize(BinaryWriter bw)
    {
      // A null writer turns the method into a silent no-op: no record is produced and no exception
      // reaches the caller.
      if (bw == null)
        return;
      // Buffering the whole record first means that if a getter throws partway through, the
      // exception leaves before LoadSave.Write runs and the caller's writer receives none of the
      // record.
      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
        {
          // Two constant values open the record ahead of any setting, and the template's state
          // plays no part in them.
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, 99310375, 670, 'ʛ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, 17, 694, 'ʳ');
          this.CompareColors();
          // The settings follow in a fixed sequence, so inserting, removing or reordering any
          // write shifts every later field, and anything reading these records has to consume them
          // in exactly this order.
          FXOptionDoubleTouchWindow.WriteValue(binaryWriter, this.StandardDeviations, 624, 514);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowLegs, 730, 641);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowAtExpiry, 89, 2);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowAtNow, 742, 701);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowInfoBar, 245, 174);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowPaperTrading, 4, 95);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowRealMarket, 588, 535);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowGreek, 804, 895);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowBEPs, 155, 192);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowStandardDeviations, 835, 792);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowProbabilityMap, 260, 351);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowMontecarloLines, 619, 560);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowCalendarEntryVolatility, 1021, 934);
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, this.StddevDays, 577, 'Ʉ');
          // The enum is cast to int so the helper receives the member's numeric value, which means
          // renumbering the enum's members changes what a previously stored number stands for.
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, (int) this.SelectedGreek, 273, 'Ĕ');
          // FixedAnalysisDate is copied into a local because DateToOADate takes its date by ref,
          // and C# does not allow a property to be passed by ref.
          DateTime analysisDate = this.FixedAnalysisDate;
          FXOptionDoubleTouchWindow.WriteValue(binaryWriter, FXOptionDoubleNoTouchWindow.DateToOADate(ref analysisDate, '\u00A0', 176), 172, 222);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowUnderlyingExcursion, 778, 849);
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, this.UnderlyingExcursionDays, 291, 'Ħ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetBackgroundColorTopValue(), 300, 'ĩ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetBackgroundColorBottomValue(), 575, 'Ⱥ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetAreaBackgroundTopValue(), 613, 'ɠ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetAreaBackgroundBottomValue(), 357, 'Š');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetForegroundColorValue(), 788, '̑');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetGridColorValue(), 446, 'ƻ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetAtExpirySeriesColorValue(), 617, 'ɬ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetAtNowSeriesColorValue(), 407, 'ƒ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetPaperTradingAtExpirySeriesColorValue(), 651, 'ʎ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetRealMarketAtExpirySeriesColorValue(), 481, 'Ǥ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetPointsColorValue(), 373, 'Ű');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetCursorLinesColorValue(), 422, 'ƣ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetUnderlyingColorValue(), 623, 'ɪ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetUnderlyingDividendsColorValue(), 111, 'j');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetZeroColorValue(), 242, '÷');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetGreekColorValue(), 738, '˧');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetBepColorValue(), 374, 'ų');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetStddevColorValue(), 982, 'ϓ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetProbabilityMapColorValue(), 392, 'ƍ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetMontecarloColorValue(), 108, 'i');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetDisabledColorValue(), 340, 'ő');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetGreeksDeltaColorValue(), 685, 'ʨ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetGreeksGammaColorValue(), 586, 'ɏ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetGreeksThetaColorValue(), 289, 'Ĥ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetGreeksVegaColorValue(), 1011, '϶');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetGreeksRhoColorValue(), 549, 'Ƞ');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetCrossedUpBarColorValue(), 791, '̒');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetCrossedDownBarColorValue(), 226, 'ç');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetCrossedDpdOiCallColorValue(), 100, 'a');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetCrossedDpdOiPutColorValue(), 149, '\u0090');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetGreeksNegativeNumbersColorValue(), 147, '\u0096');
          OptionFutureBlackScholesPut.WriteValue(binaryWriter, GetUnderlyingExcursionColorValue(), 760, '˽');
          // The visibility is read through the pendingOrderArgs field, so a null field throws
          // NullReferenceException here, and because of the buffering nothing reaches bw in that
          // case.
          ChainViewSettings.WriteFlag(binaryWriter, this.pendingOrderArgs.IsVisible, 738, 697);
          ChainViewSettings.WriteFlag(binaryWriter, this.ShowInitialExposure, 63, 100);
          // From here on, values go straight to BinaryWriter.Write, whose overload is chosen by
          // each expression's compile-time type, for example 4 little-endian bytes for an int and
          // 1 byte for a bool, so changing a getter's return type changes the byte layout.
          binaryWriter.Write(this.GetInitialExposureLineColorValue());
          binaryWriter.Write(this.GetCrosshairBackgroundValue());
          binaryWriter.Write(this.TheoreticalExcursionPeriods);
          binaryWriter.Write(this.ShowTheoreticalExcursion);
          binaryWriter.Write(this.GetTheoreticalExcursionLineColorValue());
          binaryWriter.Write(this.GetOpenInterestCallColorArgb());
          binaryWriter.Write(this.GetOpenInterestPutColorArgb());
          binaryWriter.Write(this.GetOpenInterestCallSecondaryColorArgb());
          binaryWriter.Write(this.GetOpenInterestPutSecondaryColorArgb());
          // BinaryWriter has no overload for enums, so each enum is cast to int and stored as 4
          // bytes holding the member's numeric value.
          binaryWriter.Write((int) this.CrossedOverlay);
          binaryWriter.Write((int) this.InfoBarDataSelection);
          binaryWriter.Write(this.XAxisInPercentage);
          binaryWriter.Write(this.SyncAtNow);
          binaryWriter.Write(this.ShowTriggerLevels);
          binaryWriter.Write(this.TriggerLevelsUseVWAP);
          binaryWriter.Write(this.TriggerLevelsRounding);
          binaryWriter.Write(this.LastSelectedTimeFrame);
          binaryWriter.Write(this.GetGammaScalpingLevelsColorArgb());
          binaryWriter.Write(this.GammaScalpingEnabled);
          binaryWriter.Write(this.GetGammaScalpingPayoffLineColorArgb());
          binaryWriter.Write(this.GetGexCallColorArgb());
          binaryWriter.Write(this.GetGexPutColorArgb());
          binaryWriter.Write(this.GetGexCallSecondaryColorArgb());
          binaryWriter.Write(this.GetGexPutSecondaryColorArgb());
          binaryWriter.Write(this.GetGexNetColorArgb());
          binaryWriter.Write(this.GetGexNetSecondaryColorArgb());
          binaryWriter.Write(this.GetGexUnderlyingLastArgb());
          binaryWriter.Write(this.GetGexUnderlyingNetPriceArgb());
          binaryWriter.Write(this.GetGexAbsColorArgb());
          binaryWriter.Write(this.GetGexAbsSecondaryColorArgb());
          binaryWriter.Write(this.GetGexAggColorArgb());
          binaryWriter.Write(this.GetGexAggSecondaryColorArgb());
          binaryWriter.Write(this.GetOpenInterestUnderlyingLastArgb());
          binaryWriter.Write(this.GetOpenInterestUnderlyingNetPriceArgb());
          binaryWriter.Write(this.GetGexCallWallArgb());
          binaryWriter.Write(this.GetGexPutWallArgb());
          binaryWriter.Write(this.GetGexGammaFlipArgb());
          // The buffer is handed on while the inner writer and the memory stream are still open,
          // and moving this call past the using blocks would pass along a stream that has already
          // been disposed.
          LoadSave.Write(bw, memoryStream);
        }
      }
    }
  }
}
