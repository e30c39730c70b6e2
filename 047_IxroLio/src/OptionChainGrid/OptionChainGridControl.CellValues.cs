/*
 * Fills in and colors cells of the option chain grid. ApplyCellColors gives one cell a color for
 * its normal, hover and read-only states, and a second color for every selected state.
 * ApplyCellValue finds the cell where a row meets the column for a column id, writes text into it,
 * picks a button color from that id and shows the cell as a button. Both methods return without
 * changing anything when the cell they need can't be found.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Drawing;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// e colors the unselected states and m the selected ones; a null cell is ignored.
        /// </summary>
        private static void ApplyCellColors(GridCell c, Color e, Color m)
        {
            if (c == null)
            {
                return;
            }

            // The Default, MouseOver and ReadOnly states each take e through a pair of helper
            // calls on that state's background, one call per line.
            IxroLio.Chain.Controls.ctlWhatIfPlanner.SetBackgroundColor<Background>(PropertyGridCell.GetStyleBackground<VisualStyle>(((VisualStyles<CellVisualStyle>)IxroLio.Chain.Controls.CtlSimpleChain.GetCellStyles<GridCell>(c, 687, 'ʪ')).Default, 609, 'ɤ'), e, 632, 539);
            WhatIfPlannerForm.SetBackgroundColor2<Background>(PropertyGridCell.GetStyleBackground<VisualStyle>(((VisualStyles<CellVisualStyle>)IxroLio.Chain.Controls.CtlSimpleChain.GetCellStyles<GridCell>(c, 300, 'ĩ')).Default, 863, '\u035A'), e, 274, 269);

            IxroLio.Chain.Controls.ctlWhatIfPlanner.SetBackgroundColor<Background>(PropertyGridCell.GetStyleBackground<VisualStyle>(((VisualStyles<CellVisualStyle>)IxroLio.Chain.Controls.CtlSimpleChain.GetCellStyles<GridCell>(c, 781, '\u0308')).MouseOver, 16, '\u0015'), e, 3, 96);
            WhatIfPlannerForm.SetBackgroundColor2<Background>(PropertyGridCell.GetStyleBackground<VisualStyle>(((VisualStyles<CellVisualStyle>)IxroLio.Chain.Controls.CtlSimpleChain.GetCellStyles<GridCell>(c, 898, '·')).MouseOver, 443, 'ƾ'), e, 955, 932);

            IxroLio.Chain.Controls.ctlWhatIfPlanner.SetBackgroundColor<Background>(PropertyGridCell.GetStyleBackground<VisualStyle>(((VisualStyles<CellVisualStyle>)IxroLio.Chain.Controls.CtlSimpleChain.GetCellStyles<GridCell>(c, 705, '˄')).ReadOnly, 859, '\u035E'), e, 760, 667);
            WhatIfPlannerForm.SetBackgroundColor2<Background>(PropertyGridCell.GetStyleBackground<VisualStyle>(((VisualStyles<CellVisualStyle>)IxroLio.Chain.Controls.CtlSimpleChain.GetCellStyles<GridCell>(c, 936, 'έ')).ReadOnly, 959, 'κ'), e, 218, 197);

            // ReadOnlyMouseOver gets e on both Color1 and Color2, so a read-only cell keeps the
            // same color under the pointer.
            PropertyGridCell.GetStyleBackground<VisualStyle>(((VisualStyles<CellVisualStyle>)IxroLio.Chain.Controls.CtlSimpleChain.GetCellStyles<GridCell>(c, 478, 'Ǜ')).ReadOnlyMouseOver, 789, '\u0310').Color1 = e;
            c.CellStyles.ReadOnlyMouseOver.Background.Color2 = e;

            // Both gradient ends are set to m for each selected variant, read-only and hovered
            // included, so a selected cell shows the same color in every one of them.
            c.CellStyles.Selected.Background.Color1 = m;
            c.CellStyles.Selected.Background.Color2 = m;
            c.CellStyles.SelectedMouseOver.Background.Color1 = m;
            c.CellStyles.SelectedMouseOver.Background.Color2 = m;
            c.CellStyles.ReadOnlySelected.Background.Color1 = m;
            c.CellStyles.ReadOnlySelected.Background.Color2 = m;
            c.CellStyles.ReadOnlySelectedMouseOver.Background.Color1 = m;
            c.CellStyles.ReadOnlySelectedMouseOver.Background.Color2 = m;
        }

        /// <summary>
        /// c is the row, e the column id and m the text to show. Nothing happens for a null row,
        /// for a column id that yields no GridColumn, or for a row with no cell in that column.
        /// </summary>
        private void ApplyCellValue(GridRow c, OptionChainGridControl.ColumnId e, string m)
        {
            if (c == null)
            {
                return;
            }

            var column = IxroLio.Chain.Resources.ctlComparison.GetGridColumn<GridPanel, beeUI.beeSuperGrid, object>(gridHost.superGrid, e, null, '˒', 'ʬ');
            if (!(column is GridColumn))
            {
                return;
            }

            var cell = (GridCell)IxroLio.Chain.Resources.ctlWhatIfPlanner.GetCellForColumn<GridColumn, GridCellCollection>(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetCellCollection<GridRow>(c, 438, 497), (GridColumn)column, 610, 'ȸ');
            if (cell == null)
            {
                return;
            }

            // The value is written before the color is chosen, so it is set for every column id,
            // including ids with no special color.
            IxroLio.Chain.Controls.CtlSimpleChain.SetCellValue<object, GridCell>(cell, m, 538, 578);
            // This color stays in use for any column id the switch doesn't list, for example id 1
            // or 2.
            Color buttonColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(374, 'ŗ');

            // The switch groups column ids by palette and always takes the first entry: id 5 gets
            // AccentColors2[0], and id 14 gets SecondaryColors[0].
            switch ((int)e)
            {
                case 0:
                case 4:
                case 6:
                    buttonColor = IxroLio.Chain.Controls.ctlComparison.AccentColors[0];
                    break;
                case 5:
                case 7:
                case 9:
                case 37:
                    buttonColor = IxroLio.Chain.Controls.ctlComparison.AccentColors2[0];
                    break;
                case 8:
                case 10:
                case 32:
                    buttonColor = IxroLio.Chain.Controls.ctlComparison.ChartFillColors[0];
                    break;
                case 14:
                case 15:
                case 19:
                case 23:
                case 27:
                case 28:
                case 30:
                case 31:
                case 33:
                case 38:
                case 42:
                    buttonColor = IxroLio.Chain.Controls.ctlComparison.SecondaryColors[0];
                    break;
            }

            beeUI.beeSuperGrid.DisplayAsButton(cell, buttonColor);
        }
    }
}
