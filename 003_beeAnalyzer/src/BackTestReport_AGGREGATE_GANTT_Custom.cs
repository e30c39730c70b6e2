/*
 * Supports a chart of range bars: users draw polyline annotations on it, wipe them all and restore
 * the last wiped set, and switch the at-market display before the chart is rebuilt. Deleting
 * copies every annotation into one batch appended to RedoAnnotationList before the chart's
 * collection is cleared, and Redo takes the newest batch back, so the list works as a stack of
 * whole deletions. The file also holds helpers that clamp the culture's decimal-digit count and
 * pick translucent series colours by index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer.My;
using fenviLin;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_GANTT : BackTestReportBase_Aggregate
    {

        /// <summary>
        /// Restores the most recent deleted batch only; repeated clicks walk back through older
        /// deletions one batch at a time.
        /// </summary>
        private void RedoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.RedoAnnotationList.Count > 0)
            {
                int index = this.RedoAnnotationList.Count;
                if (this.RedoAnnotationList[index - 1] != null)
                {
                    foreach (Annotation element in this.RedoAnnotationList[index - 1])
                    {
                        // An annotation that the chart refuses under its name is added with its name
                        // cleared, so the chart gives it a new one and the rest of the batch is still restored.
                        try
                        {
                            this.MyChart1.Annotations.Add(element);
                        }
                        catch (Exception)
                        {
                            element.Name = "";
                            this.MyChart1.Annotations.Add(element);
                        }
                    }
                    // The annotations are already held by the chart at this point, so clearing and
                    // removing the batch only drops it from the stack and does not take them off
                    // the chart.
                    this.RedoAnnotationList[index - 1].Clear();
                    this.RedoAnnotationList.RemoveAt(index - 1);
                }
            }

        }

        /// <summary>
        /// Adds an empty, editable polyline and hands point placement to the user's mouse input;
        /// with IsFreeDrawPlacement true the path follows the drag freehand, otherwise it is built
        /// point by point.
        /// </summary>
        public void DrawAnnotation(bool IsFreeDrawPlacement)
        {
            var polyline = new PolylineAnnotation();

            polyline.LineColor = RedColorPicker.SelectedColor;

            polyline.LineWidth = 2;
            polyline.ShadowOffset = 2;
            polyline.AllowPathEditing = true;
            polyline.AllowMoving = true;
            polyline.AllowSelecting = true;
            polyline.IsFreeDrawPlacement = IsFreeDrawPlacement;
            // The tag marks the polyline as a user drawing rather than one generated from report
            // data.
            polyline.Tag = new TagPerChartAnnotation
            {
                IsPersonalDrawingAnnotation = true
            };
            MyChart1.Annotations.Add(polyline as PolylineAnnotation);

            (polyline as PolylineAnnotation).BeginPlacement();
            ev = true;

        }
        private void DrawSeriesAnnotationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two checks are independent, so when both items are checked two polylines are
            // created in turn, the freehand one first.
            if (DrawSeriePolylineToolStripMenuItem.Checked)
            {
                DrawAnnotation(IsFreeDrawPlacement: true);
            }

            if (ww.DrawSeriesAnnotationToolStripMenuItem.Checked)
            {
                DrawAnnotation(IsFreeDrawPlacement: false);
            }
        }
        private void DeleteAllDrawnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UndoAllLines_GANTT();

            // The chart's collection is copied into a separate list first because the Clear below
            // empties that collection, while the copied references keep the annotation objects for
            // Redo. An empty chart still pushes an empty batch.
            var annotationList = new System.Collections.Generic.List<System.Windows.Forms.DataVisualization.Charting.Annotation>();
            foreach (System.Windows.Forms.DataVisualization.Charting.Annotation element in this.MyChart1.Annotations)
            {
                annotationList.Add(element);
            }
            this.RedoAnnotationList.Add(annotationList);
            this.MyChart1.Annotations.Clear();
            ev = false;
        }

        public void Functions_NascondiAtMarket()
        {
            MyUiController._mybaktestReportUI.MyReportCompleto._GANTT_MyGanttFunctions.ShowAtMarket = false;
            this.RedrawChart();
        }

        public void Functions_MostraAtMarket()
        {
            MyUiController._mybaktestReportUI.MyReportCompleto._GANTT_MyGanttFunctions.ShowAtMarket = true;
            this.RedrawChart();
        }

        /// <summary>
        /// Always rebuilds as a two-dimensional RangeBar chart, so the at-market switches above
        /// take effect only through this rebuild.
        /// </summary>
        public void RedrawChart()
        {
            AssegnaGrafico_GANTT(SeriesChartType.RangeBar, GraphDimensions._2D);
        }




        public int numdig
        {
            get
            {
                return GetNumDig();
            }
        }

        /// <summary>
        /// Clamps the current culture's decimal digits into 0 to 15; a culture reporting 2 gives 2,
        /// one reporting 20 gives 15.
        /// </summary>
        private int GetNumDig()
        {
            int numdigitsX;
            numdigitsX = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;
            if (numdigitsX > 15)
            {
                numdigitsX = 15;
            }
            if (numdigitsX < 0)
            {
                numdigitsX = 0;
            }
            return numdigitsX;
        }


        /// <summary>
        /// Every colour gets alpha 60 out of 255, so bars stay see-through where they overlap;
        /// index 4 gives translucent Blue.
        /// </summary>
        private System.Drawing.Color GetChartSerieColor(int index)
        {
            int alphachannel = 60;
            switch (index)
            {
                case 1:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.Crimson);
                case 2:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.Orange);
                case 3:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.Black);
                case 4:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.Blue);
                case 5:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.Yellow);
                case 6:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.Pink);
                case 7:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.WhiteSmoke);
                case 8:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.RoyalBlue);
                case 9:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.SaddleBrown);
                case 10:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.ForestGreen);
                // Index 0, negative indexes and anything above 10 all fall here and share Salmon.
                default:
                    return System.Drawing.Color.FromArgb(alphachannel, System.Drawing.Color.Salmon);
            }

        }

    }
}
