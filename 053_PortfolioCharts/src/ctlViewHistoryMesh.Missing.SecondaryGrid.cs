using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Views
{
    // The axis tick mark ChartPartControl4's designer colours (MajorTickMark, as
    // its twin ChartPartControl.fixed sets it), which no file holds; the keys are obfuscation.
    public partial class ctlViewHistoryMesh
    {
        internal static TickMark GetSecondaryGrid(Axis axis, int key1, int key2) => axis.MajorTickMark;
    }
}
