/*
 * Part of a scanner user control that drives a SuperGrid. It lets the user choose which grid
 * columns are shown, writes one timeframe or bar count into every row, and strips the alert
 * columns and their cells. It also locks or unlocks the column-editing controls based on the run
 * count and tells ScanStateChanged subscribers. Bulk row writes are wrapped in
 * BeginDataUpdate/EndDataUpdate.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace garraTra
{
  public partial class ctlScanner : UserControl
  {
    /// <summary>
    /// Splits the primary grid's columns into visible and hidden lists, sorts both by DisplayIndex
    /// and passes them to the column dialog. Columns are re-autosized only when the dialog returns
    /// OK.
    /// </summary>
    public void ChooseColumns()
    {
      List<GridColumn> gridColumnList1 = new List<GridColumn>();
      List<GridColumn> gridColumnList2 = new List<GridColumn>();
      foreach (GridColumn gridColumn in (IEnumerable) this.superGrid.PrimaryGrid.Columns)
      {
        if (gridColumn != null)
        {
          // The symbol column is left out of both lists, so the dialog cannot hide or move it.
          if (gridColumn.Name == "columnSymbol")
            continue;
          if (!(gridColumn as GridColumn).Visible)
            gridColumnList2.Add(gridColumn as GridColumn);
          else
            gridColumnList1.Add(gridColumn as GridColumn);
        }
      }
      using (frmDataManagerColumns_dotnetbar managerColumnsDotnetbar = new frmDataManagerColumns_dotnetbar(gridColumnList1.OrderBy<GridColumn, int>((Func<GridColumn, int>) (x => x.DisplayIndex)).ToList<GridColumn>(), gridColumnList2.OrderBy<GridColumn, int>((Func<GridColumn, int>) (x => x.DisplayIndex)).ToList<GridColumn>()))
      {
        managerColumnsDotnetbar.FrozenColumns = this.superGrid.PrimaryGrid.FrozenColumnCount;
        managerColumnsDotnetbar.HasDefault = false;
        if (managerColumnsDotnetbar.ShowDialog() != DialogResult.OK)
          return;
        GridStyle.AutoSizeColumns(this.superGrid.PrimaryGrid, this.Font);
      }
    }

    public void AutoEnableControls()
    {
      // Any run count above zero locks column editing. Zero or a negative count unlocks it.
      if (this.GetRunCount() > 0)
        this.SetColumnsEnabled(false);
      else
        this.SetColumnsEnabled(true);
    }

    private void SetColumnsEnabled(bool enable)
    {
      this.Columns.PanelRight.Enabled = enable;
      this.Columns.PanelLeft.Enabled = enable;
      this.Columns.ListView.Enabled = enable;
      this.Columns.ButtonRemove.Enabled = enable;
      this.Columns.ButtonEdit.Enabled = enable;
      this.Columns.ButtonClear.Enabled = enable;
      this.Columns.ButtonAdd.Enabled = enable;
      // The handler is copied to a local before the null check, so it cannot become null between
      // the check and the call.
      EventHandler<bool> scanStateChanged = ScanStateChanged;
      if (scanStateChanged == null)
        return;
      scanStateChanged(this, enable);
    }

    public void UpdateName(string name)
    {
      // The message is sent only when a subscriber exists. It is built from LocalizedText22 and
      // the given name.
      EventHandler<string> messageRaised = this.messageRaised;
      if (messageRaised == null)
        return;
      messageRaised(this, string.Format("스䂄低}漞ꡊ稀㲲䛱䌭㼈䡏䦆侁㜙㞓谛쑛좑난쇍葩㊛⪤属侐漢㢺꡽簵ꡯ䫺䞨䡃臘眺桎遌諓바㦷", garraTra.Resources.ctlScanner.LocalizedText22, name));
    }

    public void SetAllTimeframe(Periodicity periodicity, int interval)
    {
      PeriodicityPair periodicityPair = new PeriodicityPair(periodicity, interval);
      this.superGrid.PrimaryGrid.BeginDataUpdate();
      // Rows can hold elements that are not GridRow. Only real rows get the new timeframe.
      foreach (GridElement gridElement in this.superGrid.PrimaryGrid.Rows)
      {
        if (gridElement is GridRow row)
        {
          row.Cells[this.Columns.ColumnSecond].Value = (object) periodicityPair;
        }
      }
      this.superGrid.PrimaryGrid.EndDataUpdate();
    }

    public void SetAllBarsCount(int count)
    {
      this.superGrid.PrimaryGrid.BeginDataUpdate();
      foreach (GridElement gridElement in this.superGrid.PrimaryGrid.Rows)
      {
        if (gridElement is GridRow row)
        {
          row.Cells[this.barsColumn].Value = (object) count;
        }
      }
      this.superGrid.PrimaryGrid.EndDataUpdate();
    }

    public void ClearAlerts()
    {
      this.superGrid.BeginUpdate();
      // For each tracked alert column, its cell is removed from every row before the column itself
      // is removed from the grid.
      foreach (GridColumn current in this.Columns.Columns)
      {
        if (current is GridColumn gridColumn1)
        {
          foreach (GridElement row in this.superGrid.PrimaryGrid.Rows)
          {
            if (row is GridRow gridRow)
            {
              if (gridRow.Cells[gridColumn1] is GridCell gridCell)
                gridRow.Cells.Remove(gridCell);
            }
          }
          this.superGrid.PrimaryGrid.Columns.Remove(current as GridColumn);
        }
      }
      // The tracked list is cleared only after the loop has finished reading it.
      this.Columns.Columns.Clear();
      this.superGrid.EndUpdate();
      // The list view is cleared after the grid update ends.
      this.Columns.ListView.Items.Clear();
    }

    private void ClearRowCells(GridRow row)
    {
      // A null row is ignored.
      if (row == null)
        return;
      foreach (object column in (IEnumerable) this.superGrid.PrimaryGrid.Columns)
      {
        // Only columns that are both in the grid and tracked in Columns.Columns are restyled.
        if (column is GridColumn current && this.Columns.Columns.Contains(current))
        {
          this.ApplyCellStyle(row.Cells[current]);
        }
      }
      row.Cells[this.Columns.ColumnThird].Value = (object) string.Empty;
    }
  }
}
