/*
 * Holds every visual and trading setting of a chart as a copyable, serializable template, and
 * stores it in gzip-compressed theme files. Save and Load wrap a file stream in GZipStream and a
 * binary writer or reader. SaveBinaryWriter builds a versioned payload in memory that begins with
 * a fixed marker and a format number. ReadBinaryReader reads the same fields in the same order,
 * branching on the stored format number to accept older layouts. Eleven colours follow the current
 * canvas colour: ProtoBeforeSerialization records whether they still match the theme defaults, and
 * after loading ProtoAfterDeserialization fills any missing collections and reapplies the current
 * theme when that flag is set.
 */
using calneVo;
using miraFen;
using lorreRia;
using zalneBex;
using beeUI;
using DataFeed;
using STOCKCHARTXLib;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using PrinoTec.EasyScript;
using raltaNix.Resources;
using DevComponents.DotNetBar;
namespace beeChart
{
  [Serializable]
  public partial class ChartTemplate
  {
    /// <summary>
    /// Selection and OrdersSymbol live in these readonly ThreadSafeObject wrappers and are reached
    /// through the properties below, while the copy constructor reads and sets the wrappers' Value
    /// directly. Both start null.
    /// </summary>
    private readonly ThreadSafeObject<ChartSelection> m_selection = new ThreadSafeObject<ChartSelection>(null);
    private readonly ThreadSafeObject<SymbolSelection> m_ordersSymbol = new ThreadSafeObject<SymbolSelection>(null);
    /// <summary>
    /// Enum fields such as PriceStyle, SeriesType and PriceElement are written as their int values,
    /// so renumbering enum members changes how existing theme files load.
    /// </summary>
    public PriceStyle PriceStyle;
    public SeriesType SeriesType = SeriesType.stCandleChart;
    public double PriceStyleParameter1;
    public double PriceStyleParameter2;
    public int RightEmptySpace = 70;
    public bool ThreeDBars;
    public bool ShowXLine = true;
    public bool ShowYLine = true;
    public bool ShowPanelsSeparator = true;
    public bool DarvasBoxes;
    public bool UseSemiLogScale;
    /// <summary>
    /// Colours are kept as OLE colour integers from ColorTranslator.ToOle, so they go straight into
    /// the binary format as Int32. The parameterless constructor overwrites these Color.Empty
    /// initializers with the theme defaults, but on the copy constructor's null path they stay in
    /// place.
    /// </summary>
    public int ForeColor = ColorTranslator.ToOle(Color.Empty);
    public int GridColor = ColorTranslator.ToOle(Color.Empty);
    public int UpTickColor = ColorTranslator.ToOle(Color.Empty);
    public int DownTickColor = ColorTranslator.ToOle(Color.Empty);
    public int CandleUpOutline = ColorTranslator.ToOle(Color.Empty);
    public int CandleDownOutline = ColorTranslator.ToOle(Color.Empty);
    public int GradientTopColor = ColorTranslator.ToOle(Color.Empty);
    public int GradientBottomColor = ColorTranslator.ToOle(Color.Empty);
    public int ShadowColor = ColorTranslator.ToOle(Color.Empty);
    public int SeparatorColor = ColorTranslator.ToOle(Color.Empty);
    public int VolumeColor = ColorTranslator.ToOle(Color.Empty);
    public ChartFont ChartFont = new ChartFont();
    public List<PanelData> Panels = new List<PanelData>();
    /// <summary>
    /// Keyed by Guid. After a load the key is each indicator's script.ID, because only the values
    /// are written.
    /// </summary>
    public ConcurrentDictionary<Guid, TChartIndicator> Indicators = new ConcurrentDictionary<Guid, TChartIndicator>();
    /// <summary>
    /// OptionalField lets .NET formatter-based serialization read streams that lack the field
    /// without failing. The formatter does not run field initializers, so such fields can come back
    /// null or zero.
    /// </summary>
    [OptionalField(VersionAdded = 7)]
    public List<Trade> ManualChartOrders = new List<Trade>();
    [OptionalField(VersionAdded = 8)]
    public bool ShowBackgroundSymbol;
    [OptionalField(VersionAdded = 9)]
    public int FirstVisibleRecord = -1;
    [OptionalField(VersionAdded = 9)]
    public int ScrollLastVisibleRecord = -1;
    [OptionalField(VersionAdded = 10)]
    public bool DisplayOpenPositionLine = true;
    [OptionalField(VersionAdded = 11)]
    public ConcurrentDictionary<string, ChartHLine> HLines = new ConcurrentDictionary<string, ChartHLine>();
    [OptionalField(VersionAdded = 12)]
    public ChartGroup ChartGroup;
    [OptionalField(VersionAdded = 13)]
    public bool EnableBackgroundText = true;
    [OptionalField(VersionAdded = 14)]
    public bool IncludeDrawings = true;
    [OptionalField(VersionAdded = 15)]
    public bool OrdersToTheRight;
    [OptionalField(VersionAdded = 16)]
    public ChartPriceElement PriceElement;
    [OptionalField(VersionAdded = 17)]
    public bool ShowIndicatorsInPanelTitle = true;
    [OptionalField(VersionAdded = 18)]
    public bool ShowIndicatorsOnAxis = true;
    [OptionalField(VersionAdded = 19)]
    public bool ShowOrdersAccount;
    /// <summary>
    /// True when the eleven themed colours equalled the theme defaults at the last save. On load it
    /// makes ProtoAfterDeserialization replace those colours with the current theme's. It is read
    /// back only from format 2 on.
    /// </summary>
    [OptionalField(VersionAdded = 20)]
    private bool m_isDefaultThemeColors = true;
    [OptionalField(VersionAdded = 21)]
    public ChartSignalsStyle SignalsStyle = new ChartSignalsStyle();
    /// <summary>
    /// The copy constructor shares Source rather than copying it. On load it is read back only when
    /// its stored header is one that ReadBinaryReader accepts.
    /// </summary>
    [OptionalField(VersionAdded = 22)]
    public IChartSource Source;
    [OptionalField(VersionAdded = 23)]
    public Guid OptionsStrategyLinkID = Guid.Empty;
    [OptionalField(VersionAdded = 24)]
    public ChartBacktestSettings BacktestSettings = new ChartBacktestSettings();
    [OptionalField(VersionAdded = 24)]
    public ChartStrategySettings StrategySettings = new ChartStrategySettings();
    /// <summary>
    /// MAGIC_NUMBER is the first Int32 of every payload, and ReadBinaryReader returns null when it
    /// does not match. BINARYWRITER_VERSION is the second Int32 and decides which versioned
    /// branches the reader takes, so raising it needs a matching branch in ReadBinaryReader.
    /// </summary>
    private const int MAGIC_NUMBER = 212060106;
    private const int BINARYWRITER_VERSION = 8;

