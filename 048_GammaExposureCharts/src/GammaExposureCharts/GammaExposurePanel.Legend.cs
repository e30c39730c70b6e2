/*
 * Handles the chart's legend customization by discarding the generated items and rebuilding one
 * item for each legend-visible series of the exposure chart, copying that series' fill, border and
 * marker styling. When the panel is read-only, two more items tagged as positive and negative
 * gamma are appended after the series items. Their fills are blended from the current Metro canvas
 * colour and an accent colour. Text cells use the panel's Font, and any exception is logged rather
 * than propagated.
 */
namespace GammaExposureCharts;

using IxroLio.GammaExposure.Resources;
using IxroLio.UI;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

internal sealed partial class GammaExposurePanel : AbstractPartControl
{
    private void CustomizeLegend(object sender, CustomizeLegendEventArgs e)
    {
        try
        {
            // The event can arrive without a legend item collection, and in that case the legend
            // is left untouched rather than cleared.
            if (e == null || e.LegendItems == null)
                return;

            // Clearing first drops the items the chart generated itself, so each series appears
            // once, with the styling copied below, instead of twice.
            e.LegendItems.Clear();
            foreach (Series series in data.ExposureChart.Series)
            {
                // Series hidden from the legend get no item, and the remaining items keep the
                // order of data.ExposureChart.Series.
                if (!series.IsVisibleInLegend)
                    continue;

                string legendText = series.LegendText;
                LegendItem item = new LegendItem();
                item.BackGradientStyle = series.BackGradientStyle;
                item.BackHatchStyle = series.BackHatchStyle;
                item.Color = series.Color;
                item.BackSecondaryColor = series.BackSecondaryColor;
                item.BorderDashStyle = series.BorderDashStyle;
                item.BorderWidth = series.BorderWidth;
                // The three-argument FromArgb sets alpha to 255, so the border and marker border
                // are drawn opaque even when the series colour is translucent.
                item.BorderColor = Color.FromArgb(series.BorderColor.R, series.BorderColor.G, series.BorderColor.B);
                item.MarkerBorderColor = Color.FromArgb(series.MarkerBorderColor.R, series.MarkerBorderColor.G, series.MarkerBorderColor.B);
                item.ImageStyle = LegendImageStyle.Rectangle;
                item.MarkerColor = series.MarkerColor;
                item.MarkerBorderWidth = series.MarkerBorderWidth;
                item.ShadowColor = series.ShadowColor;
                item.MarkerImageTransparentColor = series.MarkerImageTransparentColor;
                item.MarkerSize = series.MarkerSize;
                item.MarkerStyle = series.MarkerStyle;
                item.SeriesName = series.Name;
                item.ToolTip = legendText;
                // Each item has two cells: the series symbol first, then a text cell showing the
                // legend text, which is also used as the tooltip.
                item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleCenter);

                LegendCell textCell = new LegendCell
                {
                    Alignment = ContentAlignment.MiddleLeft,
                    BackColor = Color.Transparent,
                    CellType = LegendCellType.Text,
                    Font = Font
                };
                // Enabled series get their text drawn in data.BackgroundColor, and disabled ones
                // in GammaPositiveColor.
                textCell.ForeColor = series.Enabled ? data.BackgroundColor : GammaPositiveColor;
                textCell.Text = legendText;
                item.Cells.Add(textCell);
                e.LegendItems.Add(item);
            }

            // The two gamma items below are added only in read-only mode; otherwise the legend
            // holds just the series items.
            if (!isReadOnly)
                return;

            string positiveToolTip = CtlStrikes.DecodeString(1028763557, null, 1);
            Color positiveCanvas = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            Color positiveSecondaryCanvas = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // Each channel is a weighted mix of canvas and accent, 207 and 48 parts out of 255, so
            // the result always stays within 0 to 255. The second gradient colour below mixes them
            // nearly half and half and is therefore stronger.
            Color positiveColor = Color.FromArgb(
                (207 * positiveCanvas.R + 48 * GammaExposureCalculator.GetNamedColor(152, 167).R) / 255,
                (207 * positiveCanvas.G + 48 * GammaExposureCalculator.GetNamedColor(156, 163).G) / 255,
                (207 * positiveCanvas.B + 48 * GammaExposureCalculator.GetNamedColor(244, 203).B) / 255);
            Color positiveSecondaryColor = Color.FromArgb(
                (127 * positiveSecondaryCanvas.R + 128 * GammaExposureCalculator.GetNamedColor(196, 251).R) / 255,
                (127 * positiveSecondaryCanvas.G + 128 * GammaExposureCalculator.GetNamedColor(567, 520).G) / 255,
                (127 * positiveSecondaryCanvas.B + 128 * GammaExposureCalculator.GetNamedColor(858, 869).B) / 255);

            // SeriesName is empty, so the item is not bound to any series; the Tag set after it is
            // what marks it as the positive gamma entry.
            LegendItem positiveItem = new LegendItem
            {
                Color = positiveColor,
                BackSecondaryColor = positiveSecondaryColor,
                BackGradientStyle = GradientStyle.VerticalCenter,
                BorderColor = data.BackgroundColor,
                BorderWidth = 1,
                BorderDashStyle = ChartDashStyle.Solid,
                ImageStyle = LegendImageStyle.Rectangle,
                MarkerBorderColor = data.BackgroundColor,
                MarkerBorderWidth = 1,
                MarkerColor = data.BackgroundColor,
                SeriesName = string.Empty,
                ToolTip = positiveToolTip
            };
            positiveItem.Tag = LegendTarget.PositiveGamma;
            positiveItem.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleCenter);

