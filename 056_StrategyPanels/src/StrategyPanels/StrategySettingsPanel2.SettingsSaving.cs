/*
 * Copies the values edited in the strategy settings panel into the strategy context and its
 * settings object, and checks beforehand that the required combo selections are made. SaveSettings
 * writes the name, colors, profit/loss mode, flags, session mode, custom session window and chain
 * view. It then pushes the selected order parameters onto every underlying and marks the context
 * as changed. ValidateInputs stops at the first missing selection, shows a message, posts a window
 * message to the stored handle and returns false. Both methods do nothing useful unless Context
 * and its Settings are set.
 */
namespace StrategyPanels
{
    using DataFeed;
    using IxroLio.Strategy.Controls.Basket;
    using IxroLio.Strategy.Forms.Strategy;
    using IxroLio.Strategy.Resources.Forms;
    using galdaLio;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using beeUI;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal sealed partial class StrategySettingsPanel2 : UserControl
    {
        public void SaveSettings()
        {
            // With no context or settings there is nothing to write into, so this returns
            // silently, whereas ValidateInputs reports the same case as false.
            if (this.Context == null || this.Context.Settings == null)
            {
                return;
            }
            // A usable chain combo with no selection gets focus and aborts the save before
            // anything is written, so the settings are never left half updated by this case.
            if (PriceFilterDialog.IsControlUsable<Control>(this.ChainCombo, 164, 180) && this.ChainCombo.SelectedIndex < 0)
            {
                this.ChainCombo.Focus();
                return;
            }
            ctlBasket.AssignName<string, StrategyContext>(this.Context, this.SettingsControls.TextBox.Text, 233, 146);
            frmPendingOrdersWarning.SetStrategyColor<StrategyContext>(this.Context, this.ColorButton.SelectedColor, 'ŋ', 'ı');
            IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.SetPortfolioAlertColor<StrategyContext>(this.Context, this.AccentColorButton.SelectedColor, 767, 'ʢ');
            FrmAccountMismatch.SetProfitLossMode<StrategyContext>(this.Context, (ProfitLossPrice)ComboItem.GetComboValue(this.SessionCombo, 3), 501, 500);
            if (this.Context.Settings != null)
            {
                StrategyParametersForm.SetStrategyFlags<StrategySettings>(this.Context.Settings, this.OptionCheckBox.Checked, 365, 'ž');
                frmStrategySettings.SetAutoFinalizeInterval<StrategySettings>(this.Context.Settings, this.SettingsControls.IntegerInput.Value, 'ď', 363);
                frmStrategySettings.ApplyStrategySettings<StrategySettings>(this.Context.Settings, this.SettingsControls.FirstCheckBox.Checked, 'Š', 256);
                frmStrategySettings.ApplyStrategySettings<StrategySettings>(this.Context.Settings, this.SettingsControls.SecondCheckBox.Checked, 'ʓ', 754);
                SecurityBasketControl.ApplyStrategyFlags<StrategySettings>(this.Context.Settings, this.SecondaryCheckBox.Checked, 'į', 'đ');
                frmStrategySettings.ApplyStrategySettings<StrategySettings>(this.Context.Settings, this.SettingsControls.ThirdCheckBox.Checked, 'Ƞ', 638);
                StrategySettingsControl.SetMarketSessionMode<StrategySettings>(this.Context.Settings, (StrategyMarketSessionTimesMode)ComboItem.GetComboValue(this.SettingsControls.ComboBox, 1), 139, 152);
                // The mode is read back from the settings just written, so the custom window is
                // built only when CUSTOM is what ended up stored.
                if (frmStrategySettings.GetMarketSessionTimesMode<StrategySettings>(this.Context.Settings, 'ķ', 'Ů') == StrategyMarketSessionTimesMode.CUSTOM)
                {
                    // Only one custom session is kept: the list is created when null or cleared
                    // otherwise, then this single start/end pair is added. Only the time of day is
                    // taken from each picker, so 09:30 on any date gives a 09:30 start.
                    CustomMarketSessionTimes item = new CustomMarketSessionTimes();
                    item.StartTime = this.SettingsControls.DateTimeInput.Value.TimeOfDay;
                    item.EndTime = this.dateInput.Value.TimeOfDay;
                    if (this.Context.Settings.CustomSessions == null)
                    {
                        this.Context.Settings.CustomSessions = new List<CustomMarketSessionTimes>();
                    }
                    else
                    {
                        this.Context.Settings.CustomSessions.Clear();
                    }
                    this.Context.Settings.CustomSessions.Add(item);
                }
                // The old view is kept so the notice below appears only on a real change; choosing
                // the same mode again shows nothing.
                ChainViewMode previousView = this.Context.Settings.ChainView;
                this.Context.Settings.ChainView = (ChainViewMode)ComboItem.GetComboValue(this.ChainViewCombo, 1);
                if (previousView != this.Context.Settings.ChainView)
                {
                    beeDialogs.ShowTaskMessage(frmStrategySettings.LocalizedText12, frmStrategySettings.LocalizedText11, false, null);
                }
            }
            // Order parameters are applied only when the combo is enabled, underlyings and the
            // data feed exist, and the selection is a ComboItem holding BrokerOrderParameters.
            // Otherwise this step is skipped quietly and the settings written above still stand.
            if (this.ChainCombo.Enabled && this.Context.Underlyings != null && this.dataFeed != null && this.ChainCombo.SelectedItem != null)
            {
                ComboItem selected = this.ChainCombo.SelectedItem as ComboItem;
                if (selected != null)
                {
                    BrokerOrderParameters parameters = selected.Value as BrokerOrderParameters;
                    if (parameters != null)
                    {
                        // The same parameters object is handed to each underlying in turn.
                        foreach (Underlying underlying in this.Context.Underlyings)
                        {
                            this.ApplyOrderParameters(underlying, parameters);
                        }
                    }
                }
            }
            // This is set even when the order-parameter step was skipped, so any save that gets
            // this far flags the context as changed.
            this.Context.Changed = true;
        }

        public bool ValidateInputs()
        {
            if (this.Context == null || this.Context.Settings == null)
            {
                return false;
            }
            // The checks run in a fixed order and return at the first failure, so a call shows at
            // most one message. Each failure posts its own message id (1026, 1025 or 1027) to
            // windowHandle.
            if (this.SessionCombo.SelectedIndex < 0)
            {
                IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(frmStrategySettings.LocalizedText09, frmStrategySettings.LocalizedText08, true, null, 542, 'ɸ');
                frmPendingOrdersWarning.SendWindowMessage(this.windowHandle, 1026u, IntPtr.Zero, IntPtr.Zero, '϶', 986);
                return false;
            }
            // The chain combo is required only while it is usable, which matches the guard in
            // SaveSettings.
            if (this.ChainCombo.SelectedIndex < 0 && PriceFilterDialog.IsControlUsable<Control>(this.ChainCombo, 195, 211))
            {
                IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(frmStrategySettings.LocalizedText09, frmStrategySettings.LocalizedText07, true, null, 261, 'ţ');
                frmPendingOrdersWarning.SendWindowMessage(this.windowHandle, 1025u, IntPtr.Zero, IntPtr.Zero, 'Ƞ', 524);
                return false;
            }
            if (this.SettingsControls.ComboBox.SelectedIndex < 0)
            {
                beeDialogs.ShowTaskMessage(frmStrategySettings.LocalizedText09, frmStrategySettings.LocalizedText07, true, null);
                UIExtensions.PostMessage(this.windowHandle, 1027u, IntPtr.Zero, IntPtr.Zero);
                return false;
            }
            // Reached only when the session, chain (if usable) and session-mode combos all have a
            // selection.
            return true;
        }
    }
}
