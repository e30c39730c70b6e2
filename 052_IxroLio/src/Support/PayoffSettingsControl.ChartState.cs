// Members of PayoffSettingsControl.ChartState that ctlSimplePayoff reads or writes and the holder did not declare, typed
// from their uses. Names that stood for a declared member (the Designer's payoffChart/mainPanel/infoTable/infoPanel/menu
// items/labels, the constructor's series 0-4, 8, 10, 11 and strip-line arrays, CH, CursorMarker, LastMouseEvent,
// tmrChangedPrice, the two AutoResetEvents) were pointed at that member in the callers instead; so were INT_FullRedraw's and
// ApplyTemplate's names of the series, the flags the worker, timer and redraw read (IsUpdating), three strip lines and the
// admin-gated menu item (each said at its place).
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;

namespace Support
{
    internal sealed partial class PayoffSettingsControl
    {
        internal sealed partial class ChartState
        {
            internal AutoResetEvent RedrawSignal;
            internal System.Threading.Timer DragTimer;
            internal bool CalculateSuspended;
            internal bool HasFullGrid;
            internal bool HasGammaScalping;
            internal bool IntervalModificationAllowed;
            internal bool Invalidated;
            internal bool IsPanning;
            internal bool IsZoomed;
            internal bool Suspended;
            internal double CurrentPrice;
            internal double FlatValue;
            internal double LastRedrawTime;
            internal double MaxX;
            internal double MaximumX;
            internal double MousePrice;
            internal double MouseValue;
            internal double OffsetValue;
            internal double PanStartMinimum;
            internal double PriceTolerance;
            internal double RangePinValue;
            internal double XMaximum;
            internal double ZoomAnchorX;
            internal int HoverBar;
            internal int MouseBar;
            internal int Offset;
            internal int Zoom;
            internal Series ComparisonSeries;
            internal Series ComparisonSeries2;
            internal Series ComparisonSeries3;
            internal Series ComponentSeries;
            internal Series CurrencySeries;
            internal Series CursorSeries;
            internal Series GreekSeries;
            internal Series HedgedPnlSeries;
            internal Series HistorySeries;
            internal Series HoverSeries;
            internal Series InterestSeries;
            internal Series PayoffSeries;
            internal Series PayoffSeries2;
            internal Series PdfSeries;
            internal Series Pnl95Series;
            internal Series Pnl99Series;
            internal Series ReferenceSeries;
            internal Series TotalSeries;
            internal Series UnderlyingSeries;
            internal Series xFuture;
            internal Series xGammaScalping;
            internal Series xSeries;
            internal Series ySeries;
            internal Series xStock;
            internal Series xStockBreakEven;
            internal Series xStockCurrent;
            internal Chart xOI;
            internal StripLine AtNowStripLine;
            internal StripLine ProbabilityStripline;
            internal StripLine RateStripLine;
            internal StripLine StartStripLine;
            internal beeUI.HorizontalValueMarker UnderlyingMarker;
            internal beeUI.HorizontalValueMarker SecondaryPriceMarker;
            internal Label OpacityLabel;
            internal Label SpacingLabel;
            internal ToolStripMenuItem SettingsMenuItem;
        }
    }
}
