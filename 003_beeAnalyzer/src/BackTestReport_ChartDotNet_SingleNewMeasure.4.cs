/*
 * Reacts to the mouse moving over the report chart when no button is held. It hit-tests the cursor
 * position. On a data point, it shows the point's TagPerPoints text in the second chart title,
 * switches to a hand cursor and enlarges that point's marker. It then resets the other markers in
 * a way chosen by the chart kind stored in xf. If hit testing throws, the cursor, the title text
 * and the series 0 markers are reset instead. Normal markers use size 8 and the hovered point uses
 * size 12.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    [DesignerGenerated]
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
    {
        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            // Any pressed button ends the handler at once, so markers and title change only while
            // the mouse moves with no button down.
            if (e.Button != MouseButtons.None)
            {
                return;
            }

            HitTestResult result = null;
            bool failed = false;
            // An exception from HitTest is caught and recorded in a flag, so the reset branch
            // below runs instead of the hover logic.
            try
            {
                result = GetChart().HitTest(e.X, e.Y);
            }
            catch (Exception)
            {
                failed = true;
            }

            if (failed)
            {
                GetChart().Cursor = Cursors.Default;
                // Titles[1] must exist; its text is cleared so no point description stays visible
                // after the reset.
                GetChart().Titles[1].Text = "";
                // Efficiency, drawdown, run-up and excursion kinds get light-green borders, and
                // every other kind except the two PL kinds gets dark-red borders, both on series 0
                // only.
                switch (xf)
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
                        foreach (DataPoint item in GetChart().Series[0].Points)
                        {
                            item.MarkerSize = 8;
                            item.MarkerBorderColor = Color.LightGreen;
                            item.MarkerBorderWidth = 1;
                        }
                        break;
                    // For DrawDown_PL and RunUp_PL the markers are left exactly as they were.
                    case ChartType.DrawDown_PL:
                    case ChartType.RunUp_PL:
                        break;
                    default:
                        foreach (DataPoint item in GetChart().Series[0].Points)
                        {
                            item.MarkerSize = 8;
                            item.MarkerBorderColor = Color.DarkRed;
                            item.MarkerBorderWidth = 1;
                        }
                        break;
                }
                return;
            }

            // Axes, legend or empty plot area leave the previous highlight and title text
            // unchanged.
            if (result.ChartElementType != ChartElementType.DataPoint)
            {
                return;
            }

            Series series = result.Series;
            // PointIndex refers to the series that was hit, which need not be series 0.
            DataPoint point = series.Points[result.PointIndex];

            // Points without a TagPerPoints tag keep whatever title text was shown before.
            if (point.Tag != null && point.Tag is TagPerPoints)
            {
                TagPerPoints tagPerPoints = (TagPerPoints)point.Tag;
                if (tagPerPoints.IsPositivePeak)
                {
                    GetChart().Titles[1].Text = "Start: " + tagPerPoints.Testo;
                }
                else
                {
                    GetChart().Titles[1].Text = tagPerPoints.Testo;
                }
            }

            GetChart().Cursor = Cursors.Hand;
            // Size 12 is set before the switch, and each branch that resets a whole series sets it
            // again afterwards, because that loop also shrinks the hovered point.
            point.MarkerSize = 12;
            point.MarkerBorderWidth = 1;

            switch (xf)
            {
                case ChartType.EQ_Line:
                case ChartType.Signal_GenericMeasure:
                case ChartType.EQ_Area:
                    foreach (DataPoint item in GetChart().Series[0].Points)
                    {
                        item.MarkerSize = 8;
                    }
                    point.MarkerSize = 12;
                    return;
                // Series 1 markers are forced to 14, so they stay larger than the hovered point's
                // 12.
                case ChartType.EQ_SubTrade:
                    foreach (DataPoint item in GetChart().Series[0].Points)
                    {
                        item.MarkerSize = 8;
                    }
                    foreach (DataPoint item in GetChart().Series[1].Points)
                    {
                        item.MarkerSize = 14;
                    }
                    point.MarkerSize = 12;
                    return;
                case ChartType.TRADE_Winning:
                case ChartType.TRADE_Loosing:
                case ChartType.TRADE_Total:
                    foreach (DataPoint item in GetChart().Series[0].Points)
                    {
                        item.MarkerSize = 8;
                    }
                    foreach (DataPoint item in GetChart().Series[1].Points)
                    {
                        item.MarkerSize = 8;
                    }
                    point.MarkerSize = 12;
                    return;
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
                    // These kinds reset every series, not only series 0, and restore light-green
                    // borders.
                    foreach (Series item in GetChart().Series)
                    {
                        foreach (DataPoint dataPoint in item.Points)
                        {
                            dataPoint.MarkerSize = 8;
                            dataPoint.MarkerBorderColor = Color.LightGreen;
                            dataPoint.MarkerBorderWidth = 1;
                        }
                    }
                    point.MarkerSize = 12;
                    return;
            }

            // Any other kind resets only the series that was hit. That loop also sets the hovered
            // point back to size 8, so here it is distinguished only by its black border.
            foreach (DataPoint item in series.Points)
            {
                item.MarkerSize = 8;
                item.MarkerBorderColor = Color.DarkRed;
                item.MarkerBorderWidth = 1;
            }
            point.MarkerBorderColor = Color.Black;
        }
    }
}
