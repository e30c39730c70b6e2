/*
 * Draws a panel's grid lines and moves the panel between normal, minimized and maximized heights.
 * The panel's vertical extent is held in MinValue (top edge) and MaxValue (bottom edge) in chart
 * pixels. Before a panel collapses or expands, those edges are saved as fractions of
 * Chart.PanelsHeight in PreviousScale and ColorState.SavedMaxRatio, and Restore multiplies them
 * back. Maximize minimizes the other enabled panels without recalculating and then asks the chart
 * to relayout once. Each transition acts only when the panel is in the list returned by
 * Chart.GetPanels().
 */
using System;
using System.Collections.Generic;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class AxisScaleCalculator : IDisposable
    {
        /// <summary>
        /// Draws horizontal lines at the offsets held in chartHair, from x 0 to just left of rc. It
        /// also draws vertical lines from the grid top down to MaxValue at each of the chart's
        /// vertical grid positions.
        /// </summary>
        private void DrawLines(D2DGraphics graph, D2DRect rc, int displayrange, Dictionary<double, float> chartHair)
        {
            if (graph == null) return;

            // Grid lines start below the panel's top edge, past the Padding and ItemSize band.
            float top = (float)(MinValue + Padding + ItemSize);
            // The grid colour is drawn at 25% alpha.
            D2DColor clr = new D2DColor(25f / 100, Chart.GridColor);
            if (chartHair != null && chartHair.Count > 0 && Chart.ShowHorizontalGrid)
            {
                float left = 0f;
                float right = rc.left - 2f;
                foreach (KeyValuePair<double, float> valuePair in chartHair)
                {
                    // Dictionary values are offsets from the grid top; the keys are not used for
                    // drawing.
                    float HairPosition = top + valuePair.Value;
                    graph.DrawLine(left, HairPosition, right, HairPosition, clr, 1f, D2DDashStyle.Solid);
                }
            }
            if (Chart.ShowVerticalGrid)
            {
                for (int i = 0; i < Chart.VerticalGridPositions.Count; i++)
                {
                    float x = Chart.VerticalGridPositions[i];
                    // Positions inside the right axis area are skipped; e.g. with a width of 800
                    // and an axis width of 60, any x of 740 or more is not drawn.
                    if (x < Chart.ChartWidth - Chart.RightAxisWidth)
                        graph.DrawLine(x, top, x, (float)MaxValue, clr, 1f, D2DDashStyle.Solid);
                }
            }
        }

        internal void Minimize(bool recreate = true)
        {
            float heightFromFont;
            object foundResizedPanels;

            // Returning here keeps a second Minimize from overwriting the saved ratios with the
            // collapsed heights.
            if (PanelStatus == ChartPanelStatus.Minimized) return;
            if (Chart == null) return;
            if (HitTester == null) return;

            foundResizedPanels = Chart.GetPanels();
            if (!(foundResizedPanels is List<AxisScaleCalculator>)) return;
            if (!(foundResizedPanels as List<AxisScaleCalculator>).Contains(this)) return;

            PanelStatus = ChartPanelStatus.Minimized;
            if (Chart.PanelsHeight > 0)
            {
                PreviousScale = MinValue / Chart.PanelsHeight;
                ColorState.SavedMaxRatio = MaxValue / Chart.PanelsHeight;
            }

            // The collapsed height comes from the hit tester. When that is zero, it is the font
            // height plus 10, or 19 if there is no font.
            heightFromFont = HitTester.TotalHeight;
            if (heightFromFont < float.Epsilon)
            {
                heightFromFont = Chart?.Font?.Height ?? 9;

                heightFromFont = heightFromFont + 10;
            }
            // Collapsing keeps the top edge and moves only the bottom edge.
            MaxValue = MinValue + heightFromFont;

            // When recreate is false, the caller does the relayout, as Maximize does after
            // minimizing several panels.
            if (!recreate) return;
            Chart.RecalculatePanels((foundResizedPanels as List<AxisScaleCalculator>), new List<AxisScaleCalculator>() { this });
            Chart.Update();
        }

        internal void Maximize()
        {
            object resizedPanels;
            object removedPanels;

            if (PanelStatus == ChartPanelStatus.Maximized) return;
            if (Chart == null) return;
            if (HitTester == null) return;

            resizedPanels = Chart.GetPanels();
            if ((List<AxisScaleCalculator>)resizedPanels == null) return;
            if (!(resizedPanels as List<AxisScaleCalculator>).Contains(this)) return;

            if (Chart.PanelsHeight > 0 && PanelStatus != ChartPanelStatus.Minimized)
            {
                // Heights are saved as fractions of the total panel height so Restore can rebuild
                // them after the chart is resized; e.g. MinValue 150 of 600 stores 0.25. Skipped
                // when the total is zero to avoid dividing by it, and for a minimized panel,
                // whose ratios were saved before it collapsed.
                PreviousScale = MinValue / Chart.PanelsHeight;
                ColorState.SavedMaxRatio = MaxValue / Chart.PanelsHeight;
            }
            PanelStatus = ChartPanelStatus.Maximized;

            removedPanels = new List<AxisScaleCalculator>();
            // Every other enabled panel is minimized without a relayout and collected, so
            // RecalculatePanels runs once with all of them.
            foreach (var index in resizedPanels as List<AxisScaleCalculator>)
            {
                if (index == null) continue;
                if (!index.IsEnabled) continue;
                if (index == this) continue;
                (index as AxisScaleCalculator).Minimize(false);
                (removedPanels as List<AxisScaleCalculator>).Add(index as AxisScaleCalculator);
            }

            Chart.RecalculatePanels((resizedPanels as List<AxisScaleCalculator>), removedPanels as List<AxisScaleCalculator>);
            Chart.Update();
        }

        internal void Restore(bool recreate = true)
        {
            object resizedPanels;

            if (Chart == null) return;
            resizedPanels = Chart.GetPanels();
            if (!(resizedPanels is List<AxisScaleCalculator>)) return;
            if (!(resizedPanels as List<AxisScaleCalculator>).Contains(this)) return;
            // Ratios cannot be turned back into pixels without a positive total height.
            if (Chart.PanelsHeight <= 0) return;

            switch (PanelStatus)
            {
                case ChartPanelStatus.Maximized:
                    PanelStatus = ChartPanelStatus.Normal;
                    // Rebuilds the pixel edges from the saved fractions; e.g. 0.25 of a 600 total
                    // gives 150.
                    MinValue = PreviousScale * Chart.PanelsHeight;
                    MaxValue = ColorState.SavedMaxRatio * Chart.PanelsHeight;
                    foreach (var index in resizedPanels as List<AxisScaleCalculator>)
                    {
                        if (index == null) continue;
                        if (!index.IsEnabled) continue;
                        if (index == this) continue;
                        (index as AxisScaleCalculator).Restore(false);
                    }
                    break;

                case ChartPanelStatus.Minimized:
                    PanelStatus = ChartPanelStatus.Normal;
                    MinValue = PreviousScale * Chart.PanelsHeight;
                    MaxValue = ColorState.SavedMaxRatio * Chart.PanelsHeight;
                    break;

                // A panel in normal state keeps its size, but the relayout below still runs when
                // recreate is true.
                default: break;
            }

            if (!recreate) return;
            Chart.RecalculatePanels(resizedPanels as List<AxisScaleCalculator>, null);
            Chart.Update();
        }

        /// <summary>
        /// Visibility is stored in ColorState rather than in this object.
        /// </summary>
        public bool GetIsVisible()
        {
            return ColorState.IsVisible;
        }

        private void SetIsVisible(bool value)
        {
            ColorState.IsVisible = value;
        }
    }

}
