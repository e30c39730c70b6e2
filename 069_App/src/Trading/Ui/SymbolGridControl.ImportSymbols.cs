/*
 * Rebuilds the caller's list of symbol selections from the rows selected in the active security
 * grid, while the control is disabled and a progress form is shown. OnQueryOrderType turns each
 * selected row into a selection; non-null results are appended, and their positive security ids
 * are gathered without duplicates and passed in one call to UpdateLastUseDateForSymbols.
 * Exceptions are logged, not rethrown, and the finally block closes the form and re-enables the
 * control.
 */
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using beeUI;
using System.Web;
using beeSettings;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using renlaVel;
using LannoVia;
using LannoVia.Resources;

namespace Trading.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        public void ImportSelectedSymbols(LannoVia.LannoVia bank, List<SymbolSelection> list)
        {
            // A null list or bank returns before the control is disabled or any form is created.
            if (list == null)
                return;
            if (bank == null)
                return;

            Enabled = false;
            // Pumps pending messages so the disabled state can paint before the loop occupies the
            // UI thread.
            Application.DoEvents();

            FrmSymbolsCreation frmSymbolsCreation = new FrmSymbolsCreation();
            // Earlier contents are discarded even if the loop later fails, so after an exception
            // the list holds only the rows handled before it.
            list.Clear();
            frmSymbolsCreation.Show();

            try
            {
                HashSet<int> securityIds = new HashSet<int>();
                int num1 = 0;
                int num2 = 0;

                // This first pass only counts the selected elements, giving the total that
                // progress is reported against.
                foreach (GridElement element in activeGrid.SecurityGrid.PrimaryGrid.GetSelectedRows())
                {
                    num1++;
                }

                foreach (GridElement element in activeGrid.SecurityGrid.PrimaryGrid.GetSelectedRows())
                {
                    GridRow row3 = element as GridRow;
                    if (row3 == null)
                        continue;
                    ErrCodes.SetCreationMessage(frmSymbolsCreation, activeGrid.SecurityGrid.GetStringCell(row3, SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SYMBOL), '\u0082', '\u009E');
                    SymbolSelection selection = OnQueryOrderType(row3);
                    if (selection != null)
                    {
                        list.Add(selection);
                        // A selection whose id is zero or below is still added to the list but
                        // gets no last-use update.
                        if (selection.SecurityID > 0)
                            securityIds.Add(selection.SecurityID);
                    }
                    // Only elements that are GridRows reach this count, so skipped elements are
                    // left out of the progress figure.
                    num2++;
                    QuoteRecord.ReportProgress(frmSymbolsCreation, num1, num2, 128, 132);
                }
                // Runs only when the loop finishes without an exception.
                SymbolManagerConnector.UnderlyingGrid.UpdateLastUseDateForSymbols(securityIds.ToArray());
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
            finally
            {
                frmSymbolsCreation.Close();
                frmSymbolsCreation.Dispose();
                Enabled = true;
            }
        }
    }
}
