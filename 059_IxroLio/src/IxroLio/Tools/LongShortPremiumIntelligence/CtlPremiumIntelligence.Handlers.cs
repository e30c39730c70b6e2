/*
 * Event handlers that forward each event without inspecting it: a settings refresh reloads the
 * entry grid's signals, status messages and add-option requests are re-raised on the strategy, and
 * start, stop, reset and export requests each call one primary controller method.
 */
using System;
using System.Windows.Forms;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class CtlPremiumIntelligence : UserControl
    {
        private void HandleSettingsRefresh(object d, EventArgs e)
        {
            entryGrid.ReloadSignals();
        }

        private void RelayStatusMessage(object d, string e)
        {
            // Re-raised with this control as sender instead of the original one; the
            // null-conditional call does nothing when no handler is attached.
            strategy.StatusChanged?.Invoke(this, e);
        }

        private void RelayAddOptionRequest(object d, AddOptionToStrategyEventArgs e)
        {
            strategy.OptionAdded?.Invoke(this, e);
        }

        private void HandleStartRequested(object d, EventArgs e)
        {
            primaryController.LoadSymbolGrid();
        }

        private void HandleStopRequested(object d, EventArgs e)
        {
            primaryController.CollectCheckedRows();
        }

        private void HandleResetRequested(object d, EventArgs e)
        {
            primaryController.LoadSymbolsFromFile();
        }

        private void HandleExportRequested(object d, EventArgs e)
        {
            primaryController.SaveSymbolsToFile();
        }
    }
}
