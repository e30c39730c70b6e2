/*
 * Handles the annotations on the single-measure back-test chart: drawing polylines and a vertical
 * line, clearing every annotation into a stack of saved sets, restoring the latest set, and
 * redrawing the measure chart. ToolStripMenuItem7_Click calls EndAnnotationPlacement, pushes a
 * copy of the chart's annotations onto RedoAnnotationList and empties the chart.
 * ToolStripButton2_Click pops the last saved set and adds its annotations back.
 * mIsInFreeDrawPlacement is set when a polyline placement starts and reset when the annotations
 * are cleared.
 */
using beeAnalyzer.My;
using beeAnalyzer.My.Resources;
using beeScripts;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
    {

        /// <summary>
        /// Stack of annotation sets, one pushed per clear, with the last entry restored first. Both
        /// handlers use it without a null check, so it must already exist when they run.
        /// </summary>
        public List<List<Annotation>> RedoAnnotationList;

        public int numdig
        {
            get
            {
                // numero di decimali da utilizzare in base alla cultura corrente
                int ret;
                ret = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;
                // Clamped to 0–15, the range Math.Round(double, int) accepts: a culture reporting
                // 2 gives 2, and a value of 20 would give 15.
                if (ret > 15)
                    ret = 15;
                else if (ret < 0)
                    ret = 0;
                return ret;
            }
        }

        private void ToolStripButton2_Click(object sender, EventArgs e)
        {
            if (RedoAnnotationList.Count > 0) // se i redo non sono vuoti allora li svuoto
            {
                int n;
                // n - 1 picks the most recent set, so restores run in reverse order of clears:
                // after two clears, the first restore brings back the second set.
                n = RedoAnnotationList.Count;
                if (RedoAnnotationList[n - 1] is object)
                {
                    foreach (var a in RedoAnnotationList[n - 1])
                    {
                        // An annotation that cannot be added under its name is added with its name
                        // cleared, so the chart gives it a new one and the rest of the set is still restored.
                        try
                        {
                            VisuChart.Annotations.Add(a);
                        }
                        catch (Exception)
                        {
                            a.Name = "";
                            VisuChart.Annotations.Add(a);
                        }
                    }
                    // Clearing empties only the saved list, and the annotations stay in the chart.
                    // RemoveAt then pops the set off the stack.
                    RedoAnnotationList[n - 1].Clear();
                    RedoAnnotationList.RemoveAt(n - 1);
                }
            }
        }

        /// <summary>
        /// Builds a 2-pixel polyline in the colour chosen in ToolStripButton9 and starts
        /// interactive placement. With IsFreeDrawPlacement true the user draws a freehand path;
        /// otherwise the user clicks the points one by one.
        /// </summary>
        public void DrawAnnotation(bool IsFreeDrawPlacement)
        {
            PolylineAnnotation polyline;
            polyline = new PolylineAnnotation();

            // style 
            polyline.LineColor = ToolStripButton9.SelectedColor;
            polyline.LineWidth = 2;
            polyline.ShadowOffset = 2;

            // resizable - prova
            polyline.AllowSelecting = true;
            polyline.AllowResizing = true;
            polyline.AllowMoving = true;
            polyline.IsFreeDrawPlacement = IsFreeDrawPlacement;
            VisuChart.Annotations.Add(polyline);
            // The polyline is added to VisuChart before placement begins, so the user places it
            // with the mouse on this chart.
            polyline.BeginPlacement();
            // Stays true until ToolStripMenuItem7_Click clears the annotations.
            mIsInFreeDrawPlacement = true;
        }

        /// <summary>
        /// Adds a vertical line anchored to the fifth point of the first series, so series 0 needs
        /// at least five points or the index throws.
        /// </summary>
        public void Draw_orizzontal_Annotation(bool IsFreeDrawPlacement)
        {
            Annotation ann;
            ann = new VerticalLineAnnotation();
            {
                var withBlock = (VerticalLineAnnotation)ann;

                // style 
                withBlock.LineColor = ToolStripButton9.SelectedColor;
                withBlock.AnchorDataPoint = VisuChart.Series[0].Points[4];
                withBlock.AxisX = VisuChart.ChartAreas[0].AxisX;
                withBlock.AxisY = VisuChart.ChartAreas[0].AxisY;
                withBlock.X = 20d;
                withBlock.Y = VisuChart.ChartAreas[0].AxisY.Maximum;
                // IsInfinitive stretches the line across the whole chart area rather than ending
                // at a fixed length.
                withBlock.IsInfinitive = true;
                (ann as VerticalLineAnnotation).ShadowOffset = 2;
                (ann as VerticalLineAnnotation).AllowPathEditing = true;
                (ann as VerticalLineAnnotation).AllowSelecting = true;
                (ann as VerticalLineAnnotation).AllowMoving = true;
                (ann as VerticalLineAnnotation).LineWidth = 2;
                (ann as VerticalLineAnnotation).LineWidth = 2;
                (ann as VerticalLineAnnotation).StartCap = LineAnchorCapStyle.None;
                (ann as VerticalLineAnnotation).EndCap = LineAnchorCapStyle.None;
            }

            VisuChart.Annotations.Add((VerticalLineAnnotation)ann);
        }

        public void RedrawChart(SeriesChartType chtyp)
        {
            // Only Signal_GenericMeasure is handled, and any other xf value redraws nothing.
            switch (xf)
            {
                case ChartType.Signal_GenericMeasure:
                    {
                        // More than 200 values force FastLine whatever type was passed: 201 values
                        // give FastLine, while exactly 200 keep chtyp.
                        if (mDateTimeValues.Count > 200)
                        {
                            chtyp = SeriesChartType.FastLine;
                        }

                        AssegnaGrafico_MisuraGenerica(chtyp, axb, mDateTimeValues, mMisuraSerieDouble, mFwdArrow, olddimensions, mAlert);
                        // "Gestione per singola Analisi La Dove Implementata"
                        break;
                    }
            }
        }

        private void ToolStripButton9_Click(object sender, EventArgs e)
        {
            // The two checks are independent: with both items checked two polylines start, and
            // with neither checked nothing is drawn.
            if (ButtonItemFreeDraw.Checked)
                DrawAnnotation(true);
            if (ButtonItemPolyline.Checked)
                DrawAnnotation(false);
        }

        private void ToolStripMenuItem7_Click(object sender, EventArgs e)
        {
            EndAnnotationPlacement();
            // The annotations are copied into a new list so the saved set survives the Clear of
            // the chart's collection that follows.
            var ann = new List<Annotation>();
            foreach (Annotation a in VisuChart.Annotations) // copio tutti gli annotation attuali
            {
                ann.Add(a);
            }

            // aggiungerli in lista
            RedoAnnotationList.Add(ann);
            VisuChart.Annotations.Clear(); // svuoto così evito doppi e pulisco il chart 
            mIsInFreeDrawPlacement = false;
        }

        private Button ToolStripButton13;
        private GraphDimensions axb;
        /// <summary>
        /// Read-only views of backing fields, passed by RedrawChart to
        /// AssegnaGrafico_MisuraGenerica.
        /// </summary>
        private List<DateTime> mDateTimeValues => _mDateTimeValues;
        private string olddimensions => _olddimensions;
        private bool mIsInFreeDrawPlacement;
        private ColorPickerDropDown ToolStripButton9;
        private MyNTreeNode_AGGREGATE.NTreeNodeMeasure mMeasureNode;
    }
}
