/*
 * Switches a chart panel between normal, maximized and minimized layouts and draws its faded grid
 * lines. Maximize and Minimize store the panel's top and bottom as fractions of the chart height,
 * change PanelStatus, pass the affected panels to the chart's OverlaysMaximized and then call
 * Update; Restore rebuilds the edges from those fractions. Maximize asks every other locked panel
 * to minimize, and restoring a maximized panel restores those same locked panels. Each of the
 * three returns early unless the panel is in the chart's panel list.
 */
using System;
using System.Collections.Generic;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class ChartCache : IDisposable
    {
        #region Public methods

        /// <summary>
        ///     Maximize overlay.
        /// </summary>
        internal void Maximize()
        {
            // HitTester is required because a minimized panel takes its collapsed height from it.
            if (PanelStatus == ChartPanelStatus.Maximized || Chart == null || HitTester == null)
            {
                return;
            }

            var panels = Chart.GetPanelsList() as List<ChartCache>;

            // If the list is not a List<ChartCache>, the cast yields null, the comparison with
            // true fails, and the method returns.
            if (panels?.Contains(this) != true)
            {
                return;
            }

            if (Chart.ActualHeight > 0 && PanelStatus != ChartPanelStatus.Minimized)
            {
                // Positions are stored as fractions of the chart height so Restore can rebuild
                // them at a different height, e.g. top 150 in a 600 high chart gives 0.25. A
                // minimized panel keeps the fractions saved before it collapsed.
                overlayParameters.TopRatio = ChartTop / Chart.ActualHeight;
                RelativeBottom = Bottom / Chart.ActualHeight;
            }
            PanelStatus = ChartPanelStatus.Maximized;

            var minimized = new List<ChartCache>();
            foreach (var item in panels)
            {
                // Only locked panels follow the maximize. Unlocked panels keep their layout.
                if (item == null || !item.IsLocked || item == this)
                {
                    continue;
                }

                // A panel that is already minimized returns at once but is still added to the
                // list. The single OverlaysMaximized and Update after the loop repaint the chart.
                item.Minimize(false);
                minimized.Add(item);
            }

            Chart.OverlaysMaximized(panels, minimized);
            Chart.Update();
        }

        /// <summary>
        ///     Minimize overlay.
        /// </summary>
        internal void Minimize(bool redraw = true)
        {
            if (PanelStatus == ChartPanelStatus.Minimized || Chart == null || HitTester == null)
            {
                return;
            }

            var panels = Chart.GetPanelsList() as List<ChartCache>;

            if (panels?.Contains(this) != true)
            {
                return;
            }

            PanelStatus = ChartPanelStatus.Minimized;
            // The fractions are taken before Bottom shrinks, so Restore brings back the full
            // height rather than the collapsed one.
            if (Chart.ActualHeight > 0)
            {
                overlayParameters.TopRatio = ChartTop / Chart.ActualHeight;
                RelativeBottom = Bottom / Chart.ActualHeight;
            }

            float size = HitTester.GetHeight();
            // With no hit tester height, the collapsed height is the font size plus 10. For
            // example, a 9 point font gives 19.
            if (size < float.Epsilon)
            {
                size = Chart?.Font?.Size ?? 9f;
                size += 10f;
            }

            Bottom = ChartTop + size;
            var list = new List<ChartCache> { this };
            // Only this panel is reported as minimized.
            Chart.OverlaysMaximized(panels, list);
            Chart.Update();
        }

        /// <summary>
        ///     Recover overlay if it minimized or maximized.
        /// </summary>
        internal void Restore(bool redraw = true)
        {
            if (Chart == null)
            {
                return;
            }

            var panels = Chart.GetPanelsList() as List<ChartCache>;

            if (panels?.Contains(this) != true)
            {
                return;
            }

            // A height of zero or less cannot rebuild the positions from the ratios, so nothing
            // changes.
            if (Chart.ActualHeight <= 0)
            {
                return;
            }

            if (PanelStatus == ChartPanelStatus.Maximized)
            {
                PanelStatus = ChartPanelStatus.Normal;
                ChartTop = overlayParameters.TopRatio * Chart.ActualHeight;
                Bottom = RelativeBottom * Chart.ActualHeight;
                // Locked panels are restored with redraw false, so only this call repaints the
                // chart, once, at the end.
                foreach (var item in panels)
                {
                    if (item != null && item.IsLocked && item != this)
                    {
                        item.Restore(false);
                    }
                }
            }
            else if (PanelStatus == ChartPanelStatus.Minimized)
            {
                PanelStatus = ChartPanelStatus.Normal;
                ChartTop = overlayParameters.TopRatio * Chart.ActualHeight;
                Bottom = RelativeBottom * Chart.ActualHeight;
            }

            if (redraw)
            {
                // A null list reports that no panel is minimized.
                Chart.OverlaysMaximized(panels, null);
                Chart.Update();
            }
        }

        /// <summary>
        ///     Get whether the overlay is visible.
        /// </summary>
        public bool GetVisible()
        {
            return overlayParameters.Visible;
        }

        private void SetVisible(bool value)
        {
            overlayParameters.Visible = value;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Horizontal lines are drawn at each yDic value, offset from ChartTop plus Margin plus
        /// Position, and run from x 0 to 2 pixels left of r. Vertical lines are drawn at the
        /// chart's grid positions and run from that offset down to Bottom.
        /// </summary>
        private void DrawLevelLines(D2DGraphics g, D2DRect r, int x, Dictionary<double, float> yDic)
        {
            if (g == null)
            {
                return;
            }
            float bottom = (float)(ChartTop + Margin + Position);
            const float left = 0;
            // The grid colour is drawn at a quarter alpha so the lines stay faint.
            D2DColor line = new D2DColor(0.25f, Chart.GridLineColor);
            if (yDic != null && yDic.Count > 0 && Chart.ShowHorizontalGridLines)
            {
                float right = r.left - 2;
                foreach (var item in yDic)
                {
                    float y = bottom + item.Value;
                    g.DrawLine(left, y, right, y, line);
                }
            }
            if (Chart.ShowVerticalGridLines)
            {
                for (int i = 0; i < Chart.VerticalGridPositions.Count; i++)
                {
                    // Position becomes x - 5 when it is zero or less. The bottom above was already
                    // computed, so the new value only shows on later calls.
                    if (Position <= 0)
                    {
                        Position = x - 5;
                    }
                    // Lines inside the right axis strip are skipped. For example, with a width of
                    // 800 and an axis of 60, positions from 740 up are not drawn.
                    if (Chart.VerticalGridPositions[i] >= Chart.ActualWidth - Chart.RightAxisWidth)
                    {
                        continue;
                    }
                    float lineX = Chart.VerticalGridPositions[i];
                    g.DrawLine(lineX, bottom, lineX, (float)Bottom, line);
                }
            }
        }

        #endregion
    }
}
