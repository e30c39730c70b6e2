/*
 * Arranges and sizes the grid's columns on the GUI thread. SetColumnsLayout hides every non-frozen
 * column, shows the selected columns in the given order right after the frozen ones, moves the
 * hidden ones behind them, then calls ResizeColumns. ResizeColumns sets each eligible visible
 * column's width to the widest of its measured header lines and its formatted values across the
 * filtered results. Each method re-invokes itself through Invoke when called from a thread other
 * than the one stored in m_guiThreadID.
 */
using App.Charting;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace lorriTix
{
  public partial class ctlCointegrationResult : UserControl
  {
    private const string HeaderLineSeparator = "HEADER_LINE_SEPARATOR";

    private const string HeaderMeasureFormat = "HEADER_MEASURE_FORMAT";

    /// <summary>
    /// Each tuple's first item is cast to TGridColumns; a null or empty list leaves the current
    /// layout untouched.
    /// </summary>
    protected void SetColumnsLayout(List<Tuple<object, string>> selected)
    {
      if (selected == null || selected.Count == 0)
        return;

      if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
      {
        this.Invoke((MethodInvoker) (() => this.SetColumnsLayout(selected)));
      }
      else
      {
        // Counts frozen columns so the selected ones start right after them; for example, two
        // frozen columns give the first selected column DisplayIndex 2.
        int tabIndex = 0;
        foreach (GridColumn column in this.grd.PrimaryGrid.Columns)
        {
          if (column.IsHFrozen)
            ++tabIndex;
          else
            column.Visible = false;
        }
        foreach (Tuple<object, string> tuple in selected)
        {
          TGridColumns column1 = (TGridColumns) tuple.Item1;
          foreach (GridColumn column2 in this.grd.PrimaryGrid.Columns)
          {
            GenericColumnTag tag = column2.Tag as GenericColumnTag;
            // The break means only the first column with a matching tag is shown; a selection with
            // no matching column uses no index.
            if (tag != null && (TGridColumns) tag.columnID == column1)
            {
              column2.DisplayIndex = tabIndex++;
              column2.Visible = true;
              break;
            }
          }
        }
        // Hidden columns are numbered after the last selected one so they sit behind the visible
        // columns.
        foreach (GridColumn column in this.grd.PrimaryGrid.Columns)
        {
          if (column != null && !column.Visible)
            column.DisplayIndex = tabIndex++;
        }
        this.ResizeColumns();
      }
    }

    /// <summary>
    /// Marshals to the GUI thread and resizes; any exception is logged instead of reaching the
    /// event source.
    /// </summary>
    protected void OnChooseColumnsCompleted(object sender, EventArgs e)
    {
      if (this.m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
        this.Invoke((MethodInvoker) (() => this.OnChooseColumnsCompleted(sender, e)));
      else
      {
        try
        {
          this.ResizeColumns();
        }
        catch (Exception ex)
        {
          Logger.Overspread.Error(ex);
        }
      }
    }

    protected void ResizeColumns()
    {
      // Returning here means no Invoke is attempted on a control that is being torn down.
      if (this.IsDisposed || this.Disposing)
        return;

      if (this.m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
      {
        this.Invoke((MethodInvoker) (() => this.ResizeColumns()));
      }
      else
      {
        try
        {
          // EndUpdate in the finally block ensures the grid resumes updating even if measuring
          // throws.
          this.grd.BeginUpdate();
          foreach (GridColumn c in this.grd.PrimaryGrid.Columns)
          {
            GenericColumnTag tag = c.Tag as GenericColumnTag;
            // Columns with no tag, and auto-sized, primary or hidden columns, keep their current
            // width.
            if (tag == null || tag.AutoSize || c.IsPrimaryColumn || !c.Visible)
              continue;

            TGridColumns columnId = (TGridColumns) tag.columnID;
            // The recalc status column is fixed at 4 pixels whatever its content.
            if (columnId == TGridColumns.PAIR_RECALC_STATUS)
            {
              c.AutoSizeMode = ColumnAutoSizeMode.None;
              c.MinimumWidth = 4;
              c.Width = 4;
              continue;
            }

            c.AutoSizeMode = ColumnAutoSizeMode.None;
            c.MinimumWidth = 30;

            int width = 0;
            // Header text is upper-cased and split on the separator constant, so the widest
            // resulting line sets the header's width.
            string[] headerLines = c.HeaderText.ToUpper().Split(new string[] { HeaderLineSeparator }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < headerLines.Length; i++)
            {
              string line = headerLines[i].Trim(' ');
              Size size = TextRenderer.MeasureText(string.Format(HeaderMeasureFormat, line.Trim()), this.Font);
              if (size.Width > width)
                width = size.Width;
            }

            if (this._filteredResults != null)
            {
              foreach (CointegrationPair pair in this._filteredResults)
              {
                // Cell values are measured with the grid font and headers with the control font;
                // the column gets the largest width found.
                Size size = TextRenderer.MeasureText(pair.GetFormattedValue(columnId), this.grd.Font);
                if (size.Width > width)
                  width = size.Width;
              }
            }

            c.Width = width;
          }
        }
        catch (Exception ex)
        {
          Logger.Overspread.Error(ex);
        }
        finally
        {
          this.grd.EndUpdate();
        }
      }
    }
  }
}
