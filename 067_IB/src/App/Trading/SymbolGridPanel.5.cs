/*
 * Collects the grid's selected rows into the caller's list of symbol selections. A first pass
 * counts the selected rows so that progress can be reported against a total. A second pass reads
 * each row's symbol name, shows it on a progress form, builds a selection from the row and the
 * order parameters, and resolves its contract ID through the data feed. The distinct positive
 * security IDs are then sent to the grid to update their last-use date. Exceptions are logged, and
 * the finally block closes the form and re-enables the control.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IB;
using IB.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Trading
{
    internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
    {

        public void LoadSymbols(IBDataFeed b, System.Collections.Generic.List<DataFeed.SymbolSelection> c)
        {
            DevComponents.DotNetBar.Metro.MetroForm form = default;

            System.Collections.Generic.HashSet<int> securityIds = default;
            int totalRows = default, processedRows = default;
            System.Collections.IEnumerator rowEnumerator;
            // If either argument is null, nothing happens and the list is left untouched.
            if (c != null && b != null)
            {
                IB.Properties.Resources.SetEnabled<Control>(this, false, 752, 'ˁ');
                EventRaiser.ProcessEvents(498, 501);
                form = new DataFeed.FrmSymbolsCreation();
                // A null provider gives null parameters, which are passed as they are to
                // GetSymbolSelection.
                var parameters = OrderParametersProvider?.Invoke();
                // Earlier contents of the list are discarded before filling.
                c.Clear();

                IB.FrmDisclaimer.ShowControl<Control>(form as DataFeed.FrmSymbolsCreation, 'Ή', 966); try
                {
                    securityIds = new HashSet<int>();

                    totalRows = processedRows = 0;
                    #region Count Grid rows

                    // This pass only counts rows; the selection is enumerated again below.
                    rowEnumerator = CharTableControl.GetSelectedRows<GridPanel>(DateTimeHelper.GetPrimaryGrid<SuperGridControl>(gridAccessor.ResultGrid, 950, 929), 83, 39).GetEnumerator();
                    try { while (rowEnumerator.MoveNext()) { totalRows++; } }
                    finally
                    {
                        // Disposes the enumerator when it supports it, as a foreach loop would.
                        if (rowEnumerator as System.IDisposable is System.IDisposable disposable) disposable.Dispose();
                    }
                    #endregion

                    foreach (var row in CharTableControl.GetSelectedRows<GridPanel>(DateTimeHelper.GetPrimaryGrid<SuperGridControl>(gridAccessor.ResultGrid, 1013, 994), 662, 738))
                    {
                        var gridRow = row as DevComponents.DotNetBar.SuperGrid.GridRow;
                        // Rows that are not GridRow instances are skipped and trigger no progress
                        // report.
                        if (gridRow != null)
                        {
                            var symbolName = GridCellReader.GetCellValue<DevComponents.DotNetBar.SuperGrid.GridRow, object, beeUI.beeSuperGrid>(gridAccessor.ResultGrid, gridRow, SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SymbolName, 800, 792);

                            DecimalHelper.SetText<string, DataFeed.FrmSymbolsCreation>(form as DataFeed.FrmSymbolsCreation, symbolName, 124, '\n');

                            #region Transfer the mapped symbol

                            var selection = GetSymbolSelection(gridRow, parameters as DataFeed.BrokerOrderParameters) as DataFeed.SymbolSelection;

                            // Only selections that pass this check are added and counted, so
                            // progress can end below the total. For example, with 5 selected rows
                            // and 1 rejected, the last report is 4 of 5.
                            if (IB.Resources.ResourceBootstrap.Check<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selection, null, '̜', 863))
                            {
                                var contract = IBDataFeed.GetContract(selection, false);

                                b.GetContractIDFromSymbolAndContract(selection, contract);

                                c.Add(selection);

                                // IDs of zero or less are not recorded, and the set drops
                                // duplicates.
                                if (selection.SecurityID > 0)
                                {

                                    securityIds.Add(selection.SecurityID);
                                }

                                processedRows++;
                            }
                            #endregion

                            // Update progress
                            ContractRecord.ReportSymbolProgress<DataFeed.FrmSymbolsCreation>(form as DataFeed.FrmSymbolsCreation, totalRows, processedRows, 'Ĉ', 287);
                        }
                    }

                    // Update last usage time
                    SymbolManagerConnector.UnderlyingGrid.UpdateLastUseDateForSymbols(securityIds.ToArray());
                }
                catch (Exception ex)
                {
                    // An exception ends the loop early, keeps the selections already added, and
                    // skips the last-use update.
                    zalneBex.Logger.DFIB.Error(ex);
                }
                finally
                {
                    (form as DataFeed.FrmSymbolsCreation).Close(); (form as DataFeed.FrmSymbolsCreation).Dispose();
                    base.Enabled = true;
                }
            }
        }
    }
}
