/*
 * Event handlers for the gamma scalping panel's controls; the change handlers copy a control's
 * value into Strategy.GammaScalping, but only once the panel is initialized and a strategy is
 * present. PopulateUnderlyings fills the underlying combo box with tradable underlyings followed
 * by two command strings. Picking an underlying assigns it to the strategy, while picking a
 * command string posts a layout method to the UI thread through RefreshAsync or ScheduleRefresh.
 * Other handlers browse for, clear and test an alert sound file path, and the start/stop handler
 * switches the strategy after a position check and a confirmation dialog.
 */
using System;
using System.Media;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using IxroLio.GammaScalping.Properties;
using IxroLio.GammaScalping.Resources;
using IxroLio.UI;

namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : AbstractPartControl
    {
        private void OnLevelsChanged(object d, EventArgs e)
        {
                /* ignore changes until the panel is initialized */
                if (!this.isInitialized)
                        return;
                /* validate the strategy */
                if (Strategy?.GammaScalping == null)
                        return;
                // While the panel is still being filled, setting control values can raise these
                // events, so the guard above keeps those values from being written back over the
                // strategy's own settings.
                Strategy.GammaScalping.NumLevels = levelsInput.Value;
        }

        private void OnMultiplierChanged(object d, EventArgs e)
        {
                /* ignore changes until the panel is initialized */
                if (!this.isInitialized)
                        return;
                /* validate the strategy */
                if (Strategy?.GammaScalping == null)
                        return;
                // A null selection or an item that is not a ComboItem leaves the multiplier
                // unchanged.
                ComboItem item = gridState.SymbolComboBox.SelectedItem as ComboItem;
                if (item == null)
                        return;
                // The cast requires item.Value to hold a GammaScalpingLevelsMultiplier; any other
                // boxed type would throw here.
                Strategy.GammaScalping.Multiplier = (GammaScalpingLevelsMultiplier)item.Value;
        }

        private void OnUnderlyingSelected(object d, EventArgs e)
        {
                /* ignore changes until the panel is initialized */
                if (!this.isInitialized)
                        return;
                /* validate the strategy */
                if (Strategy?.GammaScalping == null)
                        return;
                if (this.multiplierCombo.SelectedItem == null)
                        return;
                // The combo box holds both Underlying objects and the two command strings added at
                // the end of PopulateUnderlyings, so the type decides which path runs.
                Underlying u = this.multiplierCombo.SelectedItem as Underlying;
                if (u != null)
                {
                        Calculations.ControlHelpers.AssignUnderlying(Strategy.GammaScalping, u, 1, 106);
                        return;
                }
                // Not an underlying, so the selection is one of the command strings and is matched
                // by its text; any other text does nothing.
                string selectedText = multiplierCombo.SelectedItem.ToString();
                if (selectedText == CtlSettingsAndStatus.PrimaryListCommand)
                        RefreshAsync();
                else if (selectedText == CtlSettingsAndStatus.SecondaryListCommand)
                        ScheduleRefresh();
        }

        private void OnAlertSoundChanged(object d, EventArgs e)
        {
                /* ignore changes until the panel is initialized */
                if (!this.isInitialized)
                        return;
                /* validate the strategy */
                if (Strategy?.GammaScalping == null)
                        return;
                Strategy.GammaScalping.AlertSound = alertSoundTextBox.Text;
        }

        private void OnEmailToggled(object d, EventArgs e)
        {
                /* ignore changes until the panel is initialized */
                if (!this.isInitialized)
                        return;
                /* validate the strategy */
                if (Strategy?.GammaScalping == null)
                        return;
                Strategy.GammaScalping.NotifyViaEMail = this.emailCheckBox.Checked;
        }

        /// <summary>
        ///         Browse for a new file </summary>
        private void LoadAlertSoundText(object d, EventArgs e)
        {
                string title = Resources.PleaseSelectFile;
                // The starting folder is the documents folder combined with the WaveFiles resource
                // name, and it is created if needed so the dialog can open in it.
                string folder = Calculations.CombineStrings(AssemblyResolver.GetDocumentsFolderPath('Ώ', 1012), Resources.WaveFiles, 509, 467);
                AssemblyResolver.EnsureDirectory(folder, 601, 609);
                string filename = Calculations.OpenDialogPath(title, folder, Resources.OpenAlertSoundFileFilter, 826, 800) as string;
                // A cancelled dialog yields a null or empty path, which keeps the current text.
                if (!String.IsNullOrEmpty(filename))
                        alertSoundTextBox.Text = filename;
        }

        /// <summary>
        ///         Clear the file path </summary>
        private void ClearAlertSound(object d, EventArgs e)
        {
                // An empty path leaves the alert with no sound file.
                alertSoundTextBox.Text = String.Empty;
        }

        /// <summary>
        ///         Play the file to make sure it is correct </summary>
        private void PlayAlertSound(object d, EventArgs e)
        {
                if (AssemblyResolver.CheckPathExists(alertSoundTextBox.Text, 688, 653))
                        return;
                /* verify the chosen sound file exists */
                if (!AssemblyResolver.CheckPathExists(alertSoundTextBox.Text, 703, 641))
                        return;
                // The player is built from whatever path the text box currently holds.
                SoundPlayer testPlayer = new SoundPlayer(alertSoundTextBox.Text);
                try
                {
                        testPlayer.Play();
                }
                finally
                {
                        // Running in finally releases the player even when Play throws, for
                        // example on a file that is not a valid wave file.
                        if (testPlayer is SoundPlayer plr)
                                plr.Dispose();
                }
        }

        /// <summary>
        ///         Start or stop the gamma scalping strategy </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private void OnStartStopClicked(object d, EventArgs e)
        {
                if (Strategy?.GammaScalping == null)
                        return;
                // When this strategy flag is set, the click takes the stop path; otherwise it
                // starts the strategy.
                if (Calculations.ReadStrategyFlag(Strategy.GammaScalping, '\u0017', 58))
                {
                        Underlying tradeUnderlying = Strategy.GammaScalping.TradeUnderlying;
                        // A missing trade underlying counts as a quantity of zero, so it never
                        // blocks stopping.
                        double quantity = tradeUnderlying == null ? 0d : Calculations.ControlHelpers.GetQuantity(tradeUnderlying, 'Ô', 203);
                        // Any non-zero quantity, long or short, blocks the stop: a quantity of -3
                        // gives 3, which exceeds double.Epsilon, so only the warning is shown.
                        if (Math.Abs(quantity) > double.Epsilon)
                        {
                                Calculations.ShowTaskDialog(CtlSettingsAndStatus.StopWarningText, CtlSettingsAndStatus.StopWarningCaption, true, null, 514, 513);
                                return;
                        }
                        // Only a dialog result of 100 goes on to Stop; any other answer leaves the
                        // strategy untouched.
                        if (beeDialogs.ShowTaskDialog(CtlSettingsAndStatus.ConfirmStopTitle,
                                CtlSettingsAndStatus.ConfirmStopText,
                                new string[] { CtlSettingsAndStatus.ConfirmStopYes, CtlSettingsAndStatus.ConfirmStopNo },
                                null,
                                Resources.DecodeString(4, 9, 2, 1981604787),
                                Resources.DecodeString(6, 5, 2, 1981604785),
                                false,
                                Resources.DecodeString(3, 6, 0, 1981604788)) != 100)
                                return;
                        Strategy.GammaScalping.Stop();
                }
                else
                {
                        Strategy.GammaScalping.Start();
                }
                // Reached after both Start and Stop; the early returns above skip the redraw
                // request and keep the apply button as it was.
                FullRedrawRequired = true;
                applyButton.Enabled = false;
        }

        /// <summary>
        /// Assumes Strategy and its GammaScalping are non-null, since both are dereferenced without
        /// checks.
        /// </summary>
        private void PopulateUnderlyings()
        {
                int lastUnderlyingIndex = -1;
                multiplierCombo.BeginUpdate();
                // The list is rebuilt from scratch, and BeginUpdate/EndUpdate hold back repainting
                // until all items are in place.
                multiplierCombo.Items.Clear();
                /* query the list of underlyings in the context */
                foreach (Security security in Strategy.GetOrderedSecuritiesList())
                {
                        Underlying item = security as Underlying;
                        if (item == null)
                                continue;
                        if (!Resources.CanBeTraded(item, 139, 148))
                                continue;
                        multiplierCombo.Items.Add(item);
                        /* if this is the strategy's underlying, remember the index */
                        Underlying tradeUnderlying = Strategy.GammaScalping.TradeUnderlying;
                        if (tradeUnderlying == null)
                                continue;
                        // Matching is by security id, not reference: with securities [A (not an
                        // underlying), B, C] where C has the strategy's id, the items become [B,
                        // C] and the remembered index is 1.
                        if (Calculations.ControlHelpers.AreEqualGuids(
                                Calculations.ControlHelpers.GetSecurityId(tradeUnderlying, 428, 'ǫ'),
                                Calculations.ControlHelpers.GetSecurityId(item, 505, 'ƾ'),
                                889, 856))
                                lastUnderlyingIndex = multiplierCombo.Items.Count - 1;
                }
                if (lastUnderlyingIndex >= 0)
                {
                        multiplierCombo.SelectedIndex = lastUnderlyingIndex;
                }
                else if (multiplierCombo.Items.Count > 0)
                {
                        // With no match, the first tradable underlying becomes the strategy's
                        // trade underlying, so the strategy and the shown selection agree.
                        Strategy.GammaScalping.TradeUnderlying = multiplierCombo.Items[0] as Underlying;
                        multiplierCombo.SelectedIndex = 0;
                }
                // The command strings are appended after selection, so index 0 in the fallback
                // above is always an underlying.
                multiplierCombo.Items.Add(CtlSettingsAndStatus.PrimaryListCommand);
                multiplierCombo.Items.Add(CtlSettingsAndStatus.SecondaryListCommand);
                multiplierCombo.EndUpdate();
        }

        private void RefreshAsync()
        {
                if (ReadControlFlag(this, 17, 106))
                        return;
                if (ReadControlFlag(this, 906, 1014))
                        return;
                // EndInvoke waits for the previous posted call to finish, so at most one
                // ApplyPrimaryLayout call is pending at a time.
                if (asyncResult != null)
                        base.EndInvoke(asyncResult);
                // BeginInvoke queues ApplyPrimaryLayout on the control's UI thread and returns at
                // once, and the handle is kept for the next call to wait on.
                asyncResult = base.BeginInvoke(new MethodInvoker(ApplyPrimaryLayout));
        }

        private void ScheduleRefresh()
        {
                if (ReadControlFlag(this, 558, 597))
                        return;
                if (ReadControlFlag(this, 990, 930))
                        return;
                // Same pattern as RefreshAsync, but the pending handle lives in gridState and the
                // queued method is ApplySecondaryLayout.
                if (gridState.PendingResult != null)
                        base.EndInvoke(gridState.PendingResult);
                gridState.PendingResult = base.BeginInvoke(new MethodInvoker(ApplySecondaryLayout));
        }
    }
}
