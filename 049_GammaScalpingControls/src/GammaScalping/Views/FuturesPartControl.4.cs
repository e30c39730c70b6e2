/*
 * Event handlers for the futures part of the gamma scalping view. Each change handler copies one
 * control value into Strategy.GammaScalping, but only when viewState.HandlersEnabled is true and
 * both Strategy and GammaScalping exist. The alert sound path lives in a text box that the browse,
 * clear and play handlers share. The underlying combo box lists the underlyings first and then a
 * Settings entry and a Log entry, and picking either entry queues a different refresh through
 * BeginInvoke.
 */
using System;
using System.IO;
using System.Media;
using System.Windows.Forms;
using IxroLio.GammaScalping.Resources;
using galdaLio;
using beeUI;
using ViewHelpers = IxroLio.GammaScalping.Views.CtlGammaScalpingView.ViewHelpers;
using ControlHelpers = IxroLio.GammaScalping.Views.CtlGammaScalpingView.ControlHelpers;

namespace GammaScalping.Views
{
    #region Class FuturesPartControl
    /// <summary>
    /// View
    /// </summary>
    internal sealed partial class FuturesPartControl : IxroLio.UI.AbstractPartControl
    {
        private void OnNumLevelsChanged(object sender, EventArgs e)
        {
            // While HandlersEnabled is false, control changes are not written back to the
            // strategy, so setting control values from code does not change it.
            if (!viewState.HandlersEnabled)
            {
                return;
            }
            if (Strategy == null)
            {
                return;
            }
            if (Strategy.GammaScalping == null)
            {
                return;
            }
            Strategy.GammaScalping.NumLevels = intervalInput.Value;
        }

        private void OnMultiplierChanged(object sender, EventArgs e)
        {
            if (!viewState.HandlersEnabled)
            {
                return;
            }
            if (Strategy?.GammaScalping == null)
            {
                return;
            }
            // The `as` cast gives null when nothing is selected or the item is not a ComboItem,
            // and then the multiplier is left unchanged.
            beeUI.ComboItem comboItem = viewState.MultiplierComboBox.SelectedItem as beeUI.ComboItem;
            if (comboItem == null)
            {
                return;
            }
            galdaLio.Strategies.GammaScalpingLevelsMultiplier multiplier;

            // This assumes comboItem.Value holds a GammaScalpingLevelsMultiplier value; any other
            // value type makes the cast throw.
            multiplier = (galdaLio.Strategies.GammaScalpingLevelsMultiplier)comboItem.Value;

            Strategy.GammaScalping.Multiplier = multiplier;
        }

        private void OnUnderlyingSelectionChanged(object sender, EventArgs e)
        {
            if (!viewState.HandlersEnabled)
            {
                return;
            }
            if (Strategy?.GammaScalping == null)
            {
                return;
            }
            // Underlying or Settings
            var selectedItem = levelComboBox.SelectedItem as galdaLio.Underlying;
            // RefreshUnderlyings fills the combo with Underlying objects followed by two strings,
            // so a non-null cast here means a real underlying was picked.
            if (selectedItem != null)
            {
                Strategy.GammaScalping.TradeUnderlying = selectedItem;
                return;
            }
            // if selectedItem == Settings
            var selectedItemString = levelComboBox.SelectedItem?.ToString();
            var settingsString     = CtlSettingsAndStatus.GetSettingsText();
            var logString          = CtlSettingsAndStatus.GetLogText();

            // The selection is matched against the same texts RefreshUnderlyings appends. Settings
            // queues RefreshControlState, Log queues RefreshStatusDisplay, and any other text,
            // including a null selection, does nothing.
            if (selectedItemString == settingsString)
            {
                BeginRefreshOnUiThread();
            }
            else if (selectedItemString == logString)
            {
                ScheduleRefresh();
            }
        }

        private void OnAlertSoundChanged(object sender, EventArgs e)
        {
            if (!viewState.HandlersEnabled)
            {
                return;
            }
            if (Strategy == null)
            {
                // to prevent errors at startup
                return;
            } 
            if (Strategy.GammaScalping == null)
            {
                // cannot happen but to be sure we are not sending an exception.
                return;
            }
            // The path is stored as typed, with no existence check; only PlayAlertSound checks the
            // file.
            Strategy.GammaScalping.AlertSound = viewState.AlertSoundTextBox.Text;
        }

        private void OnNotifyEmailToggled(object sender, EventArgs e)
        {
            if (!viewState.HandlersEnabled)
            {
                return;
            }
            if(Strategy == null)
            {
                return; 
            }
            if(Strategy.GammaScalping == null)
            {
                return; 
            }
            Strategy.GammaScalping.NotifyViaEMail = viewState.NotifyEmailCheckBox.Checked;
        }

        private void LoadAlertSoundText(object sender, EventArgs e)
        {
            // The prompt, the subfolder name and the file filter all come from
            // ViewHelpers.DecodeString.
            string prompt = ViewHelpers.DecodeString(4, 4, null, 979671701);

            string path = Path.Combine(ControlHelpers.GetBaseFolder(), ViewHelpers.DecodeString(6, 6, null, 979671782));
            // The folder is created before the dialog opens so the dialog can start in it.
            ControlHelpers.EnsureFolder(path);

            string file = ViewHelpers.SelectFile(prompt, path, ViewHelpers.DecodeString(7, 7, null, 979671790));
            // A cancelled or empty choice leaves the current path in place.
            if (string.IsNullOrEmpty(file))
                return;
            viewState.AlertSoundTextBox.Text = file;
        }

        private void ClearAlertSound(object sender, EventArgs e)
        {
            // An empty path makes PlayAlertSound return at once.
            viewState.AlertSoundTextBox.Text = string.Empty;
        }

