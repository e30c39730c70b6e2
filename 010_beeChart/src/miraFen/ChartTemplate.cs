/*
 * Holds every setting of one chart (price style, colours, font, panels, indicators, manual orders,
 * horizontal lines, strategy and backtest settings, per-timeframe drawings) and copies, converts
 * and persists it. Templates are built fresh with theme colours, deep-copied from another
 * template, or converted from a beeChart.ChartTemplate. Save and Load wrap SaveBinaryWriter and
 * ReadBinaryReader in a gzip file stream; the binary body is built in memory and passed through
 * calneVo.LoadSave. ProtoBeforeSerialization runs before writing and ProtoAfterDeserialization
 * after reading, and together they let templates saved with default colours pick up the current
 * theme palette when loaded.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using STOCKCHARTXLib;
using DevComponents.DotNetBar.Metro.ColorTables;
using lorreRia;
using System.IO.Compression;
using DevComponents.DotNetBar;
using PrinoTec.EasyScript;
using calneVo;
using System.Linq;
using unvell.D2DLib;
using DataFeed;
using StockChartDX;
using System.Text;
using zalneBex;
using beeUI;

namespace miraFen
{
    /// <summary>
    /// Mutable settings bag; most members are public fields that callers set directly, and the
    /// field order of SaveBinaryWriter and ReadBinaryReader must stay identical for saved files to
    /// load.
    /// </summary>
    public class ChartTemplate
    {
        /// <summary>
        /// Backing store for Selection, wrapped in ThreadSafeObject and reached only through its
        /// Value property.
        /// </summary>
        private readonly ThreadSafeObject<ChartSelection> m_selection = new ThreadSafeObject<ChartSelection>(null);

        /// <summary>
        /// Backing store for OrdersSymbol, reached through ThreadSafeObject.Value in the same way
        /// as m_selection.
        /// </summary>
        private readonly ThreadSafeObject<SymbolSelection> m_ordersSymbol = new ThreadSafeObject<SymbolSelection>(null);

        /// <summary> historical series ID to display in yield chart </summary>
        public Guid HistoricalDataID = Guid.Empty;

        /// <summary>
        /// The index of the panel in which to plot the historical series
        /// </summary>
        public int HistoricalSeriesPanelIndex;

        /// <summary>
        /// Persisted as an Int32 cast, so enum members must keep their numeric values for old files
        /// to load.
        /// </summary>
        public PriceStyleEnum PriceStyle;

        public PriceStyleParameters PriceStyleParameters;

        /// <summary>
        /// Starts at 70 for new templates; copied or read from a stream otherwise.
        /// </summary>
        public int RightEmptySpace = 70;

        public bool ThreeDBars;

        public bool ShowXLine = true;

        public bool ShowYLine = true;

        public bool ShowPanelsSeparator = true;

        /// <summary>
        /// Cutiile lui Darvas
        /// </summary>
        public bool DarvasBoxes;

        /// <summary>
        /// Folosește semilogaritmic pe axa Y pentru graficul de preț
        /// </summary>
        public bool UseSemiLogScale;

        /// <summary>
        /// Every colour is stored as a packed ARGB Int32; the parameterless constructor overwrites
        /// these initial values with the theme palette from ApplyDefaultColorsToTemplate.
        /// </summary>
        public Int32 ForeColor = Color.Empty.ToArgb();

        public Int32 GridColor = Color.Empty.ToArgb();

        public Int32 UpTickColor = Color.Empty.ToArgb();

        public Int32 DownTickColor = Color.Empty.ToArgb();

        public Int32 CandleUpOutline = Color.Empty.ToArgb();

        public Int32 CandleDownOutline = Color.Empty.ToArgb();

        public Int32 GradientTopColor = Color.Empty.ToArgb();

        public Int32 GradientBottomColor = Color.Empty.ToArgb();

        public Int32 ShadowColor = Color.Empty.ToArgb();

        public Int32 SeparatorColor = Color.Empty.ToArgb();

        public Int32 VolumeColor = Color.Empty.ToArgb();

        /// <summary>
        /// Copied with the ChartFont copy constructor in the copy constructor, so templates never
        /// share one font object that way.
        /// </summary>
        public StockChartDX.ChartFont ChartFont = new StockChartDX.ChartFont();

        /// <summary>
        /// Panels are written in list order and read back in the same order; null panels read from
        /// a stream are dropped.
        /// </summary>
        public List<PanelData> Panels = new List<PanelData>();

        /// <summary>
        /// Indicators for displaying study panels.
        /// </summary>
        public ConcurrentDictionary<Guid, TChartIndicator> Indicators = new ConcurrentDictionary<Guid, TChartIndicator>();

        /// <summary>
        /// Written by BinaryWriter extension and read back with ReadScriptTrade; the copy
        /// constructor clones each Trade.
        /// </summary>
        public List<Trade> ManualChartOrders = new List<Trade>();

        /// <summary>
        /// If true, it will display a background label with the symbol.
        /// </summary>
        public bool ShowBackgroundSymbol;

        /// <summary>
        /// First visible record. Negative value means unset.
        /// </summary>
        public int FirstVisibleRecord = -1;

        /// <summary>
        /// Starts at -1, the same initial value as FirstVisibleRecord.
        /// </summary>
        public int ScrollLastVisibleRecord = -1;

        public bool DisplayOpenPositionLine = true;

        /// <summary>
        /// Keyed by string; each entry is persisted as its key followed by the line, and on read a
        /// later duplicate key replaces an earlier one.
        /// </summary>
        public ConcurrentDictionary<string, ChartHLine> HLines = new ConcurrentDictionary<string, ChartHLine>();

        /// <summary>
        /// Reads and writes go through the ThreadSafeObject wrapper rather than a plain field.
        /// </summary>
        public ChartSelection Selection
        {
            get => m_selection.Value;
            set => m_selection.Value = value;
        }

        /// <summary>
        /// Same wrapper pattern as Selection, backed by m_ordersSymbol.
        /// </summary>
        public SymbolSelection OrdersSymbol
        {
            get => m_ordersSymbol.Value;
            set => m_ordersSymbol.Value = value;
        }

        /// <summary>
        /// Persisted by Name only; on load the name is matched against ChartGroup.Groups, so an
        /// unknown name leaves this null.
        /// </summary>
        public ChartGroup ChartGroup;

        public bool EnableBackgroundText = true;

        public bool IncludeDrawings = true;

        public bool OrdersToTheRight;

        /// <summary>
        /// Persisted as an Int32 cast, like PriceStyle.
        /// </summary>
        public ChartPriceElement PriceElement;

        public bool ShowIndicatorsInPanelTitle = true;

        public bool ShowIndicatorsOnAxis = true;

        public bool ShowOrdersAccount;

        /// <summary>
        /// True when all eleven main colours matched the theme defaults at the last
        /// ProtoBeforeSerialization; it is persisted and, when true, makes
        /// ProtoAfterDeserialization replace the stored colours with the current theme's.
        /// </summary>
        private bool m_isDefaultThemeColors = true;

        public ChartSignalsStyle SignalsStyle = new ChartSignalsStyle();

        /// <summary>
        /// Copied by both constructors; from a stream it is read only when version is above 4 and
        /// TemplateConversionFromChart2ToRegularChartDX is set.
        /// </summary>
        public IChartSource Source;

        /// <summary>
        /// Persisted as its 16-byte array form.
        /// </summary>
        public Guid OptionsStrategyLinkID = Guid.Empty;

        public ChartBacktestSettings BacktestSettings = new ChartBacktestSettings();

        public ChartStrategySettings StrategySettings = new ChartStrategySettings();

        /// <summary>
        /// The position of the historical series header in the draw panel.
        /// </summary>
        public D2DPoint HistoricalSeriesHeaderPosition = D2DPoint.NaN;

        /// <summary>
        /// A map that stores the parameters used for each price style.
        /// </summary>
        public ConcurrentDictionary<PriceStyleEnum, PriceStyleParameters> PriceStyleParametersMap = new ConcurrentDictionary<PriceStyleEnum, PriceStyleParameters>();

        /// <summary>
        /// Drawings grouped by PeriodicityPair; each list is written with its count, and a null
        /// list is written as count 0.
        /// </summary>
        public ConcurrentDictionary<PeriodicityPair, List<PanelData>> DrawingsPerTimeframe = new ConcurrentDictionary<PeriodicityPair, List<PanelData>>();

        public bool ShowIndicatorsLongNames;

        /// <summary>
        /// Has no initializer, so it stays null unless set or read from a stream of version 5 or
        /// later.
        /// </summary>
        public OpenPositionSettings OpenPositionSettings;

        /// <summary>
        /// Written first in every binary body; ReadBinaryReader returns null when the first Int32
        /// differs.
        /// </summary>
        private const int MAGIC_NUMBER = 992398822;
        /// <summary>
        /// Version written after the magic number; ReadBinaryReader reads the fields added after
        /// versions 1 to 4 only when the stored version is high enough.
        /// </summary>
        private const int BINARYWRITER_VERSION = 5;
        /// <summary>
        /// Process-wide switch checked by ReadBinaryReader to decide whether to look for an
        /// IChartSource after SignalsStyle.
        /// </summary>
        public static bool TemplateConversionFromChart2ToRegularChartDX;

        /// <summary>
        /// Runs as the last step of ReadBinaryReader; it replaces any null collection or settings
        /// object with an empty one so later code can enumerate them without null checks.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (Panels == null)
                Panels = new List<PanelData>();
            if (Indicators == null)
                Indicators = new ConcurrentDictionary<Guid, TChartIndicator>();
            if (ManualChartOrders == null)
                ManualChartOrders = new List<Trade>();
            if (HLines == null)
                HLines = new ConcurrentDictionary<string, ChartHLine>();
            if (BacktestSettings == null)
                BacktestSettings = new ChartBacktestSettings();
            if (StrategySettings == null)
                StrategySettings = new ChartStrategySettings();
            if (PriceStyleParametersMap == null)
                PriceStyleParametersMap = new ConcurrentDictionary<PriceStyleEnum, PriceStyleParameters>();
            // A template saved with theme-default colours gets the palette of the theme active
            // now, so a template saved under a light theme follows a dark theme after a switch;
            // custom colours are kept as stored.
            if (m_isDefaultThemeColors)
                ApplyDefaultColorsToTemplate(this);
        }

        /// <summary>
        /// Records whether the eleven main colours all equal the current theme defaults.
        /// </summary>
        private void ProtoBeforeSerialization()
        {
            // Builds a fresh template whose colours come from the current StyleManager canvas,
            // giving the reference values to compare against.
            ChartTemplate defaultThemeColorsTemplate = GetDefaultThemeColorsTemplate();
            // All eleven must match; for example, a template that differs only in VolumeColor
            // records false, and its stored colours are kept verbatim on load.
            if (ForeColor == defaultThemeColorsTemplate.ForeColor && GridColor == defaultThemeColorsTemplate.GridColor && UpTickColor == defaultThemeColorsTemplate.UpTickColor &&
                DownTickColor == defaultThemeColorsTemplate.DownTickColor && CandleUpOutline == defaultThemeColorsTemplate.CandleUpOutline &&
                CandleDownOutline == defaultThemeColorsTemplate.CandleDownOutline && GradientTopColor == defaultThemeColorsTemplate.GradientTopColor &&
                GradientBottomColor == defaultThemeColorsTemplate.GradientBottomColor && ShadowColor == defaultThemeColorsTemplate.ShadowColor &&
                SeparatorColor == defaultThemeColorsTemplate.SeparatorColor && VolumeColor == defaultThemeColorsTemplate.VolumeColor)
            {
                m_isDefaultThemeColors = true;
            }
            else
            {
                m_isDefaultThemeColors = false;
            }
        }

        /// <summary>
        /// New templates always start with the colours of the theme active at construction time.
        /// </summary>
        public ChartTemplate()
        {
            ApplyDefaultColorsToTemplate(this);
        }

        /// <summary>
        /// Deep copy: selection, symbol, font, panels, indicators, trades, horizontal lines,
        /// signals, backtest and strategy settings and per-timeframe drawings are cloned through
        /// their copy constructors or CreateCopy. A null source leaves every field at its
        /// initializer, with no theme colours applied.
        /// </summary>
        public ChartTemplate(ChartTemplate rhs)
        {
            if (rhs == null)
                return;
            // A null selection stays null because the clone is made only for a non-null value.
            if (rhs.m_selection.Value != null)
                m_selection.Value = new ChartSelection(rhs.m_selection.Value);
            m_ordersSymbol.Value = rhs.m_ordersSymbol.Value?.CreateCopy();
            PriceStyle = rhs.PriceStyle;
            PriceStyleParameters = rhs.PriceStyleParameters?.CreateCopy();
            RightEmptySpace = rhs.RightEmptySpace;
            ThreeDBars = rhs.ThreeDBars;
            ShowXLine = rhs.ShowXLine;
            ShowYLine = rhs.ShowYLine;
            ShowPanelsSeparator = rhs.ShowPanelsSeparator;
            DarvasBoxes = rhs.DarvasBoxes;
            UseSemiLogScale = rhs.UseSemiLogScale;
            ForeColor = rhs.ForeColor;
            GridColor = rhs.GridColor;
            UpTickColor = rhs.UpTickColor;
            DownTickColor = rhs.DownTickColor;
            CandleUpOutline = rhs.CandleUpOutline;
            CandleDownOutline = rhs.CandleDownOutline;
            GradientTopColor = rhs.GradientTopColor;
            GradientBottomColor = rhs.GradientBottomColor;
            ShadowColor = rhs.ShadowColor;
            SeparatorColor = rhs.SeparatorColor;
            VolumeColor = rhs.VolumeColor;
            ChartFont = new StockChartDX.ChartFont(rhs.ChartFont);
            foreach (PanelData t in rhs.Panels)
            {
                Panels.Add(new PanelData(t));
            }
            // AddOrUpdate with a value factory that returns dest keeps the source's keys; each key
            // appears once in the source, so the update branch only matters if entries already
            // exist.
            foreach (var item in rhs.Indicators)
            {
                var dest = new TChartIndicator(item.Value);
                Indicators.AddOrUpdate(item.Key, dest, (oldk, oldv) => dest);
            }
            foreach (Trade t in rhs.ManualChartOrders)
            {
                ManualChartOrders.Add(new Trade(t));
            }
            ShowBackgroundSymbol = rhs.ShowBackgroundSymbol;
            FirstVisibleRecord = rhs.FirstVisibleRecord;
            ScrollLastVisibleRecord = rhs.ScrollLastVisibleRecord;
            DisplayOpenPositionLine = rhs.DisplayOpenPositionLine;
            foreach (var item in rhs.HLines)
            {
                var dest = new ChartHLine(item.Value);
                HLines.AddOrUpdate(item.Key, dest, (oldk, oldv) => dest);
            }
            // ChartGroup, PriceElement and Source are assigned as references, so the copy and the
            // source point at the same objects.
            ChartGroup = rhs.ChartGroup;
            EnableBackgroundText = rhs.EnableBackgroundText;
            IncludeDrawings = rhs.IncludeDrawings;
            OrdersToTheRight = rhs.OrdersToTheRight;
            PriceElement = rhs.PriceElement;
            ShowIndicatorsInPanelTitle = rhs.ShowIndicatorsInPanelTitle;
            ShowIndicatorsOnAxis = rhs.ShowIndicatorsOnAxis;
            ShowOrdersAccount = rhs.ShowOrdersAccount;
            m_isDefaultThemeColors = rhs.m_isDefaultThemeColors;
            SignalsStyle = new ChartSignalsStyle(rhs.SignalsStyle);
            Source = rhs.Source;
            OptionsStrategyLinkID = rhs.OptionsStrategyLinkID;
            BacktestSettings = new ChartBacktestSettings(rhs.BacktestSettings);
            StrategySettings = new ChartStrategySettings(rhs.StrategySettings);
            HistoricalSeriesHeaderPosition = rhs.HistoricalSeriesHeaderPosition;
            HistoricalSeriesPanelIndex = rhs.HistoricalSeriesPanelIndex;
            // Entries with a null value are skipped; the other values are added as the same
            // instances the source holds, with no CreateCopy call here.
            using (var pairs = rhs.PriceStyleParametersMap.GetEnumerator())
            {
                while (pairs.MoveNext())
                {
                    var pair = pairs.Current;
                    if(pair.Value is null)
                        continue;
                    PriceStyleParametersMap.AddOrUpdate(pair.Key, pair.Value, (oldk, oldv) => pair.Value);
                }
            }

            // Empty or null lists are skipped entirely, and null panels inside a list are left
            // out, so a copy never holds an empty drawings entry.
            foreach (var item in rhs.DrawingsPerTimeframe)
            {
                if (item.Value == null || item.Value.Count < 1)
                    continue;
                var dest = new List<PanelData>();
                foreach (PanelData t in item.Value)
                {
                    if (t == null)
                        continue;
                    PanelData panel = new PanelData(t);
                    dest.Add(panel);
                }
                DrawingsPerTimeframe.AddOrUpdate(item.Key, dest, (oldk, oldv) => dest);
            }
            ShowIndicatorsLongNames = rhs.ShowIndicatorsLongNames;
        }

        /// <summary>
        /// Converts a beeChart.ChartTemplate into this type. The historical series gets a new
        /// random ID on panel 0, and the price style is derived from the old style and series type
        /// through GetPriceStyle. Collections and settings that are null in the old template are
        /// left at this type's defaults.
        /// </summary>
        private ChartTemplate(beeChart.ChartTemplate oldTemplate)
        {
            if (oldTemplate == null)
                return;
            // Selection, OrdersSymbol and the manual orders are taken as references from the old
            // template, unlike panels, lines and indicators, which are rebuilt.
            Selection = oldTemplate.Selection;
            OrdersSymbol = oldTemplate.OrdersSymbol;
            HistoricalDataID = Guid.NewGuid();
            HistoricalSeriesPanelIndex = 0;
            PriceStyle = GetPriceStyle(oldTemplate.PriceStyle, oldTemplate.SeriesType);
            RightEmptySpace = oldTemplate.RightEmptySpace;
            ThreeDBars = oldTemplate.ThreeDBars;
            ShowXLine = oldTemplate.ShowXLine;
            ShowYLine = oldTemplate.ShowYLine;
            ShowPanelsSeparator = oldTemplate.ShowPanelsSeparator;
            DarvasBoxes = oldTemplate.DarvasBoxes;
            UseSemiLogScale = oldTemplate.UseSemiLogScale;
            ForeColor = oldTemplate.ForeColor;
            GridColor = oldTemplate.GridColor;
            UpTickColor = oldTemplate.UpTickColor;
            DownTickColor = oldTemplate.DownTickColor;
            CandleUpOutline = oldTemplate.CandleUpOutline;
            CandleDownOutline = oldTemplate.CandleDownOutline;
            GradientTopColor = oldTemplate.GradientTopColor;
            GradientBottomColor = oldTemplate.GradientBottomColor;
            ShadowColor = oldTemplate.ShadowColor;
            SeparatorColor = oldTemplate.SeparatorColor;
            VolumeColor = oldTemplate.VolumeColor;
            ChartFont = ConvertChartFont(oldTemplate.ChartFont);
            ShowBackgroundSymbol = oldTemplate.ShowBackgroundSymbol;
            FirstVisibleRecord = oldTemplate.FirstVisibleRecord;
            ScrollLastVisibleRecord = oldTemplate.ScrollLastVisibleRecord;
            DisplayOpenPositionLine = oldTemplate.DisplayOpenPositionLine;
            EnableBackgroundText = oldTemplate.EnableBackgroundText;
            IncludeDrawings = oldTemplate.IncludeDrawings;
            OrdersToTheRight = oldTemplate.OrdersToTheRight;
            PriceElement = oldTemplate.PriceElement;
            ShowIndicatorsInPanelTitle = oldTemplate.ShowIndicatorsInPanelTitle;
            ShowIndicatorsOnAxis = oldTemplate.ShowIndicatorsOnAxis;
            ShowOrdersAccount = oldTemplate.ShowOrdersAccount;
            // AddRange adds the same Trade objects, so both templates share them.
            if (oldTemplate.ManualChartOrders != null)
                ManualChartOrders.AddRange(oldTemplate.ManualChartOrders);
            if (oldTemplate.HLines != null)
                foreach (var item in oldTemplate.HLines)
                {
                    var line = new ChartHLine(item.Value);
                    HLines.AddOrUpdate(item.Key, line, (oldk, oldv) => line);
                }
            if (oldTemplate.Indicators != null)
                foreach (var item in oldTemplate.Indicators)
                {
                    var ind = new TChartIndicator(item.Value);
                    Indicators.AddOrUpdate(item.Key, ind, (oldk, oldv) => ind);
                }
            if (oldTemplate.SignalsStyle != null)
                SignalsStyle = new ChartSignalsStyle(oldTemplate.SignalsStyle);
            Source = oldTemplate.Source;
            OptionsStrategyLinkID = oldTemplate.OptionsStrategyLinkID;
            if (oldTemplate.BacktestSettings != null)
                BacktestSettings = new ChartBacktestSettings(oldTemplate.BacktestSettings);
            if (oldTemplate.StrategySettings != null)
                StrategySettings = new ChartStrategySettings(oldTemplate.StrategySettings);

            // Each beeChart.PanelData is turned into this type through the PanelData constructor
            // that takes the old panel.
            if (oldTemplate.Panels != null)
                foreach (beeChart.PanelData t in oldTemplate.Panels)
                {
                    PanelData panelData = new PanelData(t);
                    Panels.Add(panelData);
                }
            // Sets m_isDefaultThemeColors from the converted colours, so an old template that used
            // the theme defaults keeps following the theme after it is saved and reloaded.
            ProtoBeforeSerialization();
        }

        /// <summary>
        /// Returns a new template holding only the current theme colours; the constructor already
        /// applies them, and the second call repeats that with the same StyleManager parameters.
        /// </summary>
        public static ChartTemplate GetDefaultThemeColorsTemplate()
        {
            ChartTemplate chartTemplate = new ChartTemplate();
            ApplyDefaultColorsToTemplate(chartTemplate);
            return chartTemplate;
        }

        /// <summary>
        /// Fills the eleven main colours from the StyleManager canvas colour, choosing a
        /// dark-canvas or light-canvas palette. A null template is ignored.
        /// </summary>
        private static void ApplyDefaultColorsToTemplate(ChartTemplate t)
        {
            if(t is null)
                return;
            Color foreColor;
            Color gridColor;
            MetroColorGeneratorParameters MetroColorParams = StyleManager.MetroColorGeneratorParameters;
            // GetBrightness returns 0 to 1, so Brightness spans 0 to 255; for example a black
            // canvas gives 0 and selects the dark palette, and a white canvas gives 255 and
            // selects the light one.
            int Brightness = (int)(MetroColorParams.CanvasColor.GetBrightness() * 255);
            // The threshold 127 splits the range in half; every branch below uses the same test so
            // all colours come from one palette.
            if (Brightness <= 127)
            {
                foreColor = Color.White;
            }
            else
            {
                foreColor = Color.FromArgb(0, 0, 0);
            }

            if (Brightness <= 127)
            {
                gridColor = Color.FromArgb(237, 143, 0);
            }
            else
            {
                gridColor = Color.FromArgb(0x67, 0xC5, 0x39);
            }

            t.ForeColor = foreColor.ToArgb();
            t.GridColor = gridColor.ToArgb();
            if (Brightness <= 127)
            {
                t.UpTickColor = Color.FromArgb(129, 233, 129).ToArgb();
            }
            else
            {
                t.UpTickColor = Color.FromArgb(0x39, 0xC5, 0x39).ToArgb();
            }

            if (Brightness <= 127)
            {
                t.DownTickColor = Color.FromArgb(233, 129, 129).ToArgb();
            }
            else
            {
                t.DownTickColor = Color.FromArgb(0xEE, 0x58, 0x58).ToArgb();
            }

            if (Brightness <= 127)
            {
                t.CandleUpOutline = Color.LimeGreen.ToArgb();
            }
            else
            {
                t.CandleUpOutline = Color.FromArgb(0x6D, 0x9B, 0x3B).ToArgb();
            }

            if (Brightness <= 127)
            {
                t.CandleDownOutline = Color.Red.ToArgb();
            }
            else
            {
                t.CandleDownOutline = Color.FromArgb(0xBF, 0x00, 0x00).ToArgb();
            }

            // Both gradient colours equal the canvas colour, so the background shows no visible
            // gradient by default.
            t.GradientTopColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.ToArgb();
            t.GradientBottomColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.ToArgb();
            if (Brightness <= 127)
            {
                // On a dark canvas the shadow reuses the fore colour; on a light one it is a
                // middle grey.
                t.ShadowColor = foreColor.ToArgb();
            }
            else
            {
                t.ShadowColor = Color.FromArgb(127, 127, 127).ToArgb();
            }

            // The separator follows the fore colour in both palettes, and the volume colour is the
            // same orange in both.
            t.SeparatorColor = t.ForeColor;
            t.VolumeColor = Color.FromArgb(255, 153, 0).ToArgb();
        }

        /// <summary>
        /// Writes the template as a gzip-compressed file, replacing any existing file because of
        /// FileMode.Create. Any failure is logged and shown to the user in an error dialog instead
        /// of being thrown, so callers cannot tell from a return value whether it succeeded.
        /// </summary>
        public static void Save(ChartTemplate ChartTemplate, String FileName)
        {
            try
            {
                // Disposal order flushes the BinaryWriter first, then completes the gzip stream,
                // then closes the file.
                using (var fs = new FileStream(FileName, FileMode.Create))
                    using (var zw = new GZipStream(fs, CompressionMode.Compress, false))
                        using (BinaryWriter bw = new BinaryWriter(zw))
                            ChartTemplate.SaveBinaryWriter(bw);
            }
            catch (Exception ex)
            {
                Logger.Main.Error("", ex);
                beeDialogs.ShowTaskError(raltaNix.Resources.Common.ErrorCaptionTemplate, raltaNix.Resources.Common.ChartTemplateSaveErrorMessage, true, null);
            }
        }

        /// <summary>
        /// Opens the file read-only while allowing other writers, decompresses it and parses the
        /// body. Every exception, including a missing file or corrupt data, is swallowed and yields
        /// null, which is also returned when the magic number does not match.
        /// </summary>
        public static ChartTemplate Load(String FileName)
        {
            ChartTemplate chartTemplate = default;

            try
            {
                using (var fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var zr = new GZipStream(fs, CompressionMode.Decompress, false))
                        using (BinaryReader br = new BinaryReader(zr))
                            chartTemplate = ReadBinaryReader(br);
            }
            catch
            {
                chartTemplate = default;
            }

            return chartTemplate;
        }

        /// <summary>
        /// Builds a multi-line key=value dump for logging; panels, indicators and manual orders are
        /// listed with running indices, and several fields, such as the horizontal lines and the
        /// per-timeframe drawings, are not included.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Selection=").AppendLine(Selection?.ToString());
            sb.Append("PriceStyle=").AppendLine(PriceStyle.ToString());
            sb.Append("PriceStyleParameters=").AppendLine(PriceStyleParameters?.ToString());
            sb.Append("RightEmptySpace=").AppendLine(RightEmptySpace.ToString());
            sb.Append("ThreeDBars=").AppendLine(ThreeDBars.ToString());
            sb.Append("ShowXLine=").AppendLine(ShowXLine.ToString());
            sb.Append("ShowYLine=").AppendLine(ShowYLine.ToString());
            sb.Append("ShowPanelsSeparator=").AppendLine(ShowPanelsSeparator.ToString());
            sb.Append("DarvasBoxes=").AppendLine(DarvasBoxes.ToString());
            sb.Append("UseSemiLogScale=").AppendLine(UseSemiLogScale.ToString());
            sb.Append("ForeColor=").AppendLine(ForeColor.ToString());
            sb.Append("GridColor=").AppendLine(GridColor.ToString());
            sb.Append("UpTickColor=").AppendLine(UpTickColor.ToString());
            sb.Append("DownTickColor=").AppendLine(DownTickColor.ToString());
            sb.Append("CandleUpOutline=").AppendLine(CandleUpOutline.ToString());
            sb.Append("CandleDownOutline=").AppendLine(CandleDownOutline.ToString());
            sb.Append("GradientTopColor=").AppendLine(GradientTopColor.ToString());
            sb.Append("GradientBottomColor=").AppendLine(GradientBottomColor.ToString());
            sb.Append("ShadowColor=").AppendLine(ShadowColor.ToString());
            sb.Append("SeparatorColor=").AppendLine(SeparatorColor.ToString());
            sb.Append("VolumeColor=").AppendLine(VolumeColor.ToString());
            sb.Append("ChartFont=").AppendLine(ChartFont?.ToString());
            sb.Append("ShowBackgroundSymbol=").AppendLine(ShowBackgroundSymbol.ToString());
            sb.Append("FirstVisibleRecord=").AppendLine(FirstVisibleRecord.ToString());
            sb.Append("ScrollLastVisibleRecord=").AppendLine(ScrollLastVisibleRecord.ToString());
            sb.Append("DisplayOpenPositionLine=").AppendLine(DisplayOpenPositionLine.ToString());
            // The NCharts label counts panels.
            sb.Append("NCharts=").AppendLine(Panels.Count.ToString());
            int num = 0;
            foreach (PanelData item in Panels)
            {
                sb.Append("Panel[").Append(num++).Append("]=").AppendLine(item?.ToString());
            }

            sb.Append("NIndicators=").AppendLine(Indicators.Count.ToString());
            num = 0;
            foreach (var item in Indicators)
            {
                sb.Append("Indicator[").Append(num++).Append("]=").AppendLine(item.Value?.ToString());
            }

            sb.Append("Backtest=").AppendLine(BacktestSettings?.ToString());
            sb.Append("Strategy=").AppendLine(StrategySettings?.ToString());
            sb.Append("ManualOrdersNumber=").AppendLine(ManualChartOrders.Count.ToString());
            num = 0;
            foreach (Trade manualChartOrder in ManualChartOrders)
            {
                sb.Append("ManualOrder[").Append(num++).Append("]=").AppendLine(manualChartOrder.ToString());
            }

            sb.Append("ChartGroup=").AppendLine(ChartGroup?.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Returns the highest panel index in use, counting the historical series panel as well.
        /// For example, HistoricalSeriesPanelIndex 0 and panels with Index 1 and 3 give 3; with no
        /// panels the result is HistoricalSeriesPanelIndex itself. Null panels are skipped.
        /// </summary>
        public int GetMaxPanelIndex()
        {
            int num = HistoricalSeriesPanelIndex;
            foreach (PanelData panel in Panels)
            {
                if (panel == null)
                    continue;
                num = Math.Max(num, panel.Index);
            }

            return num;
        }

        /// <summary>
        /// Maps a STOCKCHARTXLib price style onto PriceStyleEnum, falling back to the candle chart
        /// for styles not listed.
        /// </summary>
        private static PriceStyleEnum GetPriceStyle(STOCKCHARTXLib.PriceStyle ps, SeriesType st)
        {
            PriceStyleEnum result = PriceStyleEnum.psCandleChart;
            switch (ps)
            {
                // A standard style means a line on close only for line or area series; for example
                // psStandard with stLine gives psLineOnClose, while any other series type stays a
                // candle chart.
                case STOCKCHARTXLib.PriceStyle.psStandard:
                    if (st == SeriesType.stLine || st == SeriesType.stArea)
                        result = PriceStyleEnum.psLineOnClose;
                    break;
                case STOCKCHARTXLib.PriceStyle.psKagi:
                    result = PriceStyleEnum.psKagi;
                    break;
                case STOCKCHARTXLib.PriceStyle.psSwingChart:
                    result = PriceStyleEnum.PriceStyleSwingChart;
                    break;
                case STOCKCHARTXLib.PriceStyle.psRenko:
                    result = PriceStyleEnum.psRenko;
                    break;
                case STOCKCHARTXLib.PriceStyle.psThreeLineBreak:
                    result = PriceStyleEnum.psThreeLineBreak;
                    break;
                case STOCKCHARTXLib.PriceStyle.psPointAndFigure:
                    result = PriceStyleEnum.psPointAndFigure;
                    break;
                case STOCKCHARTXLib.PriceStyle.psCandleVolume:
                    result = PriceStyleEnum.psCandleVolume;
                    break;
                case STOCKCHARTXLib.PriceStyle.psEquiVolume:
                    result = PriceStyleEnum.psEquiVolume;
                    break;
                case STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow:
                    result = PriceStyleEnum.psEquiVolumeShadow;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Copies bold, italic, name and size into a new StockChartDX.ChartFont; a null font gives
        /// null instead of a default font.
        /// </summary>
        internal static StockChartDX.ChartFont ConvertChartFont(beeChart.ChartFont oldChartFont)
        {
            if (oldChartFont == null)
                return null;
            return new StockChartDX.ChartFont()
            {
                FontBold = oldChartFont.FontBold,
                FontItalic = oldChartFont.FontItalic,
                FontName = oldChartFont.FontName,
                FontSize = oldChartFont.FontSize
            };
        }

        /// <summary>
        /// Serializes the template into a MemoryStream and then hands the whole buffer to
        /// calneVo.LoadSave.Write, which puts it on the caller's writer; ReadBinaryReader undoes
        /// this with LoadSave.Read. The field order below is the file format and must match
        /// ReadBinaryReader. A null writer writes nothing.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw is null)
                return;
            using (var ms = new MemoryStream())
                using (BinaryWriter bw1 = new BinaryWriter(ms))
                {
                    // Header: the magic number, then the format version; the current writer always
                    // produces version 5 with every optional field present.
                    bw1.Write(MAGIC_NUMBER);
                    bw1.Write(BINARYWRITER_VERSION);
                    {
                        // Must run before m_isDefaultThemeColors is written further down, so the
                        // stored flag reflects the colours being saved.
                        ProtoBeforeSerialization();
                        // A null group is stored as an empty string, which the reader treats as no
                        // group.
                        String groupName = ChartGroup == null ? string.Empty : ChartGroup.Name;
                        bw1.Write(Selection);
                        bw1.Write((Int32)PriceStyle);
                        bw1.Write(PriceStyleParameters);
                        bw1.Write(RightEmptySpace);
                        bw1.Write(ThreeDBars);
                        bw1.Write(ShowXLine);
                        bw1.Write(ShowYLine);
                        bw1.Write(ShowPanelsSeparator);
                        bw1.Write(DarvasBoxes);
                        bw1.Write(UseSemiLogScale);
                        bw1.Write(ForeColor);
                        bw1.Write(GridColor);
                        bw1.Write(UpTickColor);
                        bw1.Write(DownTickColor);
                        bw1.Write(CandleUpOutline);
                        bw1.Write(CandleDownOutline);
                        bw1.Write(GradientTopColor);
                        bw1.Write(GradientBottomColor);
                        bw1.Write(ShadowColor);
                        bw1.Write(SeparatorColor);
                        bw1.Write(VolumeColor);
                        bw1.Write(ChartFont);
                        bw1.Write(ShowBackgroundSymbol);
                        bw1.Write(FirstVisibleRecord);
                        bw1.Write(ScrollLastVisibleRecord);
                        bw1.Write(DisplayOpenPositionLine);
                        bw1.Write(EnableBackgroundText);
                        bw1.Write(IncludeDrawings);
                        bw1.Write(OrdersToTheRight);
                        bw1.Write((Int32) PriceElement);
                        bw1.Write(ShowIndicatorsInPanelTitle);
                        bw1.Write(ShowIndicatorsOnAxis);
                        bw1.Write(OrdersSymbol);
                        bw1.Write(ShowOrdersAccount);
                        bw1.Write(groupName);
                    }
                    // Each collection is written as an Int32 count followed by its items; a null
                    // collection writes count 0.
                    Int32 count;
                    if (Panels == null)
                        count = 0;
                    else
                        count = Panels.Count;
                    bw1.Write(count);
                    if (count > 0)
                    {
                        foreach (PanelData panel in Panels)
                            SerializationSupport.Write(bw1, panel);
                    }
                    // Indicator keys are not stored; the reader rebuilds them from each
                    // indicator's Script.ID.
                    List<TChartIndicator> tempList = new List<TChartIndicator>(Indicators.Values.ToList());
                    if (tempList == null)
                        count = 0;
                    else
                        count = tempList.Count;
                    bw1.Write(count);
                    if (count > 0)
                    {
                        foreach (TChartIndicator indicator in tempList)
                            SerializationSupport.Write(bw1, indicator);
                    }
                    if (ManualChartOrders == null)
                        count = 0;
                    else
                        count = ManualChartOrders.Count;
                    bw1.Write(count);
                    if (count > 0)
                    {
                        foreach (Trade manualChartOrder in ManualChartOrders)
                            bw1.Write(manualChartOrder);
                    }
                    if (HLines == null)
                        count = 0;
                    else
                        count = HLines.Count;
                    bw1.Write(count);
                    if (count > 0)
                    {
                        // Each entry writes its string key first, then the line, matching the
                        // key-then-value read order.
                        foreach (var item in HLines)
                        {
                            bw1.Write(item.Key);
                            SerializationSupport.Write(bw1, item.Value);
                        }
                    }
                    {
                        // This block holds the fields read after the horizontal lines, in reader
                        // order.
                        bw1.Write(m_isDefaultThemeColors);
                        SerializationSupport.Write(bw1, SignalsStyle);
                        // The Guid is written as its 16-byte array, which the reader turns back
                        // with ReadBytes(16).
                        bw1.Write(OptionsStrategyLinkID.ToByteArray());
                        SerializationSupport.Write(bw1, BacktestSettings);
                        SerializationSupport.Write(bw1, StrategySettings);
                        // x then y as two values; the reader's D2DPoint constructor evaluates its
                        // two ReadSingle arguments left to right to get the same order.
                        bw1.Write(HistoricalSeriesHeaderPosition.x);
                        bw1.Write(HistoricalSeriesHeaderPosition.y);
                        // The map is written as a count followed by Int32 key and parameters
                        // pairs.
                        bw1.Write(PriceStyleParametersMap.Count);
                        foreach (var item in PriceStyleParametersMap)
                        {
                            bw1.Write((int) item.Key);
                            PriceStyleParametersSerialization.Write(bw1, item.Value);
                        }

                        bw1.Write(HistoricalDataID.ToByteArray());
                        bw1.Write(HistoricalSeriesPanelIndex);
                        bw1.Write(DrawingsPerTimeframe.Count);

                        // Each timeframe writes its key, a panel count and then the panels; a null
                        // list writes count 0 with no panels.
                        foreach (var item in DrawingsPerTimeframe)
                        {
                            DataFeed.SerializationSupport.Write(bw1, item.Key);
                            if (item.Value == null)
                            {
                                bw1.Write(0);
                                continue;
                            }
                            bw1.Write(item.Value.Count);
                            if (item.Value.Count <= 0) 
                                continue;
                            foreach (var panelData in item.Value)
                                SerializationSupport.Write(bw1, panelData);
                        }
                        bw1.Write(ShowIndicatorsLongNames);
                        bw1.Write(OpenPositionSettings);
                    }
                    // Only at this point does the outer writer receive the data, so an exception
                    // earlier leaves nothing on bw.
                    calneVo.LoadSave.Write(bw, ms);
                }
        }

        /// <summary>
        /// Reads the body produced by SaveBinaryWriter and returns a new template, or null for a
        /// null reader or a wrong magic number. Fields added in later versions are read only when
        /// the stored version is high enough, so files from versions 1 to 5 all load. Null items in
        /// any list are dropped after being read, so the stream stays aligned.
        /// </summary>
        internal static ChartTemplate ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;
            using (var ms = new MemoryStream())
            {
                // Unwraps the outer layer into ms, then rewinds so the magic number is read from
                // its start.
                LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (var reader = new BinaryReader(ms))
                {
                    if(reader.ReadInt32() != MAGIC_NUMBER)
                        return null;
                    ChartTemplate chartTemplate = null;
                    int version = reader.ReadInt32();

                    // The object initializer reads the fields in their written order; the
                    // parameterless constructor runs first, so any field not read keeps its theme
                    // or initializer value.
                    chartTemplate = new ChartTemplate
                    {
                        Selection = reader.ReadChartSelection(),
                        PriceStyle = (PriceStyleEnum)reader.ReadInt32(),
                        PriceStyleParameters = reader.ReadPriceStyleParameters(),
                        RightEmptySpace = reader.ReadInt32(),
                        ThreeDBars = reader.ReadBoolean(),
                        ShowXLine = reader.ReadBoolean(),
                        ShowYLine = reader.ReadBoolean(),
                        ShowPanelsSeparator = reader.ReadBoolean(),
                        DarvasBoxes = reader.ReadBoolean(),
                        UseSemiLogScale = reader.ReadBoolean(),
                        ForeColor = reader.ReadInt32(),
                        GridColor = reader.ReadInt32(),
                        UpTickColor = reader.ReadInt32(),
                        DownTickColor = reader.ReadInt32(),
                        CandleUpOutline = reader.ReadInt32(),
                        CandleDownOutline = reader.ReadInt32(),
                        GradientTopColor = reader.ReadInt32(),
                        GradientBottomColor = reader.ReadInt32(),
                        ShadowColor = reader.ReadInt32(),
                        SeparatorColor = reader.ReadInt32(),
                        VolumeColor = reader.ReadInt32(),
                        ChartFont = reader.ReadChartFont(),
                        ShowBackgroundSymbol = reader.ReadBoolean(),
                        FirstVisibleRecord = reader.ReadInt32(),
                        ScrollLastVisibleRecord = reader.ReadInt32(),
                        DisplayOpenPositionLine = reader.ReadBoolean(),
                        EnableBackgroundText = reader.ReadBoolean(),
                        IncludeDrawings = reader.ReadBoolean(),
                        OrdersToTheRight = reader.ReadBoolean(),
                        PriceElement = (ChartPriceElement) reader.ReadInt32(),
                        ShowIndicatorsInPanelTitle = reader.ReadBoolean(),
                        ShowIndicatorsOnAxis = reader.ReadBoolean(),
                        OrdersSymbol = reader.ReadSymbolSelection(true),
                        ShowOrdersAccount = reader.ReadBoolean()
                    };
                    // An empty or whitespace name leaves ChartGroup null; otherwise the first
                    // group with an equal name is used, or null when none matches.
                    String groupName = reader.ReadString();
                    if (!String.IsNullOrWhiteSpace(groupName))
                        chartTemplate.ChartGroup = ChartGroup.Groups.Where(g => g.Name == groupName).FirstOrDefault();
                    if (chartTemplate.Panels == null)
                        chartTemplate.Panels = new List<PanelData>();
                    Int32 nCharts = reader.ReadInt32();
                    if (nCharts > 0)
                    {
                        for (Int32 i = 0; i < nCharts; i++)
                        {
                            PanelData tChart = SerializationSupport.ReadPanelData(reader);
                            if (tChart != null) 
                                chartTemplate.Panels.Add(tChart);
                        }
                    }
                    if (chartTemplate.Indicators == null)
                        chartTemplate.Indicators = new ConcurrentDictionary<Guid, TChartIndicator>();
                    Int32 nIndicators = reader.ReadInt32();
                    if (nIndicators > 0)
                    {
                        for (Int32 i = 0; i < nIndicators; i++)
                        {
                            // The dictionary key is the indicator's Script.ID; two indicators with
                            // the same ID leave only the later one.
                            TChartIndicator tChartIndicator = SerializationSupport.ReadTChartIndicator(reader);
                            if (tChartIndicator != null) 
                                chartTemplate.Indicators.AddOrUpdate(tChartIndicator.Script.ID, tChartIndicator, (oldk, oldv) => tChartIndicator);
                        }
                    }
                    if (chartTemplate.ManualChartOrders == null)
                        chartTemplate.ManualChartOrders = new List<Trade>();
                    Int32 nManualOrders = reader.ReadInt32();
                    if (nManualOrders > 0)
                    {
                        for (Int32 i = 0; i < nManualOrders; i++)
                        {
                            Trade t = reader.ReadScriptTrade();
                            if (t != null) 
                                chartTemplate.ManualChartOrders.Add(t);
                        }
                    }

                    if (chartTemplate.HLines == null)
                        chartTemplate.HLines = new ConcurrentDictionary<string, ChartHLine>();
                    Int32 nHLines = reader.ReadInt32();
                    if (nHLines > 0)
                    {
                        for (Int32 i = 0; i < nHLines; i++)
                        {
                            string key = reader.ReadString();
                            ChartHLine value = SerializationSupport.ReadChartHLine(reader);
                            // The key has already been read, so skipping a null line keeps the
                            // stream aligned.
                            if (value == null)
                                continue;
                            chartTemplate.HLines.AddOrUpdate(key, value, (oldk, oldv) => value);
                        }
                    }

                    {
                        // This flag is applied by ProtoAfterDeserialization at the end, after all
                        // colours are read.
                        chartTemplate.m_isDefaultThemeColors = reader.ReadBoolean();
                        chartTemplate.SignalsStyle = SerializationSupport.ReadChartSignalsStyle(reader);
                        // Optional IChartSource detection: with at least four bytes left, the next
                        // Int32 is peeked and compared with two marker values. On a match the
                        // stream rewinds so ReadIChartSource starts at the marker; otherwise it
                        // rewinds so the next field is read from the same place.
                        if (version > 4 && TemplateConversionFromChart2ToRegularChartDX)
                        {
                            long dataPos = ms.Position;
                            if (ms.Length - dataPos >= sizeof(int))
                            {
                                int magic = reader.ReadInt32();
                                if (magic == 351571227 || magic == 587011323)
                                {
                                    ms.Seek(dataPos, SeekOrigin.Begin);
                                    chartTemplate.Source = IChartSourceSerializationSupport.ReadIChartSource(reader);
                                }
                                else
                                {
                                    ms.Seek(dataPos, SeekOrigin.Begin);
                                }
                            }
                        }
                        // Read for every version, directly after SignalsStyle or the optional
                        // source.
                        chartTemplate.OptionsStrategyLinkID = new Guid(reader.ReadBytes(16));
                        chartTemplate.BacktestSettings = SerializationSupport.ReadChartBacktestSettings(reader);
                        chartTemplate.StrategySettings = SerializationSupport.ReadChartStrategySettings(reader);
                        chartTemplate.HistoricalSeriesHeaderPosition = new D2DPoint(reader.ReadSingle(), reader.ReadSingle());
                        // Entries with a null parameters object are skipped; a later duplicate key
                        // replaces an earlier one.
                        int priceStyleParametersMapCount = reader.ReadInt32();
                        if (priceStyleParametersMapCount > 0)
                        {
                            for (int i = 0; i < priceStyleParametersMapCount; i++)
                            {
                                PriceStyleEnum key = (PriceStyleEnum)reader.ReadInt32();
                                PriceStyleParameters value =
                                    PriceStyleParametersSerialization.ReadPriceStyleParameters(reader);
                                if(value is null)
                                    continue;
                                chartTemplate.PriceStyleParametersMap.AddOrUpdate(key, value,(oldk, oldv) => value);
                            }
                        }

                        // Files of version 1 lack these fields, so HistoricalDataID stays
                        // Guid.Empty and the panel index stays 0.
                        if (version > 1)
                        {
                            chartTemplate.HistoricalDataID = new Guid(reader.ReadBytes(16));
                            chartTemplate.HistoricalSeriesPanelIndex = reader.ReadInt32();
                        }

                        if (version > 2)
                        {
                            int drawingsPerTimeframeCount = reader.ReadInt32();
                            if (drawingsPerTimeframeCount > 0)
                            {
                                for (int i = 0; i < drawingsPerTimeframeCount; i++)
                                {
                                    // The panels are read before the null-key check, so a null key
                                    // still consumes its panels and the following entries stay
                                    // aligned.
                                    PeriodicityPair keyValuePair = DataFeed.SerializationSupport.ReadPeriodicityPair(reader);
                                    List<PanelData> drawings = new List<PanelData>();
                                    int panelsCount = reader.ReadInt32();
                                    if (panelsCount > 0)
                                    {
                                        for (int j = 0; j < panelsCount; j++)
                                        {
                                            PanelData panelData = SerializationSupport.ReadPanelData(reader);
                                            if (panelData is null)
                                                continue;
                                            drawings.Add(panelData);
                                        }
                                    }

                                    if (keyValuePair is null)
                                        continue;
                                    chartTemplate.DrawingsPerTimeframe.AddOrUpdate(keyValuePair, drawings,(oldk, oldv) => drawings);
                                }
                            }
                        }

                        // Later optional fields, each added in the next version: long indicator
                        // names from version 4, open position settings from version 5.
                        if (version > 3) 
                            chartTemplate.ShowIndicatorsLongNames = reader.ReadBoolean();

                        if (version > 4) 
                            chartTemplate.OpenPositionSettings = reader.ReadOpenPositionSettings();
                        // Fills null collections and, when the stored flag says the colours were
                        // theme defaults, reapplies the current theme palette over the colours
                        // just read.
                        chartTemplate.ProtoAfterDeserialization();
                    }
                    return chartTemplate;
                }
            }
        }
    }
}
