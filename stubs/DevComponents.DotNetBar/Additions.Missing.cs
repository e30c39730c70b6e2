// Stand-in for DevComponents DotNetBar SuperGrid (see SuperGrid.Grid.cs): GridPanel members the pair scanner's result grid
// (024 ctlCointegrationResult.16/.17) calls, and ExpressionColors.SysFunctionColor.
using System.Linq;

namespace DevComponents.DotNetBar.SuperGrid
{
    public partial class GridPanel
    {
        // The selected rows, then the selected cells.
        public SelectedElementCollection SelectedElements
        {
            get
            {
                var s = GetSelectedRows();
                foreach (GridElement cell in GetSelectedCells()) s.Add(cell);
                return s;
            }
        }

        public void BeginUpdate() => BeginDataUpdate();

        public void EndUpdate() => EndDataUpdate();
    }

    public partial class ExpressionColors
    {
        // The system function colour under the name the result grid's designer (024 ctlCointegrationMonitor.Designer.cs) sets.
        public System.Drawing.Color SysFunctionColor { get => SysFunction; set => SysFunction = value; }
    }
}
