// Proxy wrappers that the strategy evaluator's pieces (AnalysisGridPanel, PayoffChartPanel, AnalysisExportControl, left
// out) calls and no file holds: plain calls, or key-switched where each key is pinned. The trailing char/int
// arguments are obfuscation.
using System.Security;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Analysis;

namespace PremiumIntelligenceUi
{
    internal sealed partial class SelectionDialog
    {
        // Every call gives one key; AnalysisGridPanel.VirtualRows fills the Delta column with it.
        [SecuritySafeCritical]
        internal static double GetDelta<T0>(T0 point, int key1, char key2) where T0 : AnalysisPointData
        {
            return point.Delta;
        }
    }

    internal sealed partial class AnalysisGridPanel
    {
        // The cell the grid's cell-style event is raised for.
        [SecuritySafeCritical]
        internal static GridCell ႤႥ<T0>(T0 args, int key1, int key2) where T0 : GridCellEventArgs
        {
            return args.GridCell;
        }
    }
}

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluator
    {
        // The cell's value (AnalysisGridPanel.VirtualRows reads it as a number to colour the cell by sign).
        [SecuritySafeCritical]
        internal static object ႥႤ<T0>(T0 cell, int key1, int key2) where T0 : GridCell
        {
            return cell.Value;
        }

        // The row's cell in the given column.
        [SecuritySafeCritical]
        internal static GridCell ႭႣ<T0, T1>(T0 cells, T1 column, int key1, int key2) where T0 : GridCellCollection where T1 : GridColumn
        {
            return cells[column];
        }
    }

    public partial class FrmExportSettings
    {
        // Its calls give two keys: 54 fills AnalysisGridPanel.VirtualRows's Rho column, which pins it; 55 fills its ExpectedValue
        // column (and PayoffChartPanel.PointSelection's reference label), a value the point does not hold under that name and no
        // caller pins: both read as the Rho column's, the least.
        [SecuritySafeCritical]
        internal static double GetAnalysisRate<T0>(T0 point, int key1, int key2) where T0 : AnalysisPointData
        {
            return point.Rho;
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class AddOptionToStrategyEventArgs
    {
        // Every call gives one key; AnalysisGridPanel.VirtualRows fills the Gamma column with it.
        [SecuritySafeCritical]
        internal static double GetGammaValue<T0>(T0 point, int key1, int key2) where T0 : AnalysisPointData
        {
            return point.Gamma;
        }
    }
}