    public ChartSelection Selection
    {
      get
      {
        return this.m_selection.Value;
      }
      set
      {
        this.m_selection.Value = value;
      }
    }

    public SymbolSelection OrdersSymbol
    {
      get
      {
        return this.m_ordersSymbol.Value;
      }
      set
      {
        this.m_ordersSymbol.Value = value;
      }
    }

    /// <summary>
    /// Runs the field initializers, then replaces the placeholder colours with the defaults for the
    /// canvas colour active at construction.
    /// </summary>
    public ChartTemplate()
    {
      ChartTemplate.ApplyDefaultColorsToTemplate(this);
    }

    /// <summary>
    /// Builds an independent copy. Selection, orders symbol, font, panels, indicators, manual
    /// orders, horizontal lines, signals style and both settings objects go through their own copy
    /// constructors or CreateCopy, while ChartGroup and Source are shared with rhs.
    /// ApplyDefaultColorsToTemplate is not called here, so the colours come from rhs. With a null
    /// rhs the template keeps its field initializers.
    /// </summary>
    public ChartTemplate(ChartTemplate rhs)
    {
      if (rhs == null)
        return;
      // A null selection stays null rather than being copied.
      if (rhs.m_selection.Value != null)
        this.m_selection.Value = new ChartSelection(rhs.m_selection.Value);
      // The null-conditional call keeps a null orders symbol null.
      this.m_ordersSymbol.Value = rhs.m_ordersSymbol.Value?.CreateCopy();
      this.PriceStyle = rhs.PriceStyle;
      this.SeriesType = rhs.SeriesType;
      this.PriceStyleParameter1 = rhs.PriceStyleParameter1;
      this.PriceStyleParameter2 = rhs.PriceStyleParameter2;
      this.RightEmptySpace = rhs.RightEmptySpace;
      this.ThreeDBars = rhs.ThreeDBars;
      this.ShowXLine = rhs.ShowXLine;
      this.ShowYLine = rhs.ShowYLine;
      this.ShowPanelsSeparator = rhs.ShowPanelsSeparator;
      this.DarvasBoxes = rhs.DarvasBoxes;
      this.UseSemiLogScale = rhs.UseSemiLogScale;
      this.ForeColor = rhs.ForeColor;
      this.GridColor = rhs.GridColor;
      this.UpTickColor = rhs.UpTickColor;
      this.DownTickColor = rhs.DownTickColor;
      this.CandleUpOutline = rhs.CandleUpOutline;
      this.CandleDownOutline = rhs.CandleDownOutline;
      this.GradientTopColor = rhs.GradientTopColor;
      this.GradientBottomColor = rhs.GradientBottomColor;
      this.ShadowColor = rhs.ShadowColor;
      this.SeparatorColor = rhs.SeparatorColor;
      this.VolumeColor = rhs.VolumeColor;
      this.ChartFont = new ChartFont(rhs.ChartFont);
      foreach (PanelData rh in rhs.Panels)
        this.Panels.Add(new PanelData(rh));
      // Each indicator gets a fresh TChartIndicator under the same Guid key. Keys in rhs are
      // unique and this dictionary starts empty, so AddOrUpdate only adds here.
      foreach (KeyValuePair<Guid, TChartIndicator> indicator in rhs.Indicators)
      {
        TChartIndicator dest = new TChartIndicator(indicator.Value);
        this.Indicators.AddOrUpdate(indicator.Key, dest, (oldk, oldv) => dest);
      }
      foreach (Trade manualChartOrder in rhs.ManualChartOrders)
        this.ManualChartOrders.Add(new Trade(manualChartOrder));
      this.ShowBackgroundSymbol = rhs.ShowBackgroundSymbol;
      this.FirstVisibleRecord = rhs.FirstVisibleRecord;
      this.ScrollLastVisibleRecord = rhs.ScrollLastVisibleRecord;
      this.DisplayOpenPositionLine = rhs.DisplayOpenPositionLine;
      foreach (KeyValuePair<string, ChartHLine> hline in rhs.HLines)
      {
        ChartHLine dest = new ChartHLine(hline.Value);
        this.HLines.AddOrUpdate(hline.Key, dest, (oldk, oldv) => dest);
      }
      // Copied by reference, so both templates point to the same group object; the same holds for
      // Source below.
      this.ChartGroup = rhs.ChartGroup;
      this.EnableBackgroundText = rhs.EnableBackgroundText;
      this.IncludeDrawings = rhs.IncludeDrawings;
      this.OrdersToTheRight = rhs.OrdersToTheRight;
      this.PriceElement = rhs.PriceElement;
      this.ShowIndicatorsInPanelTitle = rhs.ShowIndicatorsInPanelTitle;
      this.ShowIndicatorsOnAxis = rhs.ShowIndicatorsOnAxis;
      this.ShowOrdersAccount = rhs.ShowOrdersAccount;
      // The theme flag is copied as is, not recomputed from the copied colours.
      this.m_isDefaultThemeColors = rhs.m_isDefaultThemeColors;
      this.SignalsStyle = new ChartSignalsStyle(rhs.SignalsStyle);
      this.Source = rhs.Source;
      this.OptionsStrategyLinkID = rhs.OptionsStrategyLinkID;
      this.BacktestSettings = new ChartBacktestSettings(rhs.BacktestSettings);
      this.StrategySettings = new ChartStrategySettings(rhs.StrategySettings);
    }

