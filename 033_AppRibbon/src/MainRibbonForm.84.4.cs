/*
 * Refills the three combo boxes with the trading class and expiry selections from a strategy
 * control's option chain, and reselects the entries the control had already chosen. Volatility
 * drawing on the control is switched off during the refill and switched back on in a finally
 * block, so every return or exception after that point restores it. Any combo left without a match
 * falls back to its own default position.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DataFeed;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed partial class DockState
        {

            #region Aggrega cosa mostrare nella Vol-Chain

            private void PopulateComboBoxes(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p == null)
                    return;

                // Without all three combos the method returns before touching anything, including
                // the drawing flag.
                if (ComboItemOne == null || ComboItemTwo == null || ComboItemThree == null)
                    return;

                try
                {
                    p.VolatilityDrawEnabled = false;

                    // These are read before the combos are cleared and are matched against the
                    // chain's entries with the == operator.
                    OptionChainTradingClassExpirySelection selected1 = p.SelectedTradingClassExpirySelection;
                    OptionChainTradingClassExpirySelection selected2 = p.SelectedTradingClassExpirySelection2;
                    OptionChainTradingClassExpirySelection selected3 = p.SelectedTradingClassExpirySelection3;

                    ComboItemOne.Items.Clear();
                    ComboItemTwo.Items.Clear();
                    ComboItemThree.Items.Clear();

                    // Returning here leaves all three combos empty, and the finally block still
                    // re-enables drawing.
                    if (p.Context == null || p.Context.Underlying == null || p.Context.Underlying.OptionChain == null)
                        return;

                    List<OptionChainTradingClassExpirySelection> classes = p.Context.Underlying.OptionChain.GetTradingClassesAndExpiries();
                    if (classes == null || classes.Count < 1)
                        return;

                    int index = 0;
                    foreach (OptionChainTradingClassExpirySelection sel in classes)
                    {
                        if (sel != null)
                        {
                            ComboItemOne.Items.Add(sel);
                            ComboItemTwo.Items.Add(sel);
                            ComboItemThree.Items.Add(sel);

                            if (selected1 == sel)
                                ComboItemOne.SelectedIndex = index;
                            if (selected2 == sel)
                                ComboItemTwo.SelectedIndex = index;
                            if (selected3 == sel)
                                ComboItemThree.SelectedIndex = index;
                        }
                        index++;
                    }

                    if (ComboItemOne.Items.Count > 0 && ComboItemOne.SelectedIndex < 0) ComboItemOne.SelectedIndex = 0;
                    // With two entries, the second combo defaults to Math.Min(1, 1) = 1 and the
                    // third to Math.Min(2, 1) = 1, so both show the last item.
                    if (ComboItemTwo.Items.Count > 0 && ComboItemTwo.SelectedIndex < 0) ComboItemTwo.SelectedIndex = Math.Min(1, ComboItemTwo.Items.Count - 1);
                    if (ComboItemThree.Items.Count > 0 && ComboItemThree.SelectedIndex < 0) ComboItemThree.SelectedIndex = Math.Min(2, ComboItemThree.Items.Count - 1);
                }

                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so callers see no exception.
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    p.VolatilityDrawEnabled = true;
                }
            }


            #endregion
        }
    }

}
