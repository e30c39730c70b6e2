/*
 * Handles toolbar clicks that start, cancel and undo interactive annotation drawing on Chart1.
 * Both draw handlers follow one pattern: clicking an already checked button cancels drawing, while
 * any other click first cleans up the pending state flagged by ႷႰ, unchecks both draw toggles and
 * calls DrawAnnotation with true or false. All handlers treat the last element of
 * Chart1.Annotations as the newest or in-progress annotation. Undone annotations are pushed onto
 * RedoAnnotationList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic.CompilerServices;
using fenviLin;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity : BackTestReportBase_Aggregate
    {
        private void DrawAnnotationButton_Click(object sender, EventArgs e)
        {
            if (DrawAnnotationButton.Checked)
            {
                // Cancelling treats the last annotation as the one being placed, so its placement
                // is ended before it is removed. ႷႰ is cleared only when something was actually
                // removed.
                DrawAnnotationButton.Checked = false;
                if (Chart1.Annotations.Count > 0)
                {
                    Chart1.Annotations[Chart1.Annotations.Count - 1].EndPlacement();
                    Chart1.Annotations.Remove(Chart1.Annotations[Chart1.Annotations.Count - 1]);
                    ႷႰ = false;
                }

                return;
            }

            // When ႷႰ is set, the last two annotations are removed before the new tool starts,
            // each only if the collection is not empty; the second, a completed one, is kept for redo.
            if (ႷႰ)
            {
                ႷႰ = false;
                Chart1.Annotations[Chart1.Annotations.Count - 1].EndPlacement();
                if (Chart1.Annotations.Count > 0)
                    Chart1.Annotations.Remove(Chart1.Annotations[Chart1.Annotations.Count - 1]);
                if (Chart1.Annotations.Count > 0)
                {
                    var undone = new List<Annotation>();
                    undone.Add(Chart1.Annotations[Chart1.Annotations.Count - 1]);
                    RedoAnnotationList.Add(undone);
                    Chart1.Annotations.Remove(Chart1.Annotations[Chart1.Annotations.Count - 1]);
                }
            }

            // Only one draw toggle stays checked. This button starts DrawAnnotation(true), and the
            // alternate button starts DrawAnnotation(false).
            UncheckDrawButtons();
            DrawAnnotationButton.Checked = true;
            DrawAnnotation(true);
        }

        private void AlternateDrawAnnotationButton_Click(object sender, EventArgs e)
        {
            // Mirrors DrawAnnotationButton_Click step for step, with ႭႥ.Ⴅ as the toggle and
            // DrawAnnotation(false) as the tool it starts.
            if (ႭႥ.Ⴅ.Checked)
            {
                ႭႥ.Ⴅ.Checked = false;
                if (Chart1.Annotations.Count > 0)
                {
                    Chart1.Annotations[Chart1.Annotations.Count - 1].EndPlacement();
                    Chart1.Annotations.Remove(Chart1.Annotations[Chart1.Annotations.Count - 1]);
                    ႷႰ = false;
                }

                return;
            }

            if (ႷႰ)
            {
                ႷႰ = false;
                Chart1.Annotations[Chart1.Annotations.Count - 1].EndPlacement();
                if (Chart1.Annotations.Count > 0)
                    Chart1.Annotations.Remove(Chart1.Annotations[Chart1.Annotations.Count - 1]);
                if (Chart1.Annotations.Count > 0)
                {
                    var undone = new List<Annotation>();
                    undone.Add(Chart1.Annotations[Chart1.Annotations.Count - 1]);
                    RedoAnnotationList.Add(undone);
                    Chart1.Annotations.Remove(Chart1.Annotations[Chart1.Annotations.Count - 1]);
                }
            }

            UncheckDrawButtons();
            ႭႥ.Ⴅ.Checked = true;
            DrawAnnotation(false);
        }

        /// <summary>
        /// Clears both draw toggles, so that a new tool or an undo leaves no drawing mode checked.
        /// </summary>
        private void UncheckDrawButtons()
        {
            ႭႥ.Ⴅ.Checked = false;
            DrawAnnotationButton.Checked = false;
        }

        private void UndoAnnotation_Click(object sender, EventArgs e)
        {
            // Annotations whose Tag converts to true are set aside so that undo skips them. For
            // example, with [A tagged, B, C], A is held out, C is undone, and A is added back,
            // giving [B, A].
            var keptAnnotations = new List<Annotation>();
            int loopTo = Chart1.Annotations.Count - 1;
            for (int i = 0; i <= loopTo; i++)
            {
                var annotation = Chart1.Annotations[i];
                if (Conversions.ToBoolean(annotation.Tag))
                    keptAnnotations.Add(annotation);
            }

            // Suspending updates keeps the temporary removal and re-adding of tagged annotations
            // from being redrawn in between. The matching ResumeUpdates call at the end must stay
            // paired with it.
            Chart1.Annotations.SuspendUpdates();
            foreach (var annotation in keptAnnotations)
                Chart1.Annotations.Remove(annotation);

            // An undo during drawing first ends placement of the in-progress annotation and drops
            // the drawing mode.
            if (ႭႥ.Ⴅ.Checked | DrawAnnotationButton.Checked)
            {
                UncheckDrawButtons();
                if (Chart1.Annotations.Count > 0)
                    Chart1.Annotations[Chart1.Annotations.Count - 1].EndPlacement();
            }

            // When ႷႰ is set, the last annotation is discarded without going to the redo list, so
            // the one undone is the annotation before it.
            if (ႷႰ && Chart1.Annotations.Count > 0)
                Chart1.Annotations.Remove(Chart1.Annotations[Chart1.Annotations.Count - 1]);

            if (Chart1.Annotations.Count > 0)
            {
                var undone = new List<Annotation>();
                undone.Add(Chart1.Annotations[Chart1.Annotations.Count - 1]);
                // Each undo pushes a one-element list, so every entry added here holds a single
                // annotation.
                RedoAnnotationList.Add(undone);
                Chart1.Annotations.Remove(Chart1.Annotations[Chart1.Annotations.Count - 1]);
            }

            ႷႰ = false;
            // Tagged annotations return at the end of the collection, after the untagged ones, so
            // their original position is not kept.
            foreach (var annotation in keptAnnotations)
                Chart1.Annotations.Add(annotation);
            Chart1.Annotations.ResumeUpdates();
        }
    }
}
