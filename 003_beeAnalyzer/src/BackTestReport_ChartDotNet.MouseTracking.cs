/*
 * Highlights the data point under the mouse on the back-test chart and shows that point's text in
 * the chart's second title. On each move with no button held, the cursor position is hit-tested.
 * If hit-testing throws, the title is cleared and markers are reset according to CurrentChartType.
 * Otherwise, when a data point is hit, its TagPerPoints text is shown, the points are reset to a
 * base marker style for the current chart type, and the hovered point is then set apart. Every
 * pass resets first and highlights second, so only one point stands out at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover highlighting runs only while no mouse button is held.
            if (e.Button != MouseButtons.None)
                return;

            HitTestResult tresult = null;
            bool bBypass = false;
            try
            {
                tresult = GetChart().HitTest(e.X, e.Y);
            }
            catch (Exception ex)
            {
                // The exception is recorded and then cleared through the Visual Basic runtime
                // helpers. Its only effect here is setting bBypass, so no error reaches the user.
                ProjectData.SetProjectError(ex);
                bBypass = true;
                ProjectData.ClearProjectError();
            }

            // When hit-testing fails, the title text is cleared and default markers are restored
            // instead of any point being highlighted.
            if (bBypass)
            {
                GetChart().Cursor = Cursors.Default;
                GetChart().Titles[1].Text = "";
                switch (CurrentChartType)
                {
                    case ChartType.Efficiency_Entry:
                    case ChartType.Efficiency_Exit:
                    case ChartType.Efficiency_Total:
                    case ChartType.DrawDown:
                    case ChartType.RunUp:
                    case ChartType.Maximum_Adverse_Excursion:
                    case ChartType.Maximum_Adverse_Excursion_perc:
                    case ChartType.Maximum_Favorable_Excursion:
                    case ChartType.Maximum_Favorable_Excursion_perc:
                        {
                            // Only the first series is reset here. The hover path below resets
                            // every series for these same chart types.
                            foreach (DataPoint i in GetChart().Series[0].Points)
                            {
                                var withBlock = (DataPointCustomProperties)i;
                                withBlock.MarkerSize = 8;
                                withBlock.MarkerBorderColor = Color.LightGreen;
                                withBlock.MarkerBorderWidth = 1;
                            }

                            break;
                        }

                    // For the profit/loss drawdown and run-up charts, the markers are left
                    // untouched on this path.
                    case ChartType.DrawDown_PL:
                    case ChartType.RunUp_PL:
                        {
                            break;
                        }

                    default:
                        {
                            foreach (DataPoint i in GetChart().Series[0].Points)
                            {
                                var withBlock = (DataPointCustomProperties)i;
                                withBlock.MarkerSize = 8;
                                withBlock.MarkerBorderColor = Color.DarkRed;
                                withBlock.MarkerBorderWidth = 1;
                            }

                            break;
                        }
                }

                return;
            }

            // Moves over axes, gridlines or empty plot area return at once, so the current
            // highlight and title stay as they were.
            if (tresult.ChartElementType != ChartElementType.DataPoint)
                return;

            Series series = tresult.Series;
            DataPoint point = series.Points[tresult.PointIndex];

            // Points without a TagPerPoints tag leave the previous title text in place. For a
            // positive peak, the text is prefixed with " : ".
            TagPerPoints ldp = point.Tag as TagPerPoints;
            if (ldp != null)
            {
                if (ldp.IsPositivePeak)
                    GetChart().Titles[1].Text = " : " + ldp.Testo;
                else
                    GetChart().Titles[1].Text = ldp.Testo;
            }

            GetChart().Cursor = Cursors.Default;
            // Each case below resets markers, and that reset can overwrite this size when the
            // hovered point belongs to a reset series. For that reason, every case except default
            // sets size 12 again after its loop.
            point.MarkerSize = 12;
            point.MarkerBorderWidth = 1;

            switch (CurrentChartType)
            {
                case ChartType.EQ_Line:
                case ChartType.EQ_Area:
                    {
                        foreach (DataPoint i in GetChart().Series[0].Points)
                            i.MarkerSize = 8;

                        point.MarkerSize = 12;
                        return;
                    }

                case ChartType.EQ_SubTrade:
                    {
                        foreach (DataPoint i in GetChart().Series[0].Points)
                            i.MarkerSize = 8;

                        // Points in the second series are given a larger size of 14 on every move.
                        // If the hovered point is in that series, it still ends at 12.
                        foreach (DataPoint i in GetChart().Series[1].Points)
                            i.MarkerSize = 14;

                        point.MarkerSize = 12;
                        return;
                    }

                case ChartType.TRADE_Winning:
                case ChartType.TRADE_Loosing:
                case ChartType.TRADE_Total:
                    {
                        foreach (DataPoint i in GetChart().Series[0].Points)
                            i.MarkerSize = 8;

                        // Both series are reset to 8, so a highlight left on either series is
                        // cleared before the new one is applied.
                        foreach (DataPoint i in GetChart().Series[1].Points)
                            i.MarkerSize = 8;

                        point.MarkerSize = 12;
                        return;
                    }

                case ChartType.Efficiency_Entry:
                case ChartType.Efficiency_Exit:
                case ChartType.Efficiency_Total:
                case ChartType.DrawDown:
                case ChartType.RunUp:
                case ChartType.DrawDown_PL:
                case ChartType.RunUp_PL:
                case ChartType.Maximum_Adverse_Excursion:
                case ChartType.Maximum_Adverse_Excursion_perc:
                case ChartType.Maximum_Favorable_Excursion:
                case ChartType.Maximum_Favorable_Excursion_perc:
                    {
                        // All series are reset, because on these charts the hovered point may
                        // belong to any of them.
                        foreach (Series serie in GetChart().Series)
                        {
                            foreach (DataPoint i in serie.Points)
                            {
                                var withBlock = (DataPointCustomProperties)i;
                                withBlock.MarkerSize = 8;
                                withBlock.MarkerBorderColor = Color.LightGreen;
                                withBlock.MarkerBorderWidth = 1;
                            }
                        }

                        point.MarkerSize = 12;
                        return;
                    }

                default:
                    {
                        foreach (DataPoint i in series.Points)
                        {
                            var withBlock = (DataPointCustomProperties)i;
                            withBlock.MarkerSize = 8;
                            withBlock.MarkerBorderColor = Color.DarkRed;
                            withBlock.MarkerBorderWidth = 1;
                        }

                        // In this case the hovered point is set apart only by a black border,
                        // because the loop above has just reset its size to 8 along with the rest
                        // of its series.
                        point.MarkerBorderColor = Color.Black;
                        return;
                    }
            }
        }
    }
}
