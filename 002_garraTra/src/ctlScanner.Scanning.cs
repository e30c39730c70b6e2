/*
 * Runs per-row scans in a grid and shows each column's alert result. LoadRowData disables the
 * columns, raises a shared run counter, stores a RowTag loader in the row's first-column cell and
 * marks every column cell as pending. When a loader finishes, HandleHistoryDownloaded moves onto
 * the UI thread, lowers the counter and finds the row that holds that loader. It writes the last
 * price into the third column and runs each column's alert script over the bars to colour the
 * cell. Scan checks that columns and rows exist before it disables columns and resets row states.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lorreRia;
using DataFeed;
using PrinoTec.EasyScript;
using beeUserFunctionManager;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using zalneBex;
using beeUI;
using FeedReader;
using ScannerText = garraTra.Resources.ctlScanner;

namespace garraTra
{
    public partial class ctlScanner : UserControl
    {
        void HandleHistoryDownloaded(object s, EventArgs e)
        {
            // Callbacks can arrive after the control is disposed, and touching it then would
            // throw.
            if (IsDisposed) return;

            // Invoke re-enters this handler on the UI thread, so all the grid work below runs
            // there.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => HandleHistoryDownloaded(s, e)));
                return;
            }

            // Each LoadRowData adds one and each callback removes one, so columns come back only
            // after the last load finishes. With three rows loading, the count goes 3, 2, 1, 0.
            // The decrement happens before the sender is checked.
            SetRunCount(GetRunCount() - 1);
            if (GetRunCount() == 0) SetColumnsEnabled(true);

            var history_loader = s as RowTag;
            if (history_loader is null) return;

            try
            {
                GridRow rowWithLoader = null;
                // The row is matched by the loader reference held in its first-column tag.
                foreach (var row in superGrid.PrimaryGrid.Rows)
                {
                    if (!(row is GridRow gr)) continue;
                    if (gr.Cells[Columns.ColumnFirst].Tag == history_loader)
                    {
                        rowWithLoader = gr;
                        break;
                    }
                }

                if (rowWithLoader is null) return;
                // Clearing the tag means the row is no longer matched as loading.
                rowWithLoader.Cells[Columns.ColumnFirst].Tag = null;

                var cs = ((RowTag)s).GetBars();
                // With three bars or fewer, the row's cells keep their pending text.
                if (!(cs is BarSerie records) || records.Count <= 3) return;

                var c = (double)records.GetLastPrice();

                rowWithLoader.Cells[Columns.ColumnThird].Value = c;

                foreach (var column in Columns.Columns)
                {
                    if (column is null) continue;

                    var cell = rowWithLoader.Cells[column];
                    if (cell is null) continue;

                    // Only columns whose tag holds an Alert template are evaluated, and any other
                    // column is left as it is.
                    if (!(column.Tag is PrinoTec.EasyScript.Alert template)) continue;

                    // A new Alert is built for each column from the template's name and script. The
                    // template held in the column tag never receives these records.
                    var alert = new PrinoTec.EasyScript.Alert { AlertName = template.AlertName, AlertScript = template.AlertScript, m_records = records };
                    FeedXmlReader.RunAlertScript(alert, garraTra.Resources.CommonWatchlistScanner.GetUserFunctionManager(114, 66), 284, 346);

                    // Both the default and the selected styles are set, so the green or red result
                    // still shows on a selected row.
                    if (alert.Checked)
                    {
                        cell.Value = ScannerText.LocalizedText23;
                        cell.CellStyles.Default.Background.Color1 = Color.Lime;
                        cell.CellStyles.Default.Background.Color2 = Color.Lime;
                        cell.CellStyles.Default.TextColor = Color.Black;

                        cell.CellStyles.Selected.Background.Color1 = Color.Lime;
                        cell.CellStyles.Selected.Background.Color2 = Color.Lime;
                        cell.CellStyles.Selected.TextColor = Color.Black;
                    }
                    else
                    {
                        cell.Value = ScannerText.LocalizedText09;
                        cell.CellStyles.Default.Background.Color1 = Color.Red;
                        cell.CellStyles.Default.Background.Color2 = Color.Red;
                        cell.CellStyles.Default.TextColor = Color.White;

                        cell.CellStyles.Selected.Background.Color1 = Color.Red;
                        cell.CellStyles.Selected.Background.Color2 = Color.Red;
                        cell.CellStyles.Selected.TextColor = Color.White;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }

            finally
            {
                (s as RowTag).Clear();
            }
        }

        public List<string> GetDataFeedList()
        {
            // The HashSet drops duplicate feed names, so the returned list is in no set order.
            var l = new HashSet<string>();
            foreach (var o in superGrid.PrimaryGrid.Rows)
            {
                if (!(o is GridRow row)) continue;

                // Rows without a SymbolSelection tag add no feed.
                var m = row.Tag as SymbolSelection;
                if (m is null) continue;

                l.Add(m.DataFeed);
            }

            return l.ToList();
        }

        public void Scan()
        {
            // With no columns or no rows, Scan shows a message and returns with the columns still
            // enabled.
            if(Columns.Columns.Count < 1)
            {
                beeDialogs.ShowTaskMessage(ScannerText.LocalizedText11, ScannerText.LocalizedText10, true, null);
                return;
            }

            if (superGrid.PrimaryGrid.Rows.Count < 1)
            {
                beeDialogs.ShowTaskMessage(ScannerText.LocalizedText13, ScannerText.LocalizedText12, true, null);
                return;
            }

            SetColumnsEnabled(false);
            ResetRowStates();
        }

        private void LoadRowData(GridRow row)
        {
            if (row is null) return;
            SetColumnsEnabled(false);
            var cs = ReadSelectionFromRow(row);
            // This increment is paired with the decrement in HandleHistoryDownloaded when this
            // loader reports back.
            SetRunCount(GetRunCount() + 1);
            var history_loader = new RowTag(cs, false, HandleHistoryDownloaded);

            row.Cells[Columns.ColumnFirst].Tag = history_loader;
            foreach (var column in Columns.Columns)
            {
                if (column is null) continue;
                var cell = row.Cells[column];
                if (cell is null) continue;
                ApplyCellStyle(cell);
                // The pending text stays until the download handler replaces it with a result.
                cell.Value = ScannerText.LocalizedText02;
            }
        }
    }
}
