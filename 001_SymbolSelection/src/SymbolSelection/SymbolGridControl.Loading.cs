using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using SymbolManagerConnector;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolSelection
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Rebuilds the caller's list in place from the rows of the symbol grid. If either argument
        /// is null it returns before anything is disabled or cleared, so the list is left
        /// untouched.
        /// </summary>
        public void LoadSymbolSelections(BarChart.BarChart chart, List<DataFeed.SymbolSelection> selections)
        {
            if (selections == null)
            {
                return;
            }
            if (chart == null)
            {
                return;
            }
            SymbolSettingsControl.SetControlEnabled<Control>(this, false, '\u0327', 877);
            FrmSymbolsCreation creationForm = new FrmSymbolsCreation();
            try
            {
                // The list is emptied before any row is read, so if an exception occurs it holds
                // only the selections gathered up to that point.
                selections.Clear();
                SymbolPickerWindow.ShowForm<Control>(creationForm, 135, 141);
                // A set, so each security ID is passed on once however many rows share it.
                HashSet<int> securityIds = new HashSet<int>();
                // The first pass only counts items, so progress can be reported as processed rows
                // against this total.
                int totalRows = 0;
                int processedRows = 0;
                foreach (object item in SymbolPickerWindow.GetRows<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(chartHost.SymbolGrid, 1001, 924), '\u01DE', 467))
                {
                    totalRows++;
                }

                foreach (object item in SymbolPickerWindow.GetRows<GridPanel>(SymbolSettingsControl.GetPrimaryGridPanel<SuperGridControl>(chartHost.SymbolGrid, 850, 807), '\u02D7', 730))
                {
                    GridRow row = item as GridRow;
                    if (row == null)
                    {
                        continue;
                    }

                    string symbol = SymbolSettingsControl.GetStringCellValue<object, beeSuperGrid, GridRow>(chartHost.SymbolGrid, row, UnderlyingGrid.SecuritiesColumns.SYMBOL, '\u00BE', 224);
                    SymbolSettingsControl.SetCreationMessage<FrmSymbolsCreation, string>(creationForm, symbol, 756, 757);

                    DataFeed.SymbolSelection selection = GetSymbolSelection(row);
                    // A selection is added and counted only when this comparison against null
                    // returns false.
                    if (!AssemblyResolver.CompareSymbolSelections<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selection, null, 391, '\u01F1'))
                    {
                        selections.Add(selection);
                        // IDs of zero or below go into the list but not into the set.
                        if (selection.SecurityID > 0)
                        {
                            securityIds.Add(selection.SecurityID);
                        }

                        processedRows++;
                        AssemblyResolver.ReportProgress<FrmSymbolsCreation>(creationForm, totalRows, processedRows, '\u0312', 865);
                    }
                }

                // Runs once, after every row has been read, and is skipped if an exception is
                // thrown earlier.
                UnderlyingGrid.UpdateLastUseDateForSymbols(securityIds.ToArray());
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller gets no signal of
                // failure.
                zalneBex.Logger.DFBarChart.Error(ex);
            }
            finally
            {
                // Runs on every path once the try has begun, so the progress form is always closed
                // and disposed and the control is enabled again.
                creationForm.Close();
                creationForm.Dispose();
                base.Enabled = true;
            }
        }
    }
}
