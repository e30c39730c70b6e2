// ExposureGridControl.OnGridBeginEdit, the grid's BeginEdit
// handler. No file settles what it checks (every cell of the price/exposure grid is editable): the plainest body, which
// lets the edit begin.
using DevComponents.DotNetBar.SuperGrid;

namespace StrategyPanels
{
    partial class ExposureGridControl
    {
        private void OnGridBeginEdit(object sender, GridEditEventArgs e)
        {
        }
    }
}
