/*
 * Fills a filter panel's lists from a strategy control and restores that control's saved hedging
 * choices. LoadStrategyItems reads the strategy's ordered securities once. It refills the second
 * combo through a filter kept in SecurityFilterCache and refills the option box with active,
 * unexpired options. The timeframe and bar-count lists keep their items, and only their selection
 * is set. Every list falls back to its first entry when no saved value matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using galdaLio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class FilterPanel
        {
            private void LoadStrategyItems(ctlStrategy p)
            {
                // A null control returns at once, so the button visibility and every list keep
                // their previous state.
                if (p == null)
                {
                    return;
                }
                StrategyContext strategy = ((AbstractPartControl)p).Strategy;
                // The apply button shows only when the strategy has settings with PnLEnabled set.
                // A null strategy hides it and then returns at the next check, leaving the lists
                // as they were.
                if (strategy != null && strategy.Settings != null)
                {
                    this.ApplyButton.Visible = strategy.Settings.PnLEnabled;
                }
                else
                {
                    this.ApplyButton.Visible = false;
                }
                if (strategy == null)
                {
                    return;
                }
                // The same ordered list feeds both combos, but the option box reads it unfiltered,
                // so it can show options that the filter drops from the second combo.
                List<Security> securities = strategy.GetOrderedSecuritiesList();
                this.SecondCombo.Items.Clear();
                // The delegate over Instance.Matches is built on the first call and stored in the
                // static field, and later calls reuse it.
                foreach (Security security in securities.Where(SecurityFilterCache.SecurityFilter ?? (SecurityFilterCache.SecurityFilter = new Func<Security, bool>(SecurityFilterCache.Instance.Matches))))
                {
                    this.SecondCombo.Items.Add(security);
                }
                foreach (object item in this.SecondCombo.Items)
                {
                    Security security = item as Security;
                    // Matching is by reference, so an equal but distinct Security instance is not
                    // selected.
                    if (security != null && ReferenceEquals(security, p.HedgingLegSecurity))
                    {
                        this.SecondCombo.SelectedItem = item;
                        break;
                    }
                }
                if (this.SecondCombo.SelectedItem == null && this.SecondCombo.Items.Count > 0)
                {
                    this.SecondCombo.SelectedIndex = 0;
                }
                this.OptionBox.Items.Clear();
                foreach (Security security in securities)
                {
                    Option option = security as Option;
                    if (option != null && option.IsActive && !option.IsExpired)
                    {
                        this.OptionBox.Items.Add(security);
                    }
                }
                foreach (object item in this.OptionBox.Items)
                {
                    Security security = item as Security;
                    if (security != null && ReferenceEquals(security, p.HedgingOptionSecurity))
                    {
                        this.OptionBox.SelectedItem = item;
                        break;
                    }
                }
                if (this.OptionBox.SelectedItem == null && this.OptionBox.Items.Count > 0)
                {
                    this.OptionBox.SelectedIndex = 0;
                }
                // -1 stands for no timeframe, so a null timeframe selects a pair only if some pair
                // has Seconds equal to -1; otherwise the first entry is chosen.
                int seconds = -1;
                if (p.HedgingChartsTimeFrame != null)
                {
                    seconds = p.HedgingChartsTimeFrame.Seconds;
                }
                // This list is not cleared or refilled here; its selection is cleared, so when nothing
                // matches, the first entry is selected.
                this.FourthCombo.SelectedIndex = -1;
                foreach (object item in this.FourthCombo.Items)
                {
                    PeriodicityPair pair = item as PeriodicityPair;
                    if (pair != null && pair.Seconds == seconds)
                    {
                        this.FourthCombo.SelectedItem = pair;
                        break;
                    }
                }
                if (this.FourthCombo.SelectedItem == null && this.FourthCombo.Items.Count > 0)
                {
                    this.FourthCombo.SelectedIndex = 0;
                }
                int barsCount = p.HedgingChartsThresholdsBarsCount;
                // Cleared first so a selection left from an earlier strategy cannot survive when
                // nothing matches.
                this.FifthCombo.SelectedIndex = -1;
                foreach (object item in this.FifthCombo.Items)
                {
                    // Each item is unboxed as int, so this list must hold only int values.
                    if ((int)item == barsCount)
                    {
                        this.FifthCombo.SelectedItem = item;
                        break;
                    }
                }
                if (this.FifthCombo.SelectedItem == null && this.FifthCombo.Items.Count > 0)
                {
                    this.FifthCombo.SelectedIndex = 0;
                }
                // The variable is reused for the delta timeframe, with the same -1 rule applied to
                // the first combo.
                seconds = -1;
                if (p.HedgingChartsDeltaTimeFrame != null)
                {
                    seconds = p.HedgingChartsDeltaTimeFrame.Seconds;
                }
                this.FirstCombo.SelectedIndex = -1;
                foreach (object item in this.FirstCombo.Items)
                {
                    PeriodicityPair pair = item as PeriodicityPair;
                    if (pair != null && pair.Seconds == seconds)
                    {
                        this.FirstCombo.SelectedItem = pair;
                        break;
                    }
                }
                if (this.FirstCombo.SelectedItem == null && this.FirstCombo.Items.Count > 0)
                {
                    this.FirstCombo.SelectedIndex = 0;
                }
            }

            [Serializable]
            internal sealed partial class SecurityFilterCache
            {
                /// <summary>
                /// Created once in the static constructor; its Matches method backs the cached
                /// filter.
                /// </summary>
                public static readonly SecurityFilterCache Instance;

                /// <summary>
                /// Null until LoadStrategyItems first runs, and public, so any assignment elsewhere
                /// replaces the filter used on later loads.
                /// </summary>
                public static Func<Security, bool> SecurityFilter;

                static SecurityFilterCache()
                {
                    Instance = new SecurityFilterCache();
                }
            }
        }
    }
}
