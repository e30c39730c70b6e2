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
        internal int FirstBarInPane { get => FirstVisibleIndex; set => FirstVisibleIndex = value; }
        internal int MinimumVisibleBarNumber { get => FirstVisibleIndex; set => FirstVisibleIndex = value; }
        internal int FirstBarIndex { get => FirstVisibleIndex; set => FirstVisibleIndex = value; }

        internal int LastVisibleBar => LastIndex;
        internal int EndIndex => LastIndex;
        internal int EndBar => LastIndex;
        internal int LastVisibleIndex => LastIndex;
        internal int EndVisibleBar => LastIndex;
        internal int MaximumVisibleBarNumber => LastIndex;
        internal int LastBarInPane => LastIndex;
        internal int LastBarIndex => LastIndex;

        // the width of the chart (ChartWidth holds its height)
        internal int ChartAreaWidth => plotWidth;
        internal int ClientWidth => plotWidth;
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
        internal string ChartStyleName => Symbol;
        internal string ColorSchemeName => Symbol;
        internal string StyleName => Symbol;
        // the name of the series the bar colours are given for, as ImbalanceSeries reads it
        internal string InstrumentSymbol => StatusText;

        internal Dictionary<PriceStyleEnum, PriceStyleParameters> PriceStyleSettings => priceStyleParameters;
        internal Dictionary<PriceStyleEnum, PriceStyleParameters> ChartStyleParameters => priceStyleParameters;
        internal Dictionary<PriceStyleEnum, PriceStyleParameters> StyleSwitcher => priceStyleParameters;
        internal Dictionary<PriceStyleEnum, PriceStyleParameters> StylesParameters => priceStyleParameters;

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
        internal global::Charting.CursorController CursorManager => cursorManager;
        internal global::Charting.CursorController MouseCursor => cursorManager;
        internal int PrecisionDigits => precisionDigits;
        internal int ႠႥႤ => plotWidth;
        internal int RightPadding => rightPadding;
        internal int ႠႭႭ => ChartWidth;
        internal bool ႠႥႣ { get => isDragging; set => isDragging = value; }
        internal bool IsObjectDragging { get => isDragging; set => isDragging = value; }
        internal bool NeedsRedraw { get => needsRedraw; set => needsRedraw = value; }
        internal int ႷႷႷ() => CountIndicatorEntries();
        internal void ႷႷႤ() => Invalidate();
        internal void ႷႷႰ() => Update();
        internal void Redraw() => Update();
        internal void ႤႠႣ(string key, double value) => RaiseHLineMoved(key, value);
        internal void ႤႭႥ(ObjectType type, string key) => RaiseItemSelected(type, key);
        internal void ႤႠႥ(string key, ObjectType type) => RaiseUserDrawingComplete(key, type);
        internal void OnSymbolClicked(ObjectType type, string key) => RaiseItemSelected(type, key);
        internal void OnSymbolMoved(string key, ObjectType type) => RaiseUserDrawingComplete(key, type);
        internal void DrawLines(D2DGraphics graphics, D2DPoint[] points, D2DColor color, float width) => graphics.DrawLines(points, color, width);
        internal void DrawPolyline(D2DGraphics graphics, D2DPoint[] points, D2DColor color, float width) => graphics.DrawLines(points, color, width);
        internal void FillPolygon(D2DGraphics graphics, D2DPoint[] points, D2DColor color, float width) => graphics.DrawPolygon(points, color, width, D2DDashStyle.Solid, color);

        // the height of the plot: the control's own pieces keep it in ChartWidth
        internal int PlotHeight => ChartWidth;

        // the user's bar spacing (BarWidth, 1 to 49) each renderer subtracts from a period's span
        internal int BarSpacing => BarWidth;
        internal int BarGap => BarWidth;

        // the widest half bar any renderer has drawn
        private int maxHalfBarWidth;
        internal int MaxCandleSpacing { get => maxHalfBarWidth; set => maxHalfBarWidth = value; }
        internal int MaxBodyOffset { get => maxHalfBarWidth; set => maxHalfBarWidth = value; }
        internal int MaxTickWidth { get => maxHalfBarWidth; set => maxHalfBarWidth = value; }
        internal int BarHalfWidth { get => maxHalfBarWidth; set => maxHalfBarWidth = value; }

        // the number of columns, boxes or lines a non-time style (kagi, point and figure, renko,
        // three line break) has laid out
        private int plottedColumns;
        internal int KagiOccurances { get => plottedColumns; set => plottedColumns = value; }
        internal int ColumnCount { get => plottedColumns; set => plottedColumns = value; }
        internal int PlottedBarsCount { get => plottedColumns; set => plottedColumns = value; }
        internal int BoxCount { get => plottedColumns; set => plottedColumns = value; }

        // the TPO style: the visible bar range its profiles are taken from, the x of each bar by
        // the profile that holds it, and the number of profiles laid out
        internal int ScrollPosition { get => LastIndex; set => LastIndex = value; }
        internal int ScrollOffset { get => FirstVisibleIndex; set => FirstVisibleIndex = value; }
        internal SortedDictionary<int, double> ProfilePositions => priceLevels;
        internal int VisibleProfileCount { get => plottedColumns; set => plottedColumns = value; }

        // the space kept right of the last bar, as the other renderers subtract it
        internal int LeftScaleWidth => chartHeight;
        internal int LeftOffset => chartHeight;
        internal int LeftMargin => rightPadding;
        internal int LegendRightMargin => rightPadding;

        // the renderers draw the Darvas boxes behind the bars when these are set
        internal bool ShowIndicatorOverlay => DarvasBoxes;
        internal bool ShowBackground => DarvasBoxes;
        internal bool HighlightSessions => DarvasBoxes;
        internal bool ShowGrid => DarvasBoxes;
        internal bool OverlayEnabled => DarvasBoxes;
        internal double ZoneDepthFactor => DarvasStopPercent;

        internal bool UseGradientBars => ThreeDStyle;
        internal bool PanelSeparatorsVisible => horizontalSeparatorsEnabled;
        internal PriceStyleEnum PanelsSettingsManager => priceStyle;

        // set while a panel draws; cleared when it is done
        private bool isDrawing;
        internal bool LockDrawing { get => isDrawing; set => isDrawing = value; }

        /// <summary>
        /// Time labels with the time of day for intraday series, set by the owner of the chart.
        /// </summary>
        public bool RealTimeXLabels { get; set; }

        internal int GetReferencePeriod() => GetVisibleCount2();
        internal int CalculateXOffset() => GetVisibleCount2();
        internal void ClearObjectSelection() => ResetDirtyFlags();
        internal int DrawMainTitle(D2DGraphics g, D2DRect rect) => DrawAxisLabel(g, rect);
        internal void DrawIndicators(D2DGraphics g, D2DRect rect, int top) => DrawTitle(g, rect, top);
        internal void DrawAreas(D2DGraphics g, D2DRect rect) => DrawItemTooltip(g, rect);

        // the width of the chart and of the price scale right of it, as the value panel names them
        internal int PanelWidth => plotWidth;
        internal int RightPanelWidth => rightPadding;
        internal D2DSize MeasureString(D2DGraphics graphics, string text, System.Drawing.Font font) => MeasureText(graphics, text, font);

        // Mono's Control has no DeviceDpi: the DPI is read from the control's graphics
        internal new int DeviceDpi
        {
            get
            {
                using (var g = CreateGraphics())
                    return (int)Math.Round(g.DpiX);
            }
        }
    }
}
