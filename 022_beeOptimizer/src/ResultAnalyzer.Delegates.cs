namespace beeOptimizer
{
    // Not in the source: the two delegate types the window's pieces and MyTextBoxEditControl name and no file declares.
    public partial class ResultAnalyzer
    {
        public delegate void SurfaceAssign();

        public delegate void OptimizationRowSelectionEventEventHandler(object sender, OptimizationRowSelectionArgs e);
    }
}
