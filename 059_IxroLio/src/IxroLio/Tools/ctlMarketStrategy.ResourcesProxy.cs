// Proxy wrapper of the market strategy panel's Resources twin that the strategy evaluator's pieces (AnalysisGridPanel.VirtualRows,
// SymbolGridControl.ChainRows) calls and no file holds: it does what its name and arguments say; the trailing
// int arguments are obfuscation.
using System.Security;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMarketStrategy
    {
        [SecuritySafeCritical]
        internal static void SetCellValue<T0, T1>(T0 cell, T1 value, int key1, int key2) where T0 : GridCell
        {
            cell.Value = value;
        }
    }
}