        private void PlayAlertSound(object sender, EventArgs e)
        {
            // Together with the next check, a blank or missing path plays nothing instead of
            // reaching SoundPlayer.
            if (string.IsNullOrEmpty(viewState.AlertSoundTextBox.Text))
                return;
            if (!File.Exists(viewState.AlertSoundTextBox.Text))
                return;

            using (System.Media.SoundPlayer player = new System.Media.SoundPlayer(viewState.AlertSoundTextBox.Text))
            {
                player.Play();
            }
        }

        private void OnStartStopClicked(object sender, EventArgs e)
        {
            // A stopped strategy starts at once; a running one stops only when it holds no
            // position and the user confirms.
            if (Strategy?.GammaScalping == null)
                return; // do nothing
            if (Strategy.GammaScalping.IsRunning == false)
            {
                // Start
                Strategy.GammaScalping.Start();
            }
            else
            {
                galdaLio.Underlying tradeUnderlying = Strategy.GammaScalping.TradeUnderlying;
                // A missing trade underlying counts as a flat position.
                double position = tradeUnderlying == null ? 0d : ViewHelpers.GetPosition(tradeUnderlying);
                // Any non-zero position blocks the stop. For example, a position of -1 gives Abs 1
                // > Epsilon, so the message is shown and the strategy keeps running.
                if (Math.Abs(position) > double.Epsilon)
                {
                    ViewHelpers.ShowMessage(CtlSettingsAndStatus.GetStartStopMessageText(),
                                            CtlSettingsAndStatus.GetStartStopMessageCaption(),
                                            true, null);
                    return;
                }
                // Only a dialog result of 100 goes on to Stop; every other result cancels.
                if (beeUI.beeDialogs.ShowTaskDialog(CtlSettingsAndStatus.GetStartStopDialogTitle(),
                                                    CtlSettingsAndStatus.GetStartStopDialogText(),
                                                    new string[] { CtlSettingsAndStatus.GetStartStopDialogFirstButton(), CtlSettingsAndStatus.GetStartStopDialogSecondButton() },
                                                    (IWin32Window)null,
                                                    ViewHelpers.DecodeString(1, 15, null, 979671792),
                                                    ViewHelpers.DecodeString(4, 2, null, 979671797),
                                                    false,
                                                    ViewHelpers.DecodeString(2, 11, null, 979671795)) != 100)
                {
                    return;
                }
                // Stop
                Strategy.GammaScalping.Stop();
            }
            // Both lines run only after a start or a confirmed stop; the early returns leave the
            // redraw flag and the button untouched.
            FullRedrawRequired = true;
            applyButton2.Enabled = false; // disable to prevent multiple presses
        }

        #region Private

        // Rebuild underlying list
        private void RefreshUnderlyings()
        {
            // -1 means the current trade underlying was not found among the listed items.
            int selectedIndex = -1;
            levelComboBox.BeginUpdate();
            levelComboBox.Items.Clear();

            // There is no null guard here, so callers must make sure Strategy and GammaScalping
            // exist.
            foreach (galdaLio.Security security in Strategy.GetOrderedSecuritiesList())
            {
                galdaLio.Underlying underlying = security as galdaLio.Underlying;
                if (underlying == null)
                    continue;
                if (!ViewHelpers.IsSelectable(underlying))
                    continue;

                levelComboBox.Items.Add(underlying);

                if (Strategy.GammaScalping.TradeUnderlying == null)
                    continue;
                // Underlyings are matched by Symbol, not by reference; if several share a symbol,
                // the last one wins.
                if (Strategy.GammaScalping.TradeUnderlying.Symbol == underlying.Symbol)
                    selectedIndex = levelComboBox.Items.Count - 1;
            }

            // If there is no match, the first underlying becomes the trade underlying. For
            // example, with TradeUnderlying null and items [A, B], A is assigned and index 0 is
            // selected. With no underlyings, nothing is selected and TradeUnderlying stays as it
            // was.
            if (selectedIndex >= 0)
            {
                levelComboBox.SelectedIndex = selectedIndex;
            }
            else if (levelComboBox.Items.Count > 0)
            {
                Strategy.GammaScalping.TradeUnderlying = levelComboBox.Items[0] as galdaLio.Underlying;
                levelComboBox.SelectedIndex = 0;
            }

            // These two entries are always the last items and are never selected here;
            // OnUnderlyingSelectionChanged tells them apart by text.
            levelComboBox.Items.Add(CtlSettingsAndStatus.GetSettingsText());
            levelComboBox.Items.Add(CtlSettingsAndStatus.GetLogText());
            levelComboBox.EndUpdate();
        }

        // Rebuild UI
        private void BeginRefreshOnUiThread()
        {
            // Nothing is queued once the control is being disposed.
            if (IsDisposed || Disposing)
                return;
            if (viewState.PendingStateInvoke != null)
            {
                // EndInvoke waits for the earlier queued RefreshControlState to finish and
                // releases its result before a new one is queued.
                EndInvoke(viewState.PendingStateInvoke);
            }
            viewState.PendingStateInvoke = BeginInvoke(new MethodInvoker(RefreshControlState));
        }

        // Rebuild UI
        private void ScheduleRefresh()
        {
            if (IsDisposed || Disposing)
                return;
            // This uses its own pendingInvoke field, so status refreshes are tracked apart from
            // the state refreshes in BeginRefreshOnUiThread.
            if (pendingInvoke != null)
            {
                EndInvoke(pendingInvoke);
            }
            pendingInvoke = BeginInvoke(new MethodInvoker(RefreshStatusDisplay));
        }
        #endregion

    }
    #endregion
}
