/*
 * Copies state from several views into ribbon controls of the main form: a news reader's filter
 * and search text, a strategy's what-if settings and view mode, and a comparison control's
 * historical flag. Each refresh method takes the view as its argument and returns at once when it
 * is null. Most ribbon items are null-checked before use, so a refresh can run before every item
 * is wired. RefreshSettings ends by calling UpdateModeButtons, so one call updates both the value
 * inputs and the mode items.
 */
using System;
using System.Globalization;
using garraTra;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;
using FormResources = brameDor.Resources.Forms;
using RibbonResources = brameDor.Resources.Forms.Ribbon;
using SidebarResources = brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon {

    internal sealed partial class MainRibbonForm : RibbonForm {

        internal sealed partial class ChartSeriesThree {

            /// <summary>
            /// These public item references may stay null, and every use below is guarded, so an
            /// unwired item is skipped instead of throwing.
            /// </summary>
            public RibbonTabItem ChartTab;
            public ButtonItem ShowGridButton;
            public ButtonItem ShowVolumeButton;
            public ButtonItem ShowLegendButton;
            public ButtonItem MonthFilterItem;
            public ButtonItem ArchiveFilterItem;
            public TextBoxItem SearchBox;

            public void ApplyNewsFilter(NewsReader p) {

              if (p == null)
                return;

              // All five filter items are cleared first so that at most one ends up checked. The
              // switch then checks the item for the reader's filter type, and a type with no case
              // leaves all five unchecked.
              if (ShowGridButton != null)
                ShowGridButton.Checked = false;

              if (ShowVolumeButton != null)
                ShowVolumeButton.Checked = false;

              if (ShowLegendButton != null)
                ShowLegendButton.Checked = false;

              if (MonthFilterItem != null)
                MonthFilterItem.Checked = false;

              if (ArchiveFilterItem != null)
                ArchiveFilterItem.Checked = false;

              switch (AlertSettingsPanel.GetNewsFilterType(p, 470, 421)) {

                // Each filter type checks its own button, so the ribbon can tell the filters apart.
                case NewsReader.FilterType.All:

                  if (ShowVolumeButton != null)
                    ShowVolumeButton.Checked = true;

                  break;

                case NewsReader.FilterType.Today:

                  if (ShowLegendButton != null)
                    ShowLegendButton.Checked = true;

                  break;

                case NewsReader.FilterType.Month:

                  if (MonthFilterItem != null)
                    MonthFilterItem.Checked = true;

                  break;

                case NewsReader.FilterType.Week:

                  if (ShowGridButton != null)
                    ShowGridButton.Checked = true;

                  break;

                case NewsReader.FilterType.Archive:

                  if (ArchiveFilterItem != null)
                    ArchiveFilterItem.Checked = true;

                  break;
              }

              // This runs after the switch for any filter type and restores the reader's last
              // search text into the box.
              if (SearchBox != null)
                SearchBox.Text = p.LastSearchText;
            }
        }

        internal sealed partial class DataHost {

            public void RefreshSettings(ctlStrategy p) {

                if (p == null)
                    return;

                // The 'as' cast yields null for a result of any other type, which ends the refresh
                // just as a null strategy does.
                WhatIfSettings settings = CharResourceSource.GetWhatIfSettings(p, 566, 'ɍ') as WhatIfSettings;

                if (settings == null)
                    return;

                // All four inputs must be present or nothing is updated, including the mode
                // buttons that are refreshed at the end.
                if (PriceInput2 == null || PriceInput == null || RateInput == null || DateInput == null)
                    return;

                // A NaN or infinite value is skipped, so the input keeps its current value.
                // Otherwise the value is passed through two helpers together with PriceInput2's
                // bounds before it is written.
                if (!RibbonResources.RibbonIcebergStrategyComparison.IsNaNValue(RibbonResources.RibbonIcebergStrategyVegaInOut.GetSettingsValue(settings, 261, 'Ċ'), 95, 110)
                    && !SidebarResources.chartStrategy.IsInfiniteValue(RibbonResources.RibbonIcebergStrategyVegaInOut.GetSettingsValue(settings, 86, 'Y'), 'Ç', 'ÿ')) {

                    double price = ThemeSettingsControl.GetMaxValue(RibbonResources.RibbonIcebergStrategyVegaInOut.GetSettingsValue(settings, 292, 'ī'), RibbonResources.RibbonOverSpreadScanner.GetMinValue<DoubleInput>(PriceInput2, 814, 783), 99, 38);

                    price = RibbonResources.RibbonChart.Minimum(price, WelcomeForm.GetMaxValue<DoubleInput>(PriceInput2, 945, 930), 690, 756);

                    WelcomeForm.SetInputValue<DoubleInput>(PriceInput2, price, 707, 694);

                    // The increment comes from the strategy security's minimum tick only when both
                    // the context and its security exist. If they exist but the tick is NaN,
                    // infinite or zero, the increment is left as it was. Only a missing context or
                    // security falls back to 1.0. Taking the absolute value keeps a negative tick
                    // usable.
                    if (WelcomePanel.GetStrategyContext<AbstractPartControl>(p, 178, 223) != null
                        && FormResources.frmMain.GetSecurity<StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(p, 59, 86), 923, 897) != null) {

                        double minTick = StreamExtensions.GetMinTick<Security>(FormResources.frmMain.GetSecurity<StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(p, 230, 139), 451, 473), 'ǝ', 407);

                        if (!RibbonResources.RibbonIcebergStrategyComparison.IsNaNValue(minTick, 457, 504)
                            && !SidebarResources.chartStrategy.IsInfiniteValue(minTick, 'ω', 'ϱ')
                            && RibbonResources.RibbonIcebergStrategyVolatilityCone.AbsoluteValue(minTick, 760, 719) > double.Epsilon) {

                            RibbonResources.RibbonOpen.SetIncrement<DoubleInput>(PriceInput2, RibbonResources.RibbonIcebergStrategyVolatilityCone.AbsoluteValue(minTick, 311, 256), 'ʙ', 682);
                        }

                    } else {

                        RibbonResources.RibbonOpen.SetIncrement<DoubleInput>(PriceInput2, 1.0, 'ʃ', 688);
                    }
                }

                // This runs after the tick-based step, so a positive, finite settings value here
                // overrides whichever increment was just set.
                if (!RibbonResources.RibbonIcebergStrategyComparison.IsNaNValue(RibbonResources.RibbonIcebergStrategyVegaInOut.GetSettingsValue(settings, 37, '5'), 576, 625)
                    && !SidebarResources.chartStrategy.IsInfiniteValue(RibbonResources.RibbonIcebergStrategyVegaInOut.GetSettingsValue(settings, 906, 'Κ'), '\u031E', '\u0326')
                    && RibbonResources.RibbonIcebergStrategyVegaInOut.GetSettingsValue(settings, 208, 'À') > double.Epsilon) {

                    RibbonResources.RibbonOpen.SetIncrement<DoubleInput>(PriceInput2, RibbonResources.RibbonIcebergStrategyVegaInOut.GetSettingsValue(settings, 986, 'ϊ'), 'ȷ', 516);
                }

                if (!RibbonResources.RibbonIcebergStrategyComparison.IsNaNValue(StreamExtensions.GetPriceChange(settings, 142, 154), 529, 544)
                    && !SidebarResources.chartStrategy.IsInfiniteValue(StreamExtensions.GetPriceChange(settings, 151, 131), 'è', 'Ð')) {

                    double change = ThemeSettingsControl.GetMaxValue(StreamExtensions.GetPriceChange(settings, 658, 646), RibbonResources.RibbonOverSpreadScanner.GetMinValue<DoubleInput>(PriceInput, 945, 912), 920, 989);

                    change = RibbonResources.RibbonChart.Minimum(change, WelcomeForm.GetMaxValue<DoubleInput>(PriceInput, 845, 862), 311, 369);

                    PriceInput.Value = change;
                }

                // The change is clamped into the rate input's range. With MinValue 0 and MaxValue
                // 100, a change of 150 becomes 100 and a change of -5 becomes 0.
                if (!double.IsNaN(settings.VolatilityChange) && !double.IsInfinity(settings.VolatilityChange)) {

                    double rate = Math.Max(settings.VolatilityChange, RateInput.MinValue);
                    rate = Math.Min(rate, RateInput.MaxValue);

                    RateInput.Value = rate;
                }

                // DateTime.MinValue and DateTime.MaxValue are treated as no date and leave the
                // input and the label untouched. Any other date is clamped into MinDate..MaxDate
                // first, and the clamped value is also what the remaining time is measured to.
                if (settings.AnalysisDate != DateTime.MinValue && settings.AnalysisDate != DateTime.MaxValue) {

                    DateTime date = settings.AnalysisDate;

                    date = date < DateInput.MinDate ? DateInput.MinDate : date;
                    date = date > DateInput.MaxDate ? DateInput.MaxDate : date;

                    DateInput.Value = date;

                    // The current time is rebuilt from today's date plus the hour and minute,
                    // which drops seconds and fractions, so 14:37:52.5 becomes 14:37:00. For a
                    // date two days ahead at midnight, the remaining time is 2 days minus 14h37m,
                    // about 1.391 days.
                    DateTime now = DateTime.Now;
                    DateTime today = now.Date;

                    today = today.AddHours(now.Hour);
                    now = today.AddMinutes(now.Minute);

                    TimeSpan remaining = date - now;

                    // The total days can be fractional, or negative for a past date. They are
                    // formatted with the invariant culture so the decimal separator does not
                    // follow the user's locale, and a suffix text is appended.
                    DaysRemainingLabel.Text = remaining.TotalDays.ToString(PowerSavingsPanel.DecodeString(25442657, 5, 0, 3), CultureInfo.InvariantCulture) + FormResources.frmMain.DecodeText('A', 869899250, 4);
                }

                UpdateModeButtons(p);
            }

            public void UpdateModeButtons(ctlStrategy p) {

                if (p == null)
                    return;

                // Modes 0 to 3 each check one of the four items and uncheck the rest, so any other
                // value leaves all four unchecked.
                int mode = RibbonResources.RibbonIcebergStrategyHedgingCharts.GetViewMode(p, 558, 591);

                if (FirstModeItem != null) {

                    FirstModeItem.Checked = mode == 0;
                }

                if (SecondModeItem != null) {

                    SecondModeItem.Checked = mode == 1;
                }

                if (ResetButton != null) {

                    ResetButton.Checked = mode == 2;
                }

                if (ApplyButton != null) {

                    ApplyButton.Checked = mode == 3;
                }
            }
        }

        internal sealed class AlertPanel2 {

            public RibbonTabItem ComparisonTab;
            public ButtonItem HistoricalCheckItem;

            public void RefreshHistoricalCheck(CtlHistoricalImpliedComparison p) {

                if (p == null)
                    return;

                if (HistoricalCheckItem == null)
                    return;

                // The item mirrors the comparison control's historical flag on every call, so the
                // same line both checks and unchecks it.
                HistoricalCheckItem.Checked = RibbonResources.RibbonChart.IsHistoricalVisible(p, 46, 'r');
            }
        }

        /// <summary>
        /// This class holds only the history tab reference and has no behaviour of its own.
        /// </summary>
        internal sealed class AccountSection {

            public RibbonTabItem HistoryTabItem;
        }
    }
}
