/*
 * Event handlers for this ribbon form: choosing a periodicity, collecting a symbol selection from
 * the grid's rows, prompting before an analysis run, attaching the grid's context menu on
 * right-click, and disposing components. A periodicity click sets currentPeriodicity and Interval
 * from the clicked item's PeriodicityPair tag and enables the refresh button. The refresh handler
 * calls PopulateSymbolSelections, which adds at most one entry to SymbolNames and shows the new
 * count in the status label. The run handler may save selections first, then sets
 * PreviewButton.Checked from the task dialog's result; the z-score toggle flips that same button.
 */
using System;
using System.Windows.Forms;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;

using beeUI;

namespace Cointegration
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void OnPeriodicityItemClick(object c, EventArgs e)
        {
            // Senders that are not ButtonItem instances are ignored.
            if (c as ButtonItem is not { } p)
                return;

            switch (p)
            {
                // Only an item whose tag is a PeriodicityPair changes state; any other tag leaves
                // periodicity, interval and the refresh button as they were.
                case not null when GetItemTag(p, 523, 629) is PeriodicityPair { } pair:
                    currentPeriodicity = GridAccessor.GetPeriodicity(pair, 440, 405);
                    Interval = MainForm.Views.GetInterval(pair, 969, 903);
                    SelectMenuItem(p);
                    ((BaseItem)RefreshButtonItem).Enabled = true;
                    break;
            }
        }
        
        /// <summary>
        /// Inverts the current state, so two toggles restore it.
        /// </summary>
        private void OnZScoreToggled(object c, EventArgs e) => PreviewButton.Checked = !PreviewButton.Checked;

        private void OnSymbolsSelectClick(object c, EventArgs e) => lorriTix.ctlSpreadViewComplete.ShowInfoDialog(frmSpreadSymbols.SymbolsHelpText(), frmSpreadSymbols.SymbolsHelpCaption(), true, this, '\\', '\u0006');

        private void PopulateSymbolSelections(object c, EventArgs e)
        {
            // A null row collection means there is nothing to scan, so the handler exits before
            // the loop.
            if (GridHelper.GetRows(DataGrid.PrimaryGrid, 873, '͐') == null)
                return;

            foreach (GridRow t in GridHelper.GetRows(DataGrid.PrimaryGrid, 772, '̽'))
            {
                if (t is null)
                    continue;

                // Rows whose tag is not a SymbolSelection are skipped.
                if (BinarySerializers.GetElementTag(t, 992, '·') is not SymbolSelection symbolSelection)
                    continue;

                // The name is a formatted prefix, then baseTitle, then a suffix, so it varies only
                // with baseTitle.
                string SymbolName = string.Concat(
                    string.Format(lorriTix.Resources.Controls.ctlSpreadViewComplete.GetString(typeof(lorriTix.CointegrationPair.CointegrationPairDetails), 1357967754, 7, null), frmSpreadSymbols.SymbolNameFormat()),
                    baseTitle,
                    ctlSpreadViewStatistical_it.GetString(27, 8, 12L, 1467884511));

                // A blank or already used name ends the whole scan, not only this row, and nothing
                // is added.
                if (GridAccessor.IsBlank(SymbolName, 'ö', 240))
                    return;

                if (lorriTix.ctlSpreadViewComplete.IsNameInUse(SymbolName, 99, 90))
                    return;

                // Because the method returns right after adding, one call stores at most one
                // selection.
                SymbolNames.Add(symbolSelection, SymbolName);
                ChartStyleOptions.StatusLabel.Text = string.Format(frmSpreadSymbols.SelectedCountFormat(), SymbolNames.Count);
                return;
            }
        }
        
        private void OnRefreshGridClick(object c, EventArgs e) => PopulateSymbolSelections(null, null);
        
        private void OnRunAnalysisClick(object c, EventArgs e)
        {
            // Selections are saved only when there are unsaved changes and the dialog returns 100;
            // any other result goes on without saving.
            if (ChartStyleOptions.HasUnsavedChanges && CointegrationGridPanel.ShowMessageDialog(frmSpreadSymbols.SavePromptTitle(), frmSpreadSymbols.SavePromptText(), new[] { frmSpreadSymbols.SavePromptYes(), frmSpreadSymbols.SavePromptNo() }, this, string.Empty, ctlSpreadViewStatistical_it.GetString(9, 7, 0L, 1467884496), false, ctlSpreadViewStatistical_it.GetString(6, 0, 4L, 1467884503), 280, 295) == 100)
                SaveSelectionsClick(null, null);

            var result = beeDialogs.ShowTaskDialog(
                frmSpreadSymbols.RunPromptTitle(),
                frmSpreadSymbols.RunPromptText(),
                new[]
                {
                    frmSpreadSymbols.RunPromptYes(), frmSpreadSymbols.RunPromptNo()
                },
                this,
                string.Empty,
                FrmRealMarketSettingsHeaders.CombinePath(
                    ColumnSetupHelper.GetBaseDirectory(AppDomain.CurrentDomain, 592, 'ɲ'),
                    frmSpreadGridView_it.GetString(null, 'g', 1133978659, 1),
                    lorriTix.Resources.Controls.ctlSpreadViewComplete.GetString(typeof(lorriTix.ctlCointegrationResult.CointegrationResultView), 1357968965, 7, null),
                    '\u0015', 123),
                false,
                ctlSpreadViewStatistical_it.GetString(5, 7, 1L, 1467884496)
            );

            // A result of 100 checks the preview button; any other result unchecks it.
            PreviewButton.Checked = result == 100;
        }
        
        private void OnGridMouseDown(object c, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu is cleared first, so it stays null unless a non-null row is found
                // below.
                DataGrid.ContextMenuStrip = null;

                if (GridHelper.GetRows(DataGrid.PrimaryGrid, 261, 'ļ') == null)
                    return;

                foreach (GridRow t in GridHelper.GetRows(DataGrid.PrimaryGrid, 551, 'Ȟ'))
                {
                    if (t is null)
                        continue;

                    DataGrid.ContextMenuStrip = GridContextMenu;
                    return;
                }
            }
        }

        protected override void Dispose(bool c)
        {
            switch (c)
            {
                // Components are disposed only when disposing is true and the container exists;
                // base.Dispose runs in every case.
                case true when ChartStyleOptions.Components is not null:
                    ChartStyleOptions.Components.Dispose();
                    break;
            }

            base.Dispose(c);
        }
    }
}
