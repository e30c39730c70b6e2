/*
 * Wires a ribbon of chart drawing tools to handlers that add and remove annotations on the chart
 * returned by GetChart. The handlers share the state held by _appInUso: the tool buttons' Checked
 * flags, the AnnotazioneInCorso flag marking an annotation still being placed, and
 * Redo_AnnotationList, onto which removed annotations are pushed as one-element lists. Every
 * removal takes the last entry of the chart's Annotations collection, so that tail is always
 * treated as the newest annotation. Each handler below returns at once when _appInUso is null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        /// <summary>
        /// Builds the ribbon from the button fields of _appInUso, passed by ref so
        /// Tools.GetRibbonBar may replace them, and binds each button to its click handler. The
        /// result is cast with as, so a value that is not a List&lt;RibbonBar&gt; yields null
        /// rather than an exception.
        /// </summary>
        public override List<RibbonBar> GetRibbonBars()
        {
            object ret = null;
            // The drawing buttons are initialised when ႣႣ is null, before the toolbar is
            // built.
            if (ႣႣ == null)
            {
                CreateDrawingButtons();
            }
            // This check follows the button setup, so CreateDrawingButtons can still run when null
            // is then returned.
            if (_appInUso == null)
            {
                return null;
            }
            ret = Tools.GetRibbonBar(ref _appInUso._btn_FreehandDraw, ref _appInUso._btn_LineDraw, ref _appInUso._btn_Clear, ref _appInUso._btn_Undo, ref _appInUso._btn_Redo, ref _appInUso._btn_ColorPikerDD, ref MyUiController._mybaktestReportUI._MyImageManager, new Tools.ButtonItem_Click(this.ClickFreeHand), new Tools.ButtonItem_Click(this.ClickLine), new Tools.ButtonItem_Click(this.ClickClear), new Tools.ButtonItem_Click(this.ClickUndo), new Tools.ButtonItem_Click(this.ClickRedo), new Tools.ButtonItem_Click(this.ColorBtn_Click));
            return ret as List<RibbonBar>;
        }

        /// <summary>
        /// Refreshes the colour drop-down image. If a drawing tool is active, it stops drawing and
        /// discards the newest annotation after ending its placement. That annotation is not added
        /// to the redo list, and the in-progress flag is cleared in every case.
        /// </summary>
        private void ColorBtn_Click(object sender, EventArgs e)
        {
            if (_appInUso == null)
            {
                return;
            }
            _appInUso._btn_ColorPikerDD.Image = Tools.GetImageColorForDD(_appInUso._btn_ColorPikerDD);
            if (_appInUso._btn_LineDraw.Checked | _appInUso._btn_FreehandDraw.Checked)
            {
                StopDrawing();
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
            }
            _appInUso.AnnotazioneInCorso = false;
        }

        private void ClickFreeHand(object sender, EventArgs e)
        {
            if (_appInUso == null)
            {
                return;
            }
            // Clicking the active freehand tool toggles it off. The trailing annotation is ended
            // and dropped without being saved for redo.
            if (_appInUso._btn_FreehandDraw.Checked)
            {
                _appInUso._btn_FreehandDraw.Checked = false;
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
                _appInUso.AnnotazioneInCorso = false;
                return;
            }
            // Switching tools mid-drawing removes up to two trailing annotations: the unfinished
            // one, then the last completed one, which is kept for redo.
            if (_appInUso.AnnotazioneInCorso)
            {
                _appInUso.AnnotazioneInCorso = false;
                GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
                // This second check covers the case where the unfinished annotation was the only
                // one on the chart.
                if (GetChart().Annotations.Count > 0)
                {
                    List<Annotation> list = new List<Annotation>();
                    list.Add(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                    _appInUso.Redo_AnnotationList.Add(list);
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
            }
            // StopDrawing runs before the button is checked. DrawAnnotation(true) then starts
            // freehand mode, whereas ClickLine passes false.
            StopDrawing();
            _appInUso._btn_FreehandDraw.Checked = true;
            DrawAnnotation(true);
        }

        /// <summary>
        /// Mirrors ClickFreeHand for the line tool: a second click toggles it off, and otherwise
        /// the same trailing-annotation cleanup runs before line drawing starts.
        /// </summary>
        private void ClickLine(object sender, EventArgs e)
        {
            if (_appInUso == null)
            {
                return;
            }
            if (_appInUso._btn_LineDraw.Checked)
            {
                _appInUso._btn_LineDraw.Checked = false;
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
                _appInUso.AnnotazioneInCorso = false;
                return;
            }
            if (_appInUso.AnnotazioneInCorso)
            {
                _appInUso.AnnotazioneInCorso = false;
                GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
                if (GetChart().Annotations.Count > 0)
                {
                    List<Annotation> list = new List<Annotation>();
                    list.Add(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                    _appInUso.Redo_AnnotationList.Add(list);
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
            }
            StopDrawing();
            _appInUso._btn_LineDraw.Checked = true;
            DrawAnnotation(false);
        }

        /// <summary>
        /// Moves the newest completed annotation onto the redo list. When an annotation is in
        /// progress, the unfinished tail is discarded first, so one undo removes two entries. For
        /// example, with three annotations the third (unfinished) one is dropped and the second
        /// goes to redo, leaving one.
        /// </summary>
        private void ClickUndo(object sender, EventArgs e)
        {
            if (_appInUso == null)
            {
                return;
            }
            // While a tool is active, drawing stops and the tail's placement is ended before
            // anything is removed.
            if (_appInUso._btn_LineDraw.Checked | _appInUso._btn_FreehandDraw.Checked)
            {
                StopDrawing();
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations[GetChart().Annotations.Count - 1].EndPlacement();
                }
            }
            if (_appInUso.AnnotazioneInCorso)
            {
                if (GetChart().Annotations.Count > 0)
                {
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
                if (GetChart().Annotations.Count > 0)
                {
                    List<Annotation> list = new List<Annotation>();
                    list.Add(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                    _appInUso.Redo_AnnotationList.Add(list);
                    GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                }
            }
            else if (GetChart().Annotations.Count > 0)
            {
                List<Annotation> list = new List<Annotation>();
                list.Add(GetChart().Annotations[GetChart().Annotations.Count - 1]);
                _appInUso.Redo_AnnotationList.Add(list);
                GetChart().Annotations.Remove(GetChart().Annotations[GetChart().Annotations.Count - 1]);
            }
            // Cleared unconditionally, since any unfinished annotation has been removed or ended
            // above.
            _appInUso.AnnotazioneInCorso = false;
        }
    }
}
