/*
 * Keeps the ribbon's workflow-palette buttons and strategy controls in step with the strategy
 * editor. ApplyPalette and CheckPaletteButton both clear all nine palette checks through
 * ResetPaletteChecks before checking one button, so at most one stays checked. ApplyPalette also
 * passes the chosen item to the active strategy control. PlaySound plays a file whose path is
 * built once and cached in ChartCaption. The two event handlers set the same eight ribbon items to
 * opposite enabled states.
 */
using System;
using System.IO;
using System.Media;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Strategy.Controls;
using IxroLio.Workflow.Designer;

namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : RibbonForm {

        private void ApplyPalette(ButtonItem button, PaletteItem paletteItem) {
            if (button == null) {
                return;
            }
            // GetStrategy may return a control of another type, and the as cast then yields null,
            // so neither the checks nor the designer change.
            AbstractPartControl control = GetStrategy();
            ctlStrategy strategy = control as ctlStrategy;
            if (strategy == null) {
                return;
            }
            // The reset has to come before setting Checked, or it would clear the newly checked
            // button as well.
            ResetPaletteChecks();
            button.Checked = true;
            strategy.WorkflowSelectPalette(paletteItem);
        }

        private void ResetPaletteChecks() {
            BacktestPanel.ExportButton.Checked = false;
            BacktestPanel.ReloadButton.Checked = false;
            BacktestPanel.SaveButton.Checked = false;
            BacktestPanel.OpenButton.Checked = false;
            BacktestPanel.ApplyButton.Checked = false;
            BacktestPanel.ResetButton.Checked = false;
            BacktestPanel.HelpButton.Checked = false;
            BacktestPanel.PrintButton.Checked = false;
            BacktestPanel.CloseButton.Checked = false;
        }

        private void CheckPaletteButton(PaletteItem paletteItem) {
            ResetPaletteChecks();
            // Unlisted enum values leave every button unchecked. For example, PaletteItem.Alert
            // leaves only HelpButton checked.
            switch (paletteItem) {
            case PaletteItem.Pointer:
                BacktestPanel.ExportButton.Checked = true;
                break;
            case PaletteItem.Start:
                BacktestPanel.ReloadButton.Checked = true;
                break;
            case PaletteItem.Condition:
                BacktestPanel.SaveButton.Checked = true;
                break;
            case PaletteItem.Action:
                BacktestPanel.OpenButton.Checked = true;
                break;
            case PaletteItem.Order:
                BacktestPanel.ApplyButton.Checked = true;
                break;
            case PaletteItem.Alert:
                BacktestPanel.HelpButton.Checked = true;
                break;
            case PaletteItem.Wait:
                BacktestPanel.PrintButton.Checked = true;
                break;
            case PaletteItem.Stop:
                BacktestPanel.CloseButton.Checked = true;
                break;
            case PaletteItem.Note:
                BacktestPanel.ResetButton.Checked = true;
                break;
            }
        }

        private static void PlaySound(string soundName) {
            // soundName only decides whether anything plays. The file played is always the path
            // held in ChartCaption.
            if (string.IsNullOrEmpty(soundName)) {
                return;
            }
            // The path is built on the first call with sound and then reused by later calls, since
            // ChartCaption is shared static state.
            if (string.IsNullOrEmpty(ChartCaption)) {
                ChartCaption = string.Concat(brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.Ⴀ(696, 754), brameDor.Resources.Forms.frmMainImages.Ⴍ(0, 11, 323201279, 13), brameDor.Resources.Forms.frmMainImages.Ⴍ(8, 13, 323202684, 11));
            }
            // A missing file returns quietly rather than handing SoundPlayer a path that does not
            // exist.
            if (!File.Exists(ChartCaption)) {
                return;
            }
            using (SoundPlayer player = new SoundPlayer(ChartCaption)) {
                player.Play();
            }
        }

        /// <summary>
        /// Enables the three ribbon bars and the Refresh and Clear buttons, and disables Hedge,
        /// Execute and Cancel.
        /// </summary>
        private void DisableStrategyItems(object sender, EventArgs e) {
            BacktestPanel.ContentRibbonBar.Enabled = true;
            BacktestPanel.ToolsRibbonBar.Enabled = true;
            BacktestPanel.ActionRibbonBar.Enabled = true;
            BacktestPanel.RefreshButton.Enabled = true;
            BacktestPanel.ClearButton.Enabled = true;
            ((BaseItem)BacktestPanel.HedgeButton).Enabled = false;
            ((BaseItem)BacktestPanel.ExecuteButton).Enabled = false;
            ((BaseItem)BacktestPanel.CancelButton).Enabled = false;
        }

        /// <summary>
        /// Sets each item to the opposite of what DisableStrategyItems sets, so running either
        /// handler after the other fully reverses it.
        /// </summary>
        private void EnableStrategyItems(object sender, EventArgs e) {
            BacktestPanel.ContentRibbonBar.Enabled = false;
            BacktestPanel.ToolsRibbonBar.Enabled = false;
            BacktestPanel.ActionRibbonBar.Enabled = false;
            BacktestPanel.RefreshButton.Enabled = false;
            BacktestPanel.ClearButton.Enabled = false;
            ((BaseItem)BacktestPanel.HedgeButton).Enabled = true;
            ((BaseItem)BacktestPanel.ExecuteButton).Enabled = true;
            ((BaseItem)BacktestPanel.CancelButton).Enabled = true;
        }
    }
}
