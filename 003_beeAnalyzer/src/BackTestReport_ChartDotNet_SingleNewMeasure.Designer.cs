namespace beeAnalyzer {
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private GraphDimensions graphDimensions;
        private System.Collections.Generic.List<System.DateTime> dateList;
        private string measureName;
        private bool isInitialized;
        private DevComponents.DotNetBar.ColorPickerDropDown colorPickerDropDown;
        public System.Collections.Generic.List<System.Collections.Generic.List<System.Windows.Forms.DataVisualization.Charting.Annotation>> RedoAnnotationList;
        private MyNTreeNode_AGGREGATE.Ⴜ aggregateNode;

        // Form esegue l'overrides di Dispose per pulire l'elenco dei componenti.
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components is object)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
