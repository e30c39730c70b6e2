/*
 * Imports the grid's selected rows into the caller's symbol list. The control is disabled and a
 * progress form is shown while each grid row is converted by symbolFrom. Positive security ids are
 * collected and their last-use date is updated in one call. Errors are logged, and the form is
 * always closed and the control re-enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using Obbeno.Resources;
using SymbolManagerConnector;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro;

namespace OrderFeed
{
    internal sealed partial class SymbolBrowserControl : UserControl
    {
        /// <summary>
        /// The caller's list is cleared and refilled, and rows for which symbolFrom returns null
        /// are left out.
        /// </summary>
        public void ImportSymbols(Obbeno.Obbeno obbeno, List<SymbolSelection> symbols)
        {
            if (symbols == null
                || obbeno == null)
            {
                return;
            }

            this.Enabled = false;
            // DoEvents processes pending messages so the disabled state shows before the loop
            // holds the UI thread.
            Application.DoEvents();

            var form = new FrmSymbolsCreation();
            symbols.Clear();

            form.Show();

            try
            {
                var securityIds = new HashSet<int>();

                var total = 0;
                var processed = 0;

                #region Checking

                // A first pass counts the selection so progress can be shown against a known
                // total, for example 3 of 5.
                foreach (var item in superGrid.PrimaryGrid.GetSelectedRows())
                {
                    total++;
                }

                foreach (var item in superGrid.PrimaryGrid.GetSelectedRows())
                {
                    var row = item as GridRow;
                    if (!(row is GridRow))
                    {
                        continue;
                    }
                    form.SetProgressMessage(superGrid.GetCellText(row, UnderlyingGrid.SecuritiesColumns.UnderlyingName));

                    var symbol = symbolFrom(row);
                    if (symbol != null)
                    {
                        symbols.Add(symbol);

                        // The HashSet drops duplicate ids, and ids of zero or below are never
                        // sent.
                        if (symbol.SecurityID > 0)
                        {
                            securityIds.Add(symbol.SecurityID);
                        }
                    }

                    // Items that are not GridRow skip this step, so processed can end below total.
                    processed++;
                    form.ReportProgress(total, processed);
                }

                #endregion

                UnderlyingGrid.UpdateLastUseDateForSymbols(securityIds.ToArray());
            }
            catch (Exception e)
            {
                Logger.DFObbeno.Error(e);
            }
            finally
            {
                form.Close();
                form.Dispose();

                Enabled = true;
            }
        }
    }
}
