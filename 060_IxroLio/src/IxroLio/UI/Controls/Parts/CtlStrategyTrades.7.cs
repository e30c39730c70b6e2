/*
 * Handles menu actions for the strategy trades grid: choosing which trade property columns are
 * visible, loading and saving column layouts, exporting the grid to CSV, and opening an editor for
 * the last clicked trade. The chooser and the export both read the visible columns that carry a
 * GenericColumnTag and order them by DisplayIndex. The lastClickedSecurity field is shared with
 * code elsewhere in the class, and the chooser and the trade editor clear it. Layout files use the
 * .tlayout extension and are handled by LoadColumnsLayout and SaveColumnsLayout.
 */
using calneVo;
using galdaLio.Trades;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Forms.Security_Editors;
using IxroLio.UI.Forms.Securities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyTrades : AbstractPartControl
    {
        private void ChooseColumnsClick(object d, EventArgs e)
        {
            lastClickedSecurity = null;
            // Keying by DisplayIndex puts the columns in on-screen order: indexes 2, 0 and 1 come
            // out as 0, 1, 2. Add throws if two columns share an index.
            var columns = new SortedDictionary<int, Trade.Properties>();
            foreach (GridColumn column in gridHolder.SuperGrid.PrimaryGrid.Columns)
            {
                if (!column.Visible) continue;
                if (!(column.Tag is GenericColumnTag tag)) continue;
                columns.Add(column.DisplayIndex, (Trade.Properties)tag.columnID);
            }

            using (var updateCatg = new frmChoosePropertiesCategory<Trade.Properties>(columns.Values.ToList(), Trade.Categories,
                Trade.PropertiesHeaders))
            {
                updateCatg.HasDefault = true;
                var dialogResult = updateCatg.ShowDialog();
                // Retry makes the dialog reload a stored layout instead of applying a choice. If
                // no filter path is set, it falls back to layout.tlayout in Global.selfFolder.
                if (dialogResult == DialogResult.Retry)
                {
                    if (String.IsNullOrEmpty(ColumnsLayoutFilter))
                       ColumnsLayoutFilter = Global.selfFolder + "layout.tlayout";
                    LoadColumnsLayout(ColumnsLayoutFilter);
                }
                else if (dialogResult == DialogResult.OK)
                {
                    // The chosen property list rebuilds the grid columns, and the strategy, if
                    // there is one, is then told that its trade columns changed.
                    RebuildTradeColumns(updateCatg.result, true);
                    strategy?.FireOnTradesColumnsChanged(this);
                }
            }
        }

        public void MnuLoadColumnsLayout_Click(object sender, EventArgs e)
        {
            // The layout file name comes from GetTradeColumnsIdCSV, so which file is used depends
            // on what that method returns for the current columns.
            var filename = Global.layoutFolder + GetTradeColumnsIdCSV() + ".tlayout";
            if (String.IsNullOrEmpty(filename)) return;
            LoadColumnsLayout(filename);
        }

        public void MnuSaveColumnsLayout_Click(object sender, EventArgs e)
        {                      
            var filename = Global.layoutFolder + GetTradeColumnsIdCSV() + ".tlayout";
            if (String.IsNullOrEmpty(filename)) return;
            SaveColumnsLayout(filename);
        }

        private void ExportColumnsCsvClick(object d, EventArgs e)
        {
            // The timestamp gives each export its own file name in Global.exportFolder.
            string filename = Global.exportFolder + "staregyTrades_" + DateTime.Now.ToString("yyyyMMdd_hhmmss") + ".csv";
            if (String.IsNullOrEmpty(filename)) return;

            StringBuilder sb = new StringBuilder();
            var cols = new List<string>();
            var columns = new SortedDictionary<int, GridColumn>();
            foreach (GridColumn column in (gridHolder.SuperGrid.PrimaryGrid.Columns))
            {
                if (!column.Visible) continue;
                if (!(column.Tag is GenericColumnTag tag)) continue;
                columns.Add(column.DisplayIndex, column);
            }

            foreach (GridColumn column in columns.Values)
            {
                if (column is null) continue;
                string val = column.HeaderText;
                // Spaces are removed from header text to form the CSV header names.
                val = val.Replace(" ", "");
                cols.Add(val);
            }
            sb.AppendLine(cols.StringListJoin(","));

            foreach (GridElement element in gridHolder.SuperGrid.PrimaryGrid.Rows)
            {
                cols.Clear();
                // Grid elements that are not GridRow, or whose Tag is not a Trade, produce no
                // output line.
                if (!(element is GridRow row)) continue;
                if (!(row.Tag is Trade trade)) continue;
                foreach (GridColumn column in columns.Values)
                {
                    if (!(column.Tag is GenericColumnTag tag)) continue;
                    Trade.Properties id = (Trade.Properties)(tag.columnID);
                    object val = String.Empty;
                    // A property with no entry in CSVPropertiesMap gives an empty cell, which
                    // keeps the row aligned with the header.
                    if (trade.CSVPropertiesMap.ContainsKey(id))
                        val = trade.CSVPropertiesMap[id]();
                    cols.Add(val as string);
                }
                sb.AppendLine(cols.StringListJoin(","));
            }
            File.WriteAllText(filename, sb.ToString());
        }

        private void EditSelectedTradeClick(object d, EventArgs e)
        {
            // The clicked item is copied and the field cleared first, so a later click cannot
            // reuse a stale selection.
            var tmp = lastClickedSecurity;
            lastClickedSecurity = null;
            if (!(tmp is Trade trade)) return;
            var dom = new frmEditDividends(trade, FormStartPosition.WindowsDefaultLocation);
            // The editor gets a target quantity only when the trade's security has a Trades
            // collection.
            if (trade.Security?.Trades != null)
                dom.SetTargetQuantity(trade.Security.Trades.Quantity);
            if (!dom.Visible) dom.Show();
        }
    }
}