            LegendCell positiveCell = new LegendCell
            {
                Alignment = ContentAlignment.MiddleLeft,
                BackColor = Color.Transparent,
                CellType = LegendCellType.Text,
                Font = Font
            };
            // The text colour of this item follows IsLegendVisible, while the negative item below
            // follows IsAxisVisible.
            positiveCell.ForeColor = IsLegendVisible ? data.BackgroundColor : GammaPositiveColor;
            positiveCell.Text = positiveToolTip;
            positiveItem.Cells.Add(positiveCell);
            e.LegendItems.Add(positiveItem);

            string negativeToolTip = CtlStrikes.DecodeString(1028763611, null, 5);
            Color negativeCanvas = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            Color negativeSecondaryCanvas = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // Worked example with a white canvas (255,255,255) and red (255,0,0): the main colour
            // comes out as (255,207,207) and the secondary colour as (255,127,127), a pale and a
            // stronger pink.
            Color negativeColor = Color.FromArgb(
                (207 * negativeCanvas.R + 48 * Color.Red.R) / 255,
                (207 * negativeCanvas.G + 48 * Color.Red.G) / 255,
                (207 * negativeCanvas.B + 48 * Color.Red.B) / 255);
            Color negativeSecondaryColor = Color.FromArgb(
                (127 * negativeSecondaryCanvas.R + 128 * Color.Red.R) / 255,
                (127 * negativeSecondaryCanvas.G + 128 * Color.Red.G) / 255,
                (127 * negativeSecondaryCanvas.B + 128 * Color.Red.B) / 255);

            LegendItem negativeItem = new LegendItem
            {
                Color = negativeColor,
                BackSecondaryColor = negativeSecondaryColor,
                BackGradientStyle = GradientStyle.VerticalCenter,
                BorderColor = data.BackgroundColor,
                BorderWidth = 1,
                BorderDashStyle = ChartDashStyle.Solid,
                ImageStyle = LegendImageStyle.Rectangle,
                MarkerBorderColor = data.BackgroundColor,
                MarkerBorderWidth = 1,
                MarkerColor = data.BackgroundColor,
                SeriesName = string.Empty,
                ToolTip = negativeToolTip
            };
            // The negative item is built exactly like the positive one except for its tooltip
            // text, its red accent, this Tag and the flag that picks its text colour.
            negativeItem.Tag = LegendTarget.NegativeGamma;
            negativeItem.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleCenter);

            LegendCell negativeCell = new LegendCell
            {
                Alignment = ContentAlignment.MiddleLeft,
                BackColor = Color.Transparent,
                CellType = LegendCellType.Text,
                Font = Font
            };
            negativeCell.ForeColor = IsAxisVisible ? data.BackgroundColor : GammaPositiveColor;
            negativeCell.Text = negativeToolTip;
            negativeItem.Cells.Add(negativeCell);
            e.LegendItems.Add(negativeItem);
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed, so a failure midway leaves the legend with only the
            // items added before it.
            zalneBex.Logger.Iceberg.Error(ex);
        }
    }
}
