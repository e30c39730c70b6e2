/*
 * Rebuilds a caller-supplied selection list from the symbol grid's rows while a progress form is
 * shown. ReloadSymbols disables the control, counts the rows, then turns each row into a
 * SymbolSelection through GetSelectedSymbol, gathers positive security IDs, and sends them in one
 * call to UnderlyingGrid.UpdateLastUseDateForSymbols. Exceptions are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;

namespace UnderlyingSymbols.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        public void ReloadSymbols(global::OblaRel.OblaRel feed, List<SymbolSelection> selections)
        {
            // Null inputs return before the control or the list is touched.
            if (selections == null || feed == null)
            {
                return;
            }

            Enabled = false;
            // DoEvents lets the disabled state repaint before the loop occupies the UI thread.
            Application.DoEvents();

            FrmSymbolsCreation form = new FrmSymbolsCreation();
            try
            {
                // Clearing first means the list holds only this pass's selections, or the ones
                // gathered before an exception.
                selections.Clear();
                form.Show();
                try
                {
                    try
                    {
                        HashSet<int> securityIds = new HashSet<int>();
                        int total = 0;
                        int current = 0;

                        // The rows are counted by enumeration to give the progress form a total.
                        foreach (object item in symbolGrid.PrimaryGrid.Rows)
                        {
                            total++;
                        }

                        foreach (object item in symbolGrid.PrimaryGrid.Rows)
                        {
                            GridRow row = item as GridRow;
                            if (row == null)
                            {
                                continue;
                            }

                            form.SetCurrentSymbol(SymbolSelectionForm.GetCellText(symbolGrid, row, UnderlyingGrid.SecuritiesColumns.SYMBOL));

                            SymbolSelection selection = GetSelectedSymbol(row);
                            if (selection != null)
                            {
                                selections.Add(selection);
                                // IDs of zero or less are skipped, and the set drops duplicates,
                                // so two rows with ID 42 give one entry.
                                if (selection.SecurityID > 0)
                                {
                                    securityIds.Add(selection.SecurityID);
                                }
                            }

                            current++;
                            form.SetProgress(total, current);
                        }

                        // This is reached only if the loop finished without an exception.
                        UnderlyingGrid.UpdateLastUseDateForSymbols(securityIds.ToArray());
                    }
                    catch (Exception ex)
                    {
                        Logger.DFZenvirel.Error(ex);
                    }
                }
                finally
                {
                    // Once the form has been shown, this block closes it and re-enables the
                    // control even when the loop throws.
                    form.Close();
                    form.Dispose();
                    Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.DFZenvirel.Error(ex);
            }
        }
    }
}
