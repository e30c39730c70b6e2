/*
 * Defines enums that name the integer codes of a charting library's COM interface, each with a
 * fixed GUID attribute for its identity on the COM side. Several enums add second names that share
 * a value with an existing member. A member and its alias therefore compare equal, and
 * Enum.ToString may print either name for that value. Some groups also reuse one numbering across
 * enums or leave gaps, as noted at each group.
 */
namespace STOCKCHARTXLib
{
    [System.Runtime.InteropServices.GuidAttribute("F24237D5-3AD4-436D-9555-94EF8CCE00D6")]
    public enum DataType
    {
        dtNullValue = -987654321,
        dtPoints = 1,
        dtPercent = 2,
    }

    [System.Runtime.InteropServices.GuidAttribute("F14217D5-3AD4-436D-9535-74EF8CCE00D2")]
    public enum FillStyle
    {
        fsTransparent = 0,
        fsOpaque = 1,
        // Names the chart callers use for the same two styles.
        CHART_FILL_NONE = fsTransparent, Solid = fsOpaque,
    }

    [System.Runtime.InteropServices.GuidAttribute("F24237D5-3AD4-436D-9251-94EF8CCE00D7")]
    public enum MousePointer
    {
        mpNormal = 0,
        mpHourGlass = 1,
        mpIndicator = 2,
        mpDrawings = 3,
        /// <summary>
        /// ptrDefault and poIndicate are aliases of 0 and 2, so a check against either name matches
        /// the same values as mpNormal and mpIndicator.
        /// </summary>
        ptrDefault = mpNormal, poIndicate = mpIndicator,
    }

    [System.Runtime.InteropServices.GuidAttribute("F24289D5-3AD6-436D-9355-94EF8CCE00D6")]
    public enum ObjectType
    {
        otTextObject = 504,
        otStaticTextObject = 510,
        otSymbolObject = 505,
        /// <summary>
        /// otTrendLineObject and otLineStudyObject are both 604, so code cannot tell them apart,
        /// and one switch cannot use both as case labels.
        /// </summary>
        otTrendLineObject = 604,
        otLineStudyObject = 604,
        otLineObject = 601,
        /// <summary>
        /// The symbol codes run from 1 to 10 with no member for 4, so Enum.IsDefined returns false
        /// for 4.
        /// </summary>
        otBuySymbolObject = 1,
        otSellSymbolObject = 2,
        otExitSymbolObject = 3,
        otExitLongSymbolObject = 5,
        otExitShortSymbolObject = 6,
        otSignalSymbolObject = 7,
        otCleanBuySymbolObject = 8,
        otCleanSellSymbolObject = 9,
        otCleanExitSymbolObject = 10,
        /// <summary>
        /// These five chart codes (500 to 503 and 506) equal the matching SeriesType members, so a
        /// cast between the two enums keeps the same chart kind for them.
        /// </summary>
        otLineChart = 502,
        otVolumeChart = 503,
        otStockBarChart = 500,
        otStockBarChartHLC = 506,
        otCandleChart = 501,
        otIndicator = 497,
    }

    [System.Runtime.InteropServices.GuidAttribute("CDF5F838-1FDB-467F-9FB6-4C87C3D8E248")]
    public enum OrderSide
    {
        osLong = 0,
        osShort = 1,
        /// <summary>
        /// osBuy and osSell equal osLong and osShort, so buy tests as long and sell as short.
        /// </summary>
        osBuy = osLong, osSell = osShort,
    }

