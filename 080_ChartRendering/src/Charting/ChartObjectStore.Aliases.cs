// Names the drawings, renderers and the control use for members the panel holds under another name.
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class ChartObjectStore
    {
        // the panel's index (the crosshair label is drawn by the panel whose index matches)
        internal int Index => ActiveIndex;
        internal int PanelIndex => ActiveIndex;
        internal int LocalIndex => ActiveIndex;

        // top and bottom pixel of the panel
        internal double Top => LowerBound;
        internal double Bottom => Height;
        internal double BottomY => Height;
        internal double RenderHeight => Height;

        internal bool IsVisible => IsCrosshairVisible;

        internal double YPixelFromValue(double value) => PriceToY(value);

        internal void Refresh() => Invalidate();
        internal void UpdateLayout() => Invalidate();
    }
}
