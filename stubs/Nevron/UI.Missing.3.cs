// Stand-in for the Nevron UI kit: the tree node's indicator (the backtest report window, 003, sets it on the chart
// nodes it adds to its report trees).
namespace Nevron.UI.WinForm.Controls
{
    public partial class NTreeNode
    {
        public CommonIndicator Indicator { get; set; }
    }
}
