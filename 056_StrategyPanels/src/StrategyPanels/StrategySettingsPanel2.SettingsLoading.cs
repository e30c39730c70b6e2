/*
 * Loads the strategy settings panel from the current Context, or fills it with fixed defaults when
 * there is no Context or no settings. RefreshControls has three paths: a Context with settings, a
 * Context without settings, and no usable Context. Its session start and end inputs are set in
 * layers that each later step can overwrite: first defaults, then the main underlying's session
 * for today, then the first custom session. It also fills the account combo from the underlying's
 * data feed and keeps that feed in the dataFeed field. It ends by running the checkbox handler and
 * applying admin-only visibility.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using calneVo;
using ComboItem = beeUI.ComboItem;
using StrategySettings = galdaLio.Strategies.StrategySettings;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Every path sets the same group of controls, so the panel never keeps values left over
        /// from an earlier Context. The one exception is the inner else branch, which leaves the
        /// integer input as it was.
        /// </summary>
        protected void RefreshControls()
        {
            // The date is reused for each time calculation and is always rebuilt from the current
            // time before use.
            DateTime date;

            // The outer test needs a Context whose settings call returns non-null. Otherwise the
            // final else branch applies fixed defaults.
            if (Context != null && StrategySummaryControl.GetSettings<StrategyContext>(Context, 886, '͐') != null)
            {
                BasketStrategyControl.SetText<string, Control>(SettingsControls.TextBox, IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.GetContextName<StrategyContext>(Context, 420, 'ǎ'), 761, 680);
                IxroLio.Strategy.Controls.Basket.ctlBasket.SetSelectedColor<ColorPickerButton>(ColorButton, IxroLio.Strategy.Resources.ctlStrategy.ReadColorForKey<StrategyContext>(Context, 583, 568), 'ˡ', 741);
                IxroLio.Strategy.Controls.Basket.ctlBasket.SetSelectedColor<ColorPickerButton>(AccentColorButton, IxroLio.Strategy.Controls.Views.ctlPayoff.GetQuickAlertColor<StrategyContext>(Context, 740, 706), 'Ȯ', 554);

                // This repeats the settings lookup. The inner else is reached only when this
                // second call returns null although the first one did not.
                if (StrategySummaryControl.GetSettings<StrategyContext>(Context, 451, 'ǥ') != null)
                {
                    SecuritySelectionForm.SetChecked<CheckBoxX>(OptionCheckBox, StrategySummaryControl.GetAutoFinalize<StrategySettings>(StrategySummaryControl.GetSettings<StrategyContext>(Context, 780, '̪'), 'Ƽ', 504), 'Ī', 'ħ');
                    SecurityBasketControl.SetIntegerValue<IntegerInput>(SettingsControls.IntegerInput, IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetAutoFinalizeIntervalMinutes<StrategySettings>(StrategySummaryControl.GetSettings<StrategyContext>(Context, 218, 'ü'), 595, 523), 428, 404);
                    SecuritySelectionForm.SetChecked<CheckBoxX>(SettingsControls.FirstCheckBox, IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႨႰ<StrategySettings>(StrategySummaryControl.GetSettings<StrategyContext>(Context, 172, '\u008A'), 912, 'ώ'), 'Ă', 'ď');
                    SecuritySelectionForm.SetChecked<CheckBoxX>(SettingsControls.SecondCheckBox, IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႨႰ<StrategySettings>(StrategySummaryControl.GetSettings<StrategyContext>(Context, 23, '1'), 922, 'υ'), 'ϲ', 'Ͽ');
                    SecuritySelectionForm.SetChecked<CheckBoxX>(SecondaryCheckBox, IxroLio.Strategy.Properties.Resources.AvoidsStopAndReverse<StrategySettings>(StrategySummaryControl.GetSettings<StrategyContext>(Context, 622, 'Ɉ'), 788, 805), 'ł', 'ŏ');
                    SecuritySelectionForm.SetChecked<CheckBoxX>(SettingsControls.ThirdCheckBox, IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetSettingFlag<StrategySettings>(StrategySummaryControl.GetSettings<StrategyContext>(Context, 603, 'ɽ'), 'ˑ', 662), 'ͱ', 'ͼ');
                    IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetComboItem<ComboBoxEx>(SettingsControls.ComboBox, (int)IxroLio.Strategy.Resources.Forms.frmStrategySettings.GetMarketSessionTimesMode<StrategySettings>(StrategySummaryControl.GetSettings<StrategyContext>(Context, 516, 'Ȣ'), 'ǖ', 'Ə'), 210, '\u0098');

                    // The start input is built from the current time, passed through GetDate, and
                    // offset by 9 hours. The end input below uses the same base offset by 17 hours
                    // and then 30 minutes, so the two are 8.5 hours apart.
                    date = IxroLio.Strategy.Controls.Views.ctlPayoff.GetCurrentTime(746, 660);
                    date = IxroLio.Strategy.Classes.ImportPosition.GetDate(ref date, 657, 749);
                    IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetValue<DateTimeInput>(SettingsControls.DateTimeInput, PriceFilterDialog.AddHoursToDate(ref date, 9d, 235, 234), 896, 'ϟ');

                    date = IxroLio.Strategy.Controls.Views.ctlPayoff.GetCurrentTime(658, 748);
                    date = IxroLio.Strategy.Classes.ImportPosition.GetDate(ref date, 292, 344);
                    date = PriceFilterDialog.AddHoursToDate(ref date, 17d, 331, 330);
                    IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetValue<DateTimeInput>(dateInput, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.AddMinutes(ref date, 30d, 295, 269), 888, '̧');

                    IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetComboItem<ComboBoxEx>(ChainViewCombo, (int)IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.GetChainViewMode<StrategySettings>(StrategySummaryControl.GetSettings<StrategyContext>(Context, 384, 'Ʀ'), 899, 991), 693, '˿');
                }
                else
                {
                    // These are the defaults for a Context without settings. The first two
                    // checkboxes are checked, the others are unchecked, and both combos go to item
                    // 1.
                    SecuritySelectionForm.SetChecked<CheckBoxX>(currencyEnabledCheck, false, '͓', '͞');
                    SecuritySelectionForm.SetChecked<CheckBoxX>(OptionCheckBox, false, 'ƭ', 'Ơ');
                    SecuritySelectionForm.SetChecked<CheckBoxX>(SettingsControls.FirstCheckBox, true, 'Ț', 'ȗ');
                    SecuritySelectionForm.SetChecked<CheckBoxX>(SettingsControls.SecondCheckBox, true, '΅', 'Έ');
                    SecuritySelectionForm.SetChecked<CheckBoxX>(SecondaryCheckBox, false, 'Ş', 'œ');
                    SecuritySelectionForm.SetChecked<CheckBoxX>(SettingsControls.ThirdCheckBox, false, 'ƛ', 'Ɩ');
                    IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetComboItem<ComboBoxEx>(SettingsControls.ComboBox, 1, 737, 'ʫ');

                    date = IxroLio.Strategy.Controls.Views.ctlPayoff.GetCurrentTime(856, 806);
                    date = IxroLio.Strategy.Classes.ImportPosition.GetDate(ref date, 176, 204);
                    IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetValue<DateTimeInput>(SettingsControls.DateTimeInput, PriceFilterDialog.AddHoursToDate(ref date, 9d, 977, 976), 261, 'Ś');

                    date = IxroLio.Strategy.Controls.Views.ctlPayoff.GetCurrentTime(351, 289);
                    date = IxroLio.Strategy.Classes.ImportPosition.GetDate(ref date, 611, 543);
                    date = PriceFilterDialog.AddHoursToDate(ref date, 17d, 661, 660);
                    IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetValue<DateTimeInput>(dateInput, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.AddMinutes(ref date, 30d, 335, 357), 973, 'Β');

                    IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetComboItem<ComboBoxEx>(ChainViewCombo, 1, 738, 'ʨ');
                }

                // The account combo is enabled only when the Context has a main underlying and
                // that underlying yields a data feed. Otherwise the combo and its label are
                // disabled below.
                if (IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(Context, 'Ų', 'ď') != null
                    && IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetDataFeed<Security>(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(Context, 'ɺ', 'ȇ'), 344, 272) != null)
                {
                    // maxWidth starts from the combo's existing drop-down width and only grows as
                    // account names are measured.
                    int maxWidth = IxroLio.Strategy.Forms.Settings.frmStrategySettings.GetDropDownWidth<System.Windows.Forms.ComboBox>(ChainCombo, 492, 'Ɓ');
                    // The feed is stored in the dataFeed field rather than a local, so later
                    // members work with the feed that was loaded here.
                    dataFeed = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetDataFeed<Security>(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetMainUnderlying(Context, 'ʀ', '˽'), 46, 102);

                    List<BrokerOrderParameters> accounts = dataFeed.GetAllAccounts();
                    if (accounts != null)
                    {
                        foreach (BrokerOrderParameters account in accounts)
                        {
                            // An empty AccountString is filled in on the account object itself, so
                            // the change lasts beyond this refresh.
                            if (string.IsNullOrEmpty(account.AccountString))
                            {
                                account.AccountString = dataFeed.GetAccountString(account);
                            }

                            // Each item shows AccountString and carries the account object, so a
                            // selected item leads straight back to its BrokerOrderParameters.
                            ComboItem item = new ComboItem(account.AccountString, account);
                            ChainCombo.Items.Add(item);
                            // Text is measured in the panel's Font. A combo that uses another font
                            // may show text wider or narrower than measured.
                            maxWidth = Math.Max(maxWidth, TextRenderer.MeasureText(item.Text, this.Font).Width);
                        }
                    }

                    // The list is widened only when some name is wider than the current drop-down.
                    // The extra room covers a vertical scroll bar plus 4 pixels. For example, with
                    // a 180-pixel name, a 150-pixel drop-down and a 17-pixel scroll bar, the new
                    // width is 201.
                    if (maxWidth > ((System.Windows.Forms.ComboBox)ChainCombo).DropDownWidth)
                    {
                        maxWidth += SystemInformation.VerticalScrollBarWidth + 4;
                        ((System.Windows.Forms.ComboBox)ChainCombo).DropDownWidth = maxWidth;
                    }

                    Security underlying = Context.UserDefinedMainUnderlying;
                    if (underlying.Symbol != null && underlying.Symbol.BrokerOrderParameters != null && accounts != null)
                    {
                        // IndexOf compares with Equals on the account list. If the underlying's
                        // account is not found it returns -1, which leaves the combo with nothing
                        // selected.
                        ChainCombo.SelectedIndex = accounts.IndexOf(underlying.Symbol.BrokerOrderParameters);
                    }

                    if (underlying.Symbol != null)
                    {
                        DateTime sessionStart;
                        DateTime sessionEnd;
                        // Today's session is looked up from DateTime.Now. The result replaces the
                        // defaults set above only when it is a real time.
                        underlying.Symbol.GetTodayTimeSession(DateTime.Now, out sessionStart, out sessionEnd);

                        // MinValue and MaxValue mean the symbol gave no usable bound, so the
                        // default time is kept. Start and end are checked separately, so one can
                        // be replaced without the other.
                        if (sessionStart != DateTime.MinValue && sessionStart != DateTime.MaxValue)
                        {
                            SettingsControls.DateTimeInput.Value = sessionStart;
                        }

                        if (sessionEnd != DateTime.MinValue && sessionEnd != DateTime.MaxValue)
                        {
                            dateInput.Value = sessionEnd;
                        }
                    }

                    // The label is enabled and disabled together with the combo so both always
                    // show the same state.
                    ChainCombo.Enabled = true;
                    SettingsControls.ThirdLabel.Enabled = true;
                }
                else
                {
                    ChainCombo.Enabled = false;
                    SettingsControls.ThirdLabel.Enabled = false;
                }

                // The session combo is chosen by the integer value of ProfitLossMode on every path
                // that has a Context.
                ComboItem.SetComboItem(SessionCombo, (int)Context.ProfitLossMode);

                // Only the first custom session is used. It wins over both the defaults and the
                // underlying's session because it is applied last.
                if (Context.Settings.CustomSessions != null && Context.Settings.CustomSessions.Count > 0)
                {
                    CustomMarketSessionTimes session = Context.Settings.CustomSessions[0];
                    // Both times must be present, so a custom session never changes just one
                    // input. Each TimeSpan is added to today's date, so a start of 08:30 becomes
                    // 08:30 today.
                    if (session != null && session.StartTime.HasValue && session.EndTime.HasValue)
                    {
                        SettingsControls.DateTimeInput.Value = DateTime.Now.Date.Add(session.StartTime.Value);
                        dateInput.Value = DateTime.Now.Date.Add(session.EndTime.Value);
                    }
                }
            }
            else
            {
                // These are the defaults when there is no usable Context. The text is empty, both
                // colors come from GetStatusColor, the integer input is 5, and the session combo
                // is set to 3 while the other combos are set to 1.
                BasketStrategyControl.SetText<string, Control>(SettingsControls.TextBox, string.Empty, 211, 130);
                IxroLio.Strategy.Controls.Basket.ctlBasket.SetSelectedColor<ColorPickerButton>(ColorButton, IxroLio.Strategy.Controls.Basket.ctlBasket.GetStatusColor(21, 61), 'ϊ', 974);
                IxroLio.Strategy.Controls.Basket.ctlBasket.SetSelectedColor<ColorPickerButton>(AccentColorButton, IxroLio.Strategy.Controls.Basket.ctlBasket.GetStatusColor(976, 1018), 'ƈ', 396);
                SecuritySelectionForm.SetChecked<CheckBoxX>(OptionCheckBox, false, 'ɑ', 'ɜ');
                SecurityBasketControl.SetIntegerValue<IntegerInput>(SettingsControls.IntegerInput, 5, 133, 189);
                SecuritySelectionForm.SetChecked<CheckBoxX>(currencyEnabledCheck, false, 'Ŋ', 'Ň');
                SecuritySelectionForm.SetChecked<CheckBoxX>(SettingsControls.FirstCheckBox, true, 'ˆ', 'ˋ');
                SecuritySelectionForm.SetChecked<CheckBoxX>(SettingsControls.SecondCheckBox, true, 'ɲ', 'ɿ');
                SecuritySelectionForm.SetChecked<CheckBoxX>(SecondaryCheckBox, false, 'Ÿ', 'ŵ');
                SecuritySelectionForm.SetChecked<CheckBoxX>(SettingsControls.ThirdCheckBox, false, '»', '¶');
                IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetComboItem<ComboBoxEx>(SessionCombo, 3, 297, 'ţ');
                IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetComboItem<ComboBoxEx>(SettingsControls.ComboBox, 1, 909, 'χ');

                date = IxroLio.Strategy.Controls.Views.ctlPayoff.GetCurrentTime(540, 610);
                date = IxroLio.Strategy.Classes.ImportPosition.GetDate(ref date, 164, 216);
                IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetValue<DateTimeInput>(SettingsControls.DateTimeInput, PriceFilterDialog.AddHoursToDate(ref date, 9d, 245, 244), 348, 'ă');

                date = IxroLio.Strategy.Controls.Views.ctlPayoff.GetCurrentTime(887, 777);
                date = IxroLio.Strategy.Classes.ImportPosition.GetDate(ref date, 897, 1021);
                date = PriceFilterDialog.AddHoursToDate(ref date, 17d, 957, 956);
                IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetValue<DateTimeInput>(dateInput, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.AddMinutes(ref date, 30d, 615, 589), 307, 'Ŭ');

                IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetComboItem<ComboBoxEx>(ChainViewCombo, 1, 718, 'ʄ');
            }

            // The checkbox handler runs once after loading, so anything it derives from the check
            // states matches the values just set rather than earlier ones.
            HandleCheckBoxChanged(this, EventArgs.Empty);

            // Non-admin users do not see the second checkbox, and it is forced to checked. This
            // overrides whatever the settings loaded, so the setting is always on for them.
            if (!UserInfo.Admin)
            {
                SettingsControls.SecondLabel.Visible = false;
                SettingsControls.SecondCheckBox.Visible = false;
                SettingsControls.SecondCheckBox.Checked = true;

                // The label's row in the layout panel is found and its height set to 0, so the
                // hidden controls leave no empty gap.
                TableLayoutPanelCellPosition position = ((TableLayoutPanel)SettingsControls.LayoutPanel).GetPositionFromControl(SettingsControls.SecondLabel);
                SettingsControls.LayoutPanel.RowStyles[position.Row].Height = 0f;
            }
        }
    }
}
