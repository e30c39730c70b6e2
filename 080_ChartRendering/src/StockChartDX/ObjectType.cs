namespace StockChartDX
{
    /// <summary>
    /// Values are implicit and sequential, so inserting a member shifts every later number;
    /// otUndefined is last rather than zero, so a default ObjectType is otSymbolObject.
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
        otUndefined
    }
}
