/*
 * Holds the sixteen colors of a spread chart view and stores them on disk. SaveToFile first writes
 * a gzip-compressed binary layout: a magic number, a version, then each color as an ARGB Int32. If
 * that fails it falls back to BinaryFormatter serialization, and LoadFromFile mirrors this by
 * trying the binary reader first and the formatter second. SetDefault sets the default colors by
 * branching on the luminance of a canvas color. OnDeserializing supplies values for the two
 * version-2 fields when older formatter streams lack them.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using App.Charting;
using calneVo;
using zalneBex;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace lorriTix
{
  /// <summary>
  /// Serializable so Classic_SaveToFile and Classic_LoadFromFile can hand it to BinaryFormatter,
  /// which stores every field of the instance.
  /// </summary>
  [Serializable]
  public class SpreadViewTemplate
  {
    /// <summary>
    /// First Int32 of the binary layout; ReadBinaryReader compares the first value it reads against
    /// this same literal and returns null on any mismatch, which makes LoadFromFile fall back to
    /// the formatter path.
    /// </summary>
    private const int MAGIC_NUMBER = 380771793;

    /// <summary>
    /// Version number of the binary layout; SaveBinaryWriter writes the literal 2, equal to this,
    /// and readers take the two extra colors only when the stored version exceeds 1.
    /// </summary>
    private const int BINARYWRITER_VERSION = 2;

    /// <summary>
    /// Each constructor path shown replaces these initializer values: SetDefault or the copy from
    /// rhs assigns all sixteen fields, and BinaryFormatter deserialization does not run field
    /// initializers.
    /// </summary>
    public Color areaBackgroundBottom = MarketOrderGrid.GetStatusColor(310, 296);

    public Color areaBackgroundTop = MarketOrderGrid.GetStatusColor(105, 119);

    public Color backgroundColorBottom = Color.FromArgb(16, 26, 50);

    public Color backgroundColorTop = Color.FromArgb(5, 97, 136);

    public Color criticalLevelColor = Color.DodgerBlue;

    /// <summary>
    /// Formatter streams written before version 2 lack this field, so deserializing them does not
    /// fail; the value set in OnDeserializing stays in place instead.
    /// </summary>
    [OptionalField(VersionAdded = 2)]
    public Color crosshairAreaColor = Color.FromArgb(0, 128, 128, 128);

    public Color cursorLinesColor = Color.Gray;

    [OptionalField(VersionAdded = 2)]
    public Color disabledTextColor = MarketOrderGrid.GetStatusColor(610, 637);

    public Color downLevelColor = Color.FromArgb(0, 255, 0);

    public Color foregroundColor = Color.White;

    public Color gridColor = MarketOrderGrid.GetStatusColor(756, 747);

    public Color pointsColor = Color.FromArgb(255, 79, 28);

    public Color primarySeriesColor = Color.Yellow;

    public Color symbol0Color = Color.FromArgb(0, 255, 0);

    public Color symbol1Color = Color.FromArgb(255, 79, 28);

    public Color upLevelColor = Color.FromArgb(255, 79, 28);

    public SpreadViewTemplate()
    {
      SetDefault();
    }

    /// <summary>
    /// With a null rhs this behaves like the parameterless constructor; otherwise it copies all
    /// sixteen colors, and because Color is a struct, later changes to rhs do not affect the copy.
    /// </summary>
    public SpreadViewTemplate(SpreadViewTemplate rhs)
    {
      if (rhs == null)
      {
        SetDefault();
        return;
      }
      backgroundColorTop = rhs.backgroundColorTop;
      backgroundColorBottom = rhs.backgroundColorBottom;
      areaBackgroundTop = rhs.areaBackgroundTop;
      areaBackgroundBottom = rhs.areaBackgroundBottom;
      foregroundColor = rhs.foregroundColor;
      gridColor = rhs.gridColor;
      primarySeriesColor = rhs.primarySeriesColor;
      symbol0Color = rhs.symbol0Color;
      symbol1Color = rhs.symbol1Color;
      upLevelColor = rhs.upLevelColor;
      downLevelColor = rhs.downLevelColor;
      criticalLevelColor = rhs.criticalLevelColor;
      pointsColor = rhs.pointsColor;
      cursorLinesColor = rhs.cursorLinesColor;
      disabledTextColor = rhs.disabledTextColor;
      crosshairAreaColor = rhs.crosshairAreaColor;
    }

    /// <summary>
    /// Packs the color as an ARGB int and rebuilds it with Color.FromArgb(int). A round trip drops
    /// a known-color name: Color.Yellow comes back with equal ToArgb() but compares unequal to
    /// Color.Yellow.
    /// </summary>
    private int Proto_backgroundColorTop
    {
      get
      {
        return backgroundColorTop.ToArgb();
      }
      set
      {
        backgroundColorTop = Color.FromArgb(value);
      }
    }

    private int Proto_backgroundColorBottom
    {
      get
      {
        return backgroundColorBottom.ToArgb();
      }
      set
      {
        backgroundColorBottom = Color.FromArgb(value);
      }
    }

    private int Proto_areaBackgroundTop
    {
      get
      {
        return areaBackgroundTop.ToArgb();
      }
      set
      {
        areaBackgroundTop = Color.FromArgb(value);
      }
    }

    private int Proto_areaBackgroundBottom
    {
      get
      {
        return areaBackgroundBottom.ToArgb();
      }
      set
      {
        areaBackgroundBottom = Color.FromArgb(value);
      }
    }

    private int Proto_foregroundColor
    {
      get
      {
        return foregroundColor.ToArgb();
      }
      set
      {
        foregroundColor = Color.FromArgb(value);
      }
    }

    private int Proto_gridColor
    {
      get
      {
        return gridColor.ToArgb();
      }
      set
      {
        gridColor = Color.FromArgb(value);
      }
    }

    private int Proto_primarySeriesColor
    {
      get
      {
        return primarySeriesColor.ToArgb();
      }
      set
      {
        primarySeriesColor = Color.FromArgb(value);
      }
    }

    private int Proto_symbol0Color
    {
      get
      {
        return symbol0Color.ToArgb();
      }
      set
      {
        symbol0Color = Color.FromArgb(value);
      }
    }

    private int Proto_symbol1Color
    {
      get
      {
        return symbol1Color.ToArgb();
      }
      set
      {
        symbol1Color = Color.FromArgb(value);
      }
    }

    private int Proto_upLevelColor
    {
      get
      {
        return upLevelColor.ToArgb();
      }
      set
      {
        upLevelColor = Color.FromArgb(value);
      }
    }

    private int Proto_downLevelColor
    {
      get
      {
        return downLevelColor.ToArgb();
      }
      set
      {
        downLevelColor = Color.FromArgb(value);
      }
    }

    private int Proto_criticalLevelColor
    {
      get
      {
        return criticalLevelColor.ToArgb();
      }
      set
      {
        criticalLevelColor = Color.FromArgb(value);
      }
    }

    private int Proto_pointsColor
    {
      get
      {
        return pointsColor.ToArgb();
      }
      set
      {
        pointsColor = Color.FromArgb(value);
      }
    }

    private int Proto_cursorLinesColor
    {
      get
      {
        return cursorLinesColor.ToArgb();
      }
      set
      {
        cursorLinesColor = Color.FromArgb(value);
      }
    }

    private int Proto_disabledTextColor
    {
      get
      {
        return disabledTextColor.ToArgb();
      }
      set
      {
        disabledTextColor = Color.FromArgb(value);
      }
    }

    private int Proto_crosshairAreaColor
    {
      get
      {
        return crosshairAreaColor.ToArgb();
      }
      set
      {
        crosshairAreaColor = Color.FromArgb(value);
      }
    }

    /// <summary>
    /// BinaryFormatter calls this before it fills any field and runs no constructor, so the values
    /// set here are defaults for the two optional fields; streams that contain them overwrite these
    /// values.
    /// </summary>
    [OnDeserializing]
    private void OnDeserializing(StreamingContext sc)
    {
      MetroColorGeneratorParameters metroParameters = ctlSpreadViewStategy.GetMetroColorParameters(888, 814);
      var num = Common.GetLuminance(metroParameters.CanvasColor, 'ɕ', 526);
      // A luminance above 127 gives Silver; otherwise the status color is used, so the default
      // follows the current canvas color at load time.
      disabledTextColor = num > 127 ? Color.Silver : MarketOrderGrid.GetStatusColor(248, 231);
      crosshairAreaColor = Color.FromArgb(0, 128, 128, 128);
    }

    [OnDeserialized]
    private void OnDeserialized(StreamingContext sc)
    {
    }

    private void SetDefault()
    {
      // The canvas luminance computed here drives every branch below; each two-way choice uses the
      // same threshold of 127.
      MetroColorGeneratorParameters metroParameters = ctlSpreadViewStategy.GetMetroColorParameters(59, 109);
      var num = Common.GetLuminance(metroParameters.CanvasColor, 'ʨ', 755);
      backgroundColorTop = ctlSpreadViewStategy.GetMetroColorParameters(605, 523).CanvasColor;
      backgroundColorBottom = ctlSpreadViewStategy.GetMetroColorParameters(242, 164).CanvasColor;
      areaBackgroundTop = MarketOrderGrid.GetStatusColor(953, 935);
      areaBackgroundBottom = MarketOrderGrid.GetStatusColor(387, 413);
      // Example: a luminance of 200 gives black text, Green and Red symbols and Silver disabled
      // text; a luminance of 100 gives white, (0,224,0), Coral and DimGray.
      foregroundColor = num > 127 ? Color.FromArgb(0, 0, 0) : Color.FromArgb(0xFF, 0xFF, 0xFF);
      gridColor = num > 127 ? FrmRealMarketSettingsHeaders.PickColor('Ř', 'ı') : MarketOrderGrid.GetStatusColor(481, 510);
      primarySeriesColor = num > 127 ? BinaryIoExtensions.GetAlertColor(666, '˧') : BinaryIoExtensions.GetAlertColor(498, 'Ǝ');
      symbol0Color = num > 127 ? Color.Green : Color.FromArgb(0, 224, 0);
      symbol1Color = num > 127 ? Color.Red : Color.Coral;
      // These copy the values just chosen, so the up, down, points, critical and cursor colors
      // follow the symbol and foreground branches; the fields are separate copies, so later edits
      // to symbol1Color leave upLevelColor unchanged.
      upLevelColor = symbol1Color;
      downLevelColor = symbol0Color;
      criticalLevelColor = foregroundColor;
      pointsColor = symbol1Color;
      cursorLinesColor = foregroundColor;
      disabledTextColor = num > 127 ? Color.Silver : Color.DimGray;
      // Alpha 0 makes the crosshair area fully transparent while keeping a gray RGB.
      crosshairAreaColor = Color.FromArgb(0, 0x80, 0x80, 0x80);
    }

    /// <summary>
    /// A null from the binary reader covers a missing file, a bad magic number or a caught
    /// exception, and each of these leads to the formatter attempt; the exception captured in
    /// outException is not used here.
    /// </summary>
    public static SpreadViewTemplate LoadFromFile(string fileName)
    {
      var outException = default(Exception);
      SpreadViewTemplate spreadViewTemplate;
      spreadViewTemplate = Binary_LoadFromFile(fileName, true, out outException);
      if (spreadViewTemplate != null)
      {
        return spreadViewTemplate;
      }
      spreadViewTemplate = Classic_LoadFromFile(fileName);
      return spreadViewTemplate;
    }

    /// <summary>
    /// A successful binary save returns at once; only when Binary_SaveToFile reports failure is the
    /// same file rewritten with BinaryFormatter.
    /// </summary>
    public void SaveToFile(string fileName)
    {
      if (Binary_SaveToFile(fileName))
      {
        return;
      }
      Classic_SaveToFile(fileName);
    }

    /// <summary>
    /// Builds the whole record in a memory buffer first and then passes the buffer to
    /// LoadSave.Write with the caller's writer; a null writer writes nothing.
    /// </summary>
    internal void SaveBinaryWriter(BinaryWriter bw)
    {
      if (bw == null)
      {
        return;
      }
      using (var memoryStream = new MemoryStream())
      {
        using (var bw2 = new BinaryWriter(memoryStream))
        {
          bw2.Write(MAGIC_NUMBER);
          // The layout is two header ints and then sixteen color ints, 72 bytes in all, in the
          // same order that ReadBinaryReader reads them.
          bw2.Write(2);
          bw2.Write(backgroundColorTop.ToArgb());
          bw2.Write(backgroundColorBottom.ToArgb());
          bw2.Write(areaBackgroundTop.ToArgb());
          bw2.Write(areaBackgroundBottom.ToArgb());
          bw2.Write(foregroundColor.ToArgb());
          bw2.Write(gridColor.ToArgb());
          bw2.Write(primarySeriesColor.ToArgb());
          bw2.Write(symbol0Color.ToArgb());
          bw2.Write(symbol1Color.ToArgb());
          bw2.Write(upLevelColor.ToArgb());
          bw2.Write(downLevelColor.ToArgb());
          bw2.Write(criticalLevelColor.ToArgb());
          bw2.Write(pointsColor.ToArgb());
          bw2.Write(cursorLinesColor.ToArgb());
          bw2.Write(disabledTextColor.ToArgb());
          bw2.Write(crosshairAreaColor.ToArgb());
          LoadSave.Write(bw, memoryStream);
        }
      }
    }

    /// <summary>
    /// Returns null for a null reader or a wrong magic number. A truncated record makes ReadInt32
    /// throw EndOfStreamException, which reaches the caller.
    /// </summary>
    internal static SpreadViewTemplate ReadBinaryReader(BinaryReader br)
    {
      if (br == null)
      {
        return null;
      }
      SpreadViewTemplate result;
      using (var memoryStream = new MemoryStream())
      {
        // ReadState receives both the outer reader and the buffer; the buffer is then rewound so
        // parsing starts at the magic number.
        ctlSpreadViewComplete.ReadState(br, memoryStream, 546, 'ȯ');
        memoryStream.Seek(0L, SeekOrigin.Begin);
        using (var binaryReader = new BinaryReader(memoryStream))
        {
          if (binaryReader.ReadInt32() != 380771793)
          {
            result = null;
          }
          else
          {
            var version = binaryReader.ReadInt32();
            // Object initializer assignments run in textual order, so this order must match the
            // write order in SaveBinaryWriter; the constructor runs SetDefault first, so any field
            // not read keeps its default.
            result = new SpreadViewTemplate
            {
              backgroundColorTop = Color.FromArgb(binaryReader.ReadInt32()),
              backgroundColorBottom = Color.FromArgb(binaryReader.ReadInt32()),
              areaBackgroundTop = Color.FromArgb(binaryReader.ReadInt32()),
              areaBackgroundBottom = Color.FromArgb(binaryReader.ReadInt32()),
              foregroundColor = Color.FromArgb(binaryReader.ReadInt32()),
              gridColor = Color.FromArgb(binaryReader.ReadInt32()),
              primarySeriesColor = Color.FromArgb(binaryReader.ReadInt32()),
              symbol0Color = Color.FromArgb(binaryReader.ReadInt32()),
              symbol1Color = Color.FromArgb(binaryReader.ReadInt32()),
              upLevelColor = Color.FromArgb(binaryReader.ReadInt32()),
              downLevelColor = Color.FromArgb(binaryReader.ReadInt32()),
              criticalLevelColor = Color.FromArgb(binaryReader.ReadInt32()),
              pointsColor = Color.FromArgb(binaryReader.ReadInt32()),
              cursorLinesColor = Color.FromArgb(binaryReader.ReadInt32())
            };
            // A version-1 record stops after fourteen colors, so disabledTextColor and
            // crosshairAreaColor keep the SetDefault values.
            if (version > 1)
            {
              result.disabledTextColor = Color.FromArgb(binaryReader.ReadInt32());
              result.crosshairAreaColor = Color.FromArgb(binaryReader.ReadInt32());
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// A missing file returns null without setting outException. Any exception during open or read
    /// is stored in outException, logged when logErrors is set, and turned into a null result.
    /// </summary>
    private static SpreadViewTemplate Binary_LoadFromFile(string fileName, bool logErrors, out Exception outException)
    {
      var flag = false;
      var result = default(SpreadViewTemplate);
      outException = default(Exception);
      if (!File.Exists(fileName))
      {
        return null;
      }
      try
      {
        using (var fileStream = new FileStream(fileName, FileMode.Open, System.IO.FileAccess.Read,
                                                   System.IO.FileShare.ReadWrite))
        {
          flag = true;
          // Peeks at the first two bytes and rewinds, so neither branch below loses the start of
          // the data; a stream that cannot seek is treated as gzip because flag stays true.
          if (fileStream.CanSeek)
          {
            fileStream.Seek(0L, SeekOrigin.Begin);
            var num = fileStream.ReadByte();
            var num2 = fileStream.ReadByte();
            fileStream.Seek(0L, SeekOrigin.Begin);
            // 31 and 139 (0x1F 0x8B) are the gzip header bytes; files without them are read as an
            // uncompressed binary record.
            if (num != 31)
            {
              flag = false;
            }
            else if (num2 != 139)
            {
              flag = false;
            }
          }
          if (flag)
          {
            using (var gzipStream = new GZipStream(fileStream, CompressionMode.Decompress, false))
            {
              using (var br = new BinaryReader(gzipStream))
              {
                result = ReadBinaryReader(br);
                return result;
              }
            }
          }
          // Reached for uncompressed files; the gzip branch has already returned inside its using
          // block.
          using (var br2 = new BinaryReader(fileStream))
          {
            result = ReadBinaryReader(br2);
          }
        }
      }
      catch (Exception ex)
      {
        outException = ex;
        if (logErrors)
        {
          Logger.Overspread.Error(ex);
        }
        result = null;
      }
      return result;
    }

    /// <summary>
    /// FileMode.Create truncates any existing file. Disposing the writer, the gzip stream and the
    /// file stream in nested order flushes the gzip footer before the file closes.
    /// </summary>
    private bool Binary_SaveToFile(string fileName)
    {
      bool result;
      try
      {
        using (var fileStream = new FileStream(fileName, FileMode.Create))
        {
          using (var gzipStream = new GZipStream(fileStream, CompressionMode.Compress, false))
          {
            using (var bw = new BinaryWriter(gzipStream))
            {
              SaveBinaryWriter(bw);
            }
          }
        }
        result = true;
      }
      catch (Exception error)
      {
        // Failure is logged and reported as false, so SaveToFile then tries the formatter format
        // on the same path.
        Logger.Overspread.Error(error);
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Null or empty names return null without touching the disk; open, type-binding and cast
    /// failures are swallowed without logging and also give null.
    /// </summary>
    private static SpreadViewTemplate Classic_LoadFromFile(string fileName)
    {
      SpreadViewTemplate result;
      var spreadViewTemplate = default(SpreadViewTemplate);
      if (fileName == null || fileName.Length == 0)
      {
        result = null;
      }
      else
      {
        try
        {
          using (Stream serializationStream = new FileStream(fileName, FileMode.Open))
          {
            // The binder limits which serialized type names can be resolved during Deserialize.
            var formatter = new BinaryFormatter { Binder = new TemplateSerializationBinder() };
            spreadViewTemplate = (SpreadViewTemplate)formatter.Deserialize(serializationStream);
          }
        }
        catch
        {
          spreadViewTemplate = null;
        }
        result = spreadViewTemplate;
      }
      return result;
    }

    /// <summary>
    /// Writes this instance through BinaryFormatter; errors are logged but not rethrown, so
    /// SaveToFile's caller gets no signal that both formats failed.
    /// </summary>
    private void Classic_SaveToFile(string fileName)
    {
      try
      {
        using (Stream serializationStream = new FileStream(fileName, FileMode.Create))
        {
          new BinaryFormatter().Serialize(serializationStream, this);
        }
      }
      catch (Exception ex)
      {
        Logger.Overspread.Error(ex);
      }
    }

    /// <summary>
    /// Resolves by full type name alone, ignoring assemblyName, and accepts only SpreadViewTemplate
    /// and Color.
    /// </summary>
    private sealed class TemplateSerializationBinder : SerializationBinder
    {
      public override Type BindToType(string assemblyName, string typeName)
      {
        if (typeName == typeof(SpreadViewTemplate).FullName)
        {
          return typeof(SpreadViewTemplate);
        }
        if (typeName == typeof(Color).FullName)
        {
          return typeof(Color);
        }
        // The exception ends Deserialize, and Classic_LoadFromFile's catch turns it into a null
        // template.
        throw new SerializationException("Unexpected type in template file: " + typeName);
      }
    }
  }
}
