/*
 * Keeps ribbon buttons in step with the state of a ctlStrategy control, using small holder classes
 * nested in MainRibbonForm. ActivePanelSlot maps the strategy's periodicity and interval onto one
 * checked button, and SetPeriodicity hands a new value to the strategy before reading it back.
 * AlertControls copies the volatility reference, oscillator and crosshair settings into its button
 * items. ApplyVolatilityReference works the other way, from a clicked item to the control fetched
 * through StrategyForm. The refresh methods return early on a null strategy, and the two that
 * touch the control log exceptions and finish with VolatilityDrawEnabled set to true.
 */
using System;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.Volatility.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class ActivePanelSlot
        {
            /// <summary>
            /// Each path through the switch checks exactly one button after all nine are cleared,
            /// so at most one button is left checked after a refresh.
            /// </summary>
            public void RefreshPeriodicityChecks(ctlStrategy strategy)
            {
                if (strategy == null) return;

                try
                {
                    EditButton.Checked = false;
                    CopyButton.Checked = false;
                    DeleteButton.Checked = false;
                    Minute30Button.Checked = false;
                    ExportButton.Checked = false;
                    DayButton.Checked = false;
                    RefreshButton.Checked = false;
                    MonthButton.Checked = false;
                    HelpButton.Checked = false;

                    // If Periodicity is not a PeriodicityPair, the cast yields null and every
                    // button stays cleared.
                    var periodicityPair = strategy.Periodicity as PeriodicityPair;
                    if (periodicityPair != null)
                    {
                        switch (periodicityPair.Periodicity)
                        {
                            case Periodicity.Minutely:
                                // Minute intervals 5, 15 and 30 have their own buttons, and any
                                // other minute count, for example 1 or 10, goes to EditButton.
                                switch (periodicityPair.Interval)
                                {
                                    case 5:
                                        CopyButton.Checked = true;
                                        break;
                                    case 15:
                                        DeleteButton.Checked = true;
                                        break;
                                    case 30:
                                        Minute30Button.Checked = true;
                                        break;
                                    default:
                                        EditButton.Checked = true;
                                        break;
                                }
                                break;
                            case Periodicity.Hourly:
                                // Hourly intervals 2, 3 and 4 check DayButton, RefreshButton and
                                // MonthButton in turn, and any other hour count, such as 1 or 6,
                                // checks ExportButton.
                                switch (periodicityPair.Interval)
                                {
                                    case 2:
                                        DayButton.Checked = true;
                                        break;
                                    case 3:
                                        RefreshButton.Checked = true;
                                        break;
                                    case 4:
                                        MonthButton.Checked = true;
                                        break;
                                    default:
                                        ExportButton.Checked = true;
                                        break;
                                }
                                break;
                            case Periodicity.Daily:
                                DayButton.Checked = true;
                                break;
                            case Periodicity.Weekly:
                                HelpButton.Checked = true;
                                break;
                            // Any periodicity other than minutely, hourly, daily or weekly checks
                            // MonthButton.
                            default:
                                MonthButton.Checked = true;
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged and swallowed, so the caller never sees it, and buttons
                    // set before the failure keep their state.
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // Runs even after a logged exception, so the strategy's volatility drawing is
                    // switched on whenever the refresh ends.
                    strategy.VolatilityDrawEnabled = true;
                }
            }

            /// <summary>
            /// Sends the pair to the strategy first and refreshes after, because the refresh reads
            /// the value back from strategy.Periodicity. For example, Hourly with interval 3 ends
            /// with only RefreshButton checked, provided the strategy returns it as a
            /// PeriodicityPair.
            /// </summary>
            public void SetPeriodicity(ctlStrategy strategy, Periodicity periodicity, int interval)
            {
                if (strategy == null) return;

                strategy.SetPeriodicity(new PeriodicityPair(periodicity, interval));
                RefreshPeriodicityChecks(strategy);
            }

            public ActivePanelSlot() { }
        }

        /// <summary>
        /// Holds the volatility tab's items and the owning form in public fields that callers
        /// assign. The item fields are read without null checks, and only StrategyForm is tested.
        /// </summary>
        internal sealed class AlertControls
        {
            public MainRibbonForm StrategyForm;
            public RibbonTabItem VolatilityTab;
            public ItemContainer VolatilityContainer;
            public ButtonItem CrosshairItem;
            public ButtonItem OscillatorOffItem;
            public ButtonItem OscillatorOnItem;
            public ButtonItem ReferenceZeroItem;
            public ButtonItem ReferenceOneItem;
            public ButtonItem ReferenceTwoItem;
            public ButtonItem ReferenceThreeItem;
            public ButtonItem ReferenceFourItem;
            public ButtonItem ReferenceFiveItem;

            public void RefreshVolatilityChecks(ctlStrategy strategy)
            {
                if (strategy == null)
                {
                    return;
                }

                UpdateVolatilityChecks(strategy);
            }

            private void UpdateVolatilityChecks(ctlStrategy strategy)
            {
                if (strategy == null)
                {
                    return;
                }

                try
                {

                    // Drawing is turned off while the items change and turned back on in finally,
                    // so it is restored even when an update throws.
                    strategy.VolatilityDrawEnabled = false;
                    // Each reference item is checked only when the reference equals its value, so
                    // for any of the six listed values exactly one item is checked. For example,
                    // HistoricalVolatility checks only ReferenceTwoItem.
                    ReferenceZeroItem.Checked = strategy.StockVolatilityReference == StockVolatilityReference.None;
                    ReferenceOneItem.Checked = strategy.StockVolatilityReference == StockVolatilityReference.Yang;
                    ReferenceTwoItem.Checked = strategy.StockVolatilityReference == StockVolatilityReference.HistoricalVolatility;
                    ReferenceThreeItem.Checked = strategy.StockVolatilityReference == StockVolatilityReference.ManualVolatility;
                    ReferenceFourItem.Checked = strategy.StockVolatilityReference == StockVolatilityReference.CustomFormula;
                    ReferenceFiveItem.Checked = strategy.StockVolatilityReference == StockVolatilityReference.CustomCandles;

                    // The off and on items always take opposite states, and the reference
                    // container is enabled only while the oscillator is off.
                    OscillatorOffItem.Checked = (strategy.StockVolatilityOscillator ? false : true);
                    OscillatorOnItem.Checked = strategy.StockVolatilityOscillator;
                    VolatilityContainer.Enabled = (strategy.StockVolatilityOscillator ? false : true);
                    CrosshairItem.Checked = strategy.StockVolatilityHasCrosshair;
                }
                catch (Exception ex)
                {
                    // Logged and swallowed here, so a bad item field never reaches the caller of
                    // RefreshVolatilityChecks.
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    strategy.VolatilityDrawEnabled = true;
                }
            }

            /// <summary>
            /// Works like a radio group: it clears all six reference items, checks the clicked one
            /// and then writes the reference to the control from StrategyForm.GetStrategyControl.
            /// The item is checked even when that control is not a ctlStrategy, and in that case no
            /// reference is written.
            /// </summary>
            public void ApplyVolatilityReference(ButtonItem item, StockVolatilityReference reference)
            {
                if (item == null)
                {
                    return;
                }

                if (StrategyForm == null)
                {
                    return;
                }

                ReferenceZeroItem.Checked = false;
                ReferenceOneItem.Checked = false;
                ReferenceTwoItem.Checked = false;
                ReferenceThreeItem.Checked = false;
                ReferenceFourItem.Checked = false;
                ReferenceFiveItem.Checked = false;

                item.Checked = true;

                object strategy;
                strategy = StrategyForm?.GetStrategyControl();
                // The type test skips both a null result and a control of any other type.
                if (strategy is ctlStrategy)
                {
                    ((ctlStrategy)strategy).StockVolatilityReference = reference;
                }
            }

            public AlertControls() { }
        }

        /// <summary>
        /// Holds only a tab item and has no behaviour of its own.
        /// </summary>
        internal sealed class ChainBar
        {
            public RibbonTabItem TabItem;

            public ChainBar() { }
        }

        /// <summary>
        /// Pairs a tab with its owning form and has no behaviour of its own.
        /// </summary>
        internal sealed class AboutDialog
        {
            public MainRibbonForm StrategyForm;
            public RibbonTabItem Tab;

            public AboutDialog() { }
        }

        internal sealed partial class AccountRibbonBar
        {
            public RibbonTabItem StrategyTab;
            public ComboBoxItem CallExpiryItem;
            public ComboBoxItem PutExpiryItem;
            public ComboBoxItem StrikeItem;
            public ComboBoxItem FourthComboItem;
            public ButtonItem ApplyButton;

            /// <summary>
            /// Does nothing on a null strategy and otherwise passes the strategy to
            /// PopulateExpiryLists.
            /// </summary>
            public void RefreshComboBoxRibbon(ctlStrategy strategy)
            {
                if (strategy == null)
                {
                    return;
                }
                PopulateExpiryLists(strategy);

            }

        }

    }

}
