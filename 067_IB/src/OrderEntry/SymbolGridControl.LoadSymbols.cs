/*
 * Turns the grid's selected rows into symbol selections, filling the caller's list in place while
 * a progress form is shown and the control is disabled. Each row is resolved, its contract is
 * looked up through the data feed, and positive security ids are gathered so their last-use dates
 * are updated in one call after the loop. Errors are logged, and the form is closed and the
 * control re-enabled on every path.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using IB;
using SymbolManagerConnector;
using System.Linq;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;

#endregion

namespace OrderEntry
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        #region main

        public void LoadSymbolSelections(IBDataFeed dataFeed, List<SymbolSelection> symbols)
        {
            // A null argument returns before the list is cleared or the control is disabled.
            if (symbols == null || dataFeed == null)
                return;

            Enabled = false;
            // Pumps pending messages so the disabled state is painted before the blocking loop
            // starts.
            Application.DoEvents();

            using (var frmSymbolsCreation = new FrmSymbolsCreation())
            {
                var brokerSettings = BrokerOrderParametersProvider?.Invoke();
                // The caller's earlier contents are discarded even if no row resolves.
                symbols.Clear();
                frmSymbolsCreation.Show();

                try
                {
                    HashSet<int> existedSecurityIds = new();

                    int addedSymbols = 0, totalSymbols = 0;
                    // This first pass only counts rows to give progress a total, so four selected
                    // rows report 1/4, 2/4 and so on.
                    foreach (var r in gridHost.GridControl.PrimaryGrid.GetSelectedRows())
                    {
                        totalSymbols++;
                    }
                    foreach (var r in gridHost.GridControl.PrimaryGrid.GetSelectedRows())
                    {
                        if (r is not GridRow gridRow) continue;

                        frmSymbolsCreation.SetMessage(DataHelper.GetCellText(gridHost.GridControl, gridRow, UnderlyingGrid.SecuritiesColumns.SYMBOL, 0, 0));
                        var symbol = ResolveSymbolSelection(gridRow, brokerSettings);

                        if (symbol != null)
                        {
                            var cp = IBDataFeed.GetContract(symbol, false);
                            dataFeed.GetContractIdFromSymbolAndContract(symbol, cp);
                            symbols.Add(symbol);
                            // The set keeps each id once, and ids of zero or less are never sent
                            // for a last-use update.
                            if (symbol.SecurityID > 0)
                                existedSecurityIds.Add(symbol.SecurityID);
                        }
                        // Rows that resolve to null still advance progress.
                        addedSymbols++;

                        //Прогресс
                        frmSymbolsCreation.NotifyProgress(totalSymbols, addedSymbols);
                    }

                    UnderlyingGrid.UpdateLastUseDateForSymbols(existedSecurityIds.ToArray());
                }
                catch (Exception ex)
                {
                    // An exception stops the remaining rows and skips the last-use update, while
                    // symbols already added stay in the list.
                    Logger.DFIB.Error(ex);
                }
                finally
                {
                    frmSymbolsCreation.Close();
                    frmSymbolsCreation.Dispose();
                    Enabled = true;
                }
            }
        }
        #endregion
    }
}
