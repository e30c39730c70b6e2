using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace ChartRendering
{
    /// <summary>
    /// TPO Price Style
    /// </summary>
    internal sealed partial class TpoProfileBuilder : ChartPanel
    {
        #region Private methods
        /// <summary>
        /// Draws the point of control lines of the profile
        /// </summary>
        /// <param name="graphics">graphics object to draw on</param>
        /// <param name="styleParameters">the price style parameters</param>
        /// <param name="series">the profile to draw</param>
        /// <param name="xCoordinate">the x coordinate of the left side of the profile</param>
        /// <param name="width">the width of the profile</param>
        /// <param name="yLevels">the y-levels in pixel for every price</param>
        private void DrawPocLines(D2DGraphics graphics, TPOParameters styleParameters, VolumeProfileCalculator series, float xCoordinate, float width, Dictionary<double, float> yLevels)
        {
            LabelRenderState labelState = new LabelRenderState();
            labelState.Owner = this;
            labelState.LevelHeights = yLevels;
            labelState.Graphics = graphics;
            labelState.Left = width;
            labelState.LeftBound = xCoordinate;
            // The label state is filled before these checks, but labels are only drawn after every
            // required object is present.
            if ((graphics == null) || (this.Chart == null) || (styleParameters == null) || (series == null)) return;
            if (this.Series?.ChartId() == null) return;
            labelState.Provider = this.Series as ChartDataLoader;
            // Returning here means no symbol selection is available, which the label drawing needs
            // for price formatting.
            if (labelState.Provider?.GetTextColor()?.SymbolSelection == null) return;
            // Both lines go through the same label routine so POC and POCV share their positioning
            // and formatting.
            Action<double, string, D2DColor> drawLabel = labelState.DrawLabel;
            if (styleParameters.IsPOCLineVisible)
            {
                drawLabel(series.Midpoint(), "POC", styleParameters.POCColor.ToD2DColor());
            }
            if (styleParameters.IsPOCVolumeLineVisible)
            {
                var color = styleParameters.POCVolumeLineColor.ToD2DColor();
                drawLabel(series.Ratio(), "POCV", color);
            }
        }
        /// <summary>
        /// Draws the last price marker and, if enabled, the last price line
        /// </summary>
        /// <param name="graphics">graphics object to draw on</param>
        /// <param name="styleParameters">the price style parameters</param>
        /// <param name="series">the profile to draw</param>
        /// <param name="xCoordinate">the x coordinate of the left side of the profile</param>
        /// <param name="width">the width of the profile</param>
        /// <param name="height">not used</param>
        /// <param name="radius">the size of the last price marker</param>
        /// <param name="yLevels">the y-levels in pixel for every price</param>
        private void DrawLastPriceLine(D2DGraphics graphics, TPOParameters styleParameters, VolumeProfileCalculator series, float xCoordinate, float width, float height, float radius, Dictionary<double, float> yLevels)
        {
            float yLast = LookupLevel(series.Spread(), yLevels);
            D2DColor lastColor = styleParameters.ClosePriceColor.ToD2DColor();
            // The marker box is radius wide and sits against the right edge of the profile,
            // vertically centred on the last price level.
            D2DRect area = new D2DRect(xCoordinate + width - radius, yLast - radius * 0.5f, radius, radius);
            D2DPoint closePoint = area.Center;
            float lineWidth = radius * 0.125f;
            // Half the cross arm is four line widths; with radius 16, lineWidth is 2 and the half
            // arm is 8.
            float halfCrossSize = 2f * lineWidth + 2f * lineWidth;
            // The factors are cos 30° and sin 30°, so the two diagonals sit at ±30° and, with the
            // vertical stroke, form a six-pointed cross.
            float deltaX = 0.8660254f * halfCrossSize;
            float deltaY = 0.5f * halfCrossSize;
            graphics.DrawLine(closePoint.x, area.top, closePoint.x, area.bottom, lastColor, lineWidth);
            graphics.DrawLine(closePoint.x - deltaX, closePoint.y - deltaY, closePoint.x + deltaX, closePoint.y + deltaY, lastColor, lineWidth);
            graphics.DrawLine(closePoint.x + deltaX, closePoint.y - deltaY, closePoint.x - deltaX, closePoint.y + deltaY, lastColor, lineWidth);
            if (!styleParameters.DrawLastPriceLine) return;
            float yLastPriceLineStartX = 0f;
            // A partial-width line starts at the right edge of the latest level's area; without a
            // latest level, or with a NaN edge, it starts at x = 0 like a full-width line.
            if (styleParameters.LastPriceLineFullWidth == false)
            {
                if (series.GetLatestLevel() != null)
                {
                    yLastPriceLineStartX = series.GetLatestLevel().GetArea().right;
                    if (DoubleUtil.IsNaN(yLastPriceLineStartX))
                    {
                        yLastPriceLineStartX = 0f;
                    }
                }
            }
            else
            {
                yLastPriceLineStartX = 0f;
            }
            // The line stops one pixel left of the marker box so it does not run into the cross.
            graphics.DrawLine(yLastPriceLineStartX, closePoint.y, area.left - 1f, closePoint.y, styleParameters.LastPriceLineColor, styleParameters.LastPriceLineWidth, styleParameters.LastPriceLineStyle);
        }
        /// <summary>
        /// Draws the enabled reference lines with their labels
        /// </summary>
        /// <param name="graphics">graphics object to draw on</param>
        /// <param name="styleParameters">the price style parameters</param>
        /// <param name="series">the series the reference lines belong to</param>
        /// <param name="xCoordinate">the x coordinate of the left side of the profile</param>
        /// <param name="width">the width of the profile</param>
        /// <param name="yLevels">the y-levels in pixel for every price</param>
        private void DrawReferenceLines(D2DGraphics graphics, TPOParameters styleParameters, ChartDataLoader series, float xCoordinate, float width, Dictionary<double, float> yLevels)
        {
            if (graphics == null) return;
            if (this.Chart == null) return;
            if (this.Chart.Font == null) return;
            if (styleParameters == null) return;
            if (styleParameters.ReferenceLines == null) return;
            // Empty reference line lists are skipped before the color conversion and font checks
            // below are used.
            if (styleParameters.ReferenceLines.Count < 1) return;
            if (series == null) return;
            if (series.GetTextColor()?.SymbolSelection == null) return;
            if (!styleParameters.IsReferenceLineEnabled) return;
            
            D2DColor referenceLinesColor = styleParameters.ReferenceLinesColor.ToD2DColor();

            foreach (var item in styleParameters.ReferenceLines)
            {
                // Only TPOOptionsReferenceLine entries are drawn; other items in the list are
                // ignored.
                if (!(item is TPOOptionsReferenceLine)) continue;
                if (!(item as TPOOptionsReferenceLine).IsEnabled) continue;
                float yCoordinate = LookupLevel(((TPOOptionsReferenceLine)item).Price, yLevels);
                graphics.DrawLine(xCoordinate, yCoordinate, xCoordinate + width, yCoordinate, referenceLinesColor, 1.0f);
                SymbolSelection symbolSelection = series.GetTextColor().SymbolSelection;
                string labelString = string.Empty;
                if (styleParameters.IsReferenceLineTextLabelsVisible && styleParameters.IsReferenceLinePriceLabelsVisible)
                {
                    // The price is rounded to the symbol tick and formatted with the symbol's
                    // decimal-places format string; with both options on, the label reads as the
                    // bracketed text followed by the price.
                    labelString = string.Format("[{0}] {1}", ((TPOOptionsReferenceLine)item).Label, string.Format("{0:" + symbolSelection.DecimalPlaces + "}", symbolSelection.RoundToTick(((TPOOptionsReferenceLine)item).Price)));
                }
                else if (styleParameters.IsReferenceLineTextLabelsVisible)
                {
                    labelString = ((TPOOptionsReferenceLine)item).Label;
                }
                else if (styleParameters.IsReferenceLinePriceLabelsVisible)
                {
                    labelString = string.Format("{0:" + symbolSelection.DecimalPlaces + "}", symbolSelection.RoundToTick(((TPOOptionsReferenceLine)item).Price));
                }
                if (labelString != null)
                {
                    // With neither label option on, the string stays empty and only the line is
                    // drawn.
                    if (!string.IsNullOrEmpty(labelString))
                    {
                        D2DSize size = this.Chart.MeasureText(graphics, labelString, Chart.Font);
                        // The label is right-aligned to the profile's right edge and placed above
                        // the line, with a 4-pixel gap on both axes.
                        D2DRect rect = new D2DRect(xCoordinate + width - size.width - 4, yCoordinate - size.height - 4, size.width, size.height);
                        graphics.DrawText(labelString, referenceLinesColor, Chart.Font, rect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, (Chart.Font.Bold == true ? DWriteFontWeight.Bold : DWriteFontWeight.Normal), (Chart.Font.Italic == true ? DWriteFontStyle.Italic : DWriteFontStyle.Normal), DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the TPO parameters of the chart
        /// </summary>
        /// <returns>the TPO parameters or null if there are none</returns>
        private TPOParameters CreateParameters()
        {
            if (this.Series?.Chart?.PriceStyleSettings == null) return null;
            PriceStyleParameters parameters;
            // Returns null when no TPO entry exists or when the stored entry is not a
            // TPOParameters.
            if (!this.Series.Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psTPO, out parameters)) return null;
            return parameters as TPOParameters;
        }
        /// <summary>
        /// Gets a list of profiles to draw, reusing the completed ones of the previous call
        /// </summary>
        /// <param name="styleParameters">the supplied style parameters</param>
        /// <param name="series">the supplied series</param>
        /// <returns>a list of profiles to draw</returns>
        private List<VolumeProfileCalculator> BuildLevelGroups(TPOParameters styleParameters, ChartDataLoader series)
        {
            List<VolumeProfileCalculator> result = null;
            SeriesState seriesToDraw = new SeriesState();
            seriesToDraw.Count = styleParameters.Crc();
            seriesToDraw.Timestamp = TironeLevelsDrawing.GetBarDate(TradesAndVolumesDisplayItemExtensions.GetLastBar(series.GetLineStyle()));
            // Reuse is taken only when a previous layout exists, has a positive Depth, and
            // IsEqualTo matches this state's Count (the parameter Crc) and Timestamp (date of the
            // last bar); any change in parameters or last bar forces a full rebuild.
            if (this.Layout != null && this.Layout.Items != null && this.Layout.Depth > 0 && this.Layout.IsEqualTo(seriesToDraw))
            {
                result = new List<VolumeProfileCalculator>();
                result.AddRange(this.Layout.Items);
                // Only groups from the stored Depth onward are rebuilt, using the stored Weight as
                // price step, and appended after the cached finished profiles, so the cached ones
                // keep their order before the new ones.
                var groupedSeries = styleParameters.GroupByWeek ? BuildBarGroups(series, styleParameters, this.Layout.Depth, this.Layout.Weight) : BuildTpoBlocksByCount(series, styleParameters, this.Layout.Depth, this.Layout.Weight);
                if (groupedSeries != null)
                {
                    result.AddRange(groupedSeries);
                }
                return result;
            }
            // The price step is computed only on a full rebuild; the reuse path keeps the step
            // stored in the layout so old and new profiles share the same levels.
            seriesToDraw.Weight = ComputePriceStep(series, styleParameters);
            if (styleParameters.GroupByWeek == false)
            {
                result = BuildTpoProfiles(series, styleParameters, seriesToDraw.Weight);
            }
            else
            {
                result = BuildTpoBlocks(series, styleParameters, seriesToDraw.Weight);
            }
            // Nothing is cached when no profiles were built, so the previous layout stays in
            // place.
            if (result == null) return null;
            if (result.Count < 1) return null;
            seriesToDraw.Items = new List<VolumeProfileCalculator>();
            // Every profile except the last is cached; the last one is still open and is
            // recomputed on every call. With 5 profiles, items 0 to 3 are stored and item 4 is
            // rebuilt next time.
            for (int i = 0; i < result.Count - 1; i++)
            {
                seriesToDraw.Items.Add(result[i]);
            }
            // The period of the open profile is stored as Depth, the point from which the next
            // incremental build starts.
            seriesToDraw.Depth = result[result.Count - 1].Period();
            this.Layout = seriesToDraw;
            return result;
        }
        #endregion
    }
}
