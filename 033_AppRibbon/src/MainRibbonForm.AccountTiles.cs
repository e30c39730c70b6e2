/*
 * Fills three expiry combo boxes on an account tile from the option chain reached through a
 * strategy control. It also syncs an alert panel's action button with a strategy flag before
 * loading that panel's settings. LoadComboBoxItems walks from the control to a strategy context,
 * then a main underlying, then an option chain, and stops quietly if any link is null. It then
 * adds every non-null trading class and expiry entry to all three boxes and selects the entries
 * that match the control's current selections. Volatility drawing on the control is off for the
 * whole fill and comes back on in a finally block, and any exception is logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using beeUI;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class AccountTile
        {
            /// <summary>
            /// Returns without touching the boxes when the control or any of the three boxes is
            /// null. Otherwise all three boxes are cleared before the chain is checked, so a
            /// missing context, underlying or chain leaves them empty.
            /// </summary>
            private void LoadComboBoxItems(ctlStrategy p)
            {
                if (p == null || this.FirstComboBox == null || this.SecondComboBox == null || this.ThirdCombo == null)
                {
                    return;
                }

                try
                {
                    // Volatility drawing stays off while the boxes change. The finally block turns
                    // it back on after every early return and after any exception.
                    p.VolatilityDrawEnabled = false;

                    // The current selections are read before the boxes are cleared, so the
                    // previous choice can be selected again once the list is rebuilt. The first
                    // and third results are cast with as, so a value of another type becomes null
                    // and matches no entry.
                    var firstSelection = Common.ResolveOptionChainSelection<ctlStrategy>(p, 267, '\u016A') as OptionChainTradingClassExpirySelection;
                    var secondSelection = frmDatafeedConnectionLost.GetOptionChainSelection<ctlStrategy>(p, 1016, 950);
                    var thirdSelection = TradingSettingsPanel.GetOptionChainSelection<ctlStrategy>(p, 755, 678) as OptionChainTradingClassExpirySelection;

                    this.FirstComboBox.Items.Clear();
                    this.SecondComboBox.Items.Clear();
                    this.ThirdCombo.Items.Clear();

                    // Each guard repeats the lookup from the control. That way every step down to
                    // the option chain is null-checked before GetTradingClassesAndExpiries is
                    // called on it.
                    if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 256, 267) == null)
                    {
                        return;
                    }

                    if (RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying<StrategyContext>(
                            RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 313, 306), 207, 158) == null)
                    {
                        return;
                    }

                    if (RibbonFile.GetOptionChain<Underlying>(
                            RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying<StrategyContext>(
                                RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 8, 3), 822, 871), '\u022A', '\u0234') == null)
                    {
                        return;
                    }

                    List<OptionChainTradingClassExpirySelection> expiries = RibbonFile.GetOptionChain<Underlying>(
                        RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying<StrategyContext>(
                            RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 57, 50), 12, 93), '\u036E', '\u0370').GetTradingClassesAndExpiries();

                    // A null or empty list leaves all three boxes cleared with no selection.
                    if (expiries == null || expiries.Count < 1)
                    {
                        return;
                    }

                    int index = 0;
                    foreach (OptionChainTradingClassExpirySelection selection in expiries)
                    {
                        if (selection != null)
                        {
                            this.FirstComboBox.Items.Add(selection);
                            this.SecondComboBox.Items.Add(selection);
                            this.ThirdCombo.Items.Add(selection);

                            // If several entries compare equal to the same selection, the last one
                            // wins, because SelectedIndex is overwritten on each match.
                            if (RibbonPremiumIntelligence.AreEqualExpirySelections<OptionChainTradingClassExpirySelection, OptionChainTradingClassExpirySelection>(firstSelection, selection, 495, '\u01BC'))
                            {
                                this.FirstComboBox.SelectedIndex = index;
                            }

                            if (RibbonPremiumIntelligence.AreEqualExpirySelections<OptionChainTradingClassExpirySelection, OptionChainTradingClassExpirySelection>(secondSelection, selection, 761, '\u02AA'))
                            {
                                this.SecondComboBox.SelectedIndex = index;
                            }

                            if (RibbonPremiumIntelligence.AreEqualExpirySelections<OptionChainTradingClassExpirySelection, OptionChainTradingClassExpirySelection>(thirdSelection, selection, 96, '3'))
                            {
                                this.ThirdCombo.SelectedIndex = index;
                            }

                            // The index advances only for entries added, so it stays aligned with
                            // the items shown when null entries are skipped.
                            index++;
                        }
                    }

                    // A box with no matching entry gets a default: the first box takes entry 0,
                    // the second entry 1 and the third entry 2, each clamped to the last item. For
                    // example, with two entries the third box gets Math.Min(2, 1) = 1, and with
                    // one entry all three boxes get 0.
                    if (this.FirstComboBox.Items.Count > 0 && this.FirstComboBox.SelectedIndex < 0)
                    {
                        this.FirstComboBox.SelectedIndex = 0;
                    }

                    if (this.SecondComboBox.Items.Count > 0 && this.SecondComboBox.SelectedIndex < 0)
                    {
                        this.SecondComboBox.SelectedIndex = Math.Min(1, this.SecondComboBox.Items.Count - 1);
                    }

                    if (this.ThirdCombo.Items.Count > 0 && this.ThirdCombo.SelectedIndex < 0)
                    {
                        this.ThirdCombo.SelectedIndex = Math.Min(2, this.ThirdCombo.Items.Count - 1);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed. A failure part-way through the loop
                    // therefore leaves whatever entries and selections were already set.
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    p.VolatilityDrawEnabled = true;
                }
            }
        }

        internal sealed partial class AccountBarControl
        {
            public RibbonTabItem RibbonTab;
        }

        internal sealed partial class AlertPanelHost
        {
            public RibbonTabItem SettingsTab;
            public ComboBoxItem SettingsComboBox;
            public ButtonItem ApplyButton;
            public ButtonItem ResetButton;
            public ButtonItem CloseButton;
            public ButtonItem FourthModeButton;
            public ButtonItem ActionButton;
            public beeDoubleInput PriceInput;
            public beeDoubleInput QuantityInput;
            public beeDoubleInput LimitValueInput;
            public DateTimeInput AnalysisDateInput;
            public LabelItem DaysLabel;

            /// <summary>
            /// Does nothing for a null control. The action button's check state is set from a
            /// strategy flag only when the button exists, and LoadStrategySettings runs afterward
            /// for every non-null control.
            /// </summary>
            public void ApplySettings(ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }

                if (this.ActionButton != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.ActionButton, StrategyForm.GetStrategyFlag<ctlStrategy>(p, 660, 649), 821, '\u0379');
                }

                this.LoadStrategySettings(p);
            }
        }
    }
}
