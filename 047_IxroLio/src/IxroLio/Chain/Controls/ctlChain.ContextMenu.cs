/*
 * Runs the chain grid's right-click menus. A right-click on a cell stores the clicked row and
 * column, shows or hides menu items based on the data feed's features and the user's permission,
 * then opens the context menu at the cursor. The row menu opens only when the grid is empty and a
 * main underlying exists that is not downloading its chain.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Underlyings;
using IxroLio.UI;

namespace IxroLio.Chain.Controls;

/// <summary>
/// An option chain control 
/// </summary>
public partial class ctlChain : AbstractPartControl
{

    private void UpdateContextMenu(object sender, GridCellMouseEventArgs e)
    {
        if (e.Button != MouseButtons.Right)
        {
            return;
        }

        var clickedCell = e.GridCell;

        // When the click hits no cell, both the selected row and the sort column become null.
        selectedRow = clickedCell?.GridRow;

        planner.SortColumn = clickedCell?.GridColumn;

        // Both items stay hidden when there is no underlying or data feed.
        var showChainItem = false;
        var showQuotesItem = false;

        if (underlying != null && underlying.DataFeed != null)
        {
            var features = underlying.DataFeed.CONFIG.Features;

            showChainItem = features.HasFlag(DataFeed.DatafeedFeatures.Chain);
            showQuotesItem = features.HasFlag(DataFeed.DatafeedFeatures.Quotes);
        }

        planner.RowCopyItem.Visible = showChainItem;
        planner.ColumnItem.Visible = showQuotesItem;

        planner.ColumnSortItem.Visible =
            UserInfo.HasPermission(UserPermissions.ReportDesigner);

        planner.ContextMenu.Show(Cursor.Position);
    }

    private void ShowDropDownMenu(object sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Right)
        {
            return;
        }

        // Any existing row suppresses the row menu.
        if (superGrid.PrimaryGrid.Rows.Count >= 1)
        {
            return;
        }

        if (WhatIf)
        {
            return;
        }

        if (strategy == null)
        {
            return;
        }

        if (strategy.MainUnderlying == null)
        {
            return;
        }

        if (strategy.MainUnderlying.IsDownloadingChain)
        {
            return;
        }

        planner.RowMenu.Show(Cursor.Position);
    }

    private static double ParseEditorValue(GridEditEventArgs e)
    {
        double x;
        if (e.EditControl.EditorValue == null)
        {
            return double.NaN;
        }
        x = double.NaN;
        try
        {
            // Unboxing succeeds only for a boxed double, so an int or string value throws and
            // yields NaN.
            x = (double)e.EditControl.EditorValue;
        }
        catch
        {
            return double.NaN;
        }
        return x;
    }
}
