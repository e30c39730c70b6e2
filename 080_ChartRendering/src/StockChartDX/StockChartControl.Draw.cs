/*
 * Draws part of the stock chart and builds the objects a user draws on it, all as members of the
 * chart control. DrawBackground measures a text label once, caches its size in ChartSize, and
 * widens rightPadding so the label fits. CreateDrawingObject turns an object type, two points and
 * a key into one of three kinds of object (an annotation tool, a symbol or a text area) and stores
 * it in the page's series under that key. It then refreshes the series and raises the completion
 * event. GetRecordIndexAtX maps a pixel x position back to a record index in the full data.
 */
namespace StockChartDX
{
    using global::Charting;
    using System;
    using System.Collections.Generic;
    using unvell.D2DLib;

    public partial class StockChartControl
    {
        internal void DrawBackground(D2DGraphics gr)
        {
            // Any exception from measuring is passed to HandleException instead of escaping into
            // the paint path.
            try
            {
                // The label is measured once and cached in ChartSize (NaN until then, and again after a
                // font change). A call with a null graphics object while nothing is cached does nothing.
                if (ChartSize.IsEmpty || ChartSize.IsNaN())
                {
                    if (gr == null) return;

                    ChartSize = MeasureText(gr, RealTimeVolumeParameters.DecodeString('+', 1536572724, 3), this.Font);
                }

                // If the measurement comes back empty, rightPadding is left as it is.
                if (ChartSize.IsEmpty) return;

                // Worked example: width 40.2 and height 12 give 40.2 + 12 + 4 = 56.2, which rounds
                // up to 57 pixels.
                var pixelWidth = (int)Math.Ceiling(ChartSize.width + ChartSize.height + 4f);

                // Padding grows when it is too small for the label and is reset when it exceeds
                // 250. With 57 pixels, a padding of 30 or 300 becomes 59, while a padding of
                // exactly 57 stays unchanged.
                if (pixelWidth > rightPadding || rightPadding > 250)
                    rightPadding = pixelWidth + 2;
            }
            catch(Exception ex)
            {
                this.HandleException(ex);
            }
        }

