using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using beeAnalyzer.My;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_GANTT : BackTestReportBase_Aggregate
    {
        private void PrimaryAnnotationButton_Click(object sender, EventArgs e)
        {
            if (BackTestReport_AGGREGATE_Daily.ႰႤ<ButtonItem>(_DrawSeriePolylineToolStripMenuItem, 454, 423))
            {
                beeAnalyzer.My.MyApplication.Ⴃ<ButtonItem>(_DrawSeriePolylineToolStripMenuItem, false, '͓', '̑');
                if (ႥႳ().Annotations.Count > 0)
                {
                    BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴅ<Annotation>(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1], 896, 'Ω');
                    ႥႳ().Annotations.Remove(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                }
                ev = false;
                return;
            }

            if (ev)
            {
                ev = false;
                BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴅ<Annotation>(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1], 999, 'ώ');
                if (ႥႳ().Annotations.Count > 0)
                    ႥႳ().Annotations.Remove(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                if (ႥႳ().Annotations.Count > 0)
                {
                    List<Annotation> annotationCopyBefore = new List<Annotation>();
                    annotationCopyBefore.Add(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                    RedoAnnotationList.Add(annotationCopyBefore);
                    ႥႳ().Annotations.Remove(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                }
            }

            UncheckAnnotationButtons();
            _DrawSeriePolylineToolStripMenuItem.Checked = true;
            DrawAnnotation(true);
        }

        private void SecondaryAnnotationButton_Click(object sender, EventArgs e)
        {
            if (BackTestReport_AGGREGATE_Daily.ႰႤ<ButtonItem>(ww._DrawSeriesAnnotationToolStripMenuItem, 955, 986))
            {
                beeAnalyzer.My.MyApplication.Ⴃ<ButtonItem>(ww._DrawSeriesAnnotationToolStripMenuItem, false, '\u0010', 'R');
                if (ႥႳ().Annotations.Count > 0)
                {
                    BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴅ<Annotation>(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1], 302, 'ć');
                    ႥႳ().Annotations.Remove(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                }
                ev = false;
                return;
            }

            if (ev)
            {
                ev = false;
                BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴅ<Annotation>(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1], 277, 'ļ');
                if (ႥႳ().Annotations.Count > 0)
                    ႥႳ().Annotations.Remove(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                if (ႥႳ().Annotations.Count > 0)
                {
                    List<Annotation> annotationCopyBefore = new List<Annotation>();
                    annotationCopyBefore.Add(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                    RedoAnnotationList.Add(annotationCopyBefore);
                    ႥႳ().Annotations.Remove(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                }
            }

            UncheckAnnotationButtons();
            ww._DrawSeriesAnnotationToolStripMenuItem.Checked = true;
            DrawAnnotation(false);
        }

        private void UncheckAnnotationButtons()
        {
            beeAnalyzer.My.MyApplication.Ⴃ<ButtonItem>(ww._DrawSeriesAnnotationToolStripMenuItem, false, '·', 'υ');
            _DrawSeriePolylineToolStripMenuItem.Checked = false;
        }

        private void AggregateGantChartUndo_Click(object sender, EventArgs e)
        {
            List<Annotation> annotationCopy = new List<Annotation>();

            int lastIndex = ႥႳ().Annotations.Count - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                Annotation actualAnnotation = ႥႳ().Annotations[i];
                if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(global::ႷႷ.ႼႥ.Ⴀ<ChartElement>(actualAnnotation, 196, '\u008C'), 95, 6), 328, 'Ā'))
                {
                    annotationCopy.Add(actualAnnotation);
                }
            }

            ႥႳ().Annotations.SuspendUpdates();
            foreach (Annotation elem in annotationCopy)
                ႥႳ().Annotations.Remove(elem);

            if (BackTestReport_AGGREGATE_Daily.ႰႤ<ButtonItem>(ww._DrawSeriesAnnotationToolStripMenuItem, 132, 229) | BackTestReport_AGGREGATE_Daily.ႰႤ<ButtonItem>(_DrawSeriePolylineToolStripMenuItem, 224, 129))
            {
                UncheckAnnotationButtons();
                if (ႥႳ().Annotations.Count > 0)
                    BackTestReport_ChartDotNet.ႣႷႨႥ.Ⴅ<Annotation>(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1], 915, 'κ');
            }
            if (ev)
            {
                if (ႥႳ().Annotations.Count > 0)
                    ႥႳ().Annotations.Remove(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                if (ႥႳ().Annotations.Count > 0)
                {
                    List<Annotation> annotationCopyBefore = new List<Annotation>();
                    annotationCopyBefore.Add(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                    RedoAnnotationList.Add(annotationCopyBefore);
                    ႥႳ().Annotations.Remove(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                }
            }
            else if (ႥႳ().Annotations.Count > 0)
            {
                List<Annotation> annotationCopyBefore = new List<Annotation>();
                annotationCopyBefore.Add(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
                RedoAnnotationList.Add(annotationCopyBefore);
                ႥႳ().Annotations.Remove(ႥႳ().Annotations[ႥႳ().Annotations.Count - 1]);
            }

            ev = false;
            foreach (Annotation elem in annotationCopy)
                ႥႳ().Annotations.Add(elem);
            ႥႳ().Annotations.ResumeUpdates();
        }
    }
}