    [System.Runtime.InteropServices.GuidAttribute("1AC919F8-0FAB-4098-A289-878EF8B41F5F")]
    public enum ParamType
    {
        /// <summary>
        /// Values run from 0 to 34 with no gaps, so a cast value can index a 35-element array
        /// directly.
        /// </summary>
        ptMAType = 0,
        ptPctDMAType = 1,
        ptSymbol = 2,
        ptSource = 3,
        ptSource1 = 4,
        ptSource2 = 5,
        ptSource3 = 6,
        ptVolume = 7,
        ptPointsOrPercent = 8,
        ptPeriods = 9,
        ptCycle1 = 10,
        ptCycle2 = 11,
        ptCycle3 = 12,
        ptShortTerm = 13,
        ptLongTerm = 14,
        ptRateOfChange = 15,
        ptPctKPeriods = 16,
        ptPctKSlowing = 17,
        ptPctDSmooth = 18,
        ptPctKSmooth = 19,
        ptPctDDblSmooth = 20,
        ptPctDPeriods = 21,
        ptPctKDblSmooth = 22,
        ptShortCycle = 23,
        ptLongCycle = 24,
        ptStandardDeviations = 25,
        ptR2Scale = 26,
        ptMinAF = 27,
        ptMaxAF = 28,
        ptShift = 29,
        ptFactor = 30,
        ptSignalPeriods = 31,
        ptLimitMoveValue = 32,
        ptMinTickVal = 33,
        ptLevels = 34,
    }

    [System.Runtime.InteropServices.GuidAttribute("E0CC2AC9-B8AC-41CC-9503-576D35DA61B3")]
    public enum PercentLineTextAligment
    {
        /// <summary>
        /// The top row takes 0 to 2 and the bottom row 3 to 5. So value / 3 gives the row and value
        /// % 3 gives the column, as in pltaRightBottom 5: 5 / 3 = 1 (bottom) and 5 % 3 = 2 (right).
        /// </summary>
        pltaLeftTop = 0,
        pltaMiddleTop = 1,
        pltaRightTop = 2,
        pltaLeftBottom = 3,
        pltaMiddleBottom = 4,
        pltaRightBottom = 5,
    }

    [System.Runtime.InteropServices.GuidAttribute("F24289D5-3AD6-436D-9555-91EF3CCE00D6")]
    public enum PriceStyle
    {
        /// <summary>
        /// Styles run from 0 to 9 with no gaps.
        /// </summary>
        psStandard = 0,
        psPointAndFigure = 1,
        psRenko = 2,
        psKagi = 3,
        psThreeLineBreak = 4,
        psEquiVolume = 5,
        psEquiVolumeShadow = 6,
        psCandleVolume = 7,
        psHeikinAshi = 8,
        psSwingChart = 9,
    }

    [System.Runtime.InteropServices.GuidAttribute("F24289D5-3AD6-436D-7355-94EF8CCE00D6")]
    public enum ScaleType
    {
        stLinearScale = 1,
        stSemiLogScale = 2,
        /// <summary>
        /// stAlignLeft and stAlignRight reuse 1 and 2, so a ScaleType value alone cannot say
        /// whether it means a scale type or an alignment. SemiLog and Semilog differ only in case,
        /// and both are valid names.
        /// </summary>
        stAlignLeft = 1,
        stAlignRight = 2,
        Linear = stLinearScale, SemiLog = stSemiLogScale, Semilog = stSemiLogScale,
    }