    /// <summary>
    /// Returns a template holding the default colours for the current canvas colour;
    /// ProtoBeforeSerialization compares against it.
    /// </summary>
    public static ChartTemplate GetDefaultThemeColorsTemplate()
    {
      ChartTemplate t = new ChartTemplate();
      ChartTemplate.ApplyDefaultColorsToTemplate(t);
      return t;
    }

    /// <summary>
    /// Picks the palette from the luminance of StyleManager's canvas colour. Above 127 the canvas
    /// counts as light and gets the first set, otherwise the second. At luminance 200, ForeColor
    /// becomes Black, GridColor Gainsboro and UpTickColor RGB 146, 208, 80. At 40, ForeColor
    /// becomes Silver, GridColor DimGray and UpTickColor Teal. A null template is ignored.
    /// </summary>
    private static void ApplyDefaultColorsToTemplate(ChartTemplate t)
    {
      if (t == null)
        return;
      int intensity = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
      Color color1;
      Color color2;
      if (intensity > 127)
      {
        color1 = Color.Black;
        color2 = Color.Gainsboro;
      }
      else
      {
        color1 = Color.Silver;
        color2 = Color.DimGray;
      }
      t.ForeColor = ColorTranslator.ToOle(color1);
      t.GridColor = ColorTranslator.ToOle(color2);
      t.UpTickColor = ColorTranslator.ToOle(intensity > 127 ? Color.FromArgb(146, 208, 80) : Color.Teal);
      t.DownTickColor = ColorTranslator.ToOle(intensity > 127 ? Color.FromArgb(255, 0, 0) : Color.Firebrick);
      t.CandleUpOutline = ColorTranslator.ToOle(intensity > 127 ? Color.FromArgb(109, 155, 59) : Color.Olive);
      t.CandleDownOutline = ColorTranslator.ToOle(intensity > 127 ? Color.FromArgb(191, 0, 0) : Color.Red);
      // Both gradient ends and the separator take the canvas colour itself, so the chart
      // background matches the surrounding UI.
      t.GradientTopColor = ColorTranslator.ToOle(StyleManager.MetroColorGeneratorParameters.CanvasColor);
      t.GradientBottomColor = ColorTranslator.ToOle(StyleManager.MetroColorGeneratorParameters.CanvasColor);
      // On a dark canvas the shadow reuses the foreground colour, Silver.
      t.ShadowColor = ColorTranslator.ToOle(intensity > 127 ? Color.FromArgb(127, 127, 127) : color1);
      t.SeparatorColor = ColorTranslator.ToOle(StyleManager.MetroColorGeneratorParameters.CanvasColor);
      // VolumeColor is the same in both palettes.
      t.VolumeColor = ColorTranslator.ToOle(Color.FromArgb(byte.MaxValue, 153, 0));
    }

