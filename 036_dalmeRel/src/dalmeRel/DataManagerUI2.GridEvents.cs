/*
 * Handles grid and context-menu events for the data manager watchlist control, sharing three
 * pieces of state: the price edit box priceTextBox2, the hasChanges flag and dataManagerState. The
 * price box can be closed from two places: its own release handler, or any mouse-down on the
 * grid's context target. Both mark hasChanges and null the field, so later handlers skip it. Row
 * activation stores the activated RowTag in selectedRow and reschedules refreshTimer3. The
 * column-header handler replaces the grid's built-in header tooltip with a custom one chosen per
 * column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

using calneVo;
using lorreRia;
using beeUI;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        /// <summary>
        /// Closes the price box only when all three IsControlReady checks return false; if any
        /// check returns true, the box stays open and nothing is marked changed.
        /// </summary>
        void ReleasePriceBox(object e, EventArgs m)
        {
            if (priceTextBox2 == null)
            {
                return;
            }

            if (Support.SettingsForm.IsControlReady(priceTextBox2, 137, 'Ç'))
            {
                return;
            }

            if (Support.SettingsForm.IsControlReady(priceTextBox2, 722, 'ʞ'))
            {
                return;
            }

            if (Support.SettingsForm.IsControlReady(priceTextBox2, 83, '\u001E'))
            {
                return;
            }

            // hasChanges is set before disposal, and nulling the field afterwards makes the null
            // tests in both handlers skip a box that is already gone.
            hasChanges = true;
            priceTextBox2.Dispose();
            priceTextBox2 = null;
        }

        void OnContextMouseDown(object e, MouseEventArgs m)
        {
            // Runs for every mouse button, so a left click also closes an open price box. The
            // checks are the same kind as in ReleasePriceBox, but with different arguments.
            if (priceTextBox2 != null
                && !Support.SettingsForm.IsControlReady(priceTextBox2, 377, 'ķ')
                && !Support.SettingsForm.IsControlReady(priceTextBox2, 83, '\u001F')
                && !Support.SettingsForm.IsControlReady(priceTextBox2, 244, '¹'))
            {
                hasChanges = true;
                Resources.DataManagerUI2.DisposeComponent(priceTextBox2, 'ń', 383);
                priceTextBox2 = null;
            }

            // Everything below builds and shows the context menu, which only a right click does.
            if (m.Button != System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }

            // A right click that finds IsLoaded set only clears it and shows no menu. Because the
            // flag is set again after the menu is shown, consecutive right clicks with no other
            // change to the flag alternate between opening and not opening the menu.
            if (dataManagerState.IsLoaded)
            {
                dataManagerState.IsLoaded = false;
                return;
            }

            ClearSelection();

            // With no row selection, only the general items stay enabled: contextMenuItem,
            // alertMenuItem, selectAllMenuItem and copyItem. Every row-specific item is disabled.
            Support.SettingsForm.SetItemEnabled(contextMenuItem, true, 644, 743);
            Support.SettingsForm.SetItemEnabled(contextMenuItem2, false, 250, 153);
            Support.SettingsForm.SetItemEnabled(symbolMenuItem, false, 1000, 907);
            Support.SettingsForm.SetItemEnabled(columnMenuItem2, false, 216, 187);
            Support.SettingsForm.SetItemEnabled(chartMenuItem, false, 182, 213);
            Support.SettingsForm.SetItemEnabled(quantityMenuItem, false, 1016, 923);
            Support.SettingsForm.SetItemEnabled(alertMenuItem, true, 459, 424);
            Support.SettingsForm.SetItemEnabled(selectAllMenuItem, true, 438, 469);
            Support.SettingsForm.SetItemEnabled(copyItem, true, 680, 715);
            Support.SettingsForm.SetItemEnabled(dataManagerState.ItemViewDetails, false, 603, 568);
            Support.SettingsForm.SetItemEnabled(dataManagerState.ItemDuplicate, false, 440, 475);
            dataManagerState.ItemRemoveIndicator.Enabled = false;
            removeMenuItem.Enabled = false;
            menuItemAlerts.Enabled = false;
            pasteMenuItem.Enabled = false;
            dataManagerState.ItemHideChart.Enabled = false;
            saveMenuItem.Enabled = false;
            extraMenuItem.Enabled = false;

            // extraMenuItem is shown only with the permission, but it was just disabled, so it
            // appears greyed out.
            extraMenuItem.Visible = UserInfo.HasPermission(UserPermissions.DataManagerContextMenu_GetAdditionalData);
            gridContextMenu.Show(Cursor.Position);

            // Set after Show so the next right click takes the early return above.
            dataManagerState.IsLoaded = true;
        }

        void OnRowActivated(object e, DevComponents.DotNetBar.SuperGrid.GridRowActivatedEventArgs m)
        {
            ClearSelection();

            // Activation only selects a row when there is an active chart group whose Symbol flag
            // is true.
            if (dataManagerState.ActiveChartGroup == null || !dataManagerState.ActiveChartGroup.Symbol)
            {
                return;
            }

            // GetActivatedContainer is called twice with different arguments; this first call only
            // guards against a null container.
            if (Properties.Resources.GetActivatedContainer(m, 124, 10) == null)
            {
                return;
            }

            if (Support.ChartSelectionForm.GetElementTag(Properties.Resources.GetActivatedContainer(m, 651, 765), 891, 'ͮ') is RowTag setRowTag)
            {
                // Only a RowTag is stored; any other tag leaves selectedRow and the timer
                // untouched.
                selectedRow = setRowTag;

                if (refreshTimer3 == null)
                {
                    return;
                }

                // Rescheduling the existing timer with 500 and 500 restarts it on each activation
                // instead of creating another.
                refreshTimer3.Change(500, 500);
            }
        }

        void OnSelectionChanged(object e, EventArgs m)
        {
            ClearSelection();
        }

        /// <summary>
        /// Both change handlers only call ClearSelection, so any selection or row change discards
        /// it.
        /// </summary>
        void OnRowsChanged(object e, EventArgs m)
        {
            ClearSelection();
        }

        void OnColumnHeaderToolTip(object e, DevComponents.DotNetBar.SuperGrid.GridGetColumnHeaderToolTipEventArgs m)
        {
            if (m == null)
            {
                return;
            }

            // The built-in header tooltip is cancelled and its text emptied before any early
            // return. A null column therefore shows no tooltip at all.
            Resources.frmWatchlistLoadFromPortfolio.SetHeaderToolTipCancel(m, true, 821, 804);
            Resources.frmWatchlistLoadFromPortfolio.SetHeaderToolTipText(m, string.Empty, 582, 'ɛ');

            if (m.GridColumn == null)
            {
                return;
            }

            Point cursorPoint = Resources.ctlChart.GetCursorPosition(237, 237);
            GenericColumnTag tag = Support.ChartSelectionForm.GetElementTag(m.GridColumn, 594, 'ɇ') as GenericColumnTag;

            // Columns without a GenericColumnTag show their own column text, unless CheckPathValid
            // accepts that text, in which case nothing is shown.
            if (tag == null)
            {
                if (Resources.frmWatchlistLoadFromPortfolio.CheckPathValid(Support.SettingsForm.GetColumnText(m.GridColumn, 933, 915), 'ȼ', 622))
                {
                    return;
                }

                ShowTooltip(Support.ChartSelectionForm.GetColumnHeaderText(m.GridColumn, 'ȫ', 631), Support.SettingsForm.GetColumnText(m.GridColumn, 235, 221), cursorPoint, false);
                return;
            }

            object tagObj = m.GridColumn.ToolTip;

            // A non-empty string ToolTip on the column takes precedence over the per-column texts
            // below.
            if (!string.IsNullOrEmpty(tagObj as string))
            {
                ShowTooltip(m.GridColumn.HeaderText, tagObj as string, cursorPoint, false);
                return;
            }

            // Each of the four listed columns picks its text from addButton's checked state: a
            // menu item's text when checked, a localized string otherwise. The first two cases
            // read Checked directly, and the last two go through IsButtonChecked.
            switch ((ColumnId)tag.columnID)
            {
                case ColumnId.Volatility:
                    if (addButton.Checked)
                    {
                        ShowTooltip(m.GridColumn.HeaderText, symbolMenuItem.Text, cursorPoint, false);
                    }
                    else
                    {
                        ShowTooltip(m.GridColumn.HeaderText, Resources.DataManagerUI2.LocalizedText86(), cursorPoint, false);
                    }
                    break;

                case ColumnId.AutoCore:
                    if (addButton.Checked)
                    {
                        ShowTooltip(m.GridColumn.HeaderText, chartMenuItem.Text, cursorPoint, false);
                    }
                    else
                    {
                        ShowTooltip(m.GridColumn.HeaderText, Resources.DataManagerUI2.LocalizedText88(), cursorPoint, false);
                    }
                    break;

                case ColumnId.AutoSync:
                    if (Support.ChartSelectionForm.IsButtonChecked(addButton, 295, 327))
                    {
                        ShowTooltip(Support.ChartSelectionForm.GetColumnHeaderText(m.GridColumn, 'τ', 920), Resources.DataManager.GetToolStripItemText(contextMenuItem2, 'ʖ', 'ʵ'), cursorPoint, false);
                    }
                    else
                    {
                        ShowTooltip(Support.ChartSelectionForm.GetColumnHeaderText(m.GridColumn, 'ˈ', 660), Resources.DataManagerUI2.LocalizedText80(), cursorPoint, false);
                    }
                    break;

                case ColumnId.AC:
                    if (Support.ChartSelectionForm.IsButtonChecked(addButton, 541, 637))
                    {
                        ShowTooltip(Support.ChartSelectionForm.GetColumnHeaderText(m.GridColumn, '\\', 0), Resources.DataManager.GetToolStripItemText(columnMenuItem2, 'ȳ', 'Ȑ'), cursorPoint, false);
                    }
                    else
                    {
                        ShowTooltip(Support.ChartSelectionForm.GetColumnHeaderText(m.GridColumn, 'ͱ', 813), Resources.DataManagerUI2.LocalizedText81(), cursorPoint, false);
                    }
                    break;

                // Tagged columns not listed here get no tooltip, and any tooltip still showing is
                // hidden.
                default:
                    HideTooltip();
                    break;
            }
        }
    }
}
