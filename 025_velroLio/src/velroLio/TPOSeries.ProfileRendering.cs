/*
 * Renders the TPO (time price opportunity) profile for each group in chartState.Items: letters or
 * blocks per price level, optional volume bars, a last-price label background and a close marker,
 * followed by value area, initial balance, open range, POC and reference line overlays. Every
 * conversion from chart coordinates to pixels goes through TransformPoint. Each group's horizontal
 * origin is derived from its index in the enumeration of Items. While painting, the method refills
 * chartState.PointsByPosition with scale X to pixel X pairs, and each TPOPointInfo's ViewPoints
 * with the pixel and price of every letter drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using App.Formatting;
using Nevron.Chart;
using Nevron.GraphicsCore;

namespace velroLio;

public partial class TPOSeries : INCustomSeriesCallback
{
    private void RenderProfile(NChartRenderingContext2D context, NGraphics graphics)
    {
        // With no groups there is nothing to render, and PointsByPosition and ViewPoints keep
        // their previous contents.
        if (chartState.Items is not { Count: >= 1 }) return;

        chartState.PointsByPosition.Clear();

        cachedIndex = chartState.Items.Count;

        NPointF currentDrawLocation = default;

        // The group with the greatest key is the only one that gets the close-price marker further
        // down.
        var lastGroup = chartState.Items.OrderBy(_ => _.Key).Last().Value;

        var xAxis = chartState.Chart.Axis(StandardAxis.PrimaryX);

        var yAxis = chartState.Chart.Axis(StandardAxis.PrimaryY);

        NPointF center = default;

        // The transformed origin and the transformed (MaxValue, MaxValue) corner bound the pixel
        // area in which letters are painted.
        TransformPoint(new NVector2DD(0, 0), ref center, true);

        NPointF last = default;

        TransformPoint(new NVector2DD(double.MaxValue, double.MaxValue), ref last, true);

        const float volumeBarHeight = 10f;

        // Only the filled background of the last-price label is painted here. It is sized from the
        // measured label text and placed at the right or left edge of the content area, with its
        // bottom at the last price's pixel Y.
        if (valueLabel is not null)
        {
            var labelStyleColor = options.LastPriceColor;

            var strokeStyle = new NStrokeStyle(1, labelStyleColor);

            var initialSizePoint = new NPointF();

            var size = context.TextRenderer.MeasureText(valueLabel.Style.TextStyle, valueLabel.Text);

            NRectangleF rectangle;

            if (options.ScalePosition is ScaleOnEnum.Right)
            {
                TransformPoint(new NVector2DD(double.MaxValue, chartState.LastPrice), ref initialSizePoint, true);

                rectangle = new NRectangleF(chartState.Chart.ContentArea.Width - size.Width, initialSizePoint.Y - size.Height,
                    size.Width, size.Height);
            }
            else
            {
                TransformPoint(new NVector2DD(double.MinValue, chartState.LastPrice), ref initialSizePoint, true);

                rectangle = new NRectangleF(0, initialSizePoint.Y - size.Height, size.Width, size.Height);
            }

            var fillStyle = new NColorFillStyle(labelStyleColor);

            graphics.PaintRectangle(fillStyle, strokeStyle, rectangle);
        }

        var number = -1;

        // View points are rebuilt on every pass so they match what is currently drawn.
        pointInfos.ForEach(pointInfo => pointInfo.ViewPoints.Clear());

        var volumeMaxValue = double.NegativeInfinity;

        // Volume bars in split mode are scaled against the largest bar volume across all groups.
        if (options.IsVolumeBarVisible && options.SplitLetters)
        {
            foreach (var tpoProfitGroupInfo in chartState.Items)
            {
                if (tpoProfitGroupInfo.Value is null) continue;

                foreach (var tpoPointInfo in tpoProfitGroupInfo.Value.Infos.OrderBy(_ => _.Time))
                {
                    if (tpoPointInfo?.Bar is null) continue;

                    volumeMaxValue = Math.Max(volumeMaxValue, tpoPointInfo.Bar.Volume);
                }
            }

            // Tripling the maximum caps the tallest bar at a third of the visible price range. For
            // example, a maximum of 1000 becomes 3000, so a bar with volume 1000 rises one third
            // of the way from yAxis.PagingView.Begin.
            volumeMaxValue *= 3;
        }

        foreach (var pair in chartState.Items)
        {
            number++;

            var profitGroupInfo = pair.Value;

            geometry.ApplyLayout(options, profitGroupInfo);

            var duration = geometry.timeScale;

            // number is the group's index, so groups are laid out along X in index order, shifted
            // by topMargin times the group's Duration.
            var scaleEnd = number + geometry.topMargin * profitGroupInfo.Duration;

            // Groups whose start lies outside the visible X range are skipped entirely, overlays
            // included.
            if (scaleEnd > xAxis.PagingView.ViewRange.End) continue;

            if (scaleEnd < xAxis.PagingView.ViewRange.Begin) continue;

            var drawAsBlocks = CanFitLabels(context, graphics, profitGroupInfo, options.LetterFont);

            var noLabel = FitLabelFont(context, graphics, options.LetterFont);

            // Converts the fitted font size from points to pixels and shrinks it to 80%. For
            // example, a 9 pt font at 96 dpi gives 96 / 72 * 9 * 0.8 = 9.6 px, which is used as
            // the letter spacing.
            var noFontSize = graphics.Resolution / 72f * noLabel.Size * 0.8f;

            chartState.PointsByPosition.Add(profitGroupInfo.StartAt, 0f);

            if (options.IsVolumeBarVisible && options.SplitLetters)
            {
                List<TPOPointInfo> items1 = profitGroupInfo.Infos.OrderBy(_ => _.Time).ToList();

                foreach (TPOPointInfo item in items1)
                {
                    var barBlockColor = Color.FromArgb(64, options.VolumeColor);

                    var strokeStyle = new NStrokeStyle(1, barBlockColor);

                    // In split mode each bar's X offset comes from its time relative to
                    // geometry.minStart, scaled by geometry.scaledHeight.
                    double timeLocation = (item.Time.ToOADate() - geometry.minStart) * geometry.scaledHeight;

                    var point1 = scaleEnd + timeLocation;

                    var priceLabelStyle = yAxis.PagingView.Begin;

                    TransformPoint(new NVector2DD(point1, priceLabelStyle), ref currentDrawLocation, true);

                    var point2 = point1 + 0.05;

                    // The bar's top price is its volume's fraction of the scaled maximum, applied
                    // to the visible price range. The pixel height is then the difference between
                    // the two transformed Y values.
                    var thresholdBegin =
                        yAxis.PagingView.Begin + (yAxis.PagingView.End - yAxis.PagingView.Begin) *
                        (item.Bar.Volume / volumeMaxValue);

                    var nPointF = new NPointF(0, 0);

                    TransformPoint(new NVector2DD(point2, thresholdBegin), ref nPointF, true);

                    float thresholdBeginHeight = currentDrawLocation.Y - nPointF.Y;

                    // The rectangle is 4 px wide and is raised by volumeBarHeight above the
                    // axis-begin pixel.
                    var rectangle = new NRectangleF(currentDrawLocation.X, currentDrawLocation.Y - volumeBarHeight - thresholdBeginHeight, 4,
                        thresholdBeginHeight);

                    var sampleColor = new NColorFillStyle(barBlockColor);

                    graphics.PaintRectangle(sampleColor, strokeStyle, rectangle);
                }
            }

            for (var i = 0; i < Enumerable.Count(profitGroupInfo.Prices); i++)
            {
                var nextPoint = profitGroupInfo.Prices[i];

                object infoByPrice = profitGroupInfo.InfoByPrice[nextPoint];

                var point3 = nextPoint;

                var thresholdBegin1 = 0d;

                float num2 = 0;

                float location = 0;

                TransformPoint(new NVector2DD(scaleEnd, point3), ref currentDrawLocation, false);

                location = currentDrawLocation.X;

                // Per-price volume bars are drawn only when letters are not split by time.
                if (options.IsVolumeBarVisible && !options.SplitLetters)
                    DrawVolumeBar(profitGroupInfo, graphics, (TPOPriceLevelGroupInfo)infoByPrice, nextPoint, number);

                List<TPOPointInfo> tpoPointInfos = ((TPOPriceLevelGroupInfo)infoByPrice).PointInfos.OrderBy(_ => _.Time)
                    .ToList();

                foreach (TPOPointInfo item in tpoPointInfos)
                {
                    currentDrawLocation = default;

                    Color color = item.Color;

                    var str = item.Letter.ToString();

                    // In split mode each letter's X offset follows its time. Otherwise the offset
                    // starts at 0 and grows by one duration per letter.
                    if (options.SplitLetters)
                        thresholdBegin1 = (item.Time.ToOADate() - geometry.minStart) * geometry.scaledHeight;

                    Font currentFont = noLabel;

                    // The letter at the bar's open price with the group's first time is replaced
                    // by the string from KeyResolver.DecodeString, drawn bold in OpenLetterColor.
                    if (Math.Abs(nextPoint - profitGroupInfo.Bar.Open) < double.Epsilon &&
                        item.Time == profitGroupInfo.FirstInfo.Time)
                    {
                        str = KeyResolver.DecodeString(75000656, 'Î', 2);

                        currentFont = new Font(currentFont, FontStyle.Bold);

                        color = options.OpenLetterColor;
                    }

                    var localization = scaleEnd + thresholdBegin1;

                    // The anchor point is the centre of the letter's cell: half a duration to the
                    // right and half a price step up.
                    TransformPoint(new NVector2DD(localization + duration / 2,
                        point3 + options.MinPriceStepReal / 2), ref currentDrawLocation, true);

                    item.ViewPoints.Add(new TPOViewPoint { NPointF = currentDrawLocation, Price = nextPoint });

                    var scalePoint = default(NVector2DD);

                    // Blocks are drawn when options ask for them or when CanFitLabels returned
                    // true for this group.
                    if (options.DrawBlockInsteadOfLetters || drawAsBlocks)
                    {
                        var offset = scaleEnd + thresholdBegin1;

                        var finalPoint = offset + duration;

                        scalePoint.X = offset;

                        DrawInsetRectangle(profitGroupInfo, graphics, offset, finalPoint, point3, point3 + options.MinPriceStepReal, color);
                    }
                    else
                    {
                        var isBold = false;

                        if (Math.Abs(nextPoint - profitGroupInfo.Bar.Close) < double.Epsilon)
                        {
                            currentFont = new Font(currentFont, FontStyle.Bold);

                            isBold = true;
                        }

                        // num2 grows by 1 for the first letter and by noFontSize after that. With
                        // noFontSize 10, the values for the first three letters are 1, 11 and 21.
                        if (Math.Abs(num2) < float.Epsilon)
                        {
                            num2++;
                        }
                        else
                        {
                            num2 += noFontSize;
                        }

                        // When letters are not split, any letter that would land beyond the packed
                        // position is pulled back to location + num2 + half a font size, so
                        // letters stay tightly packed from the left.
                        if (!options.SplitLetters && currentDrawLocation.X > location + num2)
                        {
                            currentDrawLocation.X = location + num2 + noFontSize / 2f;
                        }

                        // Letters are painted only when their pixel lies strictly between the
                        // transformed origin and the transformed maximum corner on both axes.
                        if (currentDrawLocation.X > center.X && currentDrawLocation.Y < center.Y &&
                            currentDrawLocation.X < last.X && currentDrawLocation.Y > last.Y)
                        {
                            // The letter at the close price with the group's last time is shifted
                            // half a font size right and gets the string from
                            // ChartOptionsForm.DecodeString appended.
                            if (Math.Abs(nextPoint - profitGroupInfo.Bar.Close) < double.Epsilon &&
                                item.Time == profitGroupInfo.LastInfo.Time)
                            {
                                currentDrawLocation.X += noFontSize / 2f;

                                str += ChartOptionsForm.DecodeString('[', 3, 1082195017, 2);
                            }

                            var transformation = new NViewToScale2DTransformation(chartControl.View.Context, chartState.Chart,
                                (int)StandardAxis.PrimaryX, (int)StandardAxis.PrimaryY);

                            // Maps the letter's horizontal centre back to a scale X, which becomes
                            // the key stored in PointsByPosition.
                            transformation.Transform(new NPointF { X = currentDrawLocation.X + noFontSize / 2f, Y = 0 }, ref scalePoint);

                            var textStyle = new NTextStyle(currentFont, color);

                            context.TextRenderer.PaintText(textStyle, str, currentDrawLocation, true);
                        }

                        // Only fonts created for the close-price bold style are disposed here.
                        if (isBold) currentFont.Dispose();
                    }

                    // The first pixel X recorded for a scale X is kept. Later letters with the
                    // same scale X do not overwrite it.
                    if (!chartState.PointsByPosition.ContainsKey(scalePoint.X))
                        chartState.PointsByPosition.Add(scalePoint.X, currentDrawLocation.X);

                    if (options.SplitLetters) continue;

                    thresholdBegin1 += duration;
                }

                // Only the last group, at its close price, gets the marker. In non-split mode
                // thresholdBegin1 already points one duration past the row's last letter, so the
                // marker is placed just after the row.
                if (profitGroupInfo == lastGroup && Math.Abs(profitGroupInfo.Bar.Close - nextPoint) < double.Epsilon)
                {
                    currentDrawLocation = default;

                    var closeLocation = scaleEnd + thresholdBegin1 + duration / 2d;

                    // The marker is painted only when TransformPoint returns true.
                    if (TransformPoint(new NVector2DD(closeLocation, nextPoint + options.MinPriceStepReal / 2d),
                            ref currentDrawLocation, true))
                    {
                        using Font font = new Font(noLabel, FontStyle.Bold);

                        var closePriceTextStyle = new NTextStyle(font, options.ClosePriceColor);

                        context.TextRenderer.PaintText(closePriceTextStyle,
                            TpoOptionsPanel2.LookupString(null, 1327381872, null, 6), currentDrawLocation, true);
                    }
                }
            }

            // Overlays are painted after the letters in a fixed order, so later overlays draw on
            // top of earlier ones.
            if (options.IsValueAreaVisible) DrawValueArea(profitGroupInfo, graphics, context, number);

            if (options.IsValueAreaVolumeVisible) DrawValueAreaVolume(profitGroupInfo, graphics, context, number);

            if (options.IsInitialBalance3Visible)
                DrawInitialBalance3(profitGroupInfo, graphics, context, number);

            if (options.IsInitialBalance2Visible)
                DrawInitialBalance2(profitGroupInfo, graphics, context, number);

            if (options.IsInitialBalance1Visible)
                DrawInitialBalance1(profitGroupInfo, graphics, context, number);

            if (options.IsInitialBalanceVisible) DrawInitialBalance(profitGroupInfo, graphics, context, number);

            if (options.IsOpenRangeLineVisible) DrawOpenRange(profitGroupInfo, graphics, number);

            if (options.IsPOCLineVisible)
                DrawPocLine(profitGroupInfo, chartState.Items.Values.ToList(), graphics, context, number);

            if (options.IsPOCVolumeLineVisible)
                DrawVolumePocLine(profitGroupInfo, graphics, context, number);

            if (options.IsReferenceLineEnabled)
                DrawReferenceLines(profitGroupInfo, context, graphics, number);

            // The fitted font is disposed unless it is the shared LetterFont instance from
            // options.
            if (noLabel != null && noLabel != options.LetterFont) noLabel.Dispose();
        }
    }
}
