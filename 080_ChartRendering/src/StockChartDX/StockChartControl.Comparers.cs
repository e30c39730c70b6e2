// The cached key selectors the control's panel and series orderings use.
using System;
using System.Collections.Generic;
using Charting;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        private sealed class ComparerCache
        {
            public static readonly ComparerCache Instance = new ComparerCache();

            internal bool MatchesVisible(ChartObjectStore panel) => panel.IsCrosshairVisible;

            // panels stand top to bottom by their top edge, then by height
            internal double PanelIndexOf(ChartObjectStore panel) => panel.LowerBound;

            internal double OpenOf(ChartObjectStore panel) => panel.LowerBound;

            internal double LowOf(ChartObjectStore panel) => panel.LowerBound;

            internal double VolumeOf(ChartObjectStore panel) => panel.Height;

            internal int SeriesIndexOf(KeyValuePair<Guid, AverageTrueRangeIndicator> pair) => pair.Value.GetZOrder();
        }

        // the selection marks ResetDirtyFlags clears, one per kind of object
        private static bool IsVisibleOf(KeyValuePair<string, ChartIndicator2> pair) => pair.Value.Selected;

        private static bool IsEnabledOf(KeyValuePair<string, DrawingTool> pair) => pair.Value.Hidden;

        private static bool IsPinnedOf(KeyValuePair<string, DrawingObjectBase> pair) => pair.Value.HasChanged;

        private static bool IsDrawnOf(KeyValuePair<string, EmbeddedAssemblyLoader> pair) => pair.Value.IsEditing;
    }
}
