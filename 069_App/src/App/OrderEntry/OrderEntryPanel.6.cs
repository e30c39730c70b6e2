/*
 * Fills the caller's list with a SymbolSelection for each selected row of the grid's primary panel
 * while a FrmSymbolsCreation form is shown and updated with the total and processed counts. It
 * then passes the distinct positive security IDs of those selections to
 * UpdateLastUseDateForSymbols. Any exception is logged, and the form is always closed and the
 * control re-enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace App.OrderEntry
{
    internal sealed partial class OrderEntryPanel : System.Windows.Forms.UserControl
    {
        public void CollectSelectedSymbols(LannoVia.LannoVia bank, System.Collections.Generic.List<DataFeed.SymbolSelection> selections)
        {
            // A null list or bank returns before the list or the control state is touched.
            if(selections == null || bank == null)
                return;
            SymbolSelectionPanel.SetControlEnabled<System.Windows.Forms.Control>(this, false, 965, 982);
            AccountParametersPanel.PumpMessages(907, 969);
            DataFeed.FrmSymbolsCreation progressForm = new DataFeed.FrmSymbolsCreation();
            // Clearing first means the list holds only this run's results; entries added before an
            // exception stay in it.
            selections.Clear();
            SubscriptionState.ShowControl<System.Windows.Forms.Control>(progressForm, 149, 234);
            try
            {
                System.Collections.Generic.HashSet<int> securityIds = new System.Collections.Generic.HashSet<int>();
                int total = 0;
                int processed = 0;
                // This first pass only counts the selected items so progress has a total. Items
                // that are not GridRows are counted here but skipped below, so with three items of
                // which one is not a row, processed ends at 2 of 3.
                foreach(object item in SymbolSelectionPanel.GetSelectedRows<DevComponents.DotNetBar.SuperGrid.GridPanel>(AccountSummary.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(controls.Grid, 895, 798), 97, 51))
                {
                    total++;
                }
                foreach(object item in SymbolSelectionPanel.GetSelectedRows<DevComponents.DotNetBar.SuperGrid.GridPanel>(AccountSummary.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(controls.Grid, 656, 753), 996, 950))
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow row = item as DevComponents.DotNetBar.SuperGrid.GridRow;
                    if(row == null)
                        continue;
                    System.Net.Sockets.SocketExtensions.ႷႳ<DataFeed.FrmSymbolsCreation, string>(progressForm, SymbolSelectionDialog.ႰႠ<beeUI.beeSuperGrid, DevComponents.DotNetBar.SuperGrid.GridRow, object>(controls.Grid, row, SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Symbol, 347, 'š'), 216, 166);
                    DataFeed.SymbolSelection selection = BuildSymbolSelection(row) as DataFeed.SymbolSelection;
                    if(selection != null)
                    {
                        selections.Add(selection);
                        // IDs of zero or less are left out, and the set drops repeats: IDs 5, 5, 7
                        // give {5, 7}.
                        if(selection.SecurityID > 0)
                        {
                            securityIds.Add(selection.SecurityID);
                        }
                    }
                    processed++;
                    SymbolSelectionDialog.ႰႼ<DataFeed.FrmSymbolsCreation>(progressForm, total, processed, 890, 891);
                }
                // Reached only if the loop finishes without an exception.
                SymbolManagerConnector.UnderlyingGrid.UpdateLastUseDateForSymbols(securityIds.ToArray());
            }
            catch(System.Exception ex)
            {
                zalneBex.Logger.DFIWBank.Error(ex);
            }
            finally
            {
                // This runs on both success and a logged failure.
                progressForm.Close();
                progressForm.Dispose();
                base.Enabled = true;
            }
        }
    }
}
