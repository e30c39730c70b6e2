/*
 * Reads and writes the binary form of a payoff chart template. ReadFromBinary copies a block of
 * data into an in-memory buffer through ChainSelection.ReadInto, checks a fixed marker and reads a
 * format version. It then reads the fields common to every version, followed by blocks that depend
 * on the version, all in a strict order, and ends by calling ResetColorsFromTemplate.
 * SaveToFileBinary writes the template through Serialize into a gzip-compressed file and returns
 * success as a bool, logging any exception instead of throwing it. The read order of the fields is
 * the format itself, so any change to it has to match the writer that produced the data.
 */
using System;
using System.IO;
using System.IO.Compression;
using zalneBex;
using galdaLio.Options;
using galdaLio.Underlyings;
using DataFeed;
namespace galdaLio.Strategies
{
    public partial class PayoffChartTemplate
    {
        /// <summary>
        /// Returns null for a null reader or a wrong marker. Short or truncated data is not caught
        /// here, so an EndOfStreamException from BinaryReader reaches the caller.
        /// </summary>
        internal static PayoffChartTemplate ReadFromBinary(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            // The data is copied into a MemoryStream first, so the fields are parsed from this
            // buffer starting at offset zero, not from the caller's stream position.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                ChainSelection.ReadInto<MemoryStream, BinaryReader>(reader, memoryStream, 'Ř', 370);
                // Without this rewind the reader would start at the end of the data just copied
                // in, and the first ReadInt32 would fail.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(memoryStream))
                {
                    // The first four bytes must equal a fixed marker. Any other value returns
                    // null, not an exception, before any template is built.
                    if (binaryReader.ReadInt32() != 99310375)
                    {
                        return null;
                    }
                    // This is the format version. Each block below that is guarded by a comparison
                    // with it holds fields from a later version, and the blocks are read in
                    // ascending order.
                    int num = binaryReader.ReadInt32();
                    // These fields exist in every version. The object initializer runs its
                    // assignments from top to bottom, so the order of the reads is the order of
                    // the properties listed here.
                    PayoffChartTemplate payoffChartTemplate2 = new PayoffChartTemplate
                    {
                        StandardDeviations = binaryReader.ReadDouble(),
                        ShowLegs = binaryReader.ReadBoolean(),
                        ShowAtExpiry = binaryReader.ReadBoolean(),
                        ShowAtNow = binaryReader.ReadBoolean(),
                        ShowInfoBar = binaryReader.ReadBoolean(),
                        ShowPaperTrading = binaryReader.ReadBoolean(),
                        ShowRealMarket = binaryReader.ReadBoolean(),
                        ShowGreek = binaryReader.ReadBoolean(),
                        ShowBEPs = binaryReader.ReadBoolean(),
                        ShowStandardDeviations = binaryReader.ReadBoolean(),
                        ShowProbabilityMap = binaryReader.ReadBoolean(),
                        ShowMontecarloLines = binaryReader.ReadBoolean(),
                        ShowCalendarEntryVolatility = binaryReader.ReadBoolean(),
                        StddevDays = binaryReader.ReadInt32()
                    };
                    // Holds a legacy value that only data older than version 7 contains.
                    bool flag = false;
                    // Versions below 7 store one extra boolean at this position. It must be read
                    // to keep the following fields aligned, and it later decides CrossedOverlay.
                    if (num < 7)
                    {
                        flag = binaryReader.ReadBoolean();
                    }
                    payoffChartTemplate2.SelectedGreek = (StrategyContext.Properties)binaryReader.ReadInt32();
                    // The date is stored as an OLE Automation double. DateTime.FromOADate throws
                    // ArgumentException for values outside its valid range.
                    payoffChartTemplate2.FixedAnalysisDate = DateTime.FromOADate(binaryReader.ReadDouble());
                    payoffChartTemplate2.ShowUnderlyingExcursion = binaryReader.ReadBoolean();
                    payoffChartTemplate2.UnderlyingExcursionDays = binaryReader.ReadInt32();
                    // Each color is stored as one Int32 and passed to a setter method, not a
                    // property, in a fixed order that every version shares.
                    payoffChartTemplate2.SetBackgroundColorTopValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetBackgroundColorBottomValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetAreaBackgroundTopValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetAreaBackgroundBottomValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetForegroundColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetGridColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetAtExpirySeriesColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetAtNowSeriesColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetPaperTradingAtExpirySeriesColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetRealMarketAtExpirySeriesColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetPointsColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetCursorLinesColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetUnderlyingColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetUnderlyingDividendsColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetZeroColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetGreekColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetBepColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetStddevColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetProbabilityMapColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetMontecarloColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetDisabledColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetGreeksDeltaColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetGreeksGammaColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetGreeksThetaColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetGreeksVegaColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetGreeksRhoColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetCrossedUpBarColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetCrossedDownBarColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetCrossedDpdOiCallColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetCrossedDpdOiPutColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetGreeksNegativeNumbersColorValue(binaryReader.ReadInt32());
                    payoffChartTemplate2.SetUnderlyingExcursionColorValue(binaryReader.ReadInt32());
                    // Each guard reads one more block. For num = 5, the blocks guarded by > 1
                    // through > 4 are read and every block from > 5 onward is skipped. The fields
                    // those skipped blocks set keep the values from the parameterless constructor.
                    if (num > 1)
                    {
                        payoffChartTemplate2.pendingOrderArgs.IsVisible = binaryReader.ReadBoolean();
                    }
                    if (num > 2)
                    {
                        payoffChartTemplate2.ShowInitialExposure = binaryReader.ReadBoolean();
                        payoffChartTemplate2.SetInitialExposureLineColorValue(binaryReader.ReadInt32());
                    }
                    if (num > 3)
                    {
                        payoffChartTemplate2.SetCrosshairBackgroundValue(binaryReader.ReadInt32());
                    }
                    if (num > 4)
                    {
                        payoffChartTemplate2.TheoreticalExcursionPeriods = binaryReader.ReadInt32();
                        payoffChartTemplate2.ShowTheoreticalExcursion = binaryReader.ReadBoolean();
                        payoffChartTemplate2.SetTheoreticalExcursionLineColor(binaryReader.ReadInt32());
                    }
                    if (num > 5)
                    {
                        payoffChartTemplate2.SetOpenInterestCallColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetOpenInterestPutColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetOpenInterestCallSecondaryColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetOpenInterestPutSecondaryColor(binaryReader.ReadInt32());
                    }
                    // From version 7 on, the overlay is stored directly as an integer cast to
                    // VerticalOverlay.
                    if (num > 6)
                    {
                        payoffChartTemplate2.CrossedOverlay = (PayoffChartTemplate.VerticalOverlay)binaryReader.ReadInt32();
                    }
                    else
                    {
                        // For older data the legacy flag maps true to Volume and false to None.
                        // For example, num = 6 with the flag true gives Volume.
                        payoffChartTemplate2.CrossedOverlay = (flag ? PayoffChartTemplate.VerticalOverlay.Volume : PayoffChartTemplate.VerticalOverlay.None);
                    }
                    if (num > 7)
                    {
                        payoffChartTemplate2.InfoBarDataSelection = (PayoffChartTemplate.InfoBarData)binaryReader.ReadInt32();
                    }
                    if (num > 8)
                    {
                        payoffChartTemplate2.XAxisInPercentage = binaryReader.ReadBoolean();
                    }
                    if (num > 9)
                    {
                        payoffChartTemplate2.SyncAtNow = binaryReader.ReadBoolean();
                    }
                    if (num > 10)
                    {
                        payoffChartTemplate2.ShowTriggerLevels = binaryReader.ReadBoolean();
                    }
                    if (num > 11)
                    {
                        payoffChartTemplate2.TriggerLevelsUseVWAP = binaryReader.ReadBoolean();
                        payoffChartTemplate2.TriggerLevelsRounding = binaryReader.ReadDouble();
                    }
                    if (num > 12)
                    {
                        // The blocks after this one stay aligned only if this helper consumes
                        // exactly the bytes that were written for the time frame.
                        payoffChartTemplate2.LastSelectedTimeFrame = binaryReader.ReadPeriodicityPair();
                    }
                    if (num > 13)
                    {
                        payoffChartTemplate2.SetGammaScalpingLevelsColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.GammaScalpingEnabled = binaryReader.ReadBoolean();
                        payoffChartTemplate2.SetGammaScalpingPayoffLineColor(binaryReader.ReadInt32());
                    }
                    if (num > 14)
                    {
                        payoffChartTemplate2.SetGexCallColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexPutColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexCallSecondaryColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexPutSecondaryColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexNetColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexNetSecondaryColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexUnderlyingLast(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexUnderlyingNetPrice(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexAbsColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexAbsSecondaryColor(binaryReader.ReadInt32());
                    }
                    if (num > 15)
                    {
                        payoffChartTemplate2.SetGexAggColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexAggSecondaryColor(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetOpenInterestUnderlyingLast(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetOpenInterestUnderlyingNetPrice(binaryReader.ReadInt32());
                    }
                    if (num > 16)
                    {
                        payoffChartTemplate2.SetGexCallWall(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexPutWall(binaryReader.ReadInt32());
                        payoffChartTemplate2.SetGexGammaFlip(binaryReader.ReadInt32());
                    }
                    // Called only after every field for this version has been read, so it sees the
                    // final values, including the defaults left for blocks the version did not
                    // contain.
                    payoffChartTemplate2.ResetColorsFromTemplate();
                    return payoffChartTemplate2;
                }
            }
        }

        /// <summary>
        /// Returns true only when Serialize and the disposal of all three streams finish without an
        /// exception. Any exception is logged and turned into false.
        /// </summary>
        public bool SaveToFileBinary(string fileName)
        {
            bool result;
            try
            {
                // FileMode.Create creates the file or truncates an existing one, so any earlier
                // file with the same name is replaced.
                using (FileStream baseStream = new FileStream(fileName, FileMode.Create))
                {
                    // With leaveOpen set to false, disposing the gzip stream also closes the file
                    // stream. The nested using blocks dispose the writer, then the gzip stream,
                    // then the file, so buffered bytes reach the compressor before the gzip footer
                    // is written.
                    using (GZipStream gzip = new GZipStream(baseStream, CompressionMode.Compress, false))
                    {
                        using (BinaryWriter binaryWriter = new BinaryWriter(gzip))
                        {
                            Serialize(binaryWriter);
                        }
                    }
                }
                // Set only after all three using blocks have closed, because disposal itself can
                // throw while it flushes.
                result = true;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers learn of a failure only
                // from the return value.
                UnderlyingBond.LogException<Exception, Logger>(OptionFutureBinomialCall.ResolveLogger('Ƌ', 474), ex, 'K', 63);
                result = false;
            }
            return result;
        }
    }
}
