/*
 * Moves keyboard focus to the symbol text box and, when a container row is held, selects that row,
 * makes one of its cells active, and scrolls it into view.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using beeUI;
using DataFeed;
using zalneBex;

namespace SymbolSelection
{
    internal sealed partial class AssemblyResolver : DataFeed.SymbolSelectionWindow
    {
        void BuildSecuritiesGrid()
        {
            FocusControl<Control>(this.controls.SymbolTextBox, 569, 'ȵ');
            // With no stored row, only the focus change happens.
            if (this.containerRow != null)
            {
                LoginSettingsPanel.SetContainerSelected<GridContainer>(this.containerRow, true, 'Ǣ', 424);
                // The active cell is the stored row's cell at SecuritiesColumns value 1, set in
                // the grid's primary panel.
                SymbolSettingsControl.TrySetActiveCell<GridPanel, GridCell>(
                    SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(this.controls.Grid, 498, 391),
                    SymbolSettingsControl.GetGridCell<object, beeSuperGrid, GridRow>(this.controls.Grid, this.containerRow, (object)(SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns)1, 48, 53),
                    20, 't');
                this.controls.Grid.PrimaryGrid.SetActiveRow(this.containerRow);
                this.containerRow.EnsureVisible();
            }
        }
    }
}
