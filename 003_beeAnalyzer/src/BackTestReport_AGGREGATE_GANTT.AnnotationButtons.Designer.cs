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
            if (BackTestReport_AGGREGATE_Daily.GetChecked<ButtonItem>(_DrawSeriePolylineToolStripMenuItem, 454, 423))
            {
                beeAnalyzer.My.MyApplication.Ⴃ<ButtonItem>(_DrawSeriePolylineToolStripMenuItem, false, '͓', '̑');
                if (GetMyChart().Annotations.Count > 0)
                {
                    BackTestReport_ChartDotNet.ႣႷႨႥ.EndPlacement<Annotation>(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1], 896, 'Ω');
                    GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                }
                ev = false;
                return;
            }

            if (ev)
            {
                ev = false;
                BackTestReport_ChartDotNet.ႣႷႨႥ.EndPlacement<Annotation>(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1], 999, 'ώ');
                if (GetMyChart().Annotations.Count > 0)
                    GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                if (GetMyChart().Annotations.Count > 0)
                {
                    List<Annotation> annotationCopyBefore = new List<Annotation>();
                    annotationCopyBefore.Add(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                    RedoAnnotationList.Add(annotationCopyBefore);
                    GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                }
            }

            UncheckAnnotationButtons();
            _DrawSeriePolylineToolStripMenuItem.Checked = true;
            DrawAnnotation(true);
        }

        private void SecondaryAnnotationButton_Click(object sender, EventArgs e)
        {
            if (BackTestReport_AGGREGATE_Daily.GetChecked<ButtonItem>(ww._DrawSeriesAnnotationToolStripMenuItem, 955, 986))
            {
                beeAnalyzer.My.MyApplication.Ⴃ<ButtonItem>(ww._DrawSeriesAnnotationToolStripMenuItem, false, '\u0010', 'R');
                if (GetMyChart().Annotations.Count > 0)
                {
                    BackTestReport_ChartDotNet.ႣႷႨႥ.EndPlacement<Annotation>(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1], 302, 'ć');
                    GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                }
                ev = false;
                return;
            }

            if (ev)
            {
                ev = false;
                BackTestReport_ChartDotNet.ႣႷႨႥ.EndPlacement<Annotation>(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1], 277, 'ļ');
                if (GetMyChart().Annotations.Count > 0)
                    GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                if (GetMyChart().Annotations.Count > 0)
                {
                    List<Annotation> annotationCopyBefore = new List<Annotation>();
                    annotationCopyBefore.Add(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                    RedoAnnotationList.Add(annotationCopyBefore);
                    GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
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

            int lastIndex = GetMyChart().Annotations.Count - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                Annotation actualAnnotation = GetMyChart().Annotations[i];
                if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(global::ႷႷ.ႼႥ.GetTag<ChartElement>(actualAnnotation, 196, '\u008C'), 95, 6), 328, 'Ā'))
                {
                    annotationCopy.Add(actualAnnotation);
                }
            }

            GetMyChart().Annotations.SuspendUpdates();
            foreach (Annotation elem in annotationCopy)
                GetMyChart().Annotations.Remove(elem);

            if (BackTestReport_AGGREGATE_Daily.GetChecked<ButtonItem>(ww._DrawSeriesAnnotationToolStripMenuItem, 132, 229) | BackTestReport_AGGREGATE_Daily.GetChecked<ButtonItem>(_DrawSeriePolylineToolStripMenuItem, 224, 129))
            {
                UncheckAnnotationButtons();
                if (GetMyChart().Annotations.Count > 0)
                    BackTestReport_ChartDotNet.ႣႷႨႥ.EndPlacement<Annotation>(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1], 915, 'κ');
            }
            if (ev)
            {
                if (GetMyChart().Annotations.Count > 0)
                    GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                if (GetMyChart().Annotations.Count > 0)
                {
                    List<Annotation> annotationCopyBefore = new List<Annotation>();
                    annotationCopyBefore.Add(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                    RedoAnnotationList.Add(annotationCopyBefore);
                    GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                }
            }
            else if (GetMyChart().Annotations.Count > 0)
            {
                List<Annotation> annotationCopyBefore = new List<Annotation>();
                annotationCopyBefore.Add(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                RedoAnnotationList.Add(annotationCopyBefore);
                GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
            }

            ev = false;
            foreach (Annotation elem in annotationCopy)
                GetMyChart().Annotations.Add(elem);
            GetMyChart().Annotations.ResumeUpdates();
        }
    }
}
