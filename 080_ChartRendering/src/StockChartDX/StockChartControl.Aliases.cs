// Names the renderers and drawings use for members the control holds under another name.
using System;
using System.Collections.Generic;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        internal int FirstVisibleBar { get => FirstVisibleIndex; set => FirstVisibleIndex = value; }
        internal int StartIndex { get => FirstVisibleIndex; set => FirstVisibleIndex = value; }
        internal int StartBar { get => FirstVisibleIndex; set => FirstVisibleIndex = value; }
        internal int FirstBarInPane => FirstVisibleIndex;
        internal int MinimumVisibleBarNumber => FirstVisibleIndex;
        internal int FirstBarIndex { get => FirstVisibleIndex; set => FirstVisibleIndex = value; }

        internal int LastVisibleBar => LastIndex;
        internal int EndIndex => LastIndex;
        internal int EndBar => LastIndex;
        internal int LastVisibleIndex => LastIndex;
        internal int EndVisibleBar => LastIndex;
        internal int MaximumVisibleBarNumber => LastIndex;
        internal int LastBarInPane => LastIndex;
        internal int LastBarIndex => LastIndex;

        internal int ChartAreaWidth => ChartWidth;
        internal int ClientWidth => ChartWidth;
        internal int PlotWidth => plotWidth;
        internal int PriceScaleWidth => rightPadding;
        internal int PriceAxisWidth => rightPadding;
        internal int VerticalScaleWidth => rightPadding;
        internal int RightAxisWidth => rightPadding;
        internal int RightScaleWidth => rightPadding;
        internal int RightScaleBorder => rightPadding;
        internal int RenderWidth => plotWidth;
        // the space kept right of the last bar
        internal int RightMargin => chartHeight;
        internal int ChartMargin => chartHeight;
        internal int RightOffset => chartHeight;
        internal int ChartBorder => chartHeight;

        internal int GetVisibleBarCount() => GetVisibleCount();
        internal int GetDisplayedBarCount() => GetVisibleCount();

        // x position of each drawn bar, column or box by record index
        internal SortedDictionary<int, double> BarPositions => priceLevels;
        internal SortedDictionary<int, double> FakeBarsPositions => priceLevels;

        // the per-column data of the point and figure, three line break, kagi and renko styles
        internal List<global::Charting.PriceRange> ColumnDirections => panelSeries;
        internal List<global::Charting.PriceRange> BoxCounts => overlaySeries;
        internal List<global::Charting.PriceRange> BoxMarkers => indicatorSeries;
        internal List<global::Charting.PriceRange> BoxTops => panelSeries;
        internal List<global::Charting.PriceRange> BoxBottoms => overlaySeries;
        internal List<global::Charting.PriceRange> BoxDirections => indicatorSeries;
        internal List<global::Charting.PriceRange> LastPrices => panelSeries;
        internal List<global::Charting.PriceRange> FirstBarChartIndex => overlaySeries;
        internal List<global::Charting.PriceRange> KagiData => indicatorSeries;
        internal List<global::Charting.PriceRange> TimeToBarIndex => panelSeries;
        internal List<global::Charting.PriceRange> BarIndexToTime => overlaySeries;
        internal List<global::Charting.PriceRange> PositionToBarIndex => indicatorSeries;

        internal string MainSymbol => Symbol;
        internal string SymbolName => Symbol;
        internal string InstrumentSymbol => Symbol;
        internal string ChartStyleName => Symbol;
        internal string ColorSchemeName => Symbol;
        internal string StyleName => Symbol;

        internal Dictionary<PriceStyleEnum, PriceStyleParameters> PriceStyleSettings => priceStyleParameters;
        internal Dictionary<PriceStyleEnum, PriceStyleParameters> ChartStyleParameters => priceStyleParameters;
        internal Dictionary<PriceStyleEnum, PriceStyleParameters> StyleSwitcher => priceStyleParameters;
        internal Dictionary<PriceStyleEnum, PriceStyleParameters> StylesParameters => priceStyleParameters;
        internal Dictionary<PriceStyleEnum, PriceStyleParameters> PriceStyles => priceStyleParameters;

        internal List<D2DColor> BarColors => colorPalette;
        internal List<D2DColor> DefaultColors => colorPalette;

        internal void LogError(Exception ex) => HandleException(ex);
        internal void ReportError(Exception ex) => HandleException(ex);
        internal void LogException(Exception ex) => HandleException(ex);
        internal void OnExceptionRaised(Exception ex) => HandleException(ex);
        internal void ApplicationTrace(Exception ex) => HandleException(ex);
        internal void ExceptionThrowFunc(Exception ex) => HandleException(ex);
        internal void ႤႭႼ(Exception ex) => HandleException(ex);
        internal void CaptureException(Exception ex) => HandleException(ex);

        // names the horizontal line and symbol drawings use
        internal void ႷႤႼ(global::Charting.ChartMode mode, bool enabled) => ApplyToggle(mode, enabled);
        internal D2DSize ႷႠႣ(D2DGraphics graphics, string text, System.Drawing.Font font) => MeasureText(graphics, text, font);
        internal global::Charting.CursorController ႠႣႼ => cursorManager;
        internal global::Charting.CursorController MouseCursor => cursorManager;
        internal int ႠႠႤ => precisionDigits;
        internal int ႠႥႤ => plotWidth;
        internal int ႠႰႣ => rightPadding;
        internal int ႠႭႭ => ChartWidth;
        internal bool ႠႥႣ { get => isDragging; set => isDragging = value; }
        internal bool IsObjectDragging { get => isDragging; set => isDragging = value; }
        internal bool ႠႠႳ { get => needsRedraw; set => needsRedraw = value; }
        internal int ႷႷႷ() => CountIndicatorEntries();
        internal void ႷႷႤ() => Invalidate();
        internal void ႷႷႰ() => Update();
        internal void Redraw() => Update();
        internal void ႤႠႣ(string key, double value) => RaiseHLineMoved(key, value);
        internal void ႤႭႥ(ObjectType type, string key) => RaiseItemSelected(type, key);
        internal void ႤႠႥ(string key, ObjectType type) => RaiseUserDrawingComplete(key, type);
        internal void OnSymbolClicked(ObjectType type, string key) => RaiseItemSelected(type, key);
        internal void OnSymbolMoved(string key, ObjectType type) => RaiseUserDrawingComplete(key, type);
        internal void ႷႠႳ(D2DGraphics graphics, D2DPoint[] points, D2DColor color, float width) => graphics.DrawLines(points, color, width);
        internal void DrawPolyline(D2DGraphics graphics, D2DPoint[] points, D2DColor color, float width) => graphics.DrawLines(points, color, width);
        internal void FillPolygon(D2DGraphics graphics, D2DPoint[] points, D2DColor color, float width) => graphics.DrawPolygon(points, color, width, D2DDashStyle.Solid, color);
    }
}
