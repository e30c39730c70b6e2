using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Options;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl
    {
        /// <summary>
        /// State of one what-if quantity click (the grid, the option, its quantity cell and the
        /// new value). Its RemoveCellEntry action is in OptionChainGridControl.Closures.cs.
        /// </summary>
        private sealed partial class CellRemovalClosure
        {
            internal OptionChainGridControl Owner;
            internal GridCell Cell;
            internal Option Option;
            internal double Value;
        }
    }
}
