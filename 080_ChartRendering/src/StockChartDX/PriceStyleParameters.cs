using System.Drawing;
using System.IO;
using System.Text;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
    // --------------------------------------------------

    #region PriceStyles enum, used to set chart price style

    /// <summary>
    /// Defines values for creating instance of <see cref="PriceStyleParameters"/> object.
    /// </summary>
    /// <remarks>
    /// The enumeration defines values for creating different types of price style,
    /// e.g. <see cref="CandlesFootprintParameters"/>, <see cref="CandlesImbalanceParameters"/>, <see cref="TPOParameters"/>, <see cref="StockChartDX.PriceStyles.Settings.HeatmapParameters"/>, <see cref="StockChartDX.PriceStyles.Settings.AreaParameters"/> etc.
    /// If <see cref="PriceStyleParameters"/> object is cteated for value not implemented in the code, then <see langword="null"/> is returned.
    /// </remarks>
    public enum PriceStyleEnum
    {
        /// <summary>
        /// Creates new object of type <see cref="EquiVolumeShadowParameters"/>.
        /// </summary>
        psEquiVolumeShadow = 0,

        /// <summary>
        /// Creates new object of type <see cref="CandlesParameters"/>.
        /// </summary>
        psCandleChart = 1,

        /// <summary>
        /// Creates new object of type <see cref="CandlesVolumeParameters"/>.
        /// </summary>
        psCandleVolume = 3,

        /// <summary>
        /// Creates new object of type <see cref="CandlesFootprintParameters"/>.
        /// </summary>
        psCandleFootprint = 4,

        /// <summary>
        /// Creates new object of type <see cref="CandlesImbalanceParameters"/>.
        /// </summary>
        psCandleImbalance = 5,

        /// <summary>
        /// Creates new object of type <see cref="OHLCParameters"/>.
        /// </summary>
        psOHLCBars = 7,

        /// <summary>
        /// Creates new object of type <see cref="ThreeLineBreakParameters"/>.
        /// </summary>
        psThreeLineBreak = 9,

        /// <summary>
        /// Creates new object of type <see cref="KagiParameters"/>.
        /// </summary>
        psKagi = 10,

        /// <summary>
        /// Creates new object of type <see cref="StockChartDX.PriceStyles.Settings.LineOnCloseParameters"/>.
        /// </summary>
        psLineOnClose = 11,

        /// <summary>
        /// Creates new object of type <see cref="PointAndFigureParameters"/>.
        /// </summary>
        psPointAndFigure = 14,

        /// <summary>
        /// Creates new object of type <see cref="HeikinAshiParameters"/>.
        /// </summary>
        psHeikinAshi = 15,

        /// <summary>
        /// Creates new object of type <see cref="RenkoParameters"/>.
        /// </summary>
        psRenko = 16,

        /// <summary>
        /// Creates new object of type <see cref="TPOParameters"/>.
        /// </summary>
        psTPO = 17,

        /// <summary>
        /// Creates new object of type <see cref="StockChartDX.PriceStyles.Settings.HeatmapParameters"/>.
        /// </summary>
        psHeatmap = 18,

        /// <summary>
        /// Creates new object of type <see cref="StockChartDX.PriceStyles.Settings.AreaParameters"/>.
        /// </summary>
        psArea = 19,

        /// <summary>
        /// Creates new object of type <see cref="EquiVolumeParameters"/>.
        /// </summary>
        psEquiVolume = 20,

        /// <summary>
        /// The old chart's swing chart (miraFen.ChartTemplate converts it); no parameters class, so none is created.
        /// </summary>
        PriceStyleSwingChart = 21
    }

    #endregion

    #region PriceStyleParameters abstract class is a base class of all types of chart styles parameters classes

    /// <summary>
    /// Abstract class that has abstract methods that are implemented in descendantes - for each chart style to wich it has base. 
    /// <list type="bullet">
    /// <item><see cref="CandlesFootprintParameters"/> for Candles footprint</item> 
    /// <item><see cref="CandlesImbalanceParameters"/> for Candles imbalance</item> 
    /// <item><see cref="CandlesParameters"/></item>
    /// <item><see cref="CandlesVolumeParameters"/></item>
    /// <item><see cref="EquiVolumeParameters"/></item>
    /// <item><see cref="EquiVolumeShadowParameters"/></item>
    /// <item><see cref="HeikinAshiParameters"/></item>
    /// <item><see cref="KagiParameters"/></item>
    /// <item><see cref="StockChartDX.PriceStyles.Settings.LineOnCloseParameters"/></item>
    /// <item><see cref="OHLCParameters"/></item>
    /// <item><see cref="PointAndFigureParameters"/></item>
    /// <item><see cref="RenkoParameters"/></item>
    /// <item><see cref="ThreeLineBreakParameters"/></item>
    /// <item><see cref="TPOParameters"/> for Time Price Opportunity</item>
    /// <item><see cref="StockChartDX.PriceStyles.Settings.HeatmapParameters"/></item>
    /// <item><see cref="StockChartDX.PriceStyles.Settings.AreaParameters"/></item>
    /// </list>
    /// </summary>
    public abstract partial class PriceStyleParameters
    {
        internal static string BuildSafeFileName(string name, string replacement, int key, char salt) { foreach (char c in System.IO.Path.GetInvalidFileNameChars()) name = name.Replace(c.ToString(), replacement); return name; }
        internal static bool IsPointClicked(ref global::unvell.D2DLib.D2DPoint point, global::unvell.D2DLib.D2DPoint location, int radius, int key, char salt) => global::System.Math.Abs(point.x - location.x) <= radius && global::System.Math.Abs(point.y - location.y) <= radius;

        // Obfuscated-string decoder: its table is not in the source, so it returns no text.
        internal static string LookupString(int seed, char key, long salt, int index) => string.Empty;

        #region PriceStyleParameters settings

        /// <summary>
        /// Colours for rising and falling elements, drawn through D2DLib and separate from the
        /// System.Drawing colours below.
        /// </summary>
        internal D2DColor
                UpColor2,
                DownColor2;

        internal float
                LineWidth2;

        internal D2DDashStyle
                LineDashStyle;

        internal bool
                UseLinearScale;

        internal float
                OpacityFactor;

        internal D2DColor
                FillColor,
                BorderColor2,
                WickColor,
                TextColor;

        /// <summary>
        /// These colours use System.Drawing.Color, not D2DColor, so they must be converted before
        /// use with the Direct2D drawing calls.
        /// </summary>
        internal Color
                BoxColor,
                ShadowColor2,
                HighlightColor,
                LabelColor,
                AxisColor,
                GridColor,
                MarkerColor;

        internal bool
                ShowLabels,
                ShowVolume,
                ShowMarkers,
                ShowTrendLine,
                ShowBorder,
                ShowWicks,
                ShowOutline,
                ShowHighLow;

        internal int
                LineCount;

        internal bool
                IsCustomized,
                IsFilled,
                ShowAxis,
                IsEnabled;

        #endregion

        // ---------------------------------------------

        #region Members

        internal sealed class AreaStyleData
        {
            /// <summary>
            /// Per-area drawing values kept together; the class is sealed and internal, so only
            /// this assembly creates it.
            /// </summary>
            internal float Thickness;

            internal D2DColor Tint;

            internal float Alpha;

            internal AreaStyleData()
            {
            }
        }

        #endregion

        // ---------------------------------------------

        #region Abstract methods

        /// <summary>
        /// Abstract method, creates desired <see cref="PriceStyleParameters"/>-derived object instance.
        /// </summary>
        /// <returns>Copy of this object.</returns>
        public abstract PriceStyleParameters CreateCopy();

        /// <summary>
        /// Abstract method, sets default desired <see cref="PriceStyleParameters"/>-derived object instance.
        /// </summary>
        /// <param name="owner">
        /// In most cases it refers to <see cref="StockChartControl"/> component.
        /// </param>
        public abstract void SetDefault(StockChartControl owner);

        /// <summary>
        /// Abstract method, saves data to <see cref="System.IO.BinaryWriter" /> object.
        /// </summary>
        /// <param name="bw">
        /// Writer that receives the parameters.
        /// </param>
        public abstract void SaveBinaryWriter(BinaryWriter bw);

        #endregion

        // ---------------------------------------------

        #region Constructors

        /// <summary>
        /// Creates new instance of <see cref="PriceStyleParameters"/> class.
        /// </summary>
        public PriceStyleParameters()
        {
        }

        /// <summary>
        /// Creates new instance of <see cref="PriceStyleParameters"/> class.
        /// </summary>
        public PriceStyleParameters(StockChartControl owner)
        {
            // Calls the abstract SetDefault from the base constructor, so a derived override runs
            // before the derived constructor body; anything that body assigns overwrites the
            // defaults, and override code must not rely on fields the derived constructor sets.
            SetDefault(owner);
        }

        #endregion

        // --------------------------------------------------

        #region Static control methods

        /// <summary>
        /// This method creates <see cref="PriceStyleParameters"/> object based on specified <see cref="PriceStyleEnum" /> style.
        /// </summary>
        /// <param name="owner">In most cases it refers to <see cref="StockChartControl"/> component.</param>
        public static PriceStyleParameters GetDefault(PriceStyleEnum style, StockChartControl owner)
        {
            // Null when the style has no parameters class below, for example an enum value cast
            // from an integer outside the declared set.
            PriceStyleParameters psp = CreateParameters(style);

            // Defaults are applied only to a created object; an unhandled style returns null with
            // no exception.
            psp?.SetDefault(owner);

            return psp;
        }

        /// <summary>
        /// Maps each style value to a new, unfilled parameters object; callers are expected to call
        /// SetDefault or load saved values afterwards.
        /// </summary>
        private static int StyleOfMarker(int marker)
        {
            foreach (PriceStyleEnum style in System.Enum.GetValues(typeof(PriceStyleEnum)))
            {
                PriceStyleParameters p = CreateParameters(style);
                if (p == null)
                    continue;
                using (MemoryStream block = new MemoryStream())
                {
                    p.SaveBinaryWriter(new BinaryWriter(block));
                    block.Seek(0, SeekOrigin.Begin);
                    using (MemoryStream inner = new MemoryStream())
                    {
                        DateTimeConversions.ReadIntoStream(new BinaryReader(block), inner);
                        inner.Seek(0, SeekOrigin.Begin);
                        if (new BinaryReader(inner).ReadInt32() == marker)
                            return (int)style;
                    }
                }
            }
            return -1;
        }

        private static PriceStyleParameters CreateParameters(PriceStyleEnum style)
        {
            // The switch always enters case 0, so the chain of style checks below is the whole
            // selection and the default branch is never taken.
            int _ = 0;

            PriceStyleParameters sett = null;

            switch (_)
            {
                case 0:
                    if (style == PriceStyleEnum.psCandleChart)
                    {
                        sett = new CandlesParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psOHLCBars)
                    {
                        sett = new OHLCParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psPointAndFigure)
                    {
                        sett = new PointAndFigureParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psRenko)
                    {
                        sett = new RenkoParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psKagi)
                    {
                        sett = new KagiParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psThreeLineBreak)
                    {
                        sett = new ThreeLineBreakParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psEquiVolume)
                    {
                        sett = new EquiVolumeParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psEquiVolumeShadow)
                    {
                        sett = new EquiVolumeShadowParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psCandleVolume)
                    {
                        sett = new CandlesVolumeParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psHeikinAshi)
                    {
                        sett = new HeikinAshiParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psLineOnClose)
                    {
                        sett = new StockChartDX.PriceStyles.Settings.LineOnCloseParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psCandleFootprint)
                    {
                        sett = new CandlesFootprintParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psCandleImbalance)
                    {
                        sett = new CandlesImbalanceParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psTPO)
                    {
                        sett = new TPOParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psHeatmap)
                    {
                        sett = new StockChartDX.PriceStyles.Settings.HeatmapParameters();
                        break;
                    }

                    if (style == PriceStyleEnum.psArea)
                    {
                        sett = new StockChartDX.PriceStyles.Settings.AreaParameters();
                        break;
                    }

                    // Reached only when no style matched; the caller receives null.
                    sett = null;
                    break;

                default:
                    break;
            }

            return sett;
        }

        /// <summary>
        /// This method creates <see cref="PriceStyleParameters"/> object from <see cref="BinaryReader" /> specified object.
        /// </summary>
        public static PriceStyleParameters ReadBinaryReader(BinaryReader br)
        {
            // A missing reader gives null, the same result as an unknown stored style.
            if (br == null)
            {
                return null;
            }

            object psp;

            // The saved block is copied into its own stream so the marker can be read and then
            // re-read from the start by the matching loader.
            using (MemoryStream ms = new MemoryStream())
            {
                // Fills ms from the outer reader; afterwards its position is at the end, so it
                // must be rewound before reading.
                DateTimeConversions.ReadIntoStream(br, ms);
                ms.Seek(0L, SeekOrigin.Begin);

                // First four bytes of the block hold the parameters class's marker.
                int dwStyle = 0;

                // leaveOpen is true so disposing this reader does not close ms, which the loaders
                // still need.
                using (BinaryReader br2 = new BinaryReader(ms, Encoding.UTF8, true))
                {
                    dwStyle = br2.ReadInt32();
                }
                // Each class's block starts with its own marker, not a style number: the style is
                // the one whose parameters class writes that marker.
                dwStyle = StyleOfMarker(dwStyle);

                // Rewinds to the start, so each loader receives the block including the style tag
                // it was saved with and must read that tag itself.
                ms.Seek(0L, SeekOrigin.Begin);

                // The stored integer is cast without range checks; any value without a case, such
                // as 2 or 8, falls to the default branch and yields null.
                switch ((PriceStyleEnum)dwStyle)
                {
                    // Each loader uses its own method name, but every one reads from the same
                    // rewound stream ms.
                    case PriceStyleEnum.psCandleChart:
                        {
                            psp = CandlesParameters.LoadParameters(ms);
                            break;
                        }

                    case PriceStyleEnum.psOHLCBars:
                        {
                            psp = OHLCParameters.ReadFromStream(ms);
                            break;
                        }

                    case PriceStyleEnum.psPointAndFigure:
                        {
                            psp = PointAndFigureParameters.RecoverState(ms);
                            break;
                        }

                    case PriceStyleEnum.psRenko:
                        {
                            psp = RenkoParameters.ReadParameters(ms);
                            break;
                        }

                    case PriceStyleEnum.psKagi:
                        {
                            psp = KagiParameters.LoadParameters(ms);
                            break;
                        }

                    case PriceStyleEnum.psThreeLineBreak:
                        {
                            psp = ThreeLineBreakParameters.ReadParameters(ms);
                            break;
                        }

                    case PriceStyleEnum.psEquiVolume:
                        {
                            psp = EquiVolumeParameters.LoadFromStream(ms);
                            break;
                        }

                    case PriceStyleEnum.psEquiVolumeShadow:
                        {
                            psp = EquiVolumeShadowParameters.FromStream(ms);
                            break;
                        }

                    case PriceStyleEnum.psCandleVolume:
                        {
                            psp = CandlesVolumeParameters.ReadParameters(ms);
                            break;
                        }

                    case PriceStyleEnum.psHeikinAshi:
                        {
                            psp = HeikinAshiParameters.FromStream(ms);
                            break;
                        }

                    case PriceStyleEnum.psLineOnClose:
                        {
                            psp = StockChartDX.PriceStyles.Settings.LineOnCloseParameters.LoadFromStream(ms);
                            break;
                        }

                    case PriceStyleEnum.psCandleFootprint:
                        {
                            psp = CandlesFootprintParameters.LoadFromStream(ms);
                            break;
                        }

                    case PriceStyleEnum.psCandleImbalance:
                        {
                            psp = CandlesImbalanceParameters.Deserialize(ms);
                            break;
                        }

                    case PriceStyleEnum.psTPO:
                        {
                            psp = TPOParameters.RecoverState(ms);
                            break;
                        }

                    case PriceStyleEnum.psHeatmap:
                        {
                            psp = StockChartDX.PriceStyles.Settings.HeatmapParameters.FromBinaryStream(ms);
                            break;
                        }

                    case PriceStyleEnum.psArea:
                        {
                            psp = StockChartDX.PriceStyles.Settings.AreaParameters.ReadBinary(ms);
                            break;
                        }

                    // Unknown or future style tags are not an error here; the caller gets null.
                    default:
                        psp = null;
                        break;
                }
            }

            // The loaders' results are held as object and cast with as, so a result that is not a
            // PriceStyleParameters turns into null rather than throwing.
            return psp as PriceStyleParameters;
        }

        #endregion
    }

    #endregion
}
