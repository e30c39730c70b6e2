/*
 * Draws the free-license text faintly over every area of a chart. It does this only when the user
 * has the free-license permission and the overlay is not disabled. InitializeChartControl attaches
 * the post-paint handler, and each call adds it again. On each repaint the handler turns each
 * area's percentage position into pixels, shrinks a bold font until the text fits, and draws it
 * centered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro;
using calneVo;

namespace beeUI
{
    public static partial class ChartHelpers
    {
        public static void InitializeChartControl(Chart chart)
        {
            // A null chart is skipped without error.
            if (chart == null) return;

            chart.PostPaint += ChartOnPostPaint;
        }

        private static void ChartOnPostPaint(object sender, ChartPaintEventArgs chartPaintEventArgs)
        {
            // Paints an overlay with the free license text on top of the chart
            try
            {
                // The event's own chart must match the sender, so only that chart's graphics are
                // painted on.
                if (!(sender is Chart chart)
                    || !UserInfo.HasPermission(UserPermissions.FREE_LICENSE)
                    || FreeLicenseOverlay.Disabled
                    || chartPaintEventArgs.Chart != chart)
                    return;

                // Only the canvas red channel is tested: above 127 counts as light and gets black
                // text, otherwise white.
                var color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127
                    ? Color.Black
                    : Color.White;
                const int opacity = 48; // 0-255
                var paintColor = Color.FromArgb(opacity, color);

                foreach (var chartArea in chart.ChartAreas)
                {
                    // Positions are percentages of the chart size, so X = 10 on an 800 px wide
                    // chart gives 80 px.
                    var x = chartArea.Position.X * chart.Size.Width / 100f;
                    var y = chartArea.Position.Y * chart.Size.Height / 100f;
                    var width = chartArea.Position.Width * chart.Size.Width / 100f;
                    var height = chartArea.Position.Height * chart.Size.Height / 100f;
                    // The area percentage is applied again to the pixel width: a 50% area on 800
                    // px gives width 400 and maxWidth 200.
                    var maxWidth = chartArea.Position.Width * width / 100f;
                    var maxHeight = chartArea.Position.Height * height / 100f;

                    var rect = new RectangleF(x, y, width, height);

                    var fontSize = 96f;
                    while (true)
                    {
                        // Each size tried gets a new font, which is disposed before the next try.
                        using (var font = new Font(beeGlobals.ChartFont, fontSize, FontStyle.Bold))
                        {
                            var textSize = TextRenderer.MeasureText(UserInfo.FreeLicenseText, font);
                            // Shrinks one point at a time from 96; at 5 points the text is drawn
                            // even if it still does not fit.
                            if ((textSize.Width >= maxWidth || textSize.Height >= maxHeight) && fontSize > 5f)
                            {
                                fontSize--;
                                continue;
                            }

                            using (var brush = new SolidBrush(paintColor))
                            using (var strFormat = new StringFormat())
                            {
                                strFormat.Alignment = StringAlignment.Center;
                                strFormat.Trimming = StringTrimming.None;
                                strFormat.FormatFlags = StringFormatFlags.NoWrap;
                                strFormat.LineAlignment = StringAlignment.Center;

                                chartPaintEventArgs.ChartGraphics.Graphics.DrawString(UserInfo.FreeLicenseText, font,
                                    brush, rect, strFormat);
                            }
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged here so they do not leave the paint event.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
    }
