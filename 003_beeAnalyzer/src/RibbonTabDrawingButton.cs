/*
 * Holds the drawing-tool ribbon buttons and the chart annotation state they work on: a busy flag,
 * the current annotations, and redo entries that each hold a whole list of annotations.
 */
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;


namespace beeAnalyzer
{
    public partial class RibbonTabDrawingButton
    {
        //---------------------------------------------------------------------
        public ButtonItem _btn_FreehandDraw;
        public ButtonItem _btn_LineDraw;
        public ButtonItem _btn_Clear;
        public ButtonItem _btn_Undo;
        public ButtonItem _btn_Redo;
        public ColorPickerDropDown _btn_ColorPikerDD;
        //----------------------------

        public bool AnnotazioneInCorso;
        public List<Annotation> AnnotationsCollection;

        public List<List<Annotation>> Redo_AnnotationList;


        public RibbonTabDrawingButton()
        {
            AnnotazioneInCorso = false;
            // Both lists start empty rather than null, so callers can add at once; the button
            // fields are not set here and stay null until assigned.
            AnnotationsCollection = new List<Annotation>();
            Redo_AnnotationList = new List<List<Annotation>>();
        }
    }
}
