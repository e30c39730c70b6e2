/*
 * Rebuilds three drop-down lists from the trading-class and expiry pairs of a strategy's option
 * chain, and restores the strategy's three current expiry selections in them, falling back to
 * default positions. Volatility drawing on the strategy is turned off for the rebuild and turned
 * back on afterwards. Errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;

using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using DataFeed;
using zalneBex;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class AccountBarGroup
        {
            private void LoadExpirySelections(ctlStrategy p)
            {
                // All four objects are required; if any is null, nothing is cleared and the
                // drawing flag is left untouched.
                if (p == null) return;
                if (FirstExpiryCombo == null) return;
                if (SecondExpiryCombo == null) return;
                if (ModeCombo == null) return;

                try
                {
                    p.VolatilityDrawEnabled = false;

                    // Selections are read before the lists are cleared so they can be compared
                    // with == against each new row.
                    OptionChainTradingClassExpirySelection firstExpiry = p.SelectedExpiry1;
                    OptionChainTradingClassExpirySelection secondExpiry = p.SelectedExpiry2;
                    OptionChainTradingClassExpirySelection thirdExpiry = p.SelectedExpiry3;

                    FirstExpiryCombo.Items.Clear();
                    SecondExpiryCombo.Items.Clear();
                    ModeCombo.Items.Clear();

                    // If any link in the chain is null or the result is not a List, the combos
                    // stay empty after the clears above.
                    if (p.StrategyContext?.Underlying?.OptionChain?.GetTradingClassesAndExpiries() is List<OptionChainTradingClassExpirySelection> listSelections)
                    {
                        if (listSelections.Count >= 1)
                        {
                            int iIndex = 0;
                            foreach (OptionChainTradingClassExpirySelection row in listSelections)
                            {
                                if (row != null)
                                {
                                    FirstExpiryCombo.Items.Add(row);
                                }
                                SecondExpiryCombo.Items.Add(row);
                                ModeCombo.Items.Add(row);

                                if (row != null && firstExpiry == row)
                                {
                                    FirstExpiryCombo.SelectedIndex = FirstExpiryCombo.Items.Count - 1;
                                }
                                if (secondExpiry == row)
                                {
                                    SecondExpiryCombo.SelectedIndex = iIndex;
                                }
                                if (thirdExpiry == row)
                                {
                                    ModeCombo.SelectedIndex = iIndex;
                                }

                                iIndex++;
                            }

                            // Default positions apply only when no earlier selection matched.
                            if (FirstExpiryCombo.Items.Count > 0)
                            {
                                if (FirstExpiryCombo.SelectedIndex < 0)
                                {
                                    FirstExpiryCombo.SelectedIndex = 0;
                                }
                            }
                            if (SecondExpiryCombo.Items.Count > 0)
                            {
                                if (SecondExpiryCombo.SelectedIndex < 0)
                                {
                                    // This defaults to the second entry, or the only one. For
                                    // example, with one item Math.Min(1, 0) gives 0.
                                    SecondExpiryCombo.SelectedIndex = Math.Min(1, SecondExpiryCombo.Items.Count - 1);
                                }
                            }
                            if (ModeCombo.Items.Count > 0)
                            {
                                if (ModeCombo.SelectedIndex < 0)
                                {
                                    // This defaults to the third entry, clamped to the last. For
                                    // example, with two items Math.Min(2, 1) gives 1.
                                    ModeCombo.SelectedIndex = Math.Min(2, ModeCombo.Items.Count - 1);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // Runs even after an exception, so drawing is always re-enabled once the null
                    // checks have passed.
                    p.VolatilityDrawEnabled = true;
                }
            }
        }
    }
}