    /// <summary>
    /// Writes the template as a gzip stream at FileName and replaces any existing file, because of
    /// FileMode.Create. The nested using blocks dispose the BinaryWriter, then the GZipStream, then
    /// the file, so the compressed data and gzip footer are flushed before the file closes. Any
    /// exception is logged and shown in an error dialog instead of being thrown, so callers get no
    /// failure result.
    /// </summary>
    public static void Save(ChartTemplate ChartTemplate, string FileName)
    {
      try
      {
        using (FileStream fileStream = new FileStream(FileName, FileMode.Create))
        {
          using (GZipStream c_gzipStream = new GZipStream(fileStream, CompressionMode.Compress))
          {
            using (BinaryWriter bw = new BinaryWriter(c_gzipStream))
              ChartTemplate.SaveBinaryWriter(bw);
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Main.Error(ex);
        beeDialogs.ShowTaskError("Save", "Cannot write the theme file.", true, null);
      }
    }

    /// <summary>
    /// Opens the file read-only while letting other handles read and write it, decompresses it and
    /// parses it with ReadBinaryReader. Returns null on any exception, such as a missing file or
    /// corrupt data, and also when ReadBinaryReader rejects the payload's marker.
    /// </summary>
    public static ChartTemplate Load(string FileName)
    {
      ChartTemplate chartTemplate = null;
      try
      {
        using (FileStream fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
          using (GZipStream c_gzipStream = new GZipStream(fileStream, CompressionMode.Decompress))
          {
            using (BinaryReader br = new BinaryReader(c_gzipStream))
              chartTemplate = ChartTemplate.ReadBinaryReader(br);
          }
        }
      }
      catch
      {
        chartTemplate = null;
      }
      return chartTemplate;
    }

    /// <summary>
    /// Builds a multi-line diagnostic dump with one name:value pair per line. Doubles are formatted
    /// with Common.NumberFormatInfo rather than the thread culture. Not every field appears;
    /// IncludeDrawings, PriceElement and Source, for example, are left out.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.Append("Selection:").AppendLine(this.Selection?.ToString() ?? "null");
      stringBuilder.Append("PriceStyle:").AppendLine(this.PriceStyle.ToString());
      stringBuilder.Append("SeriesType:").AppendLine(this.SeriesType.ToString());
      stringBuilder.Append("PriceStyleParameter1:").AppendLine(this.PriceStyleParameter1.ToString(Common.NumberFormatInfo));
      stringBuilder.Append("PriceStyleParameter2:").AppendLine(this.PriceStyleParameter2.ToString(Common.NumberFormatInfo));
      stringBuilder.Append("RightEmptySpace:").AppendLine(this.RightEmptySpace.ToString());
      stringBuilder.Append("ThreeDBars:").AppendLine(this.ThreeDBars.ToString());
      stringBuilder.Append("ShowXLine:").AppendLine(this.ShowXLine.ToString());
      stringBuilder.Append("ShowYLine:").AppendLine(this.ShowYLine.ToString());
      stringBuilder.Append("ShowPanelsSeparator:").AppendLine(this.ShowPanelsSeparator.ToString());
      stringBuilder.Append("DarvasBoxes:").AppendLine(this.DarvasBoxes.ToString());
      stringBuilder.Append("UseSemiLogScale:").AppendLine(this.UseSemiLogScale.ToString());
      stringBuilder.Append("ForeColor:").AppendLine(this.ForeColor.ToString());
      stringBuilder.Append("GridColor:").AppendLine(this.GridColor.ToString());
      stringBuilder.Append("UpTickColor:").AppendLine(this.UpTickColor.ToString());
      stringBuilder.Append("DownTickColor:").AppendLine(this.DownTickColor.ToString());
      stringBuilder.Append("CandleUpOutline:").AppendLine(this.CandleUpOutline.ToString());
      stringBuilder.Append("CandleDownOutline:").AppendLine(this.CandleDownOutline.ToString());
      stringBuilder.Append("GradientTopColor:").AppendLine(this.GradientTopColor.ToString());
      stringBuilder.Append("GradientBottomColor:").AppendLine(this.GradientBottomColor.ToString());
      stringBuilder.Append("ShadowColor:").AppendLine(this.ShadowColor.ToString());
      stringBuilder.Append("SeparatorColor:").AppendLine(this.SeparatorColor.ToString());
      stringBuilder.Append("VolumeColor:").AppendLine(this.VolumeColor.ToString());
      stringBuilder.Append("ChartFont:").AppendLine(this.ChartFont?.ToString() ?? "null");
      stringBuilder.Append("ShowBackgroundSymbol:").AppendLine(this.ShowBackgroundSymbol.ToString());
      stringBuilder.Append("FirstVisibleRecord:").AppendLine(this.FirstVisibleRecord.ToString());
      stringBuilder.Append("ScrollLastVisibleRecord:").AppendLine(this.ScrollLastVisibleRecord.ToString());
      stringBuilder.Append("DisplayOpenPositionLine:").AppendLine(this.DisplayOpenPositionLine.ToString());
      // Panels, indicators and manual orders print their count first, then one line per element by
      // position. A null panel prints as null.
      stringBuilder.Append("Panels=").AppendLine(this.Panels.Count.ToString());
      int panelIndex = 0;
      foreach (PanelData panel in this.Panels)
        stringBuilder.Append("Panels[").Append(panelIndex++).Append("]=").AppendLine(panel?.ToString() ?? "null");
      stringBuilder.Append("Indicators=").AppendLine(this.Indicators.Count.ToString());
      int indicatorIndex = 0;
      foreach (KeyValuePair<Guid, TChartIndicator> indicator in (IEnumerable<KeyValuePair<Guid, TChartIndicator>>) this.Indicators)
        stringBuilder.Append("Indicators[").Append(indicatorIndex++).Append("]=").AppendLine(indicator.Value?.ToString());
      stringBuilder.Append("BacktestSettings:").AppendLine(this.BacktestSettings?.ToString());
      stringBuilder.Append("StrategySettings:").AppendLine(this.StrategySettings?.ToString());
      stringBuilder.Append("ManualChartOrders=").AppendLine(this.ManualChartOrders.Count.ToString());
      int orderIndex = 0;
      foreach (Trade manualChartOrder in this.ManualChartOrders)
        stringBuilder.Append("ManualChartOrders[").Append(orderIndex++).Append("]=").AppendLine(manualChartOrder.ToString());
      // HLines get no count line and put their string key in brackets instead of a position.
      foreach (KeyValuePair<string, ChartHLine> hline in (IEnumerable<KeyValuePair<string, ChartHLine>>) this.HLines)
        stringBuilder.Append("HLines[").Append(hline.Key).Append("]=").AppendLine(hline.Value.ToString());
      stringBuilder.AppendLine("ChartGroup:" + this.ChartGroup?.ToString());
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Builds the whole payload in memory first, then hands it to LoadSave.Write on the outer
    /// writer in one call. ReadBinaryReader reverses this with LoadSave.Read, so both sides must
    /// keep the same framing.
    /// </summary>
    internal void SaveBinaryWriter(BinaryWriter bw)
    {
      // A null writer writes nothing.
      if (bw == null)
        return;
      // The payload is built in a MemoryStream so that LoadSave.Write gets it whole.
      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
        {
          // The order of the writes below is the file format. ReadBinaryReader must read each
          // field with the same type at the same position, and a new field must be appended under
          // a new format number with a matching versioned branch in the reader.
          binaryWriter.Write(MAGIC_NUMBER);
          binaryWriter.Write(BINARYWRITER_VERSION);
          // Must run before m_isDefaultThemeColors is written further down, so the flag reflects
          // the colours being saved.
          this.ProtoBeforeSerialization();
          // Only the group's name is saved. With no group the name written is empty, and the
          // reader skips the lookup for an empty name.
          string str = string.Empty;
          if (this.ChartGroup != null)
            str = this.ChartGroup.Name;
          // Selection and OrdersSymbol use BinaryWriter extension overloads, read back by
          // ReadChartSelection and ReadSymbolSelection.
          binaryWriter.Write(this.Selection);
          binaryWriter.Write((int) this.PriceStyle);
          binaryWriter.Write((int) this.SeriesType);
          binaryWriter.Write(this.PriceStyleParameter1);
          binaryWriter.Write(this.PriceStyleParameter2);
          binaryWriter.Write(this.RightEmptySpace);
          binaryWriter.Write(this.ThreeDBars);
          binaryWriter.Write(this.ShowXLine);
          binaryWriter.Write(this.ShowYLine);
          binaryWriter.Write(this.ShowPanelsSeparator);
          binaryWriter.Write(this.DarvasBoxes);
          binaryWriter.Write(this.UseSemiLogScale);
          binaryWriter.Write(this.ForeColor);
          binaryWriter.Write(this.GridColor);
          binaryWriter.Write(this.UpTickColor);
          binaryWriter.Write(this.DownTickColor);
          binaryWriter.Write(this.CandleUpOutline);
          binaryWriter.Write(this.CandleDownOutline);
          binaryWriter.Write(this.GradientTopColor);
          binaryWriter.Write(this.GradientBottomColor);
          binaryWriter.Write(this.ShadowColor);
          binaryWriter.Write(this.SeparatorColor);
          binaryWriter.Write(this.VolumeColor);
          SerializationSupport.Write(binaryWriter, this.ChartFont);
          binaryWriter.Write(this.ShowBackgroundSymbol);
          binaryWriter.Write(this.FirstVisibleRecord);
          binaryWriter.Write(this.ScrollLastVisibleRecord);
          binaryWriter.Write(this.DisplayOpenPositionLine);
          binaryWriter.Write(this.EnableBackgroundText);
          binaryWriter.Write(this.IncludeDrawings);
          binaryWriter.Write(this.OrdersToTheRight);
          binaryWriter.Write((int) this.PriceElement);
          binaryWriter.Write(this.ShowIndicatorsInPanelTitle);
          binaryWriter.Write(this.ShowIndicatorsOnAxis);
          binaryWriter.Write(this.OrdersSymbol);
          binaryWriter.Write(this.ShowOrdersAccount);
          // The group name is written after ShowOrdersAccount, where readers of format 4 and later
          // expect it.
          binaryWriter.Write(str);
          // A null collection is written as count 0, so it loads back as an empty collection.
          if (this.Panels == null)
          {
            binaryWriter.Write(0);
          }
          else
          {
            int count = this.Panels.Count;
            binaryWriter.Write(count);
            if (count > 0)
            {
              foreach (PanelData panel in this.Panels)
                SerializationSupport.Write(binaryWriter, panel);
            }
          }
          // ConcurrentDictionary.Values returns a snapshot, so the count written equals the number
          // of indicators written even if the dictionary changes meanwhile. Keys are not stored;
          // the reader rekeys by script ID.
          List<TChartIndicator> list = new List<TChartIndicator>((IEnumerable<TChartIndicator>) this.Indicators.Values.ToList<TChartIndicator>());
          int indicatorCount = list.Count;
          binaryWriter.Write(indicatorCount);
          if (indicatorCount > 0)
          {
            foreach (TChartIndicator tchartIndicator in list)
              SerializationSupport.Write(binaryWriter, tchartIndicator);
          }
          if (this.ManualChartOrders == null)
          {
            binaryWriter.Write(0);
          }
          else
          {
            int count = this.ManualChartOrders.Count;
            binaryWriter.Write(count);
            if (count > 0)
            {
              foreach (Trade manualChartOrder in this.ManualChartOrders)
                PrinoTec.EasyScript.SerializationSupport.Write(binaryWriter, manualChartOrder);
            }
          }
          if (this.HLines == null)
          {
            binaryWriter.Write(0);
          }
          else
          {
            int count = this.HLines.Count;
            binaryWriter.Write(count);
            if (count > 0)
            {
              foreach (KeyValuePair<string, ChartHLine> hline in (IEnumerable<KeyValuePair<string, ChartHLine>>) this.HLines)
              {
                // Each horizontal line is stored as its key string followed by the line itself.
                binaryWriter.Write(hline.Key);
                SerializationSupport.Write(binaryWriter, hline.Value);
              }
            }
          }
          binaryWriter.Write(this.m_isDefaultThemeColors);
          SerializationSupport.Write(binaryWriter, this.SignalsStyle);
          IChartSourceSerializationSupport.Write(binaryWriter, this.Source);
          // The Guid is written as its raw 16 bytes with no length prefix, and the reader reads
          // exactly 16 bytes back.
          binaryWriter.Write(this.OptionsStrategyLinkID.ToByteArray());
          SerializationSupport.Write(binaryWriter, this.BacktestSettings);
          SerializationSupport.Write(binaryWriter, this.StrategySettings);
          // Called inside the inner using block, while memoryStream is still open and holds the
          // complete payload.
          LoadSave.Write(bw, memoryStream);
        }
      }
    }

    /// <summary>
    /// Reverses SaveBinaryWriter. LoadSave.Read copies the framed payload into memory, then the
    /// reader checks the marker, reads the format number and reads every field in written order,
    /// taking versioned branches for older layouts. Returns null for a null reader or a wrong
    /// marker. Malformed data surfaces as exceptions from the reads, which Load turns into null.
    /// </summary>
    internal static ChartTemplate ReadBinaryReader(BinaryReader br)
    {
      if (br == null)
        return null;
      using (MemoryStream memoryStream = new MemoryStream())
      {
        LoadSave.Read(br, memoryStream);
        // Rewinds after filling the buffer; otherwise the first read would start at its end.
        memoryStream.Seek(0L, SeekOrigin.Begin);
        using (BinaryReader binaryReader = new BinaryReader(memoryStream))
        {
          if (binaryReader.ReadInt32() != MAGIC_NUMBER)
            return null;
          int version = binaryReader.ReadInt32();
          // The constructor applies the theme colours first, but this object initializer then
          // overwrites every colour with the stored value.
          ChartTemplate chartTemplate = new ChartTemplate()
          {
            Selection = binaryReader.ReadChartSelection(),
            PriceStyle = (PriceStyle) binaryReader.ReadInt32(),
            SeriesType = (SeriesType) binaryReader.ReadInt32(),
            PriceStyleParameter1 = binaryReader.ReadDouble(),
            PriceStyleParameter2 = binaryReader.ReadDouble(),
            RightEmptySpace = binaryReader.ReadInt32(),
            ThreeDBars = binaryReader.ReadBoolean(),
            ShowXLine = binaryReader.ReadBoolean(),
            ShowYLine = binaryReader.ReadBoolean(),
            ShowPanelsSeparator = binaryReader.ReadBoolean(),
            DarvasBoxes = binaryReader.ReadBoolean(),
            UseSemiLogScale = binaryReader.ReadBoolean(),
            ForeColor = binaryReader.ReadInt32(),
            GridColor = binaryReader.ReadInt32(),
            UpTickColor = binaryReader.ReadInt32(),
            DownTickColor = binaryReader.ReadInt32(),
            CandleUpOutline = binaryReader.ReadInt32(),
            CandleDownOutline = binaryReader.ReadInt32(),
            GradientTopColor = binaryReader.ReadInt32(),
            GradientBottomColor = binaryReader.ReadInt32(),
            ShadowColor = binaryReader.ReadInt32(),
            SeparatorColor = binaryReader.ReadInt32(),
            VolumeColor = binaryReader.ReadInt32(),
            ChartFont = SerializationSupport.ReadChartFont(binaryReader)
          };
          // Files before format 7 keep strategy and backtest settings in an older inline layout
          // here, between ChartFont and ShowBackgroundSymbol. Format 7 and later store them as
          // whole objects at the end instead.
          if (version < 7)
          {
            if (chartTemplate.StrategySettings == null)
              chartTemplate.StrategySettings = new ChartStrategySettings();
            if (chartTemplate.BacktestSettings == null)
              chartTemplate.BacktestSettings = new ChartBacktestSettings();
            chartTemplate.StrategySettings.Name = binaryReader.ReadString();
            // A stored true selects amount mode, and false selects fixed quantity.
            chartTemplate.StrategySettings.Settings.QuantityAmountMode = binaryReader.ReadBoolean() ? calneVo.QuantityAmountMode.Amount : calneVo.QuantityAmountMode.FixedQuantity;
            chartTemplate.StrategySettings.Settings.QuantityAmount = binaryReader.ReadDouble();
            chartTemplate.BacktestSettings.Name = binaryReader.ReadString();
            chartTemplate.BacktestSettings.Settings.QuantityAmountMode = binaryReader.ReadBoolean() ? calneVo.QuantityAmountMode.Amount : calneVo.QuantityAmountMode.FixedQuantity;
            chartTemplate.BacktestSettings.Settings.QuantityAmount = binaryReader.ReadDouble();
            // Parameter dictionaries are read with LoadSave.ReadObject and copied into concurrent
            // dictionaries. A null result leaves the existing dictionary in place.
            Dictionary<string, string> backtestParameters = LoadSave.ReadObject<Dictionary<string, string>>(binaryReader);
            if (backtestParameters != null)
              chartTemplate.BacktestSettings.Parameters = new ConcurrentDictionary<string, string>(backtestParameters);
            Dictionary<string, string> strategyParameters = LoadSave.ReadObject<Dictionary<string, string>>(binaryReader);
            if (strategyParameters != null)
              chartTemplate.StrategySettings.Parameters = new ConcurrentDictionary<string, string>(strategyParameters);
            chartTemplate.BacktestSettings.Settings = LoadSave.ReadObject<calneVo.StrategySettings>(binaryReader);
            chartTemplate.StrategySettings.Settings = LoadSave.ReadObject<calneVo.StrategySettings>(binaryReader);
            chartTemplate.StrategySettings.RealMarket = binaryReader.ReadBoolean();
            chartTemplate.StrategySettings.HasBacktestOpenPosition = binaryReader.ReadBoolean();
            // Guarantees non-null Parameters and Settings on both objects after the legacy block,
            // whatever ReadObject returned.
            if (chartTemplate.BacktestSettings.Parameters == null)
              chartTemplate.BacktestSettings.Parameters = new ConcurrentDictionary<string, string>();
            if (chartTemplate.StrategySettings.Parameters == null)
              chartTemplate.StrategySettings.Parameters = new ConcurrentDictionary<string, string>();
            if (chartTemplate.BacktestSettings.Settings == null)
              chartTemplate.BacktestSettings.Settings = new calneVo.StrategySettings();
            if (chartTemplate.StrategySettings.Settings == null)
              chartTemplate.StrategySettings.Settings = new calneVo.StrategySettings();
          }
          chartTemplate.ShowBackgroundSymbol = binaryReader.ReadBoolean();
          chartTemplate.FirstVisibleRecord = binaryReader.ReadInt32();
          chartTemplate.ScrollLastVisibleRecord = binaryReader.ReadInt32();
          chartTemplate.DisplayOpenPositionLine = binaryReader.ReadBoolean();
          // Before format 4 a string sits here; the reader discards it and sets no group. From
          // format 4 on, the group name is read after ShowOrdersAccount instead.
          if (version < 4)
          {
            chartTemplate.ChartGroup = null;
            binaryReader.ReadString();
          }
          chartTemplate.EnableBackgroundText = binaryReader.ReadBoolean();
          chartTemplate.IncludeDrawings = binaryReader.ReadBoolean();
          chartTemplate.OrdersToTheRight = binaryReader.ReadBoolean();
          chartTemplate.PriceElement = (ChartPriceElement) binaryReader.ReadInt32();
          chartTemplate.ShowIndicatorsInPanelTitle = binaryReader.ReadBoolean();
          chartTemplate.ShowIndicatorsOnAxis = binaryReader.ReadBoolean();
          chartTemplate.OrdersSymbol = binaryReader.ReadSymbolSelection(true);
          chartTemplate.ShowOrdersAccount = binaryReader.ReadBoolean();
          // Looks up the group by name in ChartGroup.Groups. If no group has that name,
          // FirstOrDefault leaves ChartGroup null; with duplicate names the first match wins.
          if (version > 3)
          {
            string groupName = binaryReader.ReadString();
            if (!string.IsNullOrEmpty(groupName))
              chartTemplate.ChartGroup = ChartGroup.Groups.Where<ChartGroup>(group => group.Name == groupName).FirstOrDefault<ChartGroup>();
          }
          if (chartTemplate.Panels == null)
            chartTemplate.Panels = new List<PanelData>();
          // A count of zero or less reads no panels. Entries that come back null are dropped, so
          // Panels can end up shorter than the stored count.
          int panelCount = binaryReader.ReadInt32();
          if (panelCount > 0)
          {
            for (int index = 0; index < panelCount; ++index)
            {
              PanelData panelData = SerializationSupport.ReadPanelData(binaryReader);
              if (panelData != null)
                chartTemplate.Panels.Add(panelData);
            }
          }
          if (chartTemplate.Indicators == null)
            chartTemplate.Indicators = new ConcurrentDictionary<Guid, TChartIndicator>();
          int indicatorCount = binaryReader.ReadInt32();
          if (indicatorCount > 0)
          {
            for (int index = 0; index < indicatorCount; ++index)
            {
              // Indicators are keyed by their script ID, so if two stored indicators share an ID
              // the later one replaces the earlier.
              TChartIndicator ci = SerializationSupport.ReadTChartIndicator(binaryReader);
              if (ci != null)
                chartTemplate.Indicators.AddOrUpdate(ci.script.ID, ci, (oldk, oldv) => ci);
            }
          }
          // Legacy block: a list of strings that is read and thrown away, then strategy orders
          // that go into StrategySettings.Orders.
          if (version < 7)
          {
            int stringCount = binaryReader.ReadInt32();
            if (stringCount > 0)
            {
              for (int index = 0; index < stringCount; ++index)
                binaryReader.ReadString();
            }
            if (chartTemplate.StrategySettings == null)
              chartTemplate.StrategySettings = new ChartStrategySettings();
            if (chartTemplate.StrategySettings.Orders == null)
              chartTemplate.StrategySettings.Orders = new List<Trade>();
            int strategyOrderCount = binaryReader.ReadInt32();
            if (strategyOrderCount > 0)
            {
              for (int index = 0; index < strategyOrderCount; ++index)
              {
                Trade trade = PrinoTec.EasyScript.SerializationSupport.ReadScriptTrade(binaryReader);
                if (trade != null)
                  chartTemplate.StrategySettings.Orders.Add(trade);
              }
            }
          }
          if (chartTemplate.ManualChartOrders == null)
            chartTemplate.ManualChartOrders = new List<Trade>();
          int manualOrderCount = binaryReader.ReadInt32();
          if (manualOrderCount > 0)
          {
            for (int index = 0; index < manualOrderCount; ++index)
            {
              Trade trade = PrinoTec.EasyScript.SerializationSupport.ReadScriptTrade(binaryReader);
              if (trade != null)
                chartTemplate.ManualChartOrders.Add(trade);
            }
          }
          if (chartTemplate.HLines == null)
            chartTemplate.HLines = new ConcurrentDictionary<string, ChartHLine>();
          // The key is always read first, matching the writer's key-then-line pairs. Null lines
          // are skipped, and a repeated key keeps the last line read.
          int hlineCount = binaryReader.ReadInt32();
          if (hlineCount > 0)
          {
            for (int index = 0; index < hlineCount; ++index)
            {
              string key = binaryReader.ReadString();
              ChartHLine value = SerializationSupport.ReadChartHLine(binaryReader);
              if (value != null)
                chartTemplate.HLines.AddOrUpdate(key, value, (oldk, oldv) => value);
            }
          }
          // Each later block is read only when the stored format number shows it was written. A
          // format 3 file, for example, reads the theme flag and the signals style, then stops.
          // Source and OptionsStrategyLinkID keep their defaults, and the settings come from the
          // legacy block.
          if (version > 1)
            chartTemplate.m_isDefaultThemeColors = binaryReader.ReadBoolean();
          if (version > 2)
            chartTemplate.SignalsStyle = SerializationSupport.ReadChartSignalsStyle(binaryReader);
          if (version > 4)
          {
            // Peeks at the stored object's header by saving the position and reading the header.
            // When the header is neither null nor int.MinValue, the stream is rewound so that
            // ReadIChartSource sees the header again. Only the two header values listed are read
            // as a Source; for any other value Source stays null.
            long position = memoryStream.Position;
            bool isNull;
            int headerFlag = LoadSave.ReadUnsupportedObjectWithNullFlag(binaryReader, out isNull);
            if (!isNull && headerFlag != int.MinValue)
            {
              memoryStream.Seek(position, SeekOrigin.Begin);
              if (headerFlag == 351571227 || headerFlag == 587011323)
                chartTemplate.Source = IChartSourceSerializationSupport.ReadIChartSource(binaryReader);
            }
          }
          // Read as exactly 16 raw bytes, matching ToByteArray on the writer.
          if (version > 5)
            chartTemplate.OptionsStrategyLinkID = new Guid(binaryReader.ReadBytes(16));
          // From format 7 on, the settings objects are read whole and replace the ones made by the
          // constructor.
          if (version > 6)
          {
            chartTemplate.BacktestSettings = SerializationSupport.ReadChartBacktestSettings(binaryReader);
            chartTemplate.StrategySettings = SerializationSupport.ReadChartStrategySettings(binaryReader);
          }
          // Runs last, so the theme flag read above decides whether the stored colours are
          // replaced.
          chartTemplate.ProtoAfterDeserialization();
          return chartTemplate;
        }
      }
    }

    /// <summary>
    /// Restores invariants after reading: every collection and settings object is made non-null,
    /// and when the theme flag is set the stored colours are dropped in favour of the current
    /// theme's. For example, a template saved with default colours on a light canvas and loaded on
    /// a dark one gets Silver text and a DimGray grid instead of Black and Gainsboro.
    /// </summary>
    private void ProtoAfterDeserialization()
    {
      if (this.Panels == null)
        this.Panels = new List<PanelData>();
      if (this.Indicators == null)
        this.Indicators = new ConcurrentDictionary<Guid, TChartIndicator>();
      if (this.ManualChartOrders == null)
        this.ManualChartOrders = new List<Trade>();
      if (this.HLines == null)
        this.HLines = new ConcurrentDictionary<string, ChartHLine>();
      if (this.BacktestSettings == null)
        this.BacktestSettings = new ChartBacktestSettings();
      if (this.StrategySettings == null)
        this.StrategySettings = new ChartStrategySettings();
      if (this.m_isDefaultThemeColors)
        ChartTemplate.ApplyDefaultColorsToTemplate(this);
    }

    /// <summary>
    /// Records whether the eleven themed colours still equal the current theme defaults, so a load can
    /// re-theme the template.
    /// </summary>
    private void ProtoBeforeSerialization()
    {
      // The flag is the AND of all eleven comparisons, so a single custom colour makes it false.
      bool isDefault = true;
      // Defaults are computed for the canvas colour in effect at save time. After a theme switch,
      // colours left over from the old theme compare unequal and are saved as custom.
      ChartTemplate defaults = ChartTemplate.GetDefaultThemeColorsTemplate();
      if (defaults != null)
      {
        isDefault &= this.ForeColor == defaults.ForeColor;
        isDefault &= this.GridColor == defaults.GridColor;
        isDefault &= this.UpTickColor == defaults.UpTickColor;
        isDefault &= this.DownTickColor == defaults.DownTickColor;
        isDefault &= this.CandleUpOutline == defaults.CandleUpOutline;
        isDefault &= this.CandleDownOutline == defaults.CandleDownOutline;
        isDefault &= this.GradientTopColor == defaults.GradientTopColor;
        isDefault &= this.GradientBottomColor == defaults.GradientBottomColor;
        isDefault &= this.ShadowColor == defaults.ShadowColor;
        isDefault &= this.SeparatorColor == defaults.SeparatorColor;
        isDefault &= this.VolumeColor == defaults.VolumeColor;
      }
      this.m_isDefaultThemeColors = isDefault;
    }
  }
}
