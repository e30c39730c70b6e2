/*
 * Context-menu handlers for the watchlist grid: each reads the current alert, item, indicator or
 * selection and hands it to a helper on the same control or to a dialog or form. Most of them copy
 * currentAlert, currentItem or indicator into a local, call ClearSelection, and then act only on
 * that local. ClearAllOrders and OpenCorrelationClick skip ClearSelection, and OpenSymbolWindow
 * copies currentItem into a context object instead of a local. EditAlert wraps the
 * remove-and-re-add in a grid BeginUpdate/EndUpdate pair.
 */
using System;
using System.Windows.Forms;
using PrinoTec.EasyScript;

using lorreRia;
using beeUI;
using calneVo;
using jallaLix;
using DataFeed;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using dalmeRel.Resources;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region EditAlert

        private void EditAlert(object sender, EventArgs e)
        {
            DataManagerAlert alert = currentAlert;
            ClearSelection();
            if (alert == null) return;

            // The dialog is modal and disposed by the using block, so its result and checkbox are
            // read before disposal.
            using (frmAlertProperties dialog = new frmAlertProperties(null, true))
            {
                dialog.Edit(alert.Script, alert.ShowParametersInTitle);
                dialog.ShowDialog();
                // A null result is treated as a cancel, and the alert and grid are left untouched.
                if (dialog.result == null)
                    return;

                // EndUpdate sits in finally, so the grid leaves update mode even when RemoveAlert
                // or AddAlert throws. The empty catch swallows that exception.
                gridHost.MainGrid.BeginUpdate();
                try
                {
                    // Removal happens before the Script is reassigned, so RemoveAlert sees the same
                    // state the alert was added with.
                    RemoveAlert(alert);
                    alert.Script = dialog.result;
                    alert.ShowParametersInTitle = dialog.chkShowParameters.Checked;
                    AddAlert(alert);
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    gridHost.MainGrid.EndUpdate();
                }
            }
        }

        #endregion

        #region DeleteAlert

        private void DeleteAlert(object sender, EventArgs e)
        {
            DataManagerAlert alert = currentAlert;
            ClearSelection();
            if (alert == null) return;
            RemoveAlert(alert);
        }

        #endregion

        #region SetProfitLossMode

        private void SetProfitLossMode(object sender, System.EventArgs e)
        {
            WatchlistItem item = currentItem;
            ClearSelection();
            if (item == null)
                return;
            if (item.DataManager == null)
                return;
            // A sender that is not a ToolStripMenuItem ends the handler without changing PLMode.
            if (!(sender is ToolStripMenuItem tst))
                return;
            try
            {
                // Each menu item's Tag must hold a boxed ProfitLossCalcMode. A null or other-typed
                // Tag makes this unboxing throw, the catch absorbs it, and PLMode keeps its old
                // value.
                ProfitLossCalcMode mode = (ProfitLossCalcMode)tst.Tag;
                item.DataManager.PLMode = mode;
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region OnUnusedMenuClickA

        private void OnUnusedMenuClickA(object sender, System.EventArgs e)
        {

        }

        #endregion

        #region OnUnusedMenuClickB

        private void OnUnusedMenuClickB(object sender, System.EventArgs e)
        {

        }

        #endregion

        #region ShowSelectedItemDetails

        private void ShowSelectedItemDetails(object sender, EventArgs e)
        {
            WatchlistItem item = currentItem;
            ClearSelection();
            // No null check is made here, so a null item is passed on to ShowOrderPanel as it is.
            ShowOrderPanel(item);
        }

        #endregion

        #region OpenSelectedItem

        private void OpenSelectedItem(object sender, EventArgs e)
        {
            WatchlistItem item = currentItem;
            ClearSelection();
            ShowSecondaryOrderPanel(item);
        }

        #endregion

        #region SetItemEnabled

        private void SetItemEnabled(object sender, System.EventArgs e)
        {
            // Reading active from the sender happens before currentItem is captured. A non-menu
            // sender, a null Tag or a non-bool Tag all give false, so the panel is detached rather
            // than attached.
            bool active = false;
            if (sender is ToolStripMenuItem tst)
            {
                if (tst.Tag != null)
                {
                    try
                    {
                        active = (bool)tst.Tag;
                    }
                    catch
                    {
                        active = false;
                    }
                }
            }
            WatchlistItem item = currentItem;
            ClearSelection();
            AttachChartOrderPanel(item, active);
        }

        #endregion

        #region SetItemChecked

        private void SetItemChecked(object sender, System.EventArgs e)
        {
            // Same Tag rule as SetItemEnabled: only a boxed true in the Tag yields active, and
            // anything else falls back to false.
            bool active = false;
            if (sender is ToolStripMenuItem tst)
            {
                if (tst.Tag != null)
                {
                    try
                    {
                        active = (bool)tst.Tag;
                    }
                    catch
                    {
                        active = false;
                    }
                }
            }
            WatchlistItem item = currentItem;
            ClearSelection();
            AttachScanOrderPanel(item, active);
        }

        #endregion

        #region RefreshColumnLayout

        private void RefreshColumnLayout(object sender, EventArgs e)
        {
            ClearSelection();
            // The panel visibility, the menu text and the OrderEntry column are toggled together.
            // If the panel is visible, the text becomes GetResourceString27 and both the panel and
            // the column are hidden. Otherwise, the text becomes GetResourceString17 and both are
            // shown.
            if (layoutPanel.Visible)
            {
                buyMenuItem.Text = CommonWatchlistScanner.GetResourceString27();
                layoutPanel.Visible = false;
                SetColumnVisible(ColumnId.OrderEntry, false);
            }
            else
            {
                buyMenuItem.Text = CommonWatchlistScanner.GetResourceString17();
                layoutPanel.Visible = true;
                SetColumnVisible(ColumnId.OrderEntry, true);
            }
        }

        #endregion

        #region RefreshGridOnShow

        private void RefreshGridOnShow(object sender, EventArgs e)
        {
            // Rows are deleted while the selection still exists, and only then is the selection
            // cleared.
            DeleteSelectedRows(true);
            ClearSelection();
        }

        #endregion

        #region EditIndicatorScript

        private void EditIndicatorScript(object sender, EventArgs e)
        {
            object tempItem = indicator;
            ClearSelection();
            // The cast passes a null indicator through to the return below, but any non-null
            // object that is not a DataManagerScriptedIndicator throws InvalidCastException here,
            // outside any try.
            DataManagerScriptedIndicator scriptedIndicator = (DataManagerScriptedIndicator)tempItem;
            if (scriptedIndicator == null) return;

            jallaLix.EditorFileList.EditIndicator(scriptedIndicator.Script.Name);
        }

        #endregion

        #region CreateChartForItem

        private void CreateChartForItem(object sender, EventArgs e)
        {
            WatchlistItem item = currentItem;
            ClearSelection();
            if (item == null)
                return;
            if (item.ChartSelection == null)
                return;

            var selection = item.ChartSelection;
            // Only the item's ChartSelection is passed on. Whether the chart is created depends on
            // FireOnCreateNewChartAskConfirm.
            FireOnCreateNewChartAskConfirm(selection);
        }

        #endregion

        #region OpenNewWindow

        private void OpenNewWindow(object sender, EventArgs e)
        {
            ClearSelection();
            // The form gets selectedItems and is shown modelessly. It is not disposed here, and
            // OnFormClosed is attached before Show so the close is always observed.
            WatchlistGridForm form = new WatchlistGridForm(selectedItems);
            form.FormClosed += OnFormClosed;
            form.Show();
        }

        #endregion

        #region ClearAllOrders

        private void ClearAllOrders(object sender, EventArgs e)
        {
            // This acts on all orders without reading or clearing the current selection.
            ClearOrders(null, true, true);
        }

        #endregion

        #region ClearManualOpenPosition

        private void ClearManualOpenPosition(object sender, EventArgs e)
        {
            WatchlistItem item = currentItem;
            ClearSelection();
            if (item == null)
                return;
            if (item.DataManager == null)
                return;
            // Setting Value to null clears the manual open position through the ManualOpenPosition
            // wrapper rather than replacing the wrapper.
            item.DataManager.ManualOpenPosition.Value = null;
        }

        #endregion

        #region OpenSymbolWindow

        private void OpenSymbolWindow(object sender, EventArgs e)
        {
            // The context keeps the item and the settings form together, so the completed handler
            // can reach both after this method returns.
            ChartFormContext context = new ChartFormContext();
            context.Item = currentItem;
            ClearSelection();
            // Each link from item through DataManager and ChartSelection to SymbolSelection must
            // be non-null, because the symbol name is needed to build the form.
            if (context.Item == null)
                return;
            if (context.Item.DataManager == null)
                return;
            if (context.Item.ChartSelection == null)
                return;
            if (context.Item.ChartSelection.SymbolSelection == null)
                return;

            context.Source = new SettingsForm(context.Item.ChartSelection.SymbolSelection.Name);
            // The handler is attached before Show, so completing the form always routes back to
            // OpenManualPosition on this context.
            context.Source.AddCompletedHandler(context.OpenManualPosition);
            context.Source.Show();
        }

        #endregion

        #region AddSymbolsClick

        private void AddSymbolsClick(object sender, EventArgs e)
        {
            ClearSelection();
            AddSymbols();
        }

        #endregion

        #region OpenCorrelationClick

        private void OpenCorrelationClick(object sender, EventArgs e)
        {
            // Unlike the other handlers, this leaves the current selection in place.
            OpenCorrelation();
        }

        #endregion
    }
}