        internal void DrawPointMarkers(
           D2DGraphics gr, IList<D2DPoint> points,
           D2DColor color, float lineThickness)
        {
            if (gr == null) return;
            if (points == null) return;

            // The marker radius grows with the line thickness, so a thickness of 2 gives 2 * 1.5 +
            // 3 = 6 pixels.
            var icon_size = lineThickness * 1.5f + 3;

            foreach (var point in points)
            {
                // fill
                gr.FillEllipse(point.x - icon_size, point.y - icon_size,
                    2 * icon_size, ForeColor);

                // border
                gr.DrawEllipse(point, icon_size, icon_size, color, lineThickness,
                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                    D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// The switch only sets flags and, for tools, builds the object; the shared steps after it
        /// attach and register that object. Types the switch does not list produce no object, yet
        /// the series is still refreshed and the event raised, and the returned ChartStyles stays
        /// empty.
        /// </summary>
        internal ChartStyles CreateDrawingObject(string guid, int pageIndex, ObjectType objType,
            int x1, double y1, int x2, double y2,
            bool selectable, string name)
        {
            var res = new ChartStyles();

            try
            {
                try
                {
                    var available_studies = false;
                    var available_symbols = false;
                    var available_text = false;
                    // Only the symbol branch reads this value; each symbol case sets it before
                    // that branch runs.
                    var symbol_kind = default(DrawingKind);

                    DrawingObjectBase ds = null;
                    switch (objType)
                    {
                        // Each plain and "Clean" pair of symbol types maps to the same
                        // DrawingKind, as do the cases below.
                        case ObjectType.otBuySymbolObject:
                        case ObjectType.otCleanBuySymbolObject:
                            symbol_kind = DrawingKind.Buy;
                            available_symbols = true;
                            break;
                        case ObjectType.otSellSymbolObject:
                        case ObjectType.otCleanSellSymbolObject:
                            symbol_kind = DrawingKind.Sell;
                            available_symbols = true;
                            break;
                        case ObjectType.otExitSymbolObject:
                        case ObjectType.otCleanExitSymbolObject:
                            symbol_kind = DrawingKind.Exit;
                            available_symbols = true;
                            break;
                        case ObjectType.otSignalSymbolObject:
                            symbol_kind = DrawingKind.Signal;
                            available_symbols = true;
                            break;
                        case ObjectType.otExitLongObject:
                            symbol_kind = DrawingKind.ExitLong;
                            available_symbols = true;
                            break;
                        case ObjectType.otExitShortObject:
                            symbol_kind = DrawingKind.ExitShort;
                            available_symbols = true;
                            break;
                        case ObjectType.otEllipse:
                            available_studies = true;
                            ds = new EllipseTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otRectangle:
                            available_studies = true;
                            ds = new RectangleTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otTrendLine:
                            available_studies = true;
                            ds = new TrendLineTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otSpeedLines:
                            available_studies = true;
                            ds = new SpeedLinesTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otGannFan:
                            // A downward Gann fan is mirrored upward about y1. With y1 = 100 and
                            // y2 = 80, delta is -20 and y2 becomes 120.
                            if (y2 < y1)
                            {
                                var delta = y2 - y1;
                                y2 = y1 - delta;
                            }
                            available_studies = true;
                            ds = new GannFanTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otFibonacciArcs:
                            available_studies = true;
                            ds = new FibonacciArcsTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otFibonacciFan:
                            available_studies = true;
                            ds = new FibonacciFanTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otFibonacciRetracements:
                            available_studies = true;
                            ds = new FibonacciRetracementTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otFibonacciTimeZones:
                            available_studies = true;
                            ds = new FibonacciTimeZones(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otTironeLevels:
                            available_studies = true;
                            ds = new TironeLevelsTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otQuadrantLines:
                            available_studies = true;
                            ds = new QuadrantLinesSeries(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otRaffRegression:
                            available_studies = true;
                            ds = new RegressionChannelTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otErrorChannel:
                            available_studies = true;
                            ds = new ColoredAreaSeries(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otFreehand:
                            available_studies = true;
                            ds = new FreehandTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otHorizontalLine:
                            available_studies = true;
                            ds = new HorizontalLineTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otVerticalLine:
                            available_studies = true;
                            ds = new VerticalLineIndicator(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otPercentLine:
                            available_studies = true;
                            ds = new PercentLineTool(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otAlertLine:
                            available_studies = true;
                            ds = new AlertLine(GridColor2, guid, seriesList[pageIndex]);
                            break;
                        case ObjectType.otTextArea:
                            available_text = true;
                            break;
                        default:
                            break;
                    }

                    if (available_studies)
                    {
                        // Annotation tools are keyed by the lower-cased guid, and an existing
                        // entry with that key is replaced.
                        seriesList[pageIndex].Annotations.AddOrUpdate(guid.ToLower(), ds, (key, existing) => ds);
                        // The tool is attached to this control before its start and end values are
                        // set and converted to pixels; Selectable and OnLoad follow the
                        // conversion.
                        ds.Attach(this);
                        ds.StartValue = new PointD(x1, y1);
                        ds.EndValue = new PointD(x2, y2);
                        // The data-space points (record index, price) are turned into screen
                        // coordinates here.
                        ds.ConvertValuesToPixels();
                        ds.Selectable = selectable;
                        ds.OnLoad();
                        res.Area = ds;
                    }
                    else if (available_symbols)
                    {
                        var symbol = new SymbolDrawingObject(x1, y1, symbol_kind, guid, name, objType, seriesList[pageIndex]);
                        // Symbols are keyed by the guid as given, not lower-cased, so callers
                        // looking them up must use the same casing.
                        seriesList[pageIndex].Lines.AddOrUpdate(guid, symbol, (key, existing) => symbol);
                        symbol.Attach(this);
                        symbol.OnActivate();
                        symbol.OnDetach();
                        symbol.UpdateBounds();
                        symbol.Selectable = selectable;
                        // Only the symbol branch updates the series layout and sets needsRedraw;
                        // the other branches rely on RefreshSeries below.
                        seriesList[pageIndex].UpdateLayout();
                        needsRedraw = true;
                        res.Line = symbol;
                    }
                    else if (available_text)
                    {
                        // The text area gets both corner points, the selectable flag and the name
                        // through its constructor. Unlike the other kinds, it is stored in
                        // Annotations2.
                        var textArea = new EmbeddedAssemblyLoader(guid, x1, y1, x2, y2, selectable, name, seriesList[pageIndex]);
                        textArea.Key = guid;
                        textArea.TextColor = DrawingObjectBase.GetDefaultColor(this, ObjectType.otTextArea);
                        seriesList[pageIndex].Annotations2.AddOrUpdate(guid.ToLower(), textArea, (key, existing) => textArea);
                        res.Marker = textArea;
                    }
                }
                catch
                {
                    // Whatever failed while building the object is replaced by an
                    // ApplicationException with a fixed message. The outer handler then receives
                    // it, so RefreshSeries and the completion event are skipped.
                    throw new ApplicationException(OnChangeTooltipArgs.DecodeString(0, null, 234846099, null));
                }

                // The refresh and completion event run only once an object was built without
                // error.
                RefreshSeries(true);
                RaiseUserDrawingComplete(guid, objType);
            }
            catch(Exception e)
            {
                this.HandleException(e);
            }

            // On failure, res holds only the fields set before the exception. Each branch assigns
            // its field last, so that field is normally still null.
            return res;
        }

        internal void RefreshTimestamps()
        {
            // The control and its Timestamps collection are handed to a static helper that fills
            // the trade dates.
            AverageTrueRangeIndicator.CollectTradeDates(this, Timestamps);
        }

        internal int GetRecordIndexAtX(float x)
        {
            // With no records, index 0 is returned without looking at x.
            if (RecordCount < 1) return 0;

            // XValueFromPixel gives a position relative to the first visible record, which is
            // rounded to the nearest whole record.
            var index = (int)Math.Round(XValueFromPixel(x));
            // Only the lower end is clamped here. A position past the last visible record is
            // returned as is, not capped by RecordCount.
            if (index < 0) index = 0;

            // Worked example: with XValueFromPixel returning 3.6 and FirstVisibleIndex 50, the
            // result is 4 + 50 = 54. A value of -0.7 rounds to -1, is clamped to 0, and yields 50.
            index += FirstVisibleIndex;
            return index;
        }
    }
}
