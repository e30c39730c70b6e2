/*
 * Restores the grid's view after loading, brings the current row into view, and refreshes the grid
 * with a configurable pause between two messages to the form's window. In RestoreViewState, cache,
 * combo box and filter steps run inside a try, so a failure is logged and loading still ends.
 * RefreshSymbolGrid reads the pause from a text file in the user folder.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
using System;
using System.IO;
using System.Threading;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridForm : SymbolSelectionWindow
    {
        private const string DelayFileName = "refresh_delay.txt";

        #region Logic

        private void RestoreViewState()
        {
            try
            {
                SymbolCacheStore.RefreshCaches(true);
                RefreshComboBoxes();
                UIExtensions.SendMessage(HWND, 1029u, IntPtr.Zero, IntPtr.Zero);
                SetShowOnlyCustom(showOnlyCustom);
                SetShowOnlyOptions(showOnlyOptions);
            }
            catch (Exception ex) { LogError(SymbolGridPanel.GetLogger(), ex); }

            // The loading flag is cleared before the post-loading actions run.
            loading.Val = false;
            RunPostLoadingActions();

            UIExtensions.PostMessage(HWND, 1030u, IntPtr.Zero, IntPtr.Zero);
        }

        private void EnsureGroupRowVisible()
        {
            filterTextBox.Focus();

            // With no current row, only the filter box gets focus.
            if (currentRow == null)
                return;

            currentRow.IsSelected = true;
            symbolGrid.PrimaryGrid.SetActiveCell(
                ResourceBootstrap.GetGridCell(symbolGrid, currentRow, UnderlyingGrid.SecuritiesColumns.Symbol));

            symbolGrid.PrimaryGrid.SetActiveRow(currentRow);
            currentRow.EnsureVisible();
        }

        private void RefreshSymbolGrid()
        {
            // The default is 100 ms. File text " 250 " is trimmed and parsed to 250. Text that
            // fails to parse keeps 100.
            int delay = 100;
            string delayFile = Path.Combine(GetUserFolderPath(), DelayFileName);

            if (File.Exists(delayFile))
            {
                int value;
                if (int.TryParse(File.ReadAllText(delayFile).Trim(), out value))
                    delay = value;
            }

            UIExtensions.SendMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            Thread.Sleep(delay);
            UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion
    }
}
