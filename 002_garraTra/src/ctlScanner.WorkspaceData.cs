/*
 * Saves and restores the scanner's workspace: a snapshot holding the template name, one chart
 * selection per grid row and one alert identification per alert column. GetWorkspaceData reads
 * these back from the grid and from the Columns control. SetWorkspaceData rebuilds the rows first
 * and then the alert columns, so the column step pads the rows it has just created. The Alert
 * stored in each column's Tag links the two sides: ApplyAlerts sets it and
 * ReadAlertIdentifications reads it.
 */
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using calneVo;
using PrinoTec;
using DataFeed;
using PrinoTec.EasyScript;

namespace garraTra
{
    public partial class ctlScanner : UserControl
    {

        private List<PrinoTec.EasyScript.AlertIdentification> ReadAlertIdentifications()
        {
            List<PrinoTec.EasyScript.AlertIdentification> list = new List<PrinoTec.EasyScript.AlertIdentification>();
            // Only columns whose Tag holds an Alert count, so other columns in Columns add nothing
            // to the list.
            foreach (GridElement item in Columns.Columns)
            {
                if (item is GridColumn)
                {
                    Alert obj = (item as GridColumn).Tag as Alert;
                    if (obj is Alert)
                        list.Add(obj.identification);
                }
            }
            return list;
        }

        private List<DataFeed.ChartSelection> ReadSelections()
        {
            List<DataFeed.ChartSelection> list = new List<DataFeed.ChartSelection>();
            // Rows are skipped when ReadSelectionFromRow returns null, so the result can be
            // shorter than the row count.
            foreach (GridElement item in superGrid.PrimaryGrid.Rows)
            {
                if (item is GridRow)
                {
                    var v = ReadSelectionFromRow(item as GridRow);
                    if (v is ChartSelection)
                    {
                        list.Add(v);
                    }
                }
            }
            return list;
        }

        private void ApplySelections(ChartSelectionList l)
        {
            // A null list leaves the existing rows untouched instead of clearing them.
            if (l is ChartSelectionList)
            {
                superGrid.PrimaryGrid.BeginDataUpdate();
                superGrid.PrimaryGrid.Rows.Clear();
                foreach (var v in l.Selections)
                {
                    if (v is ChartSelection)
                    {
                        GridRow row = new GridRow();
                        superGrid.PrimaryGrid.Rows.Add(row);
                        // Each new row gets one empty cell per current column before any index
                        // into row.Cells, such as alertColumn, is used.
                        foreach (GridColumn item in superGrid.PrimaryGrid.Columns)
                        {
                            row.Cells.Add(new GridCell());
                        }
                        row.Cells[alertColumn].Value = "";
                        ApplySelectionToRow(v, row);
                        // Runs after ApplySelectionToRow, so it clears cells that were already
                        // filled from the selection.
                        this.ClearRowCells(row);
                    }
                }
                superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        private void ApplyAlerts(List<PrinoTec.EasyScript.AlertIdentification> l)
        {
            // A null list skips everything, including ClearAlerts, so the current alert columns
            // stay.
            if (l is List<AlertIdentification>)
            {

                superGrid.PrimaryGrid.BeginDataUpdate();
                ClearAlerts();
                foreach (var id in l)
                {
                    if (id is AlertIdentification)
                    {
                        Alert a = jallaLix.EditorUtils.GenerateAlert(id);
                        // An id that GenerateAlert cannot turn into an Alert is dropped, so it
                        // will not appear in the next GetWorkspaceData.
                        if (!(a is Alert))
                            continue;
                        Columns.ListView.Items.Add(a.AlertName);
                        DevComponents.DotNetBar.SuperGrid.GridColumn col = new DevComponents.DotNetBar.SuperGrid.GridColumn(a.AlertName);
                        this.ConfigureColumn(col, false);
                        this.ConfigureColumn(col, true);
                        col.MinimumWidth = 100;
                        col.Width = 100;
                        col.AutoSizeMode = ColumnAutoSizeMode.Fill;
                        // This Tag is what ReadAlertIdentifications later reads to rebuild the
                        // identification list.
                        col.Tag = a;
                        Columns.Columns.Add(col);
                        superGrid.PrimaryGrid.Columns.Add(col);
                        foreach (GridElement item in superGrid.PrimaryGrid.Rows)
                        {
                            if (!(item is GridRow))
                                continue;

                            // Pads every existing row up to the new column count. For example, a
                            // row with 3 cells gets 1 styled cell when a fourth column is added.
                            while ((item as GridRow).Cells.Count < superGrid.PrimaryGrid.Columns.Count)
                            {
                                DevComponents.DotNetBar.SuperGrid.GridCell cellStatus = new DevComponents.DotNetBar.SuperGrid.GridCell();
                                (item as GridRow).Cells.Add(cellStatus);
                                this.ApplyCellStyle(cellStatus);
                            }
                        }
                    }
                }
                superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        public StockScannerData GetWorkspaceData()
        {
            // Each call builds new lists from the grid's current contents.
            StockScannerData e = new StockScannerData();
            e.name = this.TemplateName;
            e.symbols = new ChartSelectionList();
            e.alerts = this.ReadAlertIdentifications();
            e.symbols.Selections = this.ReadSelections();
            return e;
        }

        public void SetWorkspaceData(StockScannerData data)
        {
            // Null data is ignored, and the name stays unchanged.
            if (data is StockScannerData)
            {
                this.ApplySelections(data.symbols);
                // Runs after ApplySelections, so its padding loop gives the restored rows a cell
                // for each added alert column.
                this.ApplyAlerts(data.alerts);
                this.TemplateName = data.name;
                this.UpdateName(TemplateName);
            }
        }
    }
}
