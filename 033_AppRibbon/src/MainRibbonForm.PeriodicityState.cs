/*
 * Keeps the ribbon's periodicity and volatility buttons in step with a strategy control and writes
 * the user's choices back to it. ContractPicker clears its nine periodicity buttons, reads the
 * strategy's periodicity pair and checks one button chosen by periodicity and interval.
 * SetPeriodicity stores a new pair first and then reruns that refresh. AlertsBarType mirrors the
 * volatility reference, oscillator and crosshair settings while strategy drawing is switched off,
 * and switches drawing back on in a finally block. Its SelectVolatilityReference makes the six
 * reference buttons act as one radio group and stores the chosen value on the strategy returned by
 * Form.GetStrategy.
 */
using System;
using DevComponents.DotNetBar;
using DataFeed;
using zalneBex;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class ContractPicker
        {
            /// <summary>
            /// Checks at most one of the nine buttons. For example, Minutely with interval 15
            /// checks MonthlyItem, and Hourly with interval 4 checks HourItem.
            /// </summary>
            public void ApplyPeriodicityState(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                // Returning here, before the try, means the finally block never touches a null
                // strategy.
                if (p == null)
                    return;

                try
                {
                    // Every button is cleared first so a check left from the previous strategy
                    // cannot remain; if the pair lookup below yields null, all nine stay
                    // unchecked.
                    this.DailyItem.Checked = false;
                    this.WeeklyItem.Checked = false;
                    this.MonthlyItem.Checked = false;
                    this.QuarterlyItem.Checked = false;
                    this.TickItem.Checked = false;
                    this.MinuteItem.Checked = false;
                    this.HourItem.Checked = false;
                    this.DayItem.Checked = false;
                    this.OtherPeriodicityItem.Checked = false;

                    var pair = RibbonNewsReader.GetPeriodicityPair(p, 'α', 'ϕ');
                    // This return is inside the try, so the finally block still sets
                    // VolatilityDrawEnabled.
                    if (pair == null) return;

                    switch (RibbonOverSpreadWatchlist.GetPeriodicity(pair, 'Ɍ', 'ɒ'))
                    {
                        case DataFeed.Periodicity.Minutely:
                            // Minute intervals other than 1, 5, 15 and 30 fall back to DailyItem,
                            // the same button as interval 1; a 10-minute pair therefore checks
                            // DailyItem.
                            switch (RibbonBroker.GetInterval(pair, 'ΰ', 1011))
                            {
                                case 1:
                                    this.DailyItem.Checked = true;
                                    break;
                                case 5:
                                    this.WeeklyItem.Checked = true;
                                    break;
                                case 15:
                                    this.MonthlyItem.Checked = true;
                                    break;
                                case 30:
                                    this.QuarterlyItem.Checked = true;
                                    break;
                                default:
                                    this.DailyItem.Checked = true;
                                    break;
                            }
                            break;
                        case DataFeed.Periodicity.Hourly:
                            // Hourly intervals other than 1, 2 and 4 fall back to TickItem; a
                            // 3-hour pair checks TickItem.
                            switch (RibbonBroker.GetInterval(pair, 'Ļ', 376))
                            {
                                case 1:
                                    this.TickItem.Checked = true;
                                    break;
                                case 2:
                                    this.MinuteItem.Checked = true;
                                    break;
                                case 4:
                                    this.HourItem.Checked = true;
                                    break;
                                default:
                                    this.TickItem.Checked = true;
                                    break;
                            }
                            break;
                        case DataFeed.Periodicity.Daily:
                            this.DayItem.Checked = true;
                            break;
                        case DataFeed.Periodicity.Weekly:
                            this.OtherPeriodicityItem.Checked = true;
                            break;
                        // Any periodicity other than the four listed checks DayItem, the same
                        // button as Daily.
                        default:
                            this.DayItem.Checked = true;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, so the buttons can be left partly
                    // updated, for instance all cleared.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // Runs on every path once p is known to be non-null, including the early
                    // return and the catch.
                    p.VolatilityDrawEnabled = true;
                }
            }
            /// <summary>
            /// A null strategy is ignored. Otherwise the button shown afterwards depends on what
            /// the strategy reports back for the new pair.
            /// </summary>
            public void SetPeriodicity(IxroLio.Strategy.Controls.ctlStrategy p, Periodicity periodicity, int multiplyer)
            {
                if (p == null)
                    return;

                // The new pair is set before the buttons are refreshed, so the refresh reads the
                // time frame the strategy now has, not the old one.
                p.VegaInOutTimeFrame = new PeriodicityPair(periodicity, multiplyer);

                ApplyPeriodicityState(p);
            }
        }
        /// <summary>
        /// Holds the volatility tab's controls. Form is the only route to the current strategy in
        /// SelectVolatilityReference.
        /// </summary>
        internal sealed class AlertsBarType
        {
            public MainRibbonForm Form;
            public DevComponents.DotNetBar.RibbonTabItem VolatilityTab;
            public DevComponents.DotNetBar.ItemContainer VolatilityContainer;
            public DevComponents.DotNetBar.ButtonItem CrosshairItem;
            public DevComponents.DotNetBar.ButtonItem OscillatorOffItem;
            public DevComponents.DotNetBar.ButtonItem OscillatorOnItem;
            public DevComponents.DotNetBar.ButtonItem NoneReferenceItem;
            public DevComponents.DotNetBar.ButtonItem ReferenceOneItem;
            public DevComponents.DotNetBar.ButtonItem ReferenceTwoItem;
            public DevComponents.DotNetBar.ButtonItem ReferenceThreeItem;
            public DevComponents.DotNetBar.ButtonItem ReferenceFourItem;
            public DevComponents.DotNetBar.ButtonItem ReferenceFiveItem;

            /// <summary>
            /// Guards against null and then passes the strategy on. The helper repeats the guard,
            /// so it can also be called directly with null.
            /// </summary>
            public void ApplyVolatilityState(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p == null)
                    return;

                ApplyVolatilityChecks(p);
            }
            private void ApplyVolatilityChecks(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p == null)
                    return;

                try
                {
                    // Drawing is switched off while the buttons change, and the finally block
                    // switches it back on even if a property read throws.
                    p.VolatilityDrawEnabled = false;

                    // Each button is compared with a single enum value, so at most one is checked;
                    // a reference outside these six leaves all of them unchecked.
                    NoneReferenceItem.Checked = p.StockVolatilityReference == IxroLio.Volatility.Controls.StockVolatilityReference.IV;
                    ReferenceOneItem.Checked = p.StockVolatilityReference == IxroLio.Volatility.Controls.StockVolatilityReference.HV;
                    ReferenceTwoItem.Checked = p.StockVolatilityReference == IxroLio.Volatility.Controls.StockVolatilityReference.GVC;
                    ReferenceThreeItem.Checked = p.StockVolatilityReference == IxroLio.Volatility.Controls.StockVolatilityReference.PVC;
                    ReferenceFourItem.Checked = p.StockVolatilityReference == IxroLio.Volatility.Controls.StockVolatilityReference.AVC;
                    ReferenceFiveItem.Checked = p.StockVolatilityReference == IxroLio.Volatility.Controls.StockVolatilityReference.Custom;

                    // The two oscillator buttons are set as complements, so exactly one of them is
                    // checked.
                    OscillatorOffItem.Checked = !p.StockVolatilityOscillator;
                    OscillatorOnItem.Checked = p.StockVolatilityOscillator;

                    // The reference container is disabled while the oscillator is on. With the
                    // oscillator on, OscillatorOnItem is checked and the container is greyed out.
                    VolatilityContainer.Enabled = !p.StockVolatilityOscillator;
                    CrosshairItem.Checked = p.StockVolatilityHasCrosshair;
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, as in ApplyPeriodicityState.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    p.VolatilityDrawEnabled = true;
                }
            }
            /// <summary>
            /// p is the clicked button and value is the reference it stands for. The buttons are
            /// updated before the strategy is changed.
            /// </summary>
            public void SelectVolatilityReference(DevComponents.DotNetBar.ButtonItem p, IxroLio.Volatility.Controls.StockVolatilityReference value)
            {
                if (p == null)
                    return;

                // Both guards return before any check state changes.
                if (Form == null)
                    return;

                // All six buttons are cleared before p is checked, so p ends up checked even when
                // it is one of them.
                NoneReferenceItem.Checked = false;
                ReferenceOneItem.Checked = false;
                ReferenceTwoItem.Checked = false;
                ReferenceThreeItem.Checked = false;
                ReferenceFourItem.Checked = false;
                ReferenceFiveItem.Checked = false;

                p.Checked = true;

                // The buttons have already changed at this point. If no strategy is returned, the
                // new selection is shown but nothing is stored.
                var tmp = Form.GetStrategy();
                if (tmp == null)
                    return;

                tmp.StockVolatilityReference = value;
            }
        }
        /// <summary>
        /// Holds only a tab reference and has no behaviour.
        /// </summary>
        internal sealed class AlertPanel3
        {
            public DevComponents.DotNetBar.RibbonTabItem Tab;
        }
        internal sealed class PortfolioPanel
        {
            public MainRibbonForm Form;
            public DevComponents.DotNetBar.RibbonTabItem Tab;
        }
        internal sealed partial class LogPanel
        {
            public DevComponents.DotNetBar.RibbonTabItem OptionChainTab;
            public DevComponents.DotNetBar.ComboBoxItem FirstComboItem;
            public DevComponents.DotNetBar.ComboBoxItem FarTermCombo;
            public DevComponents.DotNetBar.ComboBoxItem StrikeCombo;
            public DevComponents.DotNetBar.ComboBoxItem ExpiryCombo;
            public DevComponents.DotNetBar.ButtonItem ActionItem;

            /// <summary>
            /// Passes a non-null strategy to LoadOptionChain. A null strategy leaves the
            /// option-chain controls unchanged by this call.
            /// </summary>
            public void InitializeControls(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p == null)
                    return;

                LoadOptionChain(p);
            }
        }
    }
}
