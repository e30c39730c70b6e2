/*
 * Keeps the ribbon's palette buttons and run-related items in step with the strategy designer.
 * ApplyPalette and CheckPaletteItem both clear the palette buttons through UncheckAllPaletteItems
 * before checking one, so the nine listed buttons stay mutually exclusive. ApplyPalette also
 * passes the chosen palette item to the active strategy control's workflow. PlaySound plays a wave
 * file from a folder, and the two event handlers set the same eight ribbon items to opposite
 * enabled states.
 */
using System;
using System.IO;
using System.Media;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.Workflow.Designer;


namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void ApplyPalette(ButtonItem button, PaletteItem paletteItem)
        {
            if (button == null)
            {
                return;
            }

            // Each guard returns without touching any check mark, so nothing changes unless the
            // active control is a ctlStrategy with a workflow loaded.
            object control = this.GetStrategyControl();
            var strategy = control as ctlStrategy;
            if (strategy == null)
            {
                return;
            }

            if (strategy.Workflow == null)
            {
                return;
            }

            // Clearing before checking keeps the selection exclusive. The palette is only selected
            // after the button state is updated.
            this.UncheckAllPaletteItems();
            button.Checked = true;
            strategy.WorkflowSelectPalette(paletteItem);
        }

        private void UncheckAllPaletteItems()
        {
            this.FileItem.ResetButton.Checked = false;
            this.FileItem.SaveButton.Checked = false;
            this.FileItem.LoadButton.Checked = false;
            this.FileItem.ExportButton.Checked = false;
            this.FileItem.ViewButton.Checked = false;
            this.FileItem.PrintButton.Checked = false;
            this.FileItem.RefreshButton.Checked = false;
            this.FileItem.ApplyButton.Checked = false;
            this.FileItem.HelpButton.Checked = false;
        }

        private void CheckPaletteItem(PaletteItem paletteItem)
        {
            this.UncheckAllPaletteItems();
            // The mapping does not follow button order: Session checks PrintButton and Complex
            // checks RefreshButton. Any value without a case leaves every button unchecked.
            switch (paletteItem)
            {
                case PaletteItem.C:
                    this.FileItem.ResetButton.Checked = true;
                    break;
                case PaletteItem.Settle:
                    this.FileItem.SaveButton.Checked = true;
                    break;
                case PaletteItem.Last:
                    this.FileItem.LoadButton.Checked = true;
                    break;
                case PaletteItem.CP:
                    this.FileItem.ExportButton.Checked = true;
                    break;
                case PaletteItem.Net:
                    this.FileItem.ViewButton.Checked = true;
                    break;
                case PaletteItem.Complex:
                    this.FileItem.RefreshButton.Checked = true;
                    break;
                case PaletteItem.CV:
                    this.FileItem.ApplyButton.Checked = true;
                    break;
                case PaletteItem.CVA:
                    this.FileItem.HelpButton.Checked = true;
                    break;
                case PaletteItem.Session:
                    this.FileItem.PrintButton.Checked = true;
                    break;
            }
        }

        private static void PlaySound(string folder)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return;
            }

            // DefaultTitle is filled only once, so the first non-empty folder fixes the path. For
            // example, a first call with "C:\snd" gives "C:\snd\pause.wav", and later folder
            // arguments are ignored.
            if (string.IsNullOrEmpty(DefaultTitle))
            {
                DefaultTitle = folder + "\\pause.wav";
            }

            // If the wave file is missing, the method returns without playing anything.
            if (!File.Exists(DefaultTitle))
            {
                return;
            }

            using (SoundPlayer player = new SoundPlayer(DefaultTitle))
            {
                player.Play();
            }
        }

        private void DisableRibbonItems(object sender, EventArgs e)
        {
            // Turns on the three bars and Start and Pause, and turns off Execute, Cancel and Stop.
            this.FileItem.TradeBar.Enabled = true;
            this.FileItem.SettingsBar.Enabled = true;
            this.FileItem.HedgeBar.Enabled = true;
            this.FileItem.StartButton.Enabled = true;
            this.FileItem.PauseButton.Enabled = true;
            this.FileItem.ExecuteButton.Enabled = false;
            this.FileItem.CancelButton.Enabled = false;
            this.FileItem.StopButton.Enabled = false;
        }

        private void EnableRibbonItems(object sender, EventArgs e)
        {
            // Sets each of the same eight items to the opposite of what DisableRibbonItems sets.
            this.FileItem.TradeBar.Enabled = false;
            this.FileItem.SettingsBar.Enabled = false;
            this.FileItem.HedgeBar.Enabled = false;
            this.FileItem.StartButton.Enabled = false;
            this.FileItem.PauseButton.Enabled = false;
            this.FileItem.ExecuteButton.Enabled = true;
            this.FileItem.CancelButton.Enabled = true;
            this.FileItem.StopButton.Enabled = true;
        }
    }
}
