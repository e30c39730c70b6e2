/*
 * Rebuilds the caller's list of symbol selections from the grid's rows while a progress form is
 * shown. A first loop counts the grid items, and a second loop builds one selection per row and
 * reports progress against that count. Positive security IDs are gathered without duplicates and
 * passed to UpdateLastUseDateForSymbols once the loop ends. Errors are logged, not rethrown, and
 * cleanup runs in every case.
 */
using System.Net.Sockets;
using DevComponents.DotNetBar.Metro;

namespace App.Login {
    internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl {
        public void RefreshSymbolSelections(LannoVia.LannoVia b, System.Collections.Generic.List<DataFeed.SymbolSelection> f) {
            // If either argument is null, nothing happens and the list is left as it was.
            if (f != null && b != null) {
                FeedContext.SetEnabled<System.Windows.Forms.Control>(this, false, '˽', 703);
                App.Login.ControlFinder.ႣႣ('Ǻ', 508);
                var progressForm = new DataFeed.FrmSymbolsCreation();
                // The list is cleared in place, so after a failure it holds only the selections
                // added before the exception.
                f.Clear();
                LannoVia.Resources.LannoVia.Ⴀ<System.Windows.Forms.Control>(progressForm, 763, 635);
                try {
                    // The set drops repeated IDs, so a security found in several rows is sent only
                    // once.
                    var securityIds = new System.Collections.Generic.HashSet<int>();
                    int total = 0;
                    int processed = 0;
                    // This pass only counts items. With 40 items, progress is reported as 1 of 40,
                    // 2 of 40 and so on.
                    foreach (object item in App.Login.ControlFinder.ႣႷ<DevComponents.DotNetBar.SuperGrid.GridPanel>(
                                 App.Login.ControlFinder.ႤႥ<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(grid, 532, 'Ȝ'), 68, '\u0005')) {
                        ++total;
                    }

                    foreach (object item in App.Login.ControlFinder.ႣႷ<DevComponents.DotNetBar.SuperGrid.GridPanel>(
                                 App.Login.ControlFinder.ႤႥ<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(grid, 797, '̕'), 802, 'ͣ')) {
                        DevComponents.DotNetBar.SuperGrid.GridRow row = item as DevComponents.DotNetBar.SuperGrid.GridRow;
                        // Items that are not rows are skipped and not counted as processed, so
                        // processed can end below total.
                        if (row is DevComponents.DotNetBar.SuperGrid.GridRow) {
                            LannoVia.ctlLogin.ႳႰ<string, DataFeed.FrmSymbolsCreation>(progressForm,
                                App.Login.ControlFinder.ႣႳ<beeUI.beeSuperGrid, object, DevComponents.DotNetBar.SuperGrid.GridRow>(grid, row,
                                    SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Ticker, 824, 849), 486, 428);

                            DataFeed.SymbolSelection selection = BuildSymbolSelection(row);
                            if (selection != null) {
                                f.Add(selection);
                                // Selections with an ID of zero or less are kept in the list but
                                // their IDs are not recorded.
                                if (selection.SecurityID > 0) {
                                    securityIds.Add(selection.SecurityID);
                                }
                            }

                            ++processed;
                            System.Net.Sockets.SocketExtensions.ႨႤ<DataFeed.FrmSymbolsCreation>(progressForm, total, processed, 145, 164);
                        }
                    }

                    // This runs only if the whole loop finishes without an exception.
                    SymbolManagerConnector.UnderlyingGrid.UpdateLastUseDateForSymbols(
                        System.Linq.Enumerable.ToArray<int>(securityIds));
                } catch (System.Exception ex) {
                    // The exception is swallowed, so the caller cannot tell a failed rebuild from
                    // a successful one.
                    zalneBex.Logger.DFIWBank.Error(ex);
                } finally {
                    progressForm.Close();
                    progressForm.Dispose();
                    // The control is set to enabled whether or not the rebuild succeeded.
                    base.Enabled = true;
                }
            }

        }
    }
}
