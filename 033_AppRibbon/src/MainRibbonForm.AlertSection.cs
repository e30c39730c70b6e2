/*
 * Loads a strategy's hedging settings into the alert section's ribbon controls. RefreshControls
 * first sets the apply button's check state from the strategy's global hedge setting. It then
 * rebuilds the security and account combos from one ordered securities list, and selects the
 * matching entry in those combos and in three periodicity and bar-count lists. Every selection
 * follows the same pattern: clear or reset it, pick the first item equal to the strategy's stored
 * value, and fall back to index 0 when nothing matched and the list has items. The shared
 * SecurityFilter instance decides which securities may enter the security combo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;

using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

using DataFeed;

using DevComponents.DotNetBar;

using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class AlertSection
        {
            /// <summary>
            /// Refreshes the hedging controls of this section from the given Strategy
            /// </summary>
            /// <param name="strategy">The Strategy whose hedging settings are displayed</param>
            private void RefreshControls(ctlStrategy strategy)
            {
                // A null strategy returns at once, so every control, including the apply button,
                // keeps whatever it showed before.
                if (strategy == null)
                {
                    return;
                }

                // Global hedge toggle
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 152, 147) != null
                    && RibbonIcebergStrategyComparison.GetStrategySettings<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 733, 726), 389, 508) != null)
                {
                    // The button takes the global hedge value only when both the context lookup
                    // and the settings lookup on it return non-null; the same lookups are repeated
                    // rather than stored in locals.
                    RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ApplyButton, MainWindowWorkspace.GetGlobalHedgeEnable<StrategySettings>(RibbonIcebergStrategyComparison.GetStrategySettings<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 594, 601), 552, 593), '9', 108), 881, '\u033D');
                }
                else
                {
                    // If either lookup is null, the button is shown unchecked instead of keeping a
                    // stale state.
                    RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ApplyButton, false, 492, '\u01A0');
                }

                // Without a context the method stops after the button, so the combos and lists
                // below keep their previous contents and selections.
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 279, 284) == null)
                {
                    return;
                }

                // The list is fetched once and reused for both the security combo and the account
                // combo.
                List<Security> securities = RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 787, 792).GetOrderedSecuritiesList();

                // Securities of the Strategy
                RibbonHelp.GetItems<ComboBoxItem>(SecurityBox, 771, 784).Clear();
                // Only securities that pass SecurityFilter.IsEligible are added here; the account
                // combo below does not apply this filter.
                foreach (Security security in securities.Where(SecurityFilter.Instance.IsEligible))
                {
                    RibbonHelp.GetItems<ComboBoxItem>(SecurityBox, 336, 323).Add(security);
                }

                // The first item that compares equal (==) to the strategy's leg security becomes
                // the selection; non-Security items are skipped by the as-cast.
                foreach (object item in RibbonHelp.GetItems<ComboBoxItem>(SecurityBox, 192, 211))
                {
                    Security security = item as Security;
                    if (security != null && security == RibbonTools.GetLegSecurity<ctlStrategy>(strategy, 282, '\u0116'))
                    {
                        brameDor.Resources.UserControls.DataManager.SetSelectedComboItem<object, ComboBoxItem>(SecurityBox, item, '\u00E1', 176);
                        break;
                    }
                }

                // If the leg security was filtered out or is null, nothing matched and the first
                // listed security is selected instead; an empty combo is left with no selection.
                if (frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(SecurityBox, '\u01F8', 475) == null
                    && RibbonHelp.GetItems<ComboBoxItem>(SecurityBox, 644, 663).Count > 0)
                {
                    ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(SecurityBox, 0, '\u03D9', 942);
                }

                // Hedging instruments
                RibbonHelp.GetItems<ComboBoxItem>(AccountCombo, 934, 949).Clear();
                // Every non-option security is added, while an option is dropped when its hedging
                // flag is false or when IsHedgeSecurity reports true for it.
                foreach (Security security in securities)
                {
                    Option option = security as Option;
                    if (option != null
                        && (!RibbonIcebergOptionsEvaluator2D.GetHedgingFlag<Option>(option, '\u02D3', '\u02D5')
                            || RibbonIcebergStrategyVolatilityCone.IsHedgeSecurity<Security>(option, 930, 948)))
                    {
                        continue;
                    }
                    RibbonHelp.GetItems<ComboBoxItem>(AccountCombo, 198, 213).Add(security);
                }

                foreach (object item in RibbonHelp.GetItems<ComboBoxItem>(AccountCombo, 711, 724))
                {
                    Security security = item as Security;
                    // Selection is the first item equal to the strategy's hedging security.
                    if (security != null && security == RibbonHelp.GetHedgingSecurity<ctlStrategy>(strategy, 843, 839))
                    {
                        brameDor.Resources.UserControls.DataManager.SetSelectedComboItem<object, ComboBoxItem>(AccountCombo, item, '\u029B', 714);
                        break;
                    }
                }

                // Same fallback as the security combo: first item when there was no match and the
                // combo is not empty.
                if (frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(AccountCombo, '5', 22) == null
                    && RibbonHelp.GetItems<ComboBoxItem>(AccountCombo, 787, 768).Count > 0)
                {
                    ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(AccountCombo, 0, 'e', 18);
                }

                // Periodicity of the hedging charts
                int seconds = -1;
                // With no periodicity pair, seconds stays -1, which normally matches no item and
                // so leads to the index-0 fallback below.
                if (RibbonNewsReader.GetPeriodicityPair<ctlStrategy>(strategy, '\u0338', '\u035B') != null)
                {
                    seconds = RibbonStockScanner.ReadSeconds<PeriodicityPair>(RibbonNewsReader.GetPeriodicityPair<ctlStrategy>(strategy, '\u02A3', '\u02C0'), '\u02E7', '\u02E0');
                }

                // Clearing the selection first keeps an earlier strategy's choice from surviving
                // and makes the null check after the loop meaningful.
                PeriodicityListBox.SelectedIndex = -1;
                foreach (object item in RibbonHelp.GetItems<ComboBoxItem>(PeriodicityListBox, 490, 505))
                {
                    PeriodicityPair periodicity = item as PeriodicityPair;
                    // Items are matched by their seconds value rather than by identity, so any
                    // pair with equal seconds counts as a match.
                    if (periodicity != null && RibbonStockScanner.ReadSeconds<PeriodicityPair>(periodicity, 'Z', ']') == seconds)
                    {
                        brameDor.Resources.UserControls.DataManager.SetSelectedComboItem<object, ComboBoxItem>(PeriodicityListBox, periodicity, '\u03B8', 1001);
                        break;
                    }
                }

                if (frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(PeriodicityListBox, '\u0328', 779) == null
                    && RibbonHelp.GetItems<ComboBoxItem>(PeriodicityListBox, 715, 728).Count > 0)
                {
                    PeriodicityListBox.SelectedIndex = 0;
                }

                // Bars count of the hedging charts thresholds
                int barsCount = strategy.HedgingChartsThresholdsBarsCount;
                DeltaTimeBox.SelectedIndex = -1;
                foreach (object item in DeltaTimeBox.Items)
                {
                    // Every item in DeltaTimeBox must be a boxed int; any other item type makes
                    // this cast throw InvalidCastException.
                    if ((int)item == barsCount)
                    {
                        DeltaTimeBox.SelectedItem = item;
                        break;
                    }
                }

                // When the stored bar count is absent from the list, for example 7 against items
                // 5, 10 and 20, the first item is chosen.
                if (DeltaTimeBox.SelectedItem == null && DeltaTimeBox.Items.Count > 0)
                {
                    DeltaTimeBox.SelectedIndex = 0;
                }

                // Delta time frame of the hedging charts
                seconds = -1;
                // A null delta time frame again leaves the -1 sentinel, so the fallback below
                // decides the selection.
                if (strategy.HedgingChartsDeltaTimeFrame != null)
                {
                    seconds = strategy.HedgingChartsDeltaTimeFrame.Seconds;
                }

                PeriodicityBox.SelectedIndex = -1;
                foreach (object item in PeriodicityBox.Items)
                {
                    PeriodicityPair periodicity = item as PeriodicityPair;
                    // Unlike the periodicity list above, this compares the Seconds property
                    // directly instead of going through ReadSeconds.
                    if (periodicity != null && periodicity.Seconds == seconds)
                    {
                        PeriodicityBox.SelectedItem = periodicity;
                        break;
                    }
                }

                // Final fallback: first periodicity when none matched and the box has items.
                if (PeriodicityBox.SelectedItem == null && PeriodicityBox.Items.Count > 0)
                {
                    PeriodicityBox.SelectedIndex = 0;
                }
            }

            /// <summary>
            /// Filters the Securities that can be listed in this section
            /// </summary>
            [Serializable]
            internal sealed partial class SecurityFilter
            {
                /// <summary>
                /// The single shared instance is what RefreshControls passes as the IsEligible
                /// method group to Where.
                /// </summary>
                public static readonly SecurityFilter Instance = new SecurityFilter();
            }
        }
    }
}
