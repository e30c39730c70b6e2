/*
 * Opens a correlation window from the selected watchlist rows' bar series and builds new rows for
 * the symbol grid. OpenCorrelation collects row tags and uses MinimumRowValue to find the shortest
 * bar count. It stops while any row is downloading or has under three bars, then hands one series
 * per symbol to frmCorrelation. BuildGridRow advances a row index shared through dataManagerState
 * and labels the editable sector cell with it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using beeCorrelation;
using dalmeRel.Resources;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist

    {
        #region // public method
        public override void OpenCorrelation()
        {
            string symbol;
            Dictionary<string, DataFeed.BarSerie> barSeries = new Dictionary<string, DataFeed.BarSerie>();
            List<lorreRia.RowTag> selectedRow = new List<lorreRia.RowTag>();

            // Fills selectedRow with the row tags the correlation is built from.
            CollectNestedRowTags(null, ref selectedRow);

            // counts is the smallest BarsCount among the rows; for rows with 120, 45 and 300 bars
            // it is 45, and each series must then hold at least 45 bars.
            int counts = MinimumRowValue(selectedRow);

            // Int32.MaxValue means a row is still downloading, or no rows were collected, so the
            // loop never lowered it.
            if (counts == Int32.MaxValue) 
            {
                beeDialogs.ShowTaskMessage(dalmeRel.Resources.DataManagerUI2.LocalizedText76(), dalmeRel.Resources.DataManagerUI2.LocalizedText75(), true, null); 
                return; 
            }
            else if (counts < 3)
            {
                // A single row with fewer than three bars stops the whole operation.
                beeDialogs.ShowTaskMessage(dalmeRel.Resources.DataManagerUI2.LocalizedText78(), dalmeRel.Resources.DataManagerUI2.LocalizedText77(), true, null);
                return;
            }

            List<string> listofsymbols = new List<string>();

            foreach (lorreRia.RowTag rt in selectedRow)
            {
                if (rt == null) continue;
                if (rt.ChartSelection == null) continue;
                if (rt.ChartSelection.SymbolSelection == null) continue;

                symbol = rt.ChartSelection.SymbolSelection.Symbol;

                // Only the first accepted series per symbol is kept; a symbol that failed is tried
                // again by later rows with that symbol and can be listed more than once.
                if (!barSeries.ContainsKey(symbol))
                {
                    DataFeed.BarSerieInterface bs = rt.GetBars();

                    if (bs != null && (bs.Count >= counts))
                    {
                        barSeries.Add(symbol, (DataFeed.BarSerie)bs);
                    }
                    else
                    {
                        listofsymbols.Add(symbol);
                    }
                }
            }

            // The window is shown even when barSeries ended up empty.
            frmCorrelation win2 = new frmCorrelation( barSeries);

            win2.Show();

            // Skipped symbols are reported after the window opens, joined with commas.
            if (listofsymbols.Count > 0)
            {
                string message = string.Format(dalmeRel.Resources.DataManagerUI2.LocalizedText72(), string.Join(",", listofsymbols));
                beeDialogs.ShowTaskMessage(dalmeRel.Resources.DataManagerUI2.LocalizedText73(), message, true, null);                
            }
        }
        #endregion public method

        private static int MinimumRowValue(List<lorreRia.RowTag> e)
        {
            object row;
            int count0 = Int32.MaxValue;

            if (e == null) return 0;

            foreach (object obj in e)
            {
                row = obj;

                // One downloading row makes the result Int32.MaxValue at once, which the caller
                // treats as a reason to stop.
                if (((lorreRia.RowTag)row).IsDownloading)   {   return Int32.MaxValue; }

                count0 = System.Math.Min(count0, ((lorreRia.RowTag)row).BarsCount);
            }

            return count0;
        }

        #region 

        private DevComponents.DotNetBar.SuperGrid.GridRow BuildGridRow()
        {
            // The incremented index is the one written into this row's sector cell.
            dataManagerState.RowIndex = dataManagerState.RowIndex + 1;

            DevComponents.DotNetBar.SuperGrid.GridRow  row = new DevComponents.DotNetBar.SuperGrid.GridRow();
            row.ShowTreeButton = true;
            row.Expanded = true;

            ApplyRowStyles(row, Color.FromArgb(60, 60, 60));

            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in symbolGrid.PrimaryGrid.Columns)
            {
                DevComponents.DotNetBar.SuperGrid.GridCell cell = new DevComponents.DotNetBar.SuperGrid.GridCell();
                cell.AllowEdit = false;
                cell.ReadOnly = true;

                // Columns without a GenericColumnTag keep read-only cells.
                GenericColumnTag genericColumnTag = column.Tag as GenericColumnTag;

                if (genericColumnTag != null && (ColumnId)genericColumnTag.columnID == ColumnId.SectorSelection)
                  
                {

                    cell.AllowEdit = true;
                    cell.ReadOnly = false;

                    cell.Value = string.Format(dalmeRel.Resources.DataManagerUI2.LocalizedText74(), dataManagerState.RowIndex);
                
                }

                row.Cells.Add(cell);
            }
            return row;
        }
        #endregion
    }
}
