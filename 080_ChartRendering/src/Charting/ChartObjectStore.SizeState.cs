/*
 * Draws faint guide lines for a chart panel and moves the panel between normal, maximized and
 * minimized sizes. Before a panel collapses or grows, its lower bound and height are saved on
 * Cursors as fractions of the chart width, and Restore multiplies them back by the current width.
 * Maximizing a panel minimizes the other panels whose crosshair is visible, and restoring a
 * maximized panel restores them. Each path then hands the ordered panel list to NormalizeSeries
 * and calls Update once. A linked flag is also read and written through Cursors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;
using StockChartDX;

namespace Charting
{
    /// <summary>
    /// Stock Chart Child Panel
    /// </summary>
    internal sealed partial class ChartObjectStore : IDisposable
    {
        /// <summary>
        /// Handle the client area drawing routine.
        /// </summary>
        private void DrawGuideLines(D2DGraphics graphics, D2DRect clip, int startIndex, Dictionary<double, float> priceLines)
        {
            if (graphics == null)
                return;

            // Lines start below the panel's header: with LowerBound 200, Offset 20 and Gap 4, top
            // is 224, and each price line's value is added to it as a vertical offset.
            float top = (float)(LowerBound + Offset + Gap);
            // Every guide line uses the chart fill color at a quarter of its alpha.
            D2DColor lineColor = new D2DColor(0.25f, Chart.fillColor);

            // Only the dictionary values are used, as y offsets; the price keys play no part in
            // drawing.
            if (priceLines != null && priceLines.Count > 0 && Chart.ShowTimeAxis)
            {
                float left = 0f;
                // Horizontal lines run from the left edge to 2 pixels short of the clip's left
                // side.
                float right = clip.left - 2f;
                foreach (KeyValuePair<double, float> line in priceLines)
                {
                    float y = top + line.Value;
                    ChartUtilities.DrawStyledLine(graphics, left, y, right, y, lineColor, 1f,
                        D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                        D2DLineJoinStyle.Miter, null, 889, 789);
                }
            }

            if (Chart.ShowAxes)
            {
                for (int i = 0; i < Chart.indexList.Count; i++)
                {
                    // Lines in the right padding are skipped: with plotWidth 800 and rightPadding
                    // 60, an index of 740 or more draws nothing.
                    if (Chart.indexList[i] >= Chart.plotWidth - Chart.rightPadding)
                        continue;

                    float x = Chart.indexList[i];
                    // Each vertical line runs from the content top down to Height.
                    ChartUtilities.DrawStyledLine(graphics, x, top, x, (float)Height, lineColor, 1f,
                        D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                        D2DLineJoinStyle.Miter, null, 853, 825);
                }
            }
        }

        /// <summary>
        /// Maximizes this panel, minimizes the other visible panels and redraws the control.
        /// </summary>
        internal void MaximizeAndRefresh()
        {
            if (PanelStatus == ChartPanelStatus.Maximized || Chart == null || Renderer == null)
                return;

            List<ChartObjectStore> panels = Chart.GetOrderedSeries();
            if (panels == null || !panels.Contains(this))
                return;

            // The panel's position and height are saved as fractions of the chart width, so
            // Restore can rebuild them after the chart has been resized. With a width of 800, a
            // lower bound of 200 gives 0.25.
            // A zero width would mean dividing by zero, so the old ratios are kept; a minimized
            // panel also keeps them, as they were saved before it collapsed.
            if (Chart.ChartWidth > 0 && PanelStatus != ChartPanelStatus.Minimized)
            {
                Cursors.LowerBoundRatio = LowerBound / Chart.ChartWidth;
                Cursors.HeightRatio = Height / Chart.ChartWidth;
            }
            // The status changes only after the ratios are saved, because that step checks the old
            // status.
            PanelStatus = ChartPanelStatus.Maximized;

            List<ChartObjectStore> minimized = new List<ChartObjectStore>();
            foreach (ChartObjectStore panel in panels)
            {
                // Other panels are minimized with refresh off, so normalizing and updating happen
                // once below instead of for each panel.
                if (panel == null || !panel.IsCrosshairVisible || panel == this)
                    continue;
                panel.Minimize(false);
                minimized.Add(panel);
            }

            Chart.NormalizeSeries(panels, minimized);
            Chart.Update();
        }

        internal void Minimize(bool refresh = true)
        {
            if (PanelStatus == ChartPanelStatus.Minimized || Chart == null || Renderer == null)
                return;

            List<ChartObjectStore> panels = Chart.GetOrderedSeries();
            if (panels == null || !panels.Contains(this))
                return;

            // Ratios are saved whenever the width is positive, so Restore can rebuild the size
            // later.
            PanelStatus = ChartPanelStatus.Minimized;
            if (Chart.ChartWidth > 0)
            {
                Cursors.LowerBoundRatio = LowerBound / Chart.ChartWidth;
                Cursors.HeightRatio = Height / Chart.ChartWidth;
            }

            // The collapsed size is the renderer's Offset; if that is about zero, a font height (9
            // when none is found) plus 10 is used, so a 14-pixel font gives 24.
            float panelHeight = Renderer.Offset;
            if (panelHeight < float.Epsilon)
            {
                float? fontHeight = null;
                Font font = Chart != null ? AlertLine.GetControlFont<Control>(Chart, 21, '\u001B') : null;
                if (font != null)
                    fontHeight = ColoredAreaRenderer.GetFontHeight(font, '\u02FA', 673);
                panelHeight = fontHeight.GetValueOrDefault(9f);
                panelHeight += 10f;
            }

            // Height is measured from the same origin as LowerBound, so LowerBound 200 with a
            // collapsed size of 19 gives 219.
            Height = LowerBound + panelHeight;
            // MaximizeAndRefresh passes false and normalizes the whole list itself.
            if (!refresh)
                return;

            List<ChartObjectStore> minimized = new List<ChartObjectStore>();
            minimized.Add(this);
            Chart.NormalizeSeries(panels, minimized);
            Chart.Update();
        }

        internal void Restore(bool refresh = true)
        {
            if (Chart == null)
                return;

            List<ChartObjectStore> panels = Chart.GetOrderedSeries();
            if (panels == null || !panels.Contains(this))
                return;

            // A width of zero or less cannot rebuild the size from the ratios, so nothing changes.
            if (Chart.ChartWidth <= 0)
                return;

            // A maximized panel rebuilds its own size and brings back the other visible panels
            // without refreshing each one.
            if (PanelStatus == ChartPanelStatus.Maximized)
            {
                PanelStatus = ChartPanelStatus.Normal;
                LowerBound = Cursors.LowerBoundRatio * Chart.ChartWidth;
                Height = Cursors.HeightRatio * Chart.ChartWidth;

                foreach (ChartObjectStore panel in panels)
                {
                    if (panel == null || !panel.IsCrosshairVisible || panel == this)
                        continue;
                    // A panel that is already Normal passes through Restore unchanged.
                    panel.Restore(false);
                }
            }
            else if (PanelStatus == ChartPanelStatus.Minimized)
            {
                // A minimized panel rebuilds only itself; the other panels keep their sizes.
                PanelStatus = ChartPanelStatus.Normal;
                LowerBound = Cursors.LowerBoundRatio * Chart.ChartWidth;
                Height = Cursors.HeightRatio * Chart.ChartWidth;
            }

            if (refresh)
            {
                // Passing null means no panel is treated as collapsed while normalizing.
                Chart.NormalizeSeries(panels, null);
                Chart.Update();
            }
        }

        /// <summary>
        /// The flag lives on Cursors, so it sits next to the saved ratios.
        /// </summary>
        public bool ReadLinkedFlag()
        {
            return Cursors.IsLinked;
        }

        private void WriteLinkedFlag(bool value)
        {
            Cursors.IsLinked = value;
        }
    }
}
