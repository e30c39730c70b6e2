/*
 * Handles chart menu actions for hand-drawn annotations: cancelling a drawing, switching freehand
 * or straight-line drawing on and off, and undoing the latest mark. All four handlers work through
 * W's two drawing buttons, its in-progress flag AnnotazioneInCorso and the annotation collection
 * of ch. They treat the last annotation as either the unfinished one or the most recent finished
 * one. Undone marks go onto W.Redo_AnnotationList instead of being discarded. The cancel and undo
 * handlers always end with the in-progress flag cleared.
 */
#pragma warning disable RCS1036, CS1591, RCS1102, RCS1001, RCS1090, RCS1036, RCS1018, IDE0075, IDE0028, IDE0041, IDE0008,  IDE1006,RCS1187,RCS0003
 
namespace beeAnalyzer
{
	public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
	{
        private void mnuChart_WinLoss_BarraGriglia_Click(object sender, global::System.EventArgs e)
        {
            // Every later step reads members of W, so a null W makes the handler do nothing.
            if (W == null)
            {
                return;
            }

            W._btn_ColorPikerDD.Image = Tools.GetImageColorForDD(W._btn_ColorPikerDD);
            // When either drawing mode is on, the last annotation counts as the unfinished one.
            // Its placement is ended before it is removed, so only that mark is dropped.
            if (W._btn_FreehandDraw.Checked | W._btn_LineDraw.Checked)
            {
                StopActiveAnnotation();
                if (ch.Annotations.Count > 0)
                {
                    ch.Annotations[ch.Annotations.Count - 1].EndPlacement();
                    ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
                }
            }

            // This is cleared even when neither mode was on, so a later undo treats the last
            // annotation as a finished mark.
            W.AnnotazioneInCorso = false;
        }
        private void mnuChart_WinLoss_GrigliaMinori_Click(object sender, global::System.EventArgs e)
        {
            if (W == null)
            {
                return;
            }

            // Clicking while freehand is already on turns it off. The unfinished mark is discarded
            // and the handler returns without starting a new drawing.
            if (W._btn_FreehandDraw.Checked)
            {
                W._btn_FreehandDraw.Checked = false;
                if (ch.Annotations.Count > 0)
                {
                    ch.Annotations[ch.Annotations.Count - 1].EndPlacement();
                    ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
                }

                W.AnnotazioneInCorso = false;
                return;
            }

            // If another drawing is in progress when freehand is switched on, the first removal
            // drops that unfinished mark.
            if (W.AnnotazioneInCorso)
            {
                W.AnnotazioneInCorso = false;
                ch.Annotations[ch.Annotations.Count - 1].EndPlacement();
                if (ch.Annotations.Count > 0)
                {
                    ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
                }

                // A second removal runs here, so cancelling an in-progress drawing also takes off
                // the last completed mark, which is kept for redo.
                if (ch.Annotations.Count > 0)
                {
                    // Each redo entry is a list, and here it always holds exactly one annotation.
                    global::System.Collections.Generic.List<global::System.Windows.Forms.DataVisualization.Charting.Annotation> undone = new global::System.Collections.Generic.List<global::System.Windows.Forms.DataVisualization.Charting.Annotation>();
                    undone.Add(ch.Annotations[ch.Annotations.Count - 1]);
                    W.Redo_AnnotationList.Add(undone);
                    ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
                }
            }

            // Any active placement is stopped before freehand is checked and DrawAnnotation(true)
            // starts a new one.
            StopActiveAnnotation();
            W._btn_FreehandDraw.Checked = true;
            DrawAnnotation(true);
        }
        private void mnuChart_WinLoss_GrigliaMinori_Checked_1(object sender, global::System.EventArgs e)
        {
            if (W == null)
            {
                return;
            }

            // This mirrors the freehand toggle for the line button: a second click turns line
            // drawing off and discards the unfinished mark.
            if (W._btn_LineDraw.Checked)
            {
                W._btn_LineDraw.Checked = false;
                if (ch.Annotations.Count > 0)
                {
                    ch.Annotations[ch.Annotations.Count - 1].EndPlacement();
                    ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
                }

                W.AnnotazioneInCorso = false;
                return;
            }

            if (W.AnnotazioneInCorso)
            {
                W.AnnotazioneInCorso = false;
                ch.Annotations[ch.Annotations.Count - 1].EndPlacement();
                if (ch.Annotations.Count > 0)
                {
                    ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
                }

                if (ch.Annotations.Count > 0)
                {
                    global::System.Collections.Generic.List<global::System.Windows.Forms.DataVisualization.Charting.Annotation> undone = new global::System.Collections.Generic.List<global::System.Windows.Forms.DataVisualization.Charting.Annotation>();
                    undone.Add(ch.Annotations[ch.Annotations.Count - 1]);
                    W.Redo_AnnotationList.Add(undone);
                    ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
                }
            }

            StopActiveAnnotation();
            W._btn_LineDraw.Checked = true;
            // The argument false selects line drawing, where the freehand handler passes true.
            DrawAnnotation(false);
        }
        private void mnuChart_WinLoss_Annulla_Click(object sender, global::System.EventArgs e)
        {
            if (W == null)
            {
                return;
            }

            // In a drawing mode the last annotation's placement is ended but not removed here.
            // Removal depends only on the in-progress flag below.
            if (W._btn_FreehandDraw.Checked | W._btn_LineDraw.Checked)
            {
                StopActiveAnnotation();
                if (ch.Annotations.Count > 0)
                {
                    ch.Annotations[ch.Annotations.Count - 1].EndPlacement();
                }
            }

            // With a drawing in progress, undo takes off two annotations. Example: with three on
            // the chart, the unfinished third is dropped, the second moves to redo and one
            // remains.
            if (W.AnnotazioneInCorso)
            {
                if (ch.Annotations.Count > 0)
                {
                    ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
                }

                if (ch.Annotations.Count > 0)
                {
                    global::System.Collections.Generic.List<global::System.Windows.Forms.DataVisualization.Charting.Annotation> undone = new global::System.Collections.Generic.List<global::System.Windows.Forms.DataVisualization.Charting.Annotation>();
                    undone.Add(ch.Annotations[ch.Annotations.Count - 1]);
                    W.Redo_AnnotationList.Add(undone);
                    ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
                }
            }
            else if (ch.Annotations.Count > 0)
            {
                // With no drawing in progress, only the latest mark moves to redo. On an empty
                // chart nothing changes.
                global::System.Collections.Generic.List<global::System.Windows.Forms.DataVisualization.Charting.Annotation> undone = new global::System.Collections.Generic.List<global::System.Windows.Forms.DataVisualization.Charting.Annotation>();
                undone.Add(ch.Annotations[ch.Annotations.Count - 1]);
                W.Redo_AnnotationList.Add(undone);
                ch.Annotations.Remove(ch.Annotations[ch.Annotations.Count - 1]);
            }

            // Cleared on every path, so the next action starts from the finished-marks state.
            W.AnnotazioneInCorso = false;
        }
    }
}
