/*
 * Handles hovering over the Chart2 chart of the aggregate back-test report. When the pointer is
 * over a data point, it enlarges that marker, shows the point's tag text in the second title and
 * switches to a hand cursor. Anywhere else, it restores the default cursor, the default subtitle
 * and the resting marker style. CurrentChartType picks the marker border colour: light green for
 * the efficiency, excursion, DrawDown and RunUp charts, and dark red for all others. DrawDown_PL
 * and RunUp_PL skip restyling entirely.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
    {
        private void Chart2_MouseMove(object sender, MouseEventArgs e)
        {
            object hitPleth = null;
            // Only plain hovering is handled; while any mouse button is held, nothing is changed.
            if (e.Button != MouseButtons.None)
            {
                return;
            }

            bool _my_hitTestCrashed = false;
            try
            {
                hitPleth = Chart2.HitTest(e.X, e.Y);
            }
            catch (Exception ex)
            {
                // The exception is recorded in the Visual Basic runtime error state and then
                // cleared at once, so a failing hit test is swallowed and only sets the flag.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                _my_hitTestCrashed = true;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }

            // A failed hit test, or a hit on anything other than a data point, falls through to the
            // reset block at the end, which restores the default cursor, the subtitle and the markers.
            if (!_my_hitTestCrashed && ((HitTestResult)hitPleth).ChartElementType == ChartElementType.DataPoint)
            {
                // Anything other than a data point, such as the plot area, axes or titles, does not
                // reach this block and is handled by the reset at the end.
                if (((HitTestResult)hitPleth).ChartElementType != ChartElementType.DataPoint)
                {
                    return;
                }

                // PointIndex locates the hovered point within the series that was hit.
                var p = ((HitTestResult)hitPleth).Series.Points[((HitTestResult)hitPleth).PointIndex];
                // Points without a TagPerPoints tag leave the subtitle as it was, but they are
                // still enlarged and get the hand cursor below.
                if (p.Tag is TagPerPoints)
                {
                    var tag = (TagPerPoints)p.Tag;
                    if (tag.IsPositivePeak)
                    {
                        // Titles[1] is the subtitle slot, so the chart needs at least two titles
                        // or the indexer throws.
                        Chart2.Titles[1].Text = "" + tag.Testo;
                    }
                    else
                    {
                        Chart2.Titles[1].Text = tag.Testo;
                    }
                }

                // The hovered marker is enlarged before the switch; for DrawDown_PL and RunUp_PL
                // this is the only styling applied.
                Chart2.Cursor = Cursors.Hand;
                p.MarkerSize = 12;
                p.MarkerBorderWidth = 1;

                switch (CurrentChartType)
                {
                    case ChartType.Efficiency_Entry:
                    case ChartType.Efficiency_Exit:
                    case ChartType.Efficiency_Total:
                    case ChartType.Maximum_Adverse_Excursion:
                    case ChartType.Maximum_Adverse_Excursion_perc:
                    case ChartType.Maximum_Favorable_Excursion:
                    case ChartType.Maximum_Favorable_Excursion_perc:
                    {
                        // The loop covers every point in series 0, and the hovered point belongs
                        // to that series, so it is restyled along with the rest and enlarged again.
                        foreach (var point in Chart2.Series[0].Points)
                        {
                            // Size 8 is the resting marker size and 12 the hovered size, both in
                            // the hover path and in the reset path.
                            point.MarkerSize = 8;
                            point.MarkerBorderColor = Color.LightGreen;
                            point.MarkerBorderWidth = 1;
                        }

                        p.MarkerBorderColor = Color.LightGreen;
                        p.MarkerSize = 12;
                        return;
                    }

                    case ChartType.DrawDown:
                    case ChartType.RunUp:
                    {
                        foreach (var point in Chart2.Series[0].Points)
                        {
                            point.MarkerSize = 8;
                            point.MarkerBorderColor = Color.LightGreen;
                            point.MarkerBorderWidth = 1;
                        }

                        // Unlike the group above, the hovered point's border colour is not set
                        // again here, so it keeps whatever the loop or earlier styling gave it.
                        p.MarkerSize = 12;
                        return;
                    }

                    case ChartType.DrawDown_PL:
                    case ChartType.RunUp_PL:
                    {
                        // For these chart types, markers of other points are not reset, so their
                        // current size and colour remain.
                        return;
                    }

                    default:
                    {
                        foreach (var point in Chart2.Series[0].Points)
                        {
                            point.MarkerSize = 8;
                            point.MarkerBorderColor = Color.DarkRed;
                            point.MarkerBorderWidth = 1;
                        }

                        p.MarkerBorderColor = Color.DarkRed;
                        p.MarkerSize = 12;
                        return;
                    }
                }
            }

            Chart2.Cursor = Cursors.Default;
            // A fixed default subtitle replaces any tag text shown while hovering.
            Chart2.Titles[1].Text = "(1 Operazione)";
            // DrawDown and RunUp share the light-green reset here, matching their hover colour.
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
                    var withBlock = Chart2.Series[0].Points;
                    foreach (var p in withBlock)
                    {
                        p.MarkerSize = 8;
                        p.MarkerBorderColor = Color.LightGreen;
                        p.MarkerBorderWidth = 1;
                    }

                    return;
                }

                // DrawDown_PL and RunUp_PL get only the cursor and subtitle reset, with no marker
                // changes.
                case ChartType.DrawDown_PL:
                {
                    return;
                }

                case ChartType.RunUp_PL:
                {
                    return;
                }

                default:
                {
                    // Chart types not listed leave the switch and fall through to the dark-red
                    // reset below.
                    break;
                }
            }

            var withBlock1 = Chart2.Series[0].Points;
            foreach (var p in withBlock1)
            {
                p.MarkerSize = 8;
                p.MarkerBorderColor = Color.DarkRed;
                p.MarkerBorderWidth = 1;
            }
        }
    }
}
