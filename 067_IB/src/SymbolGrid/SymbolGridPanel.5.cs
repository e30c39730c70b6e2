/*
 * Fills the caller's list with a symbol selection for each grid row, asking the data feed to set a
 * contract id on each one, while a FrmSymbolsCreation form shows progress. The control is disabled
 * first and re-enabled in the finally block, where the form is also closed and disposed. Security
 * ids greater than zero are collected and sent in a single UpdateLastUseDateForSymbols call after
 * the loop. Exceptions are logged and not rethrown, so the list may come back only partly filled.
 */
using DataFeed;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using beeUI.CustomForms;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using IB;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        public void PopulateSymbolSelections(IBDataFeed b, List<SymbolSelection> c)
        {
            // Returns before the control is disabled, so there is nothing to restore.
            if (c == null || b == null)
            {
                return;
            }

            MarketDataState.SetControlEnabled<Control>(this, false, 'υ', 1022);

            ContractEditor.PumpMessages('̜', 836);

            var setGeneratedSymbols = new FrmSymbolsCreation();
            var settings = this.OrderParametersProvider?.Invoke();
            // The list is filled in place, and its earlier contents are dropped.
            c.Clear();

            IB.Properties.Resources.ႰႼ<Control>(setGeneratedSymbols, '¢', '\u009C');

            try
            {
                // A set means a security id that appears on several rows is sent only once.
                var idLastUsedDateSymbolsToUpdate = new HashSet<int>();
                int i = 0, j = 0;

                // This first pass only counts the entries into i, which is the progress total.
                foreach (var TouchedRow in ႼႠ.ႭႨ<GridPanel>(IB.SerializationSupport.Ⴜ<SuperGridControl>(gridHost.DataGrid, 298, 'Ů'), '˫', 733))
                {
                    ++i;
                }

                foreach (var row in ႼႠ.ႭႨ<GridPanel>(IB.SerializationSupport.Ⴜ<SuperGridControl>(gridHost.DataGrid, 468, 'Ɛ'), 'Ű', 326))
                {
                    // Skipped entries do not advance j, so progress can stop short of i.
                    if (row is GridRow gridRow == false) continue;

                    var item = IB.DF.Ⴀ<object, beeSuperGrid, GridRow>(gridHost.DataGrid, gridRow, UnderlyingGrid.SecuritiesColumns.Symbol, 'ɵ', 'ȃ');
                    SymbolEditForm.ShowMessage(setGeneratedSymbols, item, 'ɩ', 609);

                    // Rows that yield no SymbolSelection are left out of the list.
                    var symbolSelection = GetSelectedSymbol(gridRow, settings) as SymbolSelection;

                    if (symbolSelection != null)
                    {
                        var contract = IBDataFeed.GetContract(symbolSelection, false);

                        // set contract id
                        b.GetContractIdFromSymbolAndContract(symbolSelection, contract);

                        c.Add(symbolSelection);

                        if (symbolSelection.SecurityID > 0)
                        {
                            idLastUsedDateSymbolsToUpdate.Add(symbolSelection.SecurityID);
                        }
                    }

                    // Update progress UI
                    ++j;
                    StyleEventDispatcher.ႠႷ<FrmSymbolsCreation>(setGeneratedSymbols, i, j, '¡', '\u009D');
                }

                // IMPORTANT: Anytime we use symbols, we should update their LastUseDate. This helps us clean up unused Generated symbols
                UnderlyingGrid.UpdateLastUseDateForSymbols(idLastUsedDateSymbolsToUpdate.ToArray());

            }
            catch (Exception ex)
            {
                // The last-use update is skipped if anything above it throws.
                Logger.DFIB.Error(ex);
            }
            finally
            {
                setGeneratedSymbols.Close();
                setGeneratedSymbols.Dispose();
                // Undoes the disable step on both the success and the failure path.
                base.Enabled = true;
            }
        }
    }
}
