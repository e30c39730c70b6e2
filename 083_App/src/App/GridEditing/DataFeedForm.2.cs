/*
 * Lets the user claim a tax row in the dividends grid and highlights rows by who they are assigned
 * to. The save handler writes the current user's SymbolManagerID to the taxes table for the first
 * selected row, then stores that ID in the row's Tag. OnGetCellStyle reads the same Tag to decide
 * which rows render bold, so Tag is the state the two handlers share.
 */
using System;
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using zalneBex;

namespace App.GridEditing
{
  internal sealed partial class DataFeedForm : MetroForm
  {
    private void OnSaveButtonClick(object sender, EventArgs e)
    {
      if (AppSettings.ConnectionPrimary == null)
        return;
      if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
        return;
      GridRow selectedRow = null;
      // Picks the first selected row whose firstColumn value converts to a positive integer; rows
      // holding zero or negative IDs are skipped.
      foreach (GridRow row in dividends.Grid.GetSelectedRows())
      {
        if (row != null && Convert.ToInt32(row.Cells[firstColumn].Value) > 0)
        {
          selectedRow = row;
          break;
        }
      }
      if (selectedRow == null)
        return;
      int taxId = Convert.ToInt32(selectedRow.Cells[firstColumn].Value);
      if (taxId < 1)
        return;
      if (!AppSettings.ConfirmDialogAccepted())
        return;
      using (var transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary))
      {
        // If anything in this block throws, the transaction is rolled back and the error is
        // logged, leaving the row's Tag and style unchanged.
        try
        {
          using (var command = new MySqlCommand("UPDATE taxes SET UserAssignedID = @idsim WHERE TaxID=@taxid", AppSettings.ConnectionPrimary))
          {
            command.Parameters.Add(new MySqlParameter("idsim", MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
            command.Parameters.Add(new MySqlParameter("taxid", MySqlDbType.Int32) { Value = taxId });
            command.ExecuteNonQuery();
          }
          transaction.Commit();
          // The Tag is set only after a successful commit; invalidating the style makes
          // OnGetCellStyle re-check boldness for the new owner.
          ComboEditHelper.ClearCache();
          selectedRow.Tag = calneVo.UserInfo.SymbolManagerID;
          selectedRow.InvalidateCellStyle();
        }
        catch (Exception ex)
        {
          transaction.Rollback();
          zalneBex.Logger.SymbolManager.Error(ex);
        }
      }
    }

    private void OnCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
    {
      if (e == null)
        return;
      if (e.GridCell == null)
        return;
      if (e.GridCell.GridRow == null)
        return;
      // The row is selected before OnDetailStateChanged runs, so that handler sees the
      // double-clicked row as selected.
      e.GridCell.GridRow.IsSelected = true;
      OnDetailStateChanged(sender, EventArgs.Empty);
    }

    private void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e)
    {
      if (e == null)
        return;
      if (e.Style == null)
        return;
      if (e.GridCell == null)
        return;
      if (e.GridCell.GridRow == null)
        return;
      if (e.GridCell.GridRow.Tag == null)
        return;
      int assignedId = -1;
      try
      {
        // A Tag that is not a boxed int falls back to -1, which never equals a real user ID here.
        assignedId = (int)e.GridCell.GridRow.Tag;
      }
      catch
      {
        assignedId = -1;
      }
      // The rule flips on IsAccessAllowed(480, 481): with it, rows owned by others turn bold;
      // without it, only the user's own rows do. For example, Tag 7 and user 7 is bold only
      // without that access.
      if (BrokerAssignmentForm.IsAccessAllowed(480, 481))
      {
        if (assignedId != calneVo.UserInfo.SymbolManagerID)
          ((VisualStyle)e.Style).Font = new Font(((VisualStyle)e.Style).Font, ((VisualStyle)e.Style).Font.Style | FontStyle.Bold);
        return;
      }
      if (assignedId == calneVo.UserInfo.SymbolManagerID)
        ((VisualStyle)e.Style).Font = new Font(((VisualStyle)e.Style).Font, ((VisualStyle)e.Style).Font.Style | FontStyle.Bold);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && dividends.Components != null)
        dividends.Components.Dispose();
      base.Dispose(disposing);
    }
  }
}
