/*
 * Copies state from analysis controls into ribbon items held by nested state classes. CommandState
 * writes a strategy's what-if settings into numeric and date inputs, clamping each value to that
 * input's range, then checks the mode button that matches the strategy. ComparisonTabState mirrors
 * the comparison control's implied flag onto a check button, and ChartRenderer reflects a news
 * reader's filter and last search text. A null source ends each method early, and NaN, infinite or
 * sentinel values leave the matching input as it was.
 */
using System;
using System.Globalization;
using DevComponents.DotNetBar;

using galdaLio;
using garraTra;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.Volatility.Controls.Comparison;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region RIBBON ACTIONS -- Strategy
        internal sealed partial class CommandState
        {
            /// <summary>
            /// Updates the what-if inputs (price, volatility, volatility change and analysis date)
            /// from the provided strategy control.
            /// </summary>
            /// <param name="strategy">The strategy control.</param>
            public void RefreshFromStrategy(ctlStrategy strategy)
            {
                if (strategy == null)
                {
                    return;
                }

                WhatIfSettings whatIfSettings = strategy.GetWhatIfSettings();
                // A missing settings object or input aborts the whole refresh, including the
                // mode-button update at the end.
                if (whatIfSettings == null
                    || this.LowPriceInput == null
                    || this.HighPriceInput == null
                    || this.StepInput == null
                    || this.ExpiryDateInput == null)
                {
                    return;
                }

                double spotPrice = whatIfSettings.SpotPrice;
                if (!double.IsNaN(spotPrice) && !double.IsInfinity(spotPrice))
                {
                    // Clamps into the input's allowed range before assigning; for example, a spot
                    // of 250 with a range of 0 to 200 is written as 200.
                    spotPrice = Math.Max(spotPrice, this.LowPriceInput.MinValue);
                    spotPrice = Math.Min(spotPrice, this.LowPriceInput.MaxValue);
                    this.LowPriceInput.Value = spotPrice;

                    // The increment follows the security's tick size, taken as an absolute value.
                    // It falls back to 1 only when there is no strategy context or security; an
                    // unusable or zero tick leaves the current increment unchanged.
                    StrategyContext context = strategy.Strategy;
                    if (context != null && context.Security != null)
                    {
                        double tickSize = context.Security.TickSize;
                        if (!double.IsNaN(tickSize) && !double.IsInfinity(tickSize) && Math.Abs(tickSize) > double.Epsilon)
                        {
                            this.LowPriceInput.Increment = Math.Abs(tickSize);
                        }
                    }
                    else
                    {
                        this.LowPriceInput.Increment = 1d;
                    }
                }

                // This runs even when the spot was invalid. A positive price step overrides the
                // tick size; for example, a tick of 0.01 and a step of 0.5 leave an increment of
                // 0.5.
                double priceStep = whatIfSettings.PriceStep;
                if (!double.IsNaN(priceStep) && !double.IsInfinity(priceStep) && priceStep > double.Epsilon)
                {
                    this.LowPriceInput.Increment = priceStep;
                }

                // Volatility is clamped to HighPriceInput's range and written there.
                double volatility = whatIfSettings.Volatility;
                if (!double.IsNaN(volatility) && !double.IsInfinity(volatility))
                {
                    volatility = Math.Max(volatility, this.HighPriceInput.MinValue);
                    volatility = Math.Min(volatility, this.HighPriceInput.MaxValue);
                    this.HighPriceInput.Value = volatility;
                }

                // The volatility change goes into StepInput, clamped the same way.
                if (!double.IsNaN(whatIfSettings.VolatilityChange) && !double.IsInfinity(whatIfSettings.VolatilityChange))
                {
                    double newVolChange = Math.Max(whatIfSettings.VolatilityChange, this.StepInput.MinValue);
                    newVolChange = Math.Min(newVolChange, this.StepInput.MaxValue);
                    this.StepInput.Value = newVolChange;
                }

                // DateTime.MinValue and DateTime.MaxValue are treated as "no date set" and skip
                // both the date input and the days label.
                if (whatIfSettings.AnalysisDate != DateTime.MinValue && whatIfSettings.AnalysisDate != DateTime.MaxValue)
                {
                    DateTime newDate = whatIfSettings.AnalysisDate;
                    // Clamps the date between the picker's MinDate and MaxDate.
                    newDate = newDate < this.ExpiryDateInput.MinDate ? this.ExpiryDateInput.MinDate : newDate;
                    newDate = newDate > this.ExpiryDateInput.MaxDate ? this.ExpiryDateInput.MaxDate : newDate;
                    this.ExpiryDateInput.Value = newDate;

                    // Rebuilds the current time with seconds and fractions dropped, so the day
                    // count is measured from the start of the current minute.
                    DateTime now = DateTime.Now;
                    DateTime todayDate = now.Date;
                    todayDate = todayDate.AddHours(now.Hour);
                    now = todayDate.AddMinutes(now.Minute);

                    // The result is fractional and negative when the date is in the past; a date 2
                    // days and 12 hours ahead yields 2.5.
                    TimeSpan differenceSpan = newDate - now;
                    double differenceDays = differenceSpan.TotalDays;
                    // The "n4" format with the invariant culture gives four decimals and comma
                    // grouping, so 1234.5 days shows as "1,234.5000".
                    this.DaysLabel.Text = differenceDays.ToString("n4", CultureInfo.InvariantCulture) + brameDor.Resources.Forms.Toolbar.btnExportToExcelText;
                }

                // Runs only when every earlier null check passed.
                this.UpdateModeButtons(strategy);
            }

            /// <summary>
            /// Checks the mode button matching the strategy's what-if mode.
            /// </summary>
            /// <param name="strategy">The strategy control.</param>
            public void UpdateModeButtons(ctlStrategy strategy)
            {
                if (strategy == null)
                {
                    return;
                }

                // Modes 0 to 3 map to ButtonOne through ButtonFour. At most one button ends up
                // checked, and any other mode value unchecks all four.
                int mode = strategy.WhatIfStrategyIndex;

                if (this.ButtonOne != null)
                {
                    this.ButtonOne.Checked = mode == 0;
                }

                if (this.ButtonTwo != null)
                {
                    this.ButtonTwo.Checked = mode == 1;
                }

                if (this.ButtonThree != null)
                {
                    this.ButtonThree.Checked = mode == 2;
                }

                if (this.ButtonFour != null)
                {
                    this.ButtonFour.Checked = mode == 3;
                }
            }
        }
        #endregion RIBBON ACTIONS --

        #region COMPARISON --
        /// <summary>
        /// Holds the comparison tab's ribbon items so they can be synced from a comparison control.
        /// </summary>
        internal sealed class ComparisonTabState
        {
            public RibbonTabItem ComparisonTab;

            public ButtonItem ImpliedCheckButton;

            /// <summary>
            /// Initializes the comparison tab according to the provided
            /// Historical and Implied Comparison control.
            /// </summary>
            /// <param name="historicalImpliedComparisonControl">The Historical and Implied Comparison control.</param>
            public void ApplyComparisonCheck(CtlHistoricalImpliedComparison historicalImpliedComparisonControl)
            {
                if (historicalImpliedComparisonControl == null)
                {
                    return;
                }

                if (this.ImpliedCheckButton != null)
                {
                    // The button follows the control's ShowImplied value in both directions, so it
                    // is unchecked when the value is false.
                    this.ImpliedCheckButton.Checked = historicalImpliedComparisonControl.ShowImplied;
                }
            }
        }
        #endregion COMPARISON --

        #region THEME --
        /// <summary>
        /// Holds the ribbon tab item named SmileTab.
        /// </summary>
        internal sealed class ThemeState
        {
            public RibbonTabItem SmileTab;
        }
        #endregion THEME --

        #region FRMNEWS --
        internal sealed partial class ChartRenderer
        {
            #region RIBBON ACTIONS --
            /// <summary>
            /// These items are assigned from outside and may be null; LoadNewsFilters checks each
            /// one before use.
            /// </summary>
            public RibbonTabItem NewsTab;

            public ButtonItem ShowAllButton;

            public ButtonItem ShowNewsButton;

            public ButtonItem ShowAlertsButton;

            public ButtonItem ShowSignalsButton;

            public ButtonItem ShowEventsButton;

            /// <summary>
            /// Filter word or phrase to search.
            /// </summary>
            public TextBoxItem FilterTextBox;
            #endregion RIBBON ACTIONS --

            /// <summary>
            /// Initializes the ribbon controls for the News Reader.
            /// </summary>
            /// <param name="newsReader">The news reader.</param>
            public void LoadNewsFilters(NewsReader newsReader)
            {
                if (newsReader is null)
                    return;

                // Every filter button is cleared first, so no more than one stays checked after
                // the switch.
                if (this.ShowAllButton != null)
                    this.ShowAllButton.Checked = false;
                if (this.ShowNewsButton != null)
                    this.ShowNewsButton.Checked = false;
                if (this.ShowAlertsButton != null)
                    this.ShowAlertsButton.Checked = false;
                if (this.ShowSignalsButton != null)
                    this.ShowSignalsButton.Checked = false;
                if (this.ShowEventsButton != null)
                    this.ShowEventsButton.Checked = false;

                // Selects which single button reflects the reader's current filter;
                // ShowAlertsButton is never checked by this mapping.
                switch (newsReader.Filter)
                {
                    // Keyword and Authorities both light ShowNewsButton, so the two filters look
                    // the same on the ribbon.
                    case NewsReader.FilterType.Keyword:
                        if (this.ShowNewsButton != null)
                            this.ShowNewsButton.Checked = true;
                        break;
                    case NewsReader.FilterType.Starred:
                        if (this.ShowEventsButton != null)
                            this.ShowEventsButton.Checked = true;
                        break;
                    case NewsReader.FilterType.Filter:
                        if (this.ShowSignalsButton != null)
                            this.ShowSignalsButton.Checked = true;
                        break;
                    case NewsReader.FilterType.Authorities:
                        if (this.ShowNewsButton != null)
                            this.ShowNewsButton.Checked = true;
                        break;
                    // Any filter value not listed above shows as "all".
                    default:
                        if (this.ShowAllButton != null)
                            this.ShowAllButton.Checked = true;
                        break;
                }

                // Restores the reader's last search text into the filter box.
                if (this.FilterTextBox != null)
                    this.FilterTextBox.Text = newsReader.LastSearchText;
            }
        }
        #endregion FRMNEWS --
    }
}