    [System.Runtime.InteropServices.GuidAttribute("DF53AC81-8912-48CD-A9D0-7DE5280A884D")]
    public enum SelectedObjectType
    {
        /// <summary>
        /// The sot members run from 0 to 28 with no gaps. The alias blocks further down start at
        /// -1, 100 and 200, so they stay clear of this range.
        /// </summary>
        sotEllipse = 0,
        sotRectangle = 1,
        sotTrendLine = 2,
        sotSpeedLines = 3,
        sotGannFan = 4,
        sotFibonacciArcs = 5,
        sotFibonacciFan = 6,
        sotFibonacciRetracements = 7,
        sotFibonacciTimeZones = 8,
        sotTironeLevels = 9,
        sotQuadrantLines = 10,
        sotRaffRegression = 11,
        sotErrorChannel = 12,
        sotFreehand = 13,
        sotHorizontalLine = 14,
        sotVerticalLine = 15,
        sotPercentLine = 16,
        sotOrder = 17,
        sotBuySymbolObject = 18,
        sotSellSymbolObject = 19,
        sotExitSymbolObject = 20,
        sotExitLongObject = 21,
        sotExitShortObject = 22,
        sotSignalSymbolObject = 23,
        sotText = 24,
        sotSeries = 25,
        sotCleanSellSymbolObject = 26,
        sotCleanBuySymbolObject = 27,
        sotCleanExitSymbolObject = 28,
        // Names the chart callers use; each has its own number so they can stand as switch labels together.
        ChartTool_Undefined_None = -1, soHorizontalLineObject = sotHorizontalLine,
        /// <summary>
        /// The CHART_ names run from 100 to 151 in order, one step apart.
        /// </summary>
        CHART_ANDREWS_PITCH = 100, CHART_ANGLES = 101, CHART_ARROW = 102, CHART_ARROW_MARK = 103, CHART_BARS_PATTERN = 104,
        CHART_BET = 105, CHART_BUY = 106, CHART_CB = 107, CHART_COLORED_AREA = 108, CHART_CROSS_MARK = 109,
        CHART_CYCLE_LINES = 110, CHART_DOWN_ARROW = 111, CHART_DOWN_FRACTAL = 112, CHART_ENVELOPE = 113,
        CHART_FIBO_ARC = 114, CHART_FIBO_FAN = 115, CHART_FIBO_RETRACEMENT = 116, CHART_FIBO_TIME_ZONE = 117,
        CHART_GANN_FAN = 118, CHART_GANN_SQUARE_FIN = 119, CHART_GANN_SQUARE_MID = 120, CHART_GRAPH_PAPER = 121,
        CHART_HORIZONTAL_LINE = 122, CHART_KLINEPATTERN = 123, CHART_LINEARREGR = 124, CHART_LINEARREGRSLOPE = 125,
        CHART_LINE_TOOL = 126, CHART_MESSAGE_MARK = 127, CHART_MOVING_AVERAGE = 128, CHART_MULTIPLE_LINE_MARK = 129,
        CHART_NO_OBJECT = 130, CHART_PARALLEL_LINES = 131, CHART_PITCH_FORK = 132, CHART_RAY = 133,
        CHART_RECTANGLE = 134, CHART_ROTATED_RECTANGLE = 135, CHART_SAR = 136, CHART_SCHIFF = 137, CHART_SCHIFF_MODIFIED = 138,
        CHART_SELL = 139, CHART_SPINNING_TOP = 140, CHART_STAR = 141, CHART_SUHINN = 142, CHART_TEXT = 143,
        CHART_TRANSPARENT_RECTANGLE = 144, CHART_TREND_LINE = 145, CHART_TRIANGLE = 146, CHART_UP_ARROW = 147,
        CHART_UP_FRACTAL = 148, CHART_VERTICAL_LINE = 149, CHART_WAVE_ELLIOTT = 150, CHART_WAVE_ELLIOTT_EXT = 151,
        /// <summary>
        /// This second alias block runs from 200 to 217, clear of the CHART_ block.
        /// </summary>
        Line = 200, Ray = 201, Rectangle = 202, Screen = 203, Fan = 204, Circle = 205, Triangle = 206,
        Ellipse = 207, Arc = 208, Channel = 209, QuadLine = 210, GannLine = 211, GannFan = 212, HSupport = 213,
        Curved = 214, FibRetracement = 215, Text = 216, Callout = 217,
    }

    [System.Runtime.InteropServices.GuidAttribute("F24289D5-3AD6-436D-9555-94EF8CCE00D6")]
    public enum SeriesType
    {
        stLineChart = 502,
        stVolumeChart = 503,
        stStockBarChart = 500,
        stStockBarChartHLC = 506,
        stCandleChart = 501,
        /// <summary>
        /// stLine is another name for 502. stArea (507) and Spline (508) continue after 506 and
        /// have no matching member in ObjectType.
        /// </summary>
        stLine = stLineChart, stArea = 507, Spline = 508,
    }
}
