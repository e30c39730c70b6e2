/*
 * Handles the toolbar events of a back-test chart form: choosing the chart type, changing the
 * colour shown on ႭႨ, and switching between two annotation drawing modes, ႰႳ and ႰႣ. Before one
 * mode is checked, UncheckDrawButtons clears both, so at most one is checked after each handler.
 * The handlers treat the chart's Annotations collection as a stack whose last item is the
 * annotation still being placed, and they discard that item whenever a mode is left. ႰႥ decides
 * how much to remove and is reset to false on most exits. Removed completed annotations go into
 * RedoAnnotationList, each as a one-element list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeAnalyzer.My;
using System.Drawing.Drawing2D;

namespace beeAnalyzer
{
    /// <summary>
    /// Form
    /// </summary>
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
    {
        /// <summary>
        /// Chart type selection
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void ComboBoxChartType_SelectedIndexChanged(object a, EventArgs b)
        {
            // The sender is cast to ComboBoxItem, so another sender type throws
            // InvalidCastException; index 0 gives Line, 1 gives Spline, and any other index,
            // including -1, falls back to Line.
            switch (((DevComponents.DotNetBar.ComboBoxItem)a).SelectedIndex)
            {
                case 0:
                    {
                        RedrawChart(SeriesChartType.Line);
                        break;
                    }

                case 1:
                    {
                        RedrawChart(SeriesChartType.Spline);
                        break;
                    }

                default:
                    {
                        RedrawChart(SeriesChartType.Line);
                        break;
                    }
            }
        }

        /// <summary>
        /// buttonXColorPicker_SelectedColorChanged
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void ButtonXColorPicker_SelectedColorChanged(object a, EventArgs b)
        {
            ႭႨ.Image = GetImageFromColor();
            // The single | evaluates both Checked values; if either mode is active, the annotation
            // still being placed is ended and dropped, so a colour change leaves nothing half
            // drawn.
            if (ႰႳ.Checked | ႰႣ.Checked)
            {
                UncheckDrawButtons();
                if (Getchart().Annotations.Count > 0)
                {
                    Getchart().Annotations[Getchart().Annotations.Count - 1].EndPlacement();
                    Getchart().Annotations.Remove(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                }
            }

            // Reset on every path, whether or not a mode was active.
            ႰႥ = false;
        }

        /// <summary>
        /// getImageFromColor
        /// </summary>
        /// <returns></returns>
        private Image GetImageFromColor()
        {
            // The graphics and brush are disposed by the using blocks, but the 46 by 46 bitmap
            // itself is returned for the caller to keep.
            Image objImage = new System.Drawing.Bitmap(46, 46);
            using (var graphic = System.Drawing.Graphics.FromImage(objImage))
            {
                using (var brush = new System.Drawing.SolidBrush(ႭႨ.SelectedColor))
                {
                    graphic.FillRectangle(brush, new System.Drawing.Rectangle(0, 0, 46, 46));
                }
            }

            // objImage was created as a Bitmap, so the as cast returns the same object and never
            // null.
            return objImage as Bitmap;
        }

        /// <summary>
        /// A click on the already checked ႰႣ turns that mode off and drops the last annotation
        /// instead of starting a new one.
        /// </summary>
        private void ButtonDrawMouseAnnotation_Click(object a, EventArgs b)
        {
            if (ႰႣ.Checked)
            {
                ႰႣ.Checked = false;
                if (Getchart().Annotations.Count > 0)
                {
                    Getchart().Annotations[Getchart().Annotations.Count - 1].EndPlacement();
                    Getchart().Annotations.Remove(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                }

                ႰႥ = false;
                return;
            }

            // When the flag is set, the last two annotations are removed after ending placement:
            // the unfinished one, then the last completed one, which is kept for redo.
            if (ႰႥ)
            {
                ႰႥ = false;
                Getchart().Annotations[Getchart().Annotations.Count - 1].EndPlacement();
                if (Getchart().Annotations.Count > 0)
                {
                    Getchart().Annotations.Remove(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                }

                if (Getchart().Annotations.Count > 0)
                {
                    var removedAnnotations = new List<Annotation>();
                    removedAnnotations.Add(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                    RedoAnnotationList.Add(removedAnnotations);
                    Getchart().Annotations.Remove(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                }
            }

            // Clearing both items first keeps the modes exclusive; DrawAnnotation gets true here
            // and false from ButtonDrawAnnotation_Click.
            UncheckDrawButtons();
            ႰႣ.Checked = true;
            DrawAnnotation(true);
        }

        /// <summary>
        /// Same toggle logic as ButtonDrawMouseAnnotation_Click, but for ႰႳ and with
        /// DrawAnnotation(false).
        /// </summary>
        private void ButtonDrawAnnotation_Click(object a, EventArgs b)
        {
            if (ႰႳ.Checked)
            {
                ႰႳ.Checked = false;
                if (Getchart().Annotations.Count > 0)
                {
                    Getchart().Annotations[Getchart().Annotations.Count - 1].EndPlacement();
                    Getchart().Annotations.Remove(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                }

                ႰႥ = false;
                return;
            }

            // As in the mouse handler, the unfinished annotation is discarded and the last
            // completed one moves to RedoAnnotationList before the new placement starts.
            if (ႰႥ)
            {
                ႰႥ = false;
                Getchart().Annotations[Getchart().Annotations.Count - 1].EndPlacement();
                if (Getchart().Annotations.Count > 0)
                {
                    Getchart().Annotations.Remove(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                }

                if (Getchart().Annotations.Count > 0)
                {
                    // Each redo entry is a list holding a single annotation.
                    var removedAnnotations = new List<Annotation>();
                    removedAnnotations.Add(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                    RedoAnnotationList.Add(removedAnnotations);
                    Getchart().Annotations.Remove(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                }
            }

            UncheckDrawButtons();
            ႰႳ.Checked = true;
            DrawAnnotation(false);
        }

        private void ButtonHorizontalAnnotation_Click(object a, EventArgs b)
        {
            // Does not touch ႰႳ, ႰႣ or ႰႥ.
            Draw_orizzontal_Annotation(false);
        }

        private void UncheckDrawButtons()
        {
            ႰႳ.Checked = false;
            ႰႣ.Checked = false;
        }

        private void ButtonRemoveAnnotation_Click(object a, EventArgs b)
        {
            // An active mode is ended first so the following removal acts on a finished
            // annotation.
            if (ႰႳ.Checked | ႰႣ.Checked)
            {
                UncheckDrawButtons();
                if (Getchart().Annotations.Count > 0)
                {
                    Getchart().Annotations[Getchart().Annotations.Count - 1].EndPlacement();
                }

                // With ႰႥ false, the annotation just ended stays and is the one moved to redo
                // below. With ႰႥ true, it is dropped first: from [A, B] with B in placement, B is
                // removed, A goes to redo, and the collection is left empty.
                if (ႰႥ && Getchart().Annotations.Count > 0)
                {
                    Getchart().Annotations.Remove(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                }
            }

            // With no annotations, nothing moves to redo and only ႰႥ is reset.
            if (Getchart().Annotations.Count > 0)
            {
                var removedAnnotations = new List<Annotation>();
                removedAnnotations.Add(Getchart().Annotations[Getchart().Annotations.Count - 1]);
                RedoAnnotationList.Add(removedAnnotations);
                Getchart().Annotations.Remove(Getchart().Annotations[Getchart().Annotations.Count - 1]);
            }

            ႰႥ = false;
        }
    }
}
