/*
 * Lets the user choose which trade columns the strategy grid shows, load or save column layouts as
 * files, export the visible trade rows to CSV, and open an order form for the current trade.
 * Column choice and export both walk the grid's visible columns keyed by DisplayIndex, so both
 * follow the on-screen order, and each column's GenericColumnTag maps it to a Trade.Properties
 * value. The file pickers go through two static helpers that return an empty string on cancel, and
 * every caller returns early on that.
 */
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using galdaLio.Trades;


namespace IxroLio.UI.Controls.Parts
{
    public partial class ctlStrategyTrades : AbstractPartControl
    {
        private void ChooseTradeColumns(object d, System.EventArgs e)
        {
            CurrentTrade = null;

            // Keyed by DisplayIndex so the chooser gets the properties in on-screen order; Add
            // throws if two visible columns report the same DisplayIndex.
            SortedDictionary<int, Trade.Properties> columnsLabelMapLocal = new SortedDictionary<int, Trade.Properties>();

            foreach (GridColumn spd in GridControl.PrimaryGrid.Columns)
            {
                if (!spd.Visible)
                    continue;

                var tag = spd.Tag as GenericColumnTag;

                if (tag != null)
                {
                    var id = (Trade.Properties)tag.columnID;
                    columnsLabelMapLocal.Add(spd.DisplayIndex, id);
                }

            }


            using (frmChoosePropertiesCategory<Trade.Properties> frmPosProp = new frmChoosePropertiesCategory<Trade.Properties>(columnsLabelMapLocal.Values.ToList(), Trade.Categories, Trade.PropertiesHeaders, null))
            {
                frmPosProp.HasDefault = true;


                var r = frmPosProp.ShowDialog();
                // Retry is the chooser's default option: with no titleText set, the layout comes
                // from DefaultTrades.layout in the startup folder, and that path stays in
                // titleText for later calls.
                if (r == DialogResult.Retry)
                {
                    if (string.IsNullOrEmpty(titleText))
                        titleText = Path.Combine(Application.StartupPath, "DefaultTrades.layout");

                    LoadColumnsLayout(titleText);
                }
                else if (r == DialogResult.OK)
                {
                    // The strategy is told only after the new columns are applied, so its
                    // listeners see the final layout.
                    this.ApplyColumnSettings(frmPosProp.result, true);

                    if (this.strategy != null)
                        this.strategy.FireOnTradesColumnsChanged(this);
                }
            }


        }

        public void MnuLoadColumnsLayout_Click(object sender, EventArgs e)
        {
            string file = SelectFileToOpen("Load columns layout", Global.layoutFolder, "*.layout");

            if (string.IsNullOrEmpty(file))
                return;

            LoadColumnsLayout(file);
        }

       public void MnuSaveColumnsLayout_Click(object sender, EventArgs e)
        {
            object filename = SelectFileToSave("Save columns layout", Global.layoutFolder, "*.layout");

            if (string.IsNullOrEmpty(filename as string))
                return;

            this.SaveColumnsLayout(filename as string);

        }

       

        private void ExportTradesToCsv(object d, System.EventArgs e)
        {

            object filename = SelectFileToSave("Export trades", Global.exportFolder, "*.csv");

            if (string.IsNullOrEmpty(filename as string))
                return;
            
                         

            StringBuilder stringBuilder = new StringBuilder();

            List<string> tokens = new List<string>();

            // Same DisplayIndex ordering as the header loop below, so each row's cells line up
            // with the header tokens.
            var columnsLabels = new SortedDictionary<int, GridColumn>();

            foreach (GridColumn spd in GridControl.PrimaryGrid.Columns)
            {
                if (spd != null && spd.Visible)
                    columnsLabels.Add(spd.DisplayIndex, spd);

            }
             
             foreach (KeyValuePair<int, GridColumn> item in columnsLabels)
             {
                 GridColumn gCol = item.Value;
                 // Newlines become spaces and commas become periods so a header never splits into
                 // extra CSV fields, e.g. "Entry,\nPrice" becomes "Entry. Price".
                 string now = gCol.HeaderText.Replace(Environment.NewLine, " ");
                 now = now.Trim();
                 now = now.Replace("\n", " ").Replace(',', '.').Trim();

                   tokens.Add(now);

             }

             stringBuilder.AppendLine(tokens.StringListJoin(","));
             
            // Grid elements that are not GridRow, and rows without a Trade in their Tag, add no
            // line to the file.
            foreach (GridElement spd in GridControl.PrimaryGrid.Rows)
            {
                // The token list is reused, so it is cleared before each row.
                tokens.Clear();

                GridRow row = spd as GridRow;
                if (row == null)
                    continue;

                Trade trade = row.Tag as Trade;
                if (trade == null)
                    continue;

                foreach (KeyValuePair<int, GridColumn> item in columnsLabels)
                {
                    var gCol = item.Value;
                    var tag = gCol.Tag as GenericColumnTag;

                     if (tag != null)
                     {
                         Trade.Properties prop = (Trade.Properties)tag.columnID;

                        // A cell stays empty when the trade's CSVPropertiesMap has no getter for
                        // the column's property; a getter's result is cast to string and joined
                        // with commas as is.
                        object res_write = string.Empty;
                            
                                if (trade.CSVPropertiesMap.ContainsKey(prop))
                                {
                                           res_write = trade.CSVPropertiesMap[prop]();
                                }

                        tokens.Add((string) res_write);

                     }
                 

                }
                stringBuilder.AppendLine(tokens.StringListJoin(","));

            }

            // The whole text is built in memory and written in one call, replacing any existing
            // file at that path.
            File.WriteAllText(filename as string, stringBuilder.ToString());

        }


        private void OpenPendingTrade(object d, System.EventArgs e)
        {
            // The selection is read into a local and then cleared, so the handler works from its
            // own copy.
            object pending = CurrentTrade;
            CurrentTrade = null;

            if (pending is Trade strategy)
            {
                Form form_orders = GlobalEvents.ShowTradeOrderForm(strategy, FormStartPosition.CenterParent);

                // The target quantity is set only when the trade's security has an underlying, and
                // it comes from that security's Trades.Quantity.
                if (strategy.Security != null && strategy.Security.Underlying != null)
                {
                    (form_orders as FrmBaseDOM).SetTargetQuantity(strategy.Security.Trades.Quantity);
                }

                // The form is shown only if it is not already visible.
                if (!(form_orders as Form).Visible)
                    (form_orders as Form).Show();
            }



        }

        private static string SelectFileToOpen(string title, string folder, string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = title;
                dialog.InitialDirectory = folder;
                // The single pattern serves as both description and filter, e.g.
                // "*.layout|*.layout".
                dialog.Filter = filter + "|" + filter;

                // Cancel or close yields an empty string, which callers treat as no selection.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }

        private static string SelectFileToSave(string title, string folder, string filter)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = title;
                dialog.InitialDirectory = folder;
                // Same filter format as the open dialog.
                dialog.Filter = filter + "|" + filter;

                // As with opening, a non-OK result returns an empty string, so the save and export
                // callers stop without writing.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }
    }
}
