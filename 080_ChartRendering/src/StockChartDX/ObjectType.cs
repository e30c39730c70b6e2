namespace StockChartDX
{
    /// <summary>
    /// Values are implicit and sequential, so inserting a member shifts every later number;
    /// otUndefined is not zero, so a default ObjectType is otSymbolObject.
    /// </summary>
    public enum ObjectType
    {
        otSymbolObject,
        otBuySymbolObject,
        otSellSymbolObject,
        otLineStudyObject,
        otExitSymbolObject,
        otExitLongSymbolObject,
        otExitShortSymbolObject,
        otSignalSymbolObject,
        otCleanBuySymbolObject,
        otCleanSellSymbolObject,
        otCleanExitSymbolObject,
        otLineChart,
        otVolumeChart,
        otStockBarChart,
        otStockBarChartHLC,
        otCandleChart,
        otIndicator,
        otOrder,
        otEllipse,
        otRectangle,
        otTrendLine,
        otSpeedLines,
        otGannFan,
        otFibonacciArcs,
        otFibonacciFan,
        otFibonacciRetracements,
        otFibonacciTimeZones,
        otTironeLevels,
        otQuadrantLines,
        otRaffRegression,
        otErrorChannel,
        otFreehand,
        otHorizontalLine,
        otVerticalLine,
        otPercentLine,
        otExitLongObject,
        otExitShortObject,
        otTextArea,
        otAlertLine,
        otCustomSymbol,
        otUndefined,
        // the old chart's object kinds that have no ot* counterpart (miraFen.PanelData.ConvertObjectType)
        CHART_ANGLES, CHART_ANDREWS_PITCH, CHART_ARROW, CHART_ARROW_MARK, CHART_BARS_PATTERN, CHART_BET, CHART_CB, CHART_COLORED_AREA, CHART_CROSS_MARK, CHART_CYCLE_LINES, CHART_DOWN_ARROW, CHART_DOWN_FRACTAL, CHART_ENVELOPE, CHART_GANN_SQUARE_FIN, CHART_GANN_SQUARE_MID, CHART_GRAPH_PAPER, CHART_KLINEPATTERN, CHART_LINEARREGR, CHART_LINEARREGRSLOPE, CHART_LINE_TOOL, CHART_MESSAGE_MARK, CHART_MOVING_AVERAGE, CHART_MULTIPLE_LINE_MARK, CHART_PARALLEL_LINES, CHART_PITCH_FORK, CHART_RAY, CHART_ROTATED_RECTANGLE,
        CHART_SAR, CHART_SCHIFF, CHART_SCHIFF_MODIFIED, CHART_SPINNING_TOP, CHART_STAR, CHART_SUHINN, CHART_TRANSPARENT_RECTANGLE, CHART_TRIANGLE, CHART_UP_ARROW, CHART_UP_FRACTAL, CHART_WAVE_ELLIOTT, CHART_WAVE_ELLIOTT_EXT,
        // named by 009's chart control (miraFen.ctlChart) and its strategy runner; no ot* member stands for them
        ChartObject, Label, HorizontalRay, OrderLine, PositionLine, EnterLongStop, EnterShortStop, StopLoss, TakeProfit,
        // named by 009's App.ChartSettings.OptionsDialog (the kind a new instance starts as)
        Expert,
        // every object kind (the chart control counts all objects under it)
        All = -1
    }
}
