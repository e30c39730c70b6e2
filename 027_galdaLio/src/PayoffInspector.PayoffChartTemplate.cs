/*
 * Reads and writes payoff chart settings as GZip-compressed binary files. LoadFromFileBinary opens
 * and decompresses the file and hands a reader to ReadFromBinary. ReadFromBinary copies the data
 * into memory, checks a header value, then reads a version-like code that decides which later
 * fields are present. SaveToFileBinary is the write side: it compresses whatever Serialize writes.
 * A saved file loads back only if that output matches the field order ReadFromBinary expects.
 */
using System;
using App.Trading;

#region galdaLio namespace
namespace galdaLio
{
  #region class PayoffChartTemplate
  
  /// <summary>
  /// PayoffTemplate
  /// </summary>
  public partial class PayoffChartTemplate
  {
    #region proc
    /// <summary>
    /// Runs once, before the first use of any member of this class, so the resource hook is
    /// installed before any template is loaded or saved.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    static PayoffChartTemplate()
    {
      galdaLio.Resources.SecurityTooltip_it.HookResourceResolve();
    }

#pragma warning disable

    /// <summary>
    /// Builds a template from the reader's data, or returns null when the reader is null or the
    /// header check fails. Fields are read strictly in sequence, so every read depends on all
    /// earlier reads having used the right number of bytes. Read errors are not caught here: they
    /// pass to the caller after both finally blocks have disposed their streams.
    /// </summary>
    internal static PayoffChartTemplate ReadFromBinary(System.IO.BinaryReader binaryReader)
    {
      if (binaryReader == null) return null;

      // The data is first copied into this in-memory buffer, and all later reads use a second
      // reader over the buffer rather than the caller's reader.
      System.IO.Stream memStream = new System.IO.MemoryStream();

      try
      {
        // Fills memStream from binaryReader. The numeric arguments are passed as they stand and
        // must not be altered.
        DailyRealizedTrade.ReadFromStream<System.IO.MemoryStream, System.IO.BinaryReader>(binaryReader, (System.IO.MemoryStream) memStream, 779, '\u0356');

        // Copying leaves the position at the end of the buffer. Without this rewind the first read
        // below would hit end of stream at once.
        memStream.Seek(0, System.IO.SeekOrigin.Begin);

        System.IO.BinaryReader dataStreamReader = new System.IO.BinaryReader(memStream);

        try
        {
          // Any value other than the expected constant returns null without an exception, so a
          // caller cannot tell a foreign file from a missing one by an exception.
          if (PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u00BA', '\u00B5') != 99310375)
          {
            return null;
          }

          // retCode works as a format version. It is compared against 1 through 15 below, and each
          // gate reads only the fields that versions above that threshold contain.
          int retCode = PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u0260', '\u026F');
          // Object initializer assignments run in textual order, so these reads consume the stream
          // from top to bottom. Swapping two lines here would swap the data they receive.
          PayoffChartTemplate newTemplate = new PayoffChartTemplate
          {
            StandardDeviations            = PutCallParity.ReadDoubleValue<System.IO.BinaryReader>(dataStreamReader, 704, 716),
            ShowLegs                      = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 706, 654),
            ShowAtExpiry                  = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 208, 156),
            ShowAtNow                     = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 725, 665),
            ShowInfoBar                   = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 641, 717),
            ShowPaperTrading              = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 480, 428),
            ShowRealMarket                = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 430, 482),
            ShowGreek                     = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 616, 548),
            ShowBEPs                      = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 988, 912),
            ShowStandardDeviations        = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 85, 25),
            ShowProbabilityMap            = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 617, 549),
            ShowMontecarloLines           = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 937, 997),
            ShowCalendarEntryVolatility   = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 427, 487),
            StddevDays                    = PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u00DD', '\u00D2'),
          };

          // Holds a flag that appears only in formats before version 7. Its only effect is to
          // derive CrossedOverlay further down.
          bool UnusedSwitch              = false;

          // For example, with retCode 6 this flag is read here and the overlay is later derived
          // from it. With retCode 7 it is not read, and the overlay is read as an int instead.
          if (retCode < 7)
          {
            UnusedSwitch                 = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 151, 219);
          }

          // An int cast to an enum is not range-checked in C#, so values outside the defined
          // members are kept as they are.
          newTemplate.SelectedGreek        = (StrategyContext.Properties) PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u024B', '\u0244');
          // The date is stored as a double and converted by ToDateTime.
          newTemplate.FixedAnalysisDate    = galdaLio.Resources.Security.ToDateTime(PutCallParity.ReadDoubleValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 577, 589), 427, 397);
          newTemplate.ShowUnderlyingExcursion = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 100, 40);
          newTemplate.UnderlyingExcursionDays = PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u017B', '\u0174');
          // These setting setters are fed in a fixed order for every version. A setter added or
          // removed here changes the layout of every field after it.
          newTemplate.SetStoredSetting01(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u017E', '\u0171'));
          newTemplate.SetStoredSetting02(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u031F', '\u0310'));

          newTemplate.SetStoredSetting03(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u01A8', '\u01A7'));
          newTemplate.SetStoredSetting04(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '8', '7'));
          newTemplate.SetStoredSetting05(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u01D8', '\u01D7'));
          newTemplate.SetStoredSetting06(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u018C', '\u0183'));
          newTemplate.SetStoredSetting07(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, 'Z', 'U'));
          newTemplate.SetStoredSetting08(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '4', ';'));
          newTemplate.SetStoredSetting09(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u0242', '\u024D'));
          newTemplate.SetStoredSetting10(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u0128', '\u0127'));
          newTemplate.SetStoredSetting11(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u0313', '\u031C'));
          newTemplate.SetStoredSetting12(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u024D', '\u0242'));
          newTemplate.SetStoredSetting13(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, 'S', '\\'));
          newTemplate.SetStoredSetting14(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u03FE', '\u03F1'));
          newTemplate.SetStoredSetting15(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u001A', '\u0015'));
          newTemplate.SetStoredSetting16(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, 'c', 'l'));
          newTemplate.SetStoredSetting17(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u036E', '\u0361'));
          newTemplate.SetStoredSetting18(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u031C', '\u0313'));
          newTemplate.SetStoredSetting19(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u0193', '\u019C'));
          newTemplate.SetStoredSetting20(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u02B2', '\u02BD'));
          newTemplate.SetStoredSetting21(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '@', 'O'));
          newTemplate.SetStoredSetting22(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u03BD', '\u03B2'));
          newTemplate.SetStoredSetting23(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u03AA', '\u03A5'));
          newTemplate.SetStoredSetting24(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u0202', '\u020D'));
          newTemplate.SetStoredSetting25(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u00D0', '\u00DF'));
          newTemplate.SetStoredSetting26(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u01F8', '\u01F7'));
          newTemplate.SetStoredSetting27(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u0363', '\u036C'));
          newTemplate.SetStoredSetting28(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u0323', '\u032C'));
          newTemplate.SetStoredSetting29(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u00FA', '\u00F5'));
          newTemplate.SetStoredSetting30(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\r', '\u0002'));
          newTemplate.SetStoredSetting31(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u03D9', '\u03D6'));
          newTemplate.SetStoredSetting32(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u01AB', '\u01A4'));

          // Version gates follow. For retCode 3, only the fields at 111, 116 and 117 are read.
          // Later gates are skipped, the overlay comes from the old flag, and the two
          // unconditional ints at the end are still read.
          if (retCode > 1)
          {
            newTemplate.dailyTrade.IsVisible = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 362, 294);
          }

          if (retCode > 2)
          {
            newTemplate.ShowInitialExposure = galdaLio.Portfolio.PortfolioViewPayoffSettings.ReadBooleanValue<System.IO.BinaryReader>(dataStreamReader as System.IO.BinaryReader, 831, 883);
            newTemplate.SetStoredSetting33(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u00E2', '\u00ED'));
          }

          if (retCode > 3)
          {
            newTemplate.SetStoredSetting34(PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u03A1', '\u03AE'));
          }

          if (retCode > 4)
          {
            newTemplate.TheoreticalExcursionPeriods = PositionTradeList.ReadHeaderInt<System.IO.BinaryReader>(dataStreamReader, '\u011A', '\u0115');
            // From here on the reader's own methods are used. ReadBoolean consumes one byte and
            // ReadInt32 consumes four little-endian bytes. Truncated data throws
            // EndOfStreamException.
            newTemplate.ShowTheoreticalExcursion    = dataStreamReader.ReadBoolean();
            newTemplate.SetStoredSetting35(dataStreamReader.ReadInt32());
          }

          if (retCode > 5)
          {
            newTemplate.SetStoredSetting36(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting37(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting38(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting39(dataStreamReader.ReadInt32());
          }

          if (retCode > 6)
          {
            newTemplate.CrossedOverlay = (VerticalOverlay) dataStreamReader.ReadInt32();
          }
          else
          {
            // Formats before version 7 derive the overlay from the older flag: true gives value 1
            // and false gives 0.
            newTemplate.CrossedOverlay = (VerticalOverlay) (UnusedSwitch ? 1 : 0);
          }

          if (retCode > 7)
          {
            newTemplate.InfoBarDataSelection = (InfoBarData) dataStreamReader.ReadInt32();
          }

          if (retCode > 8)
          {
            newTemplate.XAxisInPercentage = dataStreamReader.ReadBoolean();
          }

          if (retCode > 9)
          {
            newTemplate.SyncAtNow = dataStreamReader.ReadBoolean();
          }

          if (retCode > 10)
          {
            newTemplate.ShowTriggerLevels = dataStreamReader.ReadBoolean();
          }

          if (retCode > 11)
          {
            newTemplate.TriggerLevelsUseVWAP = dataStreamReader.ReadBoolean();
            newTemplate.TriggerLevelsRounding = dataStreamReader.ReadDouble();
          }

          if (retCode > 12)
          {
            // Consumes whatever ReadPeriodicityPair reads, so any change to that helper shifts
            // every field read after it.
            newTemplate.LastSelectedTimeFrame = DataFeed.SerializationSupport.ReadPeriodicityPair(dataStreamReader);
          }

          if (retCode > 13)
          {
            newTemplate.SetStoredSetting40(dataStreamReader.ReadInt32());
            newTemplate.GammaScalpingEnabled = dataStreamReader.ReadBoolean();
            newTemplate.SetStoredSetting41(dataStreamReader.ReadInt32());
          }

          if (retCode > 14)
          {
            newTemplate.SetStoredSetting42(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting43(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting44(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting45(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting46(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting47(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting48(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting49(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting50(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting51(dataStreamReader.ReadInt32());
          }

          if (retCode > 15)
          {
            newTemplate.SetStoredSetting52(dataStreamReader.ReadInt32());
            newTemplate.SetStoredSetting53(dataStreamReader.ReadInt32());
          }
          // These two ints are read for every version, after all gates, so they always sit at the
          // very end of the data whatever retCode is.
          newTemplate.SetStoredSetting54(dataStreamReader.ReadInt32());
          newTemplate.SetStoredSetting55(dataStreamReader.ReadInt32());

          // Colors are not part of this format, so they are set to their defaults after loading.
          newTemplate.ResetColorsToDefaults();

          // Returning from inside the try still runs both finally blocks, disposing the reader and
          // the buffer before the caller receives the template.
          return newTemplate;
        }
        finally
        {
          // Disposing a BinaryReader also closes its underlying stream by default, so memStream is
          // already closed when the outer finally runs.
          if (dataStreamReader != null)
            ((System.IDisposable) dataStreamReader).Dispose();
        }
      }
      finally
      {
        // memStream is always assigned a MemoryStream, so this test is true whenever the block is
        // reached.
        if (memStream is System.IO.MemoryStream) ((System.IDisposable)(System.IO.MemoryStream) memStream).Dispose();
      }
    }
#pragma warning restore

    /// <summary>
    /// Salva il contenuto del payoff chart
    /// </summary>
    public Boolean SaveToFileBinary(String fileName)
    {
      // Returns true on success and false when any exception occurs. Errors are logged rather than
      // rethrown.
      try
      {
        // FileMode.Create truncates an existing file at once. A failure later in Serialize can
        // therefore leave the file empty or partly written.
        using (System.IO.Stream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
        {
          // leaveOpen is false, so disposing the GZip stream also closes fileStream. The nested
          // usings dispose from the innermost outward, flushing the final compressed block.
          using (System.IO.Stream mainEncryptionStream = new System.IO.Compression.GZipStream(fileStream, System.IO.Compression.CompressionMode.Compress, false))
          {
            using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(mainEncryptionStream))
            {
              // Serialize's output must follow the layout ReadFromBinary parses, including the
              // header value and the version code, or LoadFromFileBinary will return null or
              // throw.
              Serialize(bw);
            }
          }
        }

        // Reached only after all three usings are disposed, so true means the compressed data has
        // been flushed to the file.
        return true;
      }
      catch (System.Exception e)
      {
        // The exception is passed to the logger and false is returned. The argument values are
        // left as they are.
        GammaScalping.LogException<zalneBex.Logger, System.Exception>(OptionBinomialAmericanCall.GetIcebergLogger('\u0097', '\u00A9'), e as System.Exception, 183, '\u00FD');

        return false;
      }
#pragma warning restore      
    }

#pragma warning restore
    /// <summary>
    /// Carica un payoff chart da un file binario
    /// </summary>
    public static PayoffChartTemplate LoadFromFileBinary(String fileName, Boolean logErrors, out Exception outException)
    {
      // Returns null in three cases. A missing file and a failed header check leave outException
      // null. Any exception sets outException, so callers must check it to tell the cases apart.
      outException = null;

      // A missing file returns null at once, with no exception and nothing logged.
      if (!galdaLio.WhatIf.WhatIfPlanSnapshots.FileExists<System.String>(fileName, 227, 245))
      {
#pragma warning restore
        return null;
      }

#pragma warning restore
      try
      {
        // The file is opened read-only, and FileShare.ReadWrite lets other handles keep reading or
        // writing it while it is loaded.
        using (System.IO.Stream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
        {
          using (System.IO.Stream decryptStream = new System.IO.Compression.GZipStream(fileStream, System.IO.Compression.CompressionMode.Decompress, false))
          {
            using (System.IO.BinaryReader bw = new System.IO.BinaryReader(decryptStream))
            {
              // ReadFromBinary reads from the decompressing stream. These usings dispose the
              // reader and both streams after it returns or throws.
              return ReadFromBinary(bw);
            }
          }
        }
      }
      catch (Exception e)
      {
#pragma warning restore
        // The exception is passed back to the caller whether or not it is logged.
        outException = e as Exception;

        // logErrors only controls logging. Null is returned either way.
        if (logErrors)
        {
          OptionBinomialAmericanCall.GetIcebergLogger('\u0186', '\u01B8').Error(e as System.Exception);
        }
      }

      // Reached only after an exception has been caught.
      return null;
    }
    #endregion
  }
  #endregion
}
#endregion
