/*
 * Moves filter choices from ribbon combo boxes into a premium-intelligence control, and shows
 * whether broker data feeds are connected on ribbon buttons. The three Apply methods follow one
 * pattern: stop when the shared activation flag is off, the target is null or the combo is
 * missing, then take the combo's selected entry and copy its Value onto one filter property. A
 * null Value clears that filter. SelectMatchingItem does the reverse step, picking the combo entry
 * whose Value matches an integer. BrokerPanelState looks up connected feeds by key and checks
 * their type, while the other nested classes only hold references to ribbon items.
 */
extern alias SaxoFeed;
using SaxoBank = SaxoFeed::SaxoBank;
using System;
using DevComponents.DotNetBar;
using galdaLio.Options;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class ActionSet
        {
            internal void ApplySignalFilter(CtlPremiumIntelligence p)
            {
                // The activation flag is set to true in the constructor, so these Apply calls do
                // nothing only if something turns it off later.
                if (!activation.IsEnabled || p == null || SeriesFilterItem == null)
                {
                    return;
                }
                // Only a beeUI.ComboItem counts as a selection. The `as` cast turns any other
                // selected object into null, and the method then returns without touching the
                // filter.
                beeUI.ComboItem item = frmCalcoliRapidiCommissioni.GetSelectedItem<DevComponents.DotNetBar.ComboBoxItem>(SeriesFilterItem, 'ɿ', 604) as beeUI.ComboItem;
                if (item == null)
                {
                    return;
                }
                // An entry whose Value is null means "no filter" and clears the property. Any
                // other entry must hold a PremiumIntelligenceSignal, or the cast below throws.
                if (item.Value == null)
                {
                    p.SignalFilter = null;
                }
                else
                {
                    PremiumIntelligenceSignal signal = (PremiumIntelligenceSignal)item.Value;
                    p.SignalFilter = signal;
                }
            }

            internal void ApplyOptionSeriesFilter(CtlPremiumIntelligence p)
            {
                // Same steps as ApplySignalFilter, but the chosen entry's Value is applied as the
                // option-series filter.
                if (!activation.IsEnabled || p == null || SignalFilterItem == null)
                {
                    return;
                }
                beeUI.ComboItem item = frmCalcoliRapidiCommissioni.GetSelectedItem<DevComponents.DotNetBar.ComboBoxItem>(SignalFilterItem, 'ͮ', 845) as beeUI.ComboItem;
                if (item == null)
                {
                    return;
                }
                // A null Value clears the series filter. Any other value must be a
                // DataFeed.OptionSeries for the cast to succeed.
                if (item.Value == null)
                {
                    p.OptionSeriesFilter = null;
                }
                else
                {
                    DataFeed.OptionSeries series = (DataFeed.OptionSeries)item.Value;
                    p.OptionSeriesFilter = series;
                }
            }

            /// <summary>
            /// Same steps again: the moneyness combo's entry either clears the moneyness filter or
            /// sets it to an OptionMoneyness value.
            /// </summary>
            internal void ApplyMoneynessFilter(CtlPremiumIntelligence p)
            {
                if (!activation.IsEnabled || p == null || MoneynessFilterItem == null)
                {
                    return;
                }
                beeUI.ComboItem item = frmCalcoliRapidiCommissioni.GetSelectedItem<DevComponents.DotNetBar.ComboBoxItem>(MoneynessFilterItem, '˜', 767) as beeUI.ComboItem;
                if (item == null)
                {
                    return;
                }
                if (item.Value == null)
                {
                    p.OptionMoneynessFilter = null;
                }
                else
                {
                    OptionMoneyness moneyness = (OptionMoneyness)item.Value;
                    p.OptionMoneynessFilter = moneyness;
                }
            }

            /// <summary>
            /// Selects the entry whose Value, read as an int, equals the given value. A null value
            /// selects the entry whose Value is null. If nothing matches, the first entry is
            /// selected instead. For entries with Values {null, 1, 3}: value 3 picks the third
            /// entry, null picks the first, and 7 finds no match and falls back to index 0.
            /// </summary>
            private static void SelectMatchingItem(DevComponents.DotNetBar.ComboBoxItem p, int? value)
            {
                if (p == null)
                {
                    return;
                }
                // Returns early when the item list is empty, so an empty combo is left as it is
                // and index 0 is never set on it.
                if (RibbonHelp.GetItems<DevComponents.DotNetBar.ComboBoxItem>(p, 1000, 1019).Count <= 0)
                {
                    return;
                }
                beeUI.ComboItem selected = null;
                foreach (object entry in RibbonHelp.GetItems<DevComponents.DotNetBar.ComboBoxItem>(p, 294, 309))
                {
                    beeUI.ComboItem item = entry as beeUI.ComboItem;
                    if (item == null)
                    {
                        continue;
                    }
                    if (value.HasValue)
                    {
                        // The null check comes first because the "none" entry carries a null
                        // Value, and unboxing null to int would throw.
                        if (item.Value != null && (int)item.Value == value.Value)
                        {
                            selected = item;
                            break;
                        }
                    }
                    else if (item.Value == null)
                    {
                        selected = item;
                        break;
                    }
                }
                if (selected != null)
                {
                    p.SelectedItem = selected;
                }
                else
                {
                    // This fallback is reached both when no entry matches and when the list holds
                    // no beeUI.ComboItem at all.
                    p.SelectedIndex = 0;
                }
            }

            public ActionSet()
            {
                // Creates the shared activation object that every Apply method checks before doing
                // anything, and enables it straight away.
                this.activation = new RibbonTPO.RibbonTabSelection();
                bool enabled = true;
                activation.IsEnabled = enabled;
            }
        }

        internal sealed class ChartStateControl
        {
            public DevComponents.DotNetBar.RibbonTabItem RibbonTab;
        }

        internal sealed class BrokerPanelState
        {
            public DevComponents.DotNetBar.RibbonTabItem Tab;
            public DevComponents.DotNetBar.RibbonBar Bar;
            public DevComponents.DotNetBar.ItemContainer Container;
            public DevComponents.DotNetBar.ButtonItem IbButton;
            public DevComponents.DotNetBar.ButtonItem SaxoButton;

            /// <summary>
            /// Recomputes both broker buttons from DataManager.ConnectedDataFeeds each time it
            /// runs, so call it again whenever a feed connects or disconnects. A button that was
            /// never assigned is skipped.
            /// </summary>
            public void UpdateConnectionButtons()
            {
                if (IbButton != null)
                {
                    Func<bool> isIbConnected = () =>
                    {
                        DataFeed.IDataFeed feed;
                        // A failed lookup leaves feed as null, and `is` returns false for null, so
                        // a missing key reads the same as a feed of the wrong type.
                        if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(RibbonIcebergStrategyHedgingSettings.DecodeString(1214041028, '$', typeof(brameDor.Resources.Forms.frmMain), 8), out feed))
                        {
                            feed = null;
                        }
                        return feed is IB.IBDataFeed;
                    };
                    // The IB button is updated through ConfigureBaseItem with the connection
                    // result, not by setting Enabled directly as the Saxo button is.
                    RibbonChart.ConfigureBaseItem<DevComponents.DotNetBar.BaseItem>(IbButton, isIbConnected(), 334, 'Ů');
                }
                if (SaxoButton != null)
                {
                    Func<bool> isSaxoConnected = () =>
                    {
                        DataFeed.IDataFeed feed;
                        if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(RibbonIcebergStrategyGeneral.DecodeResourceKey(11, 6, 1925661892, 1), out feed))
                        {
                            feed = null;
                        }
                        // The feed counts as connected only when the entry under this key is a
                        // SaxoBank feed. Any other feed type under the key gives false.
                        return feed is SaxoBank.SaxoBank;
                    };
                    ((DevComponents.DotNetBar.BaseItem)SaxoButton).Enabled = isSaxoConnected();
                }
            }
        }

        internal sealed partial class AlertView3
        {
            /// <summary>
            /// Only fields that hold references to ribbon items. This class sets none of them, so
            /// each one stays null until assigned from outside.
            /// </summary>
            public DevComponents.DotNetBar.RibbonTabItem ChartTab;
            public DevComponents.DotNetBar.ButtonItem OpeningRangeButton;
            public DevComponents.DotNetBar.ButtonItem ApplyButton2;
            public DevComponents.DotNetBar.ButtonItem CloseButton;
            public DevComponents.DotNetBar.ComboBoxItem SessionCombo;
            public beeUI.beeDoubleInput PriceStepInput;
            public DevComponents.DotNetBar.ButtonItem DefaultsButton;
            public DevComponents.DotNetBar.ButtonItem ApplyButton;
            public DevComponents.DotNetBar.CheckBoxItem ShowGridCheck;
            public DevComponents.DotNetBar.CheckBoxItem ShowLabelsCheck;
            public DevComponents.DotNetBar.CheckBoxItem EnableAlertsCheck;
            public DevComponents.DotNetBar.CheckBoxItem EnableSoundCheck;
            public DevComponents.DotNetBar.CheckBoxItem ShowProfileCheck;
            public DevComponents.DotNetBar.CheckBoxItem ShowMicroCheck;
            public DevComponents.DotNetBar.ColorPickerButton BullColorPicker;
            public DevComponents.DotNetBar.ColorPickerButton BearColorPicker;
            public DevComponents.DotNetBar.ColorPickerButton NeutralColorPicker;
            public DevComponents.DotNetBar.ColorPickerButton BackgroundColorPicker;
            public DevComponents.DotNetBar.ColorPickerButton GridColorPicker;
            public DevComponents.DotNetBar.ColorPickerButton OpenRangeColorPicker;
            public DevComponents.DotNetBar.ButtonItem LoadButton;
            public DevComponents.DotNetBar.ButtonItem RangeMiddleItem;
            public DevComponents.DotNetBar.ButtonItem ClearButton;
            public DevComponents.DotNetBar.ButtonItem RefreshButton;
            public DevComponents.DotNetBar.ButtonItem HelpButton;
            public DevComponents.DotNetBar.ButtonItem PrintButton;
        }
    }
}
