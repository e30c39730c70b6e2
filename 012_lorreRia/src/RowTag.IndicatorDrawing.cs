/*
 * Fills one grid row's indicator cells from an indicator script's indexed results and caches the
 * resulting colors. For each result series, DrawOnly reads the value at the series' last bar and
 * asks the m_onGetIndicatorCell callback for the matching cell. It writes that value into the
 * cell, showing the error value as negative infinity. It then colors the cell from the matching
 * custom-colors series, or else from the grid's default styles. The four colors that result are
 * stored in m_indicatorsStyle under an "ID|index" key. Calculate runs CalculateOnly and then
 * DrawOnly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Concurrent;
using DevComponents.DotNetBar.SuperGrid;
using PrinoTec;
using PrinoTec.EasyScript;

namespace lorreRia
{
    public partial class RowTag
    {
        /// <summary>
        /// Returns without touching any cell when the indicator is null or its results are null or
        /// empty. Each series is handled on its own, so a skipped series does not stop the later
        /// ones.
        /// </summary>
        public void DrawOnly(DataManagerScriptedIndicator Indicator, bool forceCellStyle)
        {
            if (Indicator == null) return;

            var resultsClone = Indicator.Script.ResultsIndexed;

            if (resultsClone == null) return;
            if (resultsClone.Count < 1) return;

            // translate calc results into grid cell contents / styles
            foreach (var item in resultsClone)
            {
                var index = item.Key;
                Tuple<Color, Color, Color, Color> style = null;

                TaSdkField indicatorHistData = item.Value;
                if (indicatorHistData == null || indicatorHistData.Data == null)
                    continue;

                // MetaArray[0] is taken as a count of filled bars, so the last bar sits one below
                // it; a count of 0 gives -1, so such a series is skipped.
                int ticksIndex = indicatorHistData.MetaArray[0] - 1;
                if (ticksIndex < 0)
                    continue;
                var value = indicatorHistData.Data[ticksIndex];

                // The callback maps the indicator, the series index and this row to a cell. If no
                // callback is set or it returns no cell, the series is skipped and no style is
                // cached for it.
                GridCell cell = m_onGetIndicatorCell?.Invoke(Indicator, index, this);
                if (cell == null)
                    continue;

                // error values are shown as negative infinity
                if (Math.Abs(value - -987654321.0) < double.Epsilon)
                {
                    cell.Value = double.NegativeInfinity;
                }
                else
                {
                    cell.Value = value;
                }

                TaSdkField indicatorCustomHistData;
                // A series with no entry in CustomColorsIndexed, or with null data there, falls
                // through to the non-custom styling below.
                if (!Indicator.Script.CustomColorsIndexed.TryGetValue(index, out indicatorCustomHistData))
                {
                    indicatorCustomHistData = null;
                }

                bool customColored = false;
                if (indicatorCustomHistData != null && indicatorCustomHistData.Data != null)
                {
                    ticksIndex = indicatorCustomHistData.MetaArray[0] - 1;
                    int color = (int)indicatorCustomHistData.Data[ticksIndex];
                    // Any color value other than 0x7E7E7E marks the series as custom colored; that
                    // exact value leaves the cell to the default styling.
                    if (color != 0x7E7E7E)
                    {
                        customColored = true;

                        if (Math.Abs(indicatorHistData.Data[ticksIndex] - -987654321.0) < double.Epsilon)
                        {
                            // When the bar holds the error value, the cell takes the panel's
                            // default colors for both states instead of the custom color.
                            GridPanel panel = cell.GridPanel;
                            cell.CellStyles.Default.Background.Color1 = panel.DefaultVisualStyles.CellStyles.Default.Background.Color1;
                            cell.CellStyles.Default.Background.Color2 = panel.DefaultVisualStyles.CellStyles.Default.Background.Color2;
                            cell.CellStyles.Default.TextColor = panel.DefaultVisualStyles.CellStyles.Default.TextColor;
                            cell.CellStyles.Selected.Background.Color1 = panel.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
                            cell.CellStyles.Selected.Background.Color2 = panel.DefaultVisualStyles.CellStyles.Selected.Background.Color2;
                            cell.CellStyles.Selected.TextColor = panel.DefaultVisualStyles.CellStyles.Selected.TextColor;
                        }
                        else
                        {
                            // the color values are from easy script editor
                            cell.CellStyles.Default.Background.Color1 = Color.FromArgb(255, Color.FromArgb(color));
                            // Color.FromArgb(int) takes alpha from the top byte, so 0x0000FF alone
                            // would be transparent; wrapping it with alpha 255 gives opaque blue.
                            // Both gradient stops and the selected state reuse that color, so
                            // selecting the cell does not change its look.
                            cell.CellStyles.Default.Background.Color2 = cell.CellStyles.Default.Background.Color1;
                            cell.CellStyles.Default.TextColor = calneVo.Extensions.InverseBW(cell.CellStyles.Default.Background.Color1);
                            cell.CellStyles.Selected.Background.Color1 = cell.CellStyles.Default.Background.Color1;
                            cell.CellStyles.Selected.Background.Color2 = cell.CellStyles.Default.Background.Color1;
                            cell.CellStyles.Selected.TextColor = cell.CellStyles.Default.TextColor;
                        }
                    }
                }

                if (!customColored)
                {
                    // With forceCellStyle, background and text of both states are reset to the
                    // grid-wide defaults. Without it, only the text colors are reset, so a
                    // background set on an earlier pass stays.
                    if (forceCellStyle)
                    {
                        // Cell style
                        cell.CellStyles.Default.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
                        cell.CellStyles.Default.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color2;
                        cell.CellStyles.Default.TextColor = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.TextColor;

                        cell.CellStyles.Selected.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
                        cell.CellStyles.Selected.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2;
                        cell.CellStyles.Selected.TextColor = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.TextColor;
                    }
                    else
                    {
                        cell.CellStyles.Default.TextColor = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.TextColor;

                        Color selectedTextColor = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.TextColor;
                        // A selected text color whose ARGB is 0 (all channels zero) falls back to
                        // the default text color.
                        cell.CellStyles.Selected.TextColor = selectedTextColor.ToArgb() != 0
                            ? selectedTextColor
                            : cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.TextColor;
                    }
                }

                // The tuple order is default background, default text, selected background,
                // selected text; only Color1 of each background is kept.
                style = new Tuple<System.Drawing.Color, System.Drawing.Color, System.Drawing.Color, System.Drawing.Color>(
                     cell.CellStyles.Default.Background.Color1,
                     cell.CellStyles.Default.TextColor,
                     cell.CellStyles.Selected.Background.Color1,
                     cell.CellStyles.Selected.TextColor
                 );

                // For example, indicator ID 7 and series index 2 give the key "7|2". AddOrUpdate
                // replaces any earlier style under that key with the latest one.
                string indexKey = string.Format("{0}|{1}", Indicator.ID, index);
                m_indicatorsStyle.AddOrUpdate(indexKey, style, (key, oldValue) => style);
            }
        }

        /// <summary>
        /// CalculateOnly runs before DrawOnly, which reads Indicator.Script.ResultsIndexed. Drawing
        /// passes false, so backgrounds are not reset to the grid defaults.
        /// </summary>
        public void Calculate(DataManagerScriptedIndicator Indicator)
        {
            this.CalculateOnly(Indicator);
            this.DrawOnly(Indicator, false);
        }

    }
}
