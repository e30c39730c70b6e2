/*
 * Draws a TPO profile panel with Direct2D and works out which of its header areas a point hits.
 * Draw builds level groups from the series' loader, keeps those that pass the visible-profile
 * filter, and splits the usable width into equal columns, one per profile. It records a centre x
 * for each bar index in Chart.BarPositions, then draws each profile and finally reference lines.
 * DrawHeader draws either a small info icon or a full info panel, depending on the TPO parameters'
 * InfoPanel flag. It also stores LabelRect, ClipRect and Bounds, which IsPointInside and Draw read
 * later, so hit testing reflects the most recently drawn header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;
using StockChartDX.Resources;

namespace ChartRendering
{
    internal sealed partial class TpoProfileBuilder : ChartPanel
    {
        /// <summary>
        /// Returns true when the point lies in the panel's close area (ClipRect) or in the
        /// collapsed-panel icon (LabelRect), and sets InfoPanel to match. Hitting ClipRect sets it
        /// false and hitting LabelRect sets it true.
        /// </summary>
        public override bool IsPointInside(D2DPoint pt)
        {
            var parameters = CreateParameters();

            if (parameters is TPOParameters tpo)
            {
                // DrawHeader sets whichever of the two rects is inactive to NaN, so at most one of
                // these tests can pass after a header draw.
                if (!float.IsNaN(ClipRect.left) && ClipRect.Contains(pt.x, pt.y))
                {
                    tpo.InfoPanel = false;
                    return true;
                }
                if (!float.IsNaN(LabelRect.left) && LabelRect.Contains(pt.x, pt.y))
                {
                    tpo.InfoPanel = true;
                    return true;
                }
            }

            return false;
        }

        public override void Draw(D2DGraphics graph, bool toPng = false)
        {
            // The render state's Threshold is set further down, before it filters the profiles.
            var state = new RenderState();
            state.Owner = this;

            if (Series?.ChartId() == null || Chart == null || graph == null)
                return;

            var loader = Series as ChartDataLoader;

            if (loader == null)
                return;

            var barSerie = loader.GetLineStyle();

            // A null style list is treated like an empty one, so both end the draw.
            if ((barSerie == null ? 0 : barSerie.Count) < 1)
                return;

            var parameters = CreateParameters();

            if (!(parameters is TPOParameters tpo))
                return;

            var indexDict = new Dictionary<double, float>();

            if (toPng)
                Layout = null;

            // Nothing is drawn at all, header included, when no level groups come back.
            var profiles = BuildLevelGroups(tpo, loader);

            if (profiles == null || profiles.Count < 1)
                return;

            DrawHeader(graph);
            // The threshold is one more than Chart.ProfileLimit and is read by IsWithinLimit when
            // the profiles are filtered below.
            state.Threshold = Chart.ProfileLimit + 1;

            if (Chart.FirstVisibleProfile < 0)
                Chart.FirstVisibleProfile = 0;

            // Positions are rebuilt from scratch on every draw, so bar indices from an earlier
            // frame never remain.
            Chart.BarPositions.Clear();
            // This is a deferred query, so Count, Min, Max and the foreach each run IsWithinLimit
            // again over profiles. The state it reads must not change between these uses.
            var visible = profiles.Where(state.IsWithinLimit);

            Chart.VisibleProfileCount = visible.Count();

            if (Chart.VisibleProfileCount < 1)
                return;

            Provider.Profiles = visible;

            // The range is filled from the visible profiles: their count, the first visible index,
            // the limit, the smallest Period() and the largest BarIndex().
            var range = new ChartRangeState();
            range.Red(Chart.VisibleProfileCount);
            range.Alpha(Chart.FirstVisibleProfile);
            range.Limit(Chart.ProfileLimit);
            range.Green(visible.Min(x => x.Period()));
            range.Blue(visible.Max(x => x.BarIndex()));
            Options = range;

            float xLeftOffset = 0f;
            var xRightOffset = Chart.RContentWidth - Chart.PaddingRight - Chart.PaddingLeft;

            // When the info panel is open, profiles start 4 units to the right of its right edge,
            // and the available width shrinks by that amount.
            if (tpo.InfoPanel && !float.IsNaN(Bounds.left))
            {
                xLeftOffset = Bounds.right + 4f;
                xRightOffset -= xLeftOffset;
            }

            // Example: RContentWidth 800, PaddingRight 40 and PaddingLeft 10 give 750. With an
            // open panel whose right edge is 96, xLeftOffset is 100 and 650 remains. Four visible
            // profiles then give floor(640 / 4) = 160 per column.
            var columnWidth = (int)Math.Floor((xRightOffset - Chart.PaddingLeft) / Chart.VisibleProfileCount);

            var left = xLeftOffset;

            foreach (var item in visible)
            {
                // This is the column's horizontal centre. With left 100 and width 160, it is 180.
                var xSpace = left + columnWidth * 0.5;

                for (var index = item.Period(); index <= item.BarIndex(); index++)
                {
                    // When profiles overlap in index range, the first profile to claim an index
                    // keeps its position.
                    if (Chart.BarPositions.ContainsKey(index))
                        continue;

                    Chart.BarPositions.Add(index, xSpace);
                }

                DrawTpoProfile(graph, tpo, item, Chart.VisibleProfileCount, columnWidth, left, indexDict);

                left += columnWidth;
            }

            // Reference lines are drawn last, over all profiles, and get the same indexDict that
            // was passed to every DrawTpoProfile call.
            DrawReferenceLines(graph, tpo, loader, xLeftOffset, xRightOffset, indexDict);
        }

        private void DrawHeader(D2DGraphics graph)
        {
            if (graph == null || Chart == null || Series?.ChartId() == null)
                return;

            var loader = Series as ChartDataLoader;

            if (loader?.GetTextColor()?.SymbolSelection == null)
                return;

            var parameters = CreateParameters();

            if (!(parameters is TPOParameters ptop))
                return;

            var font = Chart.Font;

            // Collapsed state: only the icon is drawn, with its bottom 20 units above the
            // baseline. It becomes the sole clickable area.
            if (!ptop.InfoPanel)
            {
                var imgInfoPanelOff = Chart.MeasureString(graph, Images.info_panel_off_14, font);
                var imgInfoPanelOffY = (float)(Series.ChartId().BaseLine - 20d - imgInfoPanelOff.height);

                var infoRect = new D2DRect(4f, imgInfoPanelOffY, imgInfoPanelOff.width, imgInfoPanelOff.height);

                DrawLabel(graph, infoRect);

                LabelRect = infoRect;
                ClipRect = D2DRect.NaN;
                Bounds = D2DRect.NaN;
                return;
            }

            LabelRect = D2DRect.NaN;

            var foreColor = Chart.ChartForeColor;
            // The panel colour is the inverted foreground colour, with white replaced by dark gray
            // and then given 0.66 alpha.
            var panelColor = foreColor.Invert();

            if (panelColor == D2DColor.White)
                panelColor = D2DColor.DarkGray;

            panelColor = new D2DColor(0.66f, panelColor);

            var title = Title;
            var caption = Caption;

            var textSize = Chart.MeasureString(graph, title, font);
            var periodTextSize = Chart.MeasureString(graph, caption, font);
            var textHeight = Math.Max(textSize.height, periodTextSize.height);
            var yTextWidth = Chart.MeasureString(graph, Images.vol_12, font);
            var yPicWidth = Chart.MeasureString(graph, Images.menu_20, font);

            // The panel height stacks three rows: the vol row, the tools row, and one row as tall
            // as the taller of title and caption.
            textHeight += yTextWidth.height + yPicWidth.height;
            var panelWidth = textSize.width + periodTextSize.width;
            panelWidth = Math.Max(panelWidth, yPicWidth.width) + 12f;
            // Spacing only grows, so the panel keeps its widest width across draws even when the
            // text gets shorter.
            Spacing = Math.Max(Spacing, panelWidth);
            panelWidth = Spacing;

            var trect = new D2DRect(
                4f,
                (float)(Series.ChartId().MinValue + 50d),
                panelWidth,
                textHeight);

            Bounds = trect;
            graph.FillRectangle(trect, panelColor);

            var volRect = new D2DRect(
                trect.left + 4f,
                trect.top,
                yTextWidth.width,
                yTextWidth.height);

            // This is a square in the top-right corner, with a side equal to the vol row height.
            // It becomes ClipRect, the area that collapses the panel.
            var prect = new D2DRect(
                trect.right - yTextWidth.height,
                trect.top,
                yTextWidth.height,
                yTextWidth.height);

            // Отрисовка
            graph.DrawText(Images.vol_12,
                foreColor,
                font,
                volRect,
                DWriteTextAlignment.Leading,
                DWriteParagraphAlignment.Center,
                font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip);

            DrawDiagonal(graph, prect);

            ClipRect = prect;

            var toolsRect = new D2DRect(
                trect.left + 4f,
                volRect.bottom,
                yPicWidth.width,
                yPicWidth.height);

            // With no tools object, the tools row keeps its height but is left empty.
            if (Tools != null)
            {
                graph.DrawText(Tools.GetDisplayText(),
                    foreColor,
                    font,
                    toolsRect,
                    DWriteTextAlignment.Leading,
                    DWriteParagraphAlignment.Center,
                    font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal,
                    DWriteWordWrapping.NoWrap,
                    DWriteTextOptions.Clip);
            }

            var titleRect = new D2DRect(
                trect.left + 4f,
                toolsRect.bottom,
                textSize.width,
                textSize.height);

            // Отрисовка
            graph.DrawText(title,
                foreColor,
                font,
                titleRect,
                DWriteTextAlignment.Trailing,
                DWriteParagraphAlignment.Center,
                font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip);

            // The caption sits 4 units to the right of the title, on the same row.
            var periodRect = new D2DRect(
                trect.left + 4f + textSize.width + 4f,
                toolsRect.bottom,
                periodTextSize.width,
                periodTextSize.height);

            graph.DrawText(caption,
                foreColor,
                font,
                periodRect,
                DWriteTextAlignment.Leading,
                DWriteParagraphAlignment.Center,
                font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip);
        }
    }
}
