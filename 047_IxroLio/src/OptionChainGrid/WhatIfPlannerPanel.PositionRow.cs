/*
 * Fills one position row in the planner grid and colours its quantity cells. The row's Tag holds a
 * symbol, which is looked up as an Underlying in the current strategy, and each column's
 * GenericColumnTag decides what goes into that row's cell. Name and Description cells get text
 * from helper lookups. The four comparison quantity columns read the same symbol's Quantity from
 * the matching comparison, and ApplyValueBackground then picks colours by its sign and hands them
 * to ApplyCellColors. Cells being edited or already listed in settings.EditedCells are left alone,
 * so a refresh does not overwrite user input.
 */
using System;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Underlyings;
using System.Drawing;
using beeUI;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;

namespace OptionChainGrid {
internal sealed partial class WhatIfPlannerPanel : IxroLio.UI.AbstractPartControl
{
    #region positionrow
    private void FillPositionRow(GridRow e)
    {
        Underlying underlying;
        string symbol;

        // Rows without a tag, or calls made before a strategy is set, are ignored and nothing in
        // the row changes.
        if (e == null || e.Tag == null || strategy == null)
        {
            return;
        }

        symbol = e.Tag as string;

        if (string.IsNullOrWhiteSpace(symbol))
        {
            return;
        }

        // Only securities that are Underlying instances are filled; any other result, including
        // null, leaves the row as it is.
        underlying = strategy.FindSecurity(symbol) as Underlying;

        if (!(underlying is Underlying))
        {
            return;
        }

        foreach (object item in settings.Grid.PrimaryGrid.Columns)
        {
            GridColumn column = item as GridColumn;

            if (column == null)
            {
                continue;
            }

            // Cells are looked up by the column's index, so the row's cell order must match the
            // primary grid's column order.
            GridCell cell = e.Cells[column.ColumnIndex];

            if (cell == null)
            {
                continue;
            }

            // A cell matching GetEditorCell is skipped only while IsEditorActive also returns
            // true, so an edit in progress is not replaced.
            if (cell == WhatIfPlannerForm.GetEditorCell<SuperGridControl>(settings.Grid, 'ô', 202)
                && IxroLio.Chain.Resources.ctlWhatIfPlanner.IsEditorActive<SuperGridControl>(settings.Grid, 'd', 'd'))
            {
                continue;
            }

            // Cells the user has already changed keep their values on refresh.
            if (settings.EditedCells.Keys.Contains(cell))
            {
                continue;
            }

            GenericColumnTag tag = column.Tag as GenericColumnTag;

            if (tag == null)
            {
                continue;
            }

            // This stays null for Name, Description and any other column kind, so the colouring
            // step below runs only for comparison columns.
            Underlying comparison = null;

            switch ((ColumnKind)tag.columnID)
            {
                case ColumnKind.Name:
                    {
                        cell.Value = FrmExtendedChain.GetSecurityName<Security>(underlying, 722, 736);
                        break;
                    }
                case ColumnKind.Description:
                    {
                        cell.Value = ctlQuickComparison.GetSecurityValue<Security>(underlying, 493, 435);
                        break;
                    }
                // Comparison columns map to zero-based list positions: Comparison1Quantity reads
                // Comparisons[0] and Comparison4Quantity reads Comparisons[3]. If fewer
                // comparisons exist, or the symbol is not in that comparison, the cell keeps its
                // old value and colour.
                case ColumnKind.Comparison1Quantity:
                    {
                        if (settings.Comparisons != null && settings.Comparisons.Count > 0)
                        {
                            comparison = settings.Comparisons[0].FindSecurity(symbol) as Underlying;
                        }
                        break;
                    }
                case ColumnKind.Comparison2Quantity:
                    {
                        if (settings.Comparisons != null && settings.Comparisons.Count > 1)
                        {
                            comparison = settings.Comparisons[1].FindSecurity(symbol) as Underlying;
                        }
                        break;
                    }
                case ColumnKind.Comparison3Quantity:
                    {
                        if (settings.Comparisons != null && settings.Comparisons.Count > 2)
                        {
                            comparison = settings.Comparisons[2].FindSecurity(symbol) as Underlying;
                        }
                        break;
                    }
                case ColumnKind.Comparison4Quantity:
                    {
                        if (settings.Comparisons != null && settings.Comparisons.Count > 3)
                        {
                            comparison = settings.Comparisons[3].FindSecurity(symbol) as Underlying;
                        }
                        break;
                    }
            }

            if (comparison is Underlying)
            {
                double quantity = comparison.Quantity;
                cell.Value = quantity;
                ApplyValueBackground(cell, quantity);
            }
        }
    }
    #endregion

    #region cellcolor
    private void ApplyValueBackground(GridCell c, double e)
    {
        Color colorBackground;
        Color colorSelected;

        if (c == null) return;

        // double.Epsilon is the smallest positive double, so this holds only for zero or negative
        // zero. For example, a quantity of 0 restores the grid's default style values, 5 picks the
        // long colours and -3 the short ones. NaN fails both tests and lands in the short branch.
        if (Math.Abs(e) < double.Epsilon)
        {
            colorBackground = settings.Grid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
            colorSelected = settings.Grid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.TextColor;
        }
        else if (e > 0)
        {
            colorBackground = beeUI.beeSuperGrid.BackgroundLongPositionColor;
            colorSelected = beeUI.beeSuperGrid.BackgroundSelectLongPositionColor;
        }
        else
        {
            colorBackground = beeUI.beeSuperGrid.BackgroundShortPositionColor;
            colorSelected = beeUI.beeSuperGrid.BackgroundSelectShortPositionColor;
        }

        ApplyCellColors(c, colorBackground, colorSelected);
    }
    #endregion

    #region cellcolorsetup
    /// <summary>
    /// Both gradient ends are set to the same colour, so every state draws a flat fill. The four
    /// unselected states (default, mouse-over, read-only and read-only mouse-over) share
    /// colorBackground and the four selected states share colorSelected, so hovering or read-only
    /// status never changes the shade.
    /// </summary>
    private static void ApplyCellColors(GridCell c, Color colorBackground, Color colorSelected)
    {
        if (c == null) return;

        c.CellStyles.Default.Background.Color1 = colorBackground;
        c.CellStyles.Default.Background.Color2 = colorBackground;

        c.CellStyles.MouseOver.Background.Color1 = colorBackground;
        c.CellStyles.MouseOver.Background.Color2 = colorBackground;

        c.CellStyles.ReadOnly.Background.Color1 = colorBackground;
        c.CellStyles.ReadOnly.Background.Color2 = colorBackground;

        c.CellStyles.ReadOnlyMouseOver.Background.Color1 = colorBackground;
        c.CellStyles.ReadOnlyMouseOver.Background.Color2 = colorBackground;

        c.CellStyles.Selected.Background.Color1 = colorSelected;
        c.CellStyles.Selected.Background.Color2 = colorSelected;

        c.CellStyles.SelectedMouseOver.Background.Color1 = colorSelected;
        c.CellStyles.SelectedMouseOver.Background.Color2 = colorSelected;

        c.CellStyles.ReadOnlySelected.Background.Color1 = colorSelected;
        c.CellStyles.ReadOnlySelected.Background.Color2 = colorSelected;

        c.CellStyles.ReadOnlySelectedMouseOver.Background.Color1 = colorSelected;
        c.CellStyles.ReadOnlySelectedMouseOver.Background.Color2 = colorSelected;
    }
    #endregion

}
}
