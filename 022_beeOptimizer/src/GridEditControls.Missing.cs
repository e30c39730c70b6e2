using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace beeOptimizer
{
    // Grid cell controls the ResultAnalyzer pieces name and no file holds, written plain from their callers:
    // each is its SuperGrid base control under the name the columns and checks use.

    /// <summary>The label cell of the result grids (the selection and run columns).</summary>
    public class MyGridLabelEditControl : GridLabelXEditControl
    {
        // proxy: the combo item's selected index (the twin call in ResultAnalyzer.Chart3DToolbar reads SelectedIndex)
        internal static int GetSelectedIndex<T>(T item, int a, char b) where T : ComboBoxItem => item.SelectedIndex;
    }

    /// <summary>The gauge cell whose value a copied row keeps.</summary>
    public class GaugeCellEditControl : GridGaugeEditControl
    {
    }

    public partial class ResultAnalyzer
    {
        /// <summary>The equity-line cell: the column GetAllAvailableColums adds after the measures when every result
        /// has its net-profit curve, which the result rows fill (FillResultRows, which names it
        /// EquityLineEditControl: one class).</summary>
        public class CustomCellControl : GridMicroChartEditControl
        {
        }
    }
}
