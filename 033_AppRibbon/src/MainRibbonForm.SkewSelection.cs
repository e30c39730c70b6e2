/*
 * Nested handler classes turn ribbon button and combo-box events into updates on the part control
 * returned by Owner.GetStrategy. Each class holds the ribbon items it reads and a back reference
 * to the form (PeriodicityContext holds a ButtonContext instead), so these fields must be set
 * before the handler is attached to an event. All handlers except those in ItemSet first resolve
 * the active part control and return quietly when it is not a ctlStrategy. The skew and strike
 * handlers also return when GetStrategyContext yields null, and only then read the item state and
 * pass it to a VolatilityView method.
 */
using System;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Strategy.Controls;
using IxroLio.Volatility.Controls;
using DataFeed;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class FinderToggleHandler
        {
            /// <summary>
            /// Switches to the oscillator view: OscillatorItem is passed false and FinderButton
            /// true, the volatility container in AlertFields is disabled, and only after these
            /// ribbon updates is the strategy flag set; a non-strategy tab leaves all four
            /// untouched.
            /// </summary>
            internal void OnOscillatorClick(object sender, EventArgs e)
            {
                AbstractPartControl activeTabPartControl = this.Owner.GetStrategy();
                if (!(activeTabPartControl is ctlStrategy strategy))
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.OscillatorItem, false, 687, 'ˣ');
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.FinderButton, true, 722, 'ʞ');
                this.Owner.AlertFields.VolatilityContainer.Enabled = false;
                strategy.StockVolatilityOscillator = true;
            }
        }

        /// <summary>
        /// Holds the six reference buttons, one for each StockVolatilityReference from None to
        /// ReferenceFive, and one handler per button.
        /// </summary>
        private sealed class ItemSet
        {
            public ButtonItem ZeroReferenceItem;
            public ButtonItem OneReferenceItem;
            public ButtonItem TwoReferenceItem;
            public ButtonItem ThreeReferenceItem;
            public ButtonItem FourReferenceItem;
            public ButtonItem FiveReferenceItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Each handler here passes its own button and a matching reference value to
            /// AlertFields.SelectVolatilityReference, with no strategy lookup, so it runs even when
            /// the active tab is not a ctlStrategy.
            /// </summary>
            internal void OnZeroReferenceClick(object sender, EventArgs e)
            {
                this.Owner.AlertFields.SelectVolatilityReference(this.ZeroReferenceItem, StockVolatilityReference.None);
            }

            internal void OnOneReferenceClick(object sender, EventArgs e)
            {
                this.Owner.AlertFields.SelectVolatilityReference(this.OneReferenceItem, StockVolatilityReference.ReferenceOne);
            }

            internal void OnTwoReferenceClick(object sender, EventArgs e)
            {
                this.Owner.AlertFields.SelectVolatilityReference(this.TwoReferenceItem, StockVolatilityReference.ReferenceTwo);
            }

            internal void OnThreeReferenceClick(object sender, EventArgs e)
            {
                this.Owner.AlertFields.SelectVolatilityReference(this.ThreeReferenceItem, StockVolatilityReference.ReferenceThree);
            }

            internal void OnFourReferenceClick(object sender, EventArgs e)
            {
                this.Owner.AlertFields.SelectVolatilityReference(this.FourReferenceItem, StockVolatilityReference.ReferenceFour);
            }

            internal void OnFiveReferenceClick(object sender, EventArgs e)
            {
                this.Owner.AlertFields.SelectVolatilityReference(this.FiveReferenceItem, StockVolatilityReference.ReferenceFive);
            }
        }

        private sealed class CrosshairToggleHandler2
        {
            public ButtonItem CrosshairItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Toggles the crosshair: ApplyButtonCheckState is given the negation of
            /// IsButtonChecked's result for CrosshairItem. The strategy flag is then copied from
            /// the item's Checked property, so the strategy follows whatever state the button ends
            /// up in rather than a separately computed value.
            /// </summary>
            internal void OnCrosshairClick(object sender, EventArgs e)
            {
                AbstractPartControl activeTabPartControl = this.Owner.GetStrategy();
                ctlStrategy strategy = activeTabPartControl as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.CrosshairItem, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.CrosshairItem, 548, 537), 103, '+');
                strategy.StockVolatilityHasCrosshair = this.CrosshairItem.Checked;
            }
        }

        internal sealed class ButtonContext
        {
            public MainRibbonForm Owner;
            public ButtonItem SeriesItem;

            /// <summary>
            /// Syncs the check marks of SeriesItem's sub-buttons with the strategy's current time
            /// frame, and does nothing unless GetExpanded reports the item as expanded.
            /// </summary>
            internal void OnPeriodicityCheck(object sender, EventArgs e)
            {
                if (!frmMainImages.GetExpanded<BaseItem>(this.SeriesItem, 308, 350))
                {
                    return;
                }
                AbstractPartControl activeTabPartControl = this.Owner.GetStrategy();
                if (!(activeTabPartControl is ctlStrategy strategy))
                {
                    return;
                }
                // A null time frame leaves every sub-button as it was, so stale check marks can
                // remain until a frame is available.
                PeriodicityPair periodicity = RibbonIcebergVolatilityFinder.GetVolatilityTimeFrame<ctlStrategy>(strategy, 267, 271);
                if (periodicity == null)
                {
                    return;
                }
                // Sub-items that are not ButtonItem, such as separators or labels, are skipped
                // without changing their state.
                foreach (object subItem in Aphorisms.GetSubItems<BaseItem>(this.SeriesItem, 737, 'ˡ'))
                {
                    ButtonItem buttonItem = subItem as ButtonItem;
                    if (buttonItem == null)
                    {
                        continue;
                    }
                    // Buttons with no PeriodicityPair tag are passed false to
                    // ApplyButtonCheckState, so they never show as selected.
                    PeriodicityPair itemPeriodicity = RibbonFile.GetItemTag<BaseItem>(buttonItem, 'ę', 'Ő') as PeriodicityPair;
                    if (itemPeriodicity == null)
                    {
                        RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(buttonItem, false, 423, 'ǫ');
                        continue;
                    }
                    // Only Seconds is compared. With a strategy frame of 60 seconds and tagged
                    // items of 60 and 300, the first ends up checked and the second unchecked. Two
                    // items whose tags share the same Seconds would both be checked.
                    buttonItem.Checked = itemPeriodicity.Seconds == periodicity.Seconds;
                }
            }
        }

        internal sealed class PeriodicityContext
        {
            public PeriodicityPair Periodicity;
            public ButtonContext Owner;

            /// <summary>
            /// Passes this context's Periodicity, fixed when the context is built, to
            /// SetRealTimeTimeFrame for the active strategy.
            /// </summary>
            internal void OnNotifyClick(object sender, EventArgs e)
            {
                // A direct cast is used here, so the null check covers only a null result from
                // GetStrategy. Any other non-ctlStrategy control fails at the cast rather than at
                // the check.
                ctlStrategy strategy = (ctlStrategy)this.Owner.Owner.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                frmOldFileFormatNotification.SetRealTimeTimeFrame<PeriodicityPair, ctlStrategy>(strategy, this.Periodicity, 'ȕ', 518);
            }
        }

        /// <summary>
        /// Holds three expiry combo boxes, each wired to its own handler that feeds the
        /// skew-by-strike view's first, second or third selection slot.
        /// </summary>
        private sealed class ComboHolder
        {
            public ComboBoxItem FirstExpiryItem;
            public ComboBoxItem SecondExpiryItem;
            public ComboBoxItem ThirdExpiryItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// The three handlers share one shape: resolve the strategy, require a strategy
            /// context, then forward the combo's selected item. Each writes only its own slot, so
            /// changing one combo leaves the other two selections untouched.
            /// </summary>
            internal void OnSkewSelection1Changed(object sender, EventArgs e)
            {
                ctlStrategy strategy = (ctlStrategy)this.Owner.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 763, 752) == null)
                {
                    return;
                }
                // The selected item is read with as, so an empty selection or an item of another
                // type returns without touching the view.
                OptionChainTradingClassExpirySelection selection = brameDor.frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(this.FirstExpiryItem, 'Ȯ', 525) as OptionChainTradingClassExpirySelection;
                if (selection == null)
                {
                    return;
                }
                strategy.VolatilityViewSetSkewByStrikeSelection1(selection);
            }

            internal void OnSkewSelection2Changed(object sender, EventArgs e)
            {
                ctlStrategy strategy = (ctlStrategy)this.Owner.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 716, 711) == null)
                {
                    return;
                }
                OptionChainTradingClassExpirySelection selection = brameDor.frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(this.SecondExpiryItem, 'λ', 920) as OptionChainTradingClassExpirySelection;
                if (selection == null)
                {
                    return;
                }
                strategy.VolatilityViewSetSkewByStrikeSelection2(selection);
            }

            internal void OnSkewSelection3Changed(object sender, EventArgs e)
            {
                ctlStrategy strategy = (ctlStrategy)this.Owner.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 12, 7) == null)
                {
                    return;
                }
                OptionChainTradingClassExpirySelection selection = brameDor.frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(this.ThirdExpiryItem, 'ʪ', 649) as OptionChainTradingClassExpirySelection;
                if (selection == null)
                {
                    return;
                }
                strategy.VolatilityViewSetSkewByStrikeSelection3(selection);
            }
        }

        private sealed class ButtonMenuState
        {
            public ComboBoxItem StrikeCountItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Reads the strike count from the combo and applies it to the skew-by-strike view. The
            /// combo is read before the strategy is checked, so an empty selection returns even
            /// when a strategy is active.
            /// </summary>
            internal void OnStrikeCountChanged(object sender, EventArgs e)
            {
                beeUI.ComboItem comboItem = brameDor.frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(this.StrikeCountItem, 'Ǩ', 459) as beeUI.ComboItem;
                if (comboItem == null)
                {
                    return;
                }
                // 17 is the fallback strike count. Unboxing Value to int fails for anything that
                // is not a boxed int, such as a boxed long, a string or null. The catch then
                // restores 17: a Value of boxed 25 gives 25, while the string "25" gives 17.
                int numStrikes = 17;
                try
                {
                    numStrikes = (int)comboItem.Value;
                }
                catch
                {
                    numStrikes = 17;
                }
                AbstractPartControl activeTabPartControl = this.Owner.GetStrategy();
                if (!(activeTabPartControl is ctlStrategy strategy))
                {
                    return;
                }
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 88, 83) == null)
                {
                    return;
                }
                strategy.VolatilityViewSetSkewByStrikeNumStrikes(numStrikes);
            }
        }

        private sealed class ImageButtonHolder
        {
            public ButtonItem CrosshairCheckItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Passes CrosshairCheckItem's Checked value to the view unchanged. Unlike
            /// OnCrosshairClick, this handler does not flip the button, so it relies on the item's
            /// state as it stands when the click event fires.
            /// </summary>
            internal void OnSkewCrosshairClick(object sender, EventArgs e)
            {
                AbstractPartControl activeTabPartControl = this.Owner.GetStrategy();
                if (!(activeTabPartControl is ctlStrategy strategy))
                {
                    return;
                }
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 364, 359) == null)
                {
                    return;
                }
                strategy.VolatilityViewSkewByStrikeSetCrosshair(this.CrosshairCheckItem.Checked);
            }
        }

        private sealed partial class ComboBoxHolder
        {
            public ComboBoxItem FirstSkewItem;
            public ComboBoxItem SecondSkewItem;
            public ComboBoxItem ExpiryItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Forwards FirstSkewItem's selection to the skew view's first slot. Like
            /// PeriodicityContext, it casts directly, so the null check catches only a null result
            /// from GetStrategy.
            /// </summary>
            internal void OnSkewSelection1Click(object sender, EventArgs e)
            {
                ctlStrategy strategy = (ctlStrategy)this.Owner.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 388, 399) == null)
                {
                    return;
                }
                OptionChainTradingClassExpirySelection selection = brameDor.frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(this.FirstSkewItem, '\u031B', 824) as OptionChainTradingClassExpirySelection;
                if (selection == null)
                {
                    return;
                }
                strategy.VolatilityViewSetSkewSelection1(selection);
            }

            /// <summary>
            /// Forwards SecondSkewItem's selection to the skew view's second slot. It uses the
            /// is-pattern, so a non-strategy tab simply returns, and an empty or non-expiry
            /// selection also returns without changing the view.
            /// </summary>
            internal void OnSkewSelection2Click(object sender, EventArgs e)
            {
                AbstractPartControl activeTabPartControl = this.Owner.GetStrategy();
                if (!(activeTabPartControl is ctlStrategy strategy))
                {
                    return;
                }
                if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 67, 72) == null)
                {
                    return;
                }
                OptionChainTradingClassExpirySelection selection = brameDor.frmCalcoliRapidiCommissioni.GetSelectedItem<ComboBoxItem>(this.SecondSkewItem, 'Ũ', 331) as OptionChainTradingClassExpirySelection;
                if (selection == null)
                {
                    return;
                }
                strategy.VolatilityViewSetSkewSelection2(selection);
            }
        }
    }
}
