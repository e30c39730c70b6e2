/*
 * Fills three expiry combo boxes on the ribbon from a strategy control's option chain and restores
 * their earlier selections. It then selects the fourth combo's item that matches an integer read
 * from the control, and sets the apply button's checked state from the control's crosshair state.
 * PopulateExpiryLists turns volatility drawing off for the whole update, turns it back on in its
 * finally block, and logs errors instead of throwing them. DepthPanel.LoadStrategyControls skips
 * null controls and passes the rest to PopulateComboBoxes.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm : global::DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class AccountRibbonBar
        {
            private void PopulateExpiryLists(ctlStrategy p)
            {
                // This check runs before the try block, so on an early exit here drawing is never
                // disabled and the finally block does not run.
                if (p == null || CallExpiryItem == null || PutExpiryItem == null || StrikeItem == null || FourthComboItem == null)
                    return;

                try
                {
                    // Drawing stays off while the items change, and the finally block turns it
                    // back on.
                    p.VolatilityDrawEnabled = false;

                    // The three previous selections are captured before the lists are cleared, and
                    // later matched by reference against the new chain entries. The as-cast on the
                    // next line yields null for another type, while the direct casts throw into
                    // the catch.
                    var callExpiry = (OptionChainTradingClassExpirySelection)ctlWelcome.ႣႰ<ctlStrategy>(p, 149, 251);
                    var putExpiry = RibbonIcebergStrategyFinder.Ⴍ<ctlStrategy>(p, 894, '\u031A') as OptionChainTradingClassExpirySelection;
                    var strikeExpiry = (OptionChainTradingClassExpirySelection)SoundSettingsControl.ႥႳ<ctlStrategy>(p, 735, 693);
                    int numStrikes = OrderConfirmationPanel.GetSkewByStrikeCount<ctlStrategy>(p, '\u0378', 877);

                    CallExpiryItem.Items.Clear();
                    PutExpiryItem.Items.Clear();
                    StrikeItem.Items.Clear();

                    // Each lookup is skipped when the one before it returned null, and then the
                    // three combos stay empty.
                    var context = RibbonIcebergVolatilityFinder.ႰႥ<AbstractPartControl>(p, '\u0251', 557);
                    var underlying = context == null ? null : RibbonFile.ႳႤ<StrategyContext>(context, 366, 372);
                    var chain = underlying == null ? null : frmAccountsDetails.ႷႷ<Underlying>(underlying, 243, 228);

                    if (chain != null)
                    {
                        // If the result is not a List of this type, the as-cast gives null and the
                        // method returns, leaving the lists cleared and the fourth combo
                        // untouched.
                        var expiries = chain.GetTradingClassesAndExpiries() as List<OptionChainTradingClassExpirySelection>;
                        if (expiries == null || expiries.Count < 1)
                            return;

                        // Index matches each item's position, because all three lists are filled
                        // in the same order.
                        int index = 0;
                        foreach (var expiry in expiries)
                        {
                            CallExpiryItem.Items.Add(expiry);
                            PutExpiryItem.Items.Add(expiry);
                            StrikeItem.Items.Add(expiry);

                            if (callExpiry == expiry)
                                CallExpiryItem.SelectedIndex = index;
                            if (putExpiry == expiry)
                                PutExpiryItem.SelectedIndex = index;
                            if (strikeExpiry == expiry)
                                StrikeItem.SelectedIndex = index;

                            index++;
                        }

                        // With no match, the defaults are staggered at 0, 1 and 2 and clamped to
                        // the last item. For example, with two expiries the put and strike combos
                        // both get index 1.
                        if (CallExpiryItem.Items.Count > 0 && CallExpiryItem.SelectedIndex < 0)
                            CallExpiryItem.SelectedIndex = 0;
                        if (PutExpiryItem.Items.Count > 0 && PutExpiryItem.SelectedIndex < 0)
                            PutExpiryItem.SelectedIndex = Math.Min(1, PutExpiryItem.Items.Count - 1);
                        if (StrikeItem.Items.Count > 0 && StrikeItem.SelectedIndex < 0)
                            StrikeItem.SelectedIndex = Math.Min(2, StrikeItem.Items.Count - 1);
                    }

                    beeUI.ComboItem selected = null;
                    beeUI.ComboItem fallback = null;
                    // This block also runs when no chain was found.
                    foreach (beeUI.ComboItem item in FourthComboItem.Items)
                    {
                        if (item == null)
                            continue;

                        int value;
                        try
                        {
                            // Unboxing throws for a null or non-int Value, and the catch maps that
                            // to -1.
                            value = (int)item.Value;
                        }
                        catch
                        {
                            value = -1;
                        }

                        // The fallback is the last item with value 17 seen before a match breaks
                        // the loop.
                        if (value == 17)
                            fallback = item;

                        if (value == numStrikes)
                        {
                            selected = item;
                            break;
                        }
                    }

                    // Priority is the exact match, then the value-17 item, then the first item.
                    if (selected != null)
                        FourthComboItem.SelectedItem = selected;
                    else if (fallback != null)
                        FourthComboItem.SelectedItem = fallback;
                    else if (FourthComboItem.Items.Count > 0)
                        FourthComboItem.SelectedIndex = 0;

                    if (ApplyButton != null)
                        ApplyButton.Checked = p.VolatilityViewSkewByStrikeGetCrosshair();
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    p.VolatilityDrawEnabled = true;
                }
            }
        }

        internal sealed partial class DepthPanel
        {
            public RibbonTabItem ChartTab;
            public ComboBoxItem CallItem;
            public ComboBoxItem ExpiryComboBox;
            public ComboBoxItem SelectedUnderlyingItem;

            public void LoadStrategyControls(ctlStrategy p)
            {
                if (p == null) return;

                PopulateComboBoxes(p);
            }
        }
    }
}
