/*
 * Copies a strategy control's what-if settings into the ribbon's inputs and mode buttons.
 * RefreshWhatIfSettings reads the price change, price increment, volatility change and analysis
 * date. It clamps each one into the allowed range of its target input and skips any that are NaN,
 * infinite or a DateTime sentinel. It then calls ApplyStrategyState so the mode buttons match the
 * control's view. Only the ribbon controls are written; the strategy is only read.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using beeUI;
using galdaLio;
using IxroLio;
using IxroLio.WhatIf;
using IxroLio.Volatility;
using IxroLio.Volatility.Controls.AcquisitionOptions;
using IxroLio.Volatility.Controls.Comparison;
using IxroLio.Strategy.Controls;
using IxroLio.Chain.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        #region "tabIcebergStrategy"

        internal sealed partial class AlertsTabPanel
        {
            public void RefreshWhatIfSettings(ctlStrategy p)
            {
                double lResultDouble;
                double lPrice;
                double lIncrement;
                double lVolatilityDiff;
                DateTime lAnalysisDate;
                DateTime lDateTimeNow;
                DateTime lDate;

                if (p is null)
                {
                    return;
                }

                WhatIfSettings lWhatIfSettings = p.Settings as WhatIfSettings;

                if (lWhatIfSettings is null)
                {
                    return;
                }

                // All four inputs must exist, because each one is written below with no further
                // null check.
                if (BeginningValueInput is null || EndValueInput is null || LimitInput is null || AnalysisDateInput is null)
                {
                    return;
                }

                // The value is clamped into the input's MinValue..MaxValue before it is assigned.
                // For example, a change of 250 with a range of -100..100 becomes 100.
                lResultDouble = lWhatIfSettings.StockPriceChange;
                if (!double.IsNaN(lResultDouble) && !double.IsInfinity(lResultDouble))
                {
                    lResultDouble = Math.Max(lResultDouble, BeginningValueInput.MinValue);
                    lResultDouble = Math.Min(lResultDouble, BeginningValueInput.MaxValue);
                    BeginningValueInput.Value = lResultDouble;

                    StrategyContext lStrategyContext = p.Context;

                    // The spin step defaults to the underlying's absolute last price. It falls
                    // back to 1 when there is no context or underlying, or when the price is
                    // effectively zero. A NaN or infinite price leaves the current step unchanged.
                    if (lStrategyContext is null || lStrategyContext.Underlying is null)
                    {
                        BeginningValueInput.Increment = 1d;
                    }
                    else
                    {
                        lPrice = lStrategyContext.Underlying.LastPrice;
                        if (!double.IsNaN(lPrice) && !double.IsInfinity(lPrice))
                        {
                            if (Math.Abs(lPrice) > double.Epsilon)
                            {
                                BeginningValueInput.Increment = Math.Abs(lPrice);
                            }
                            else
                            {
                                BeginningValueInput.Increment = 1d;
                            }
                        }
                    }
                }

                // A positive, finite PriceIncrement replaces whatever step was chosen above, so
                // this step must run after that block.
                lIncrement = lWhatIfSettings.PriceIncrement;
                if (!double.IsNaN(lIncrement) && !double.IsInfinity(lIncrement) && lIncrement > double.Epsilon)
                {
                    BeginningValueInput.Increment = lIncrement;
                }

                // The end input is filled from the same StockPriceChange value, clamped to its own
                // range.
                lResultDouble = lWhatIfSettings.StockPriceChange;
                if (!double.IsNaN(lResultDouble) && !double.IsInfinity(lResultDouble))
                {
                    lResultDouble = Math.Max(lResultDouble, EndValueInput.MinValue);
                    lResultDouble = Math.Min(lResultDouble, EndValueInput.MaxValue);
                    EndValueInput.Value = lResultDouble;
                }

                lVolatilityDiff = lWhatIfSettings.VolatilityChange;
                if (!double.IsNaN(lVolatilityDiff) && !double.IsInfinity(lVolatilityDiff))
                {
                    lVolatilityDiff = Math.Max(lVolatilityDiff, LimitInput.MinValue);
                    lVolatilityDiff = Math.Min(lVolatilityDiff, LimitInput.MaxValue);
                    LimitInput.Value = lVolatilityDiff;
                }

                // MinValue and MaxValue mark an unset date; in that case neither the date input
                // nor DaysLabel is updated.
                if (lWhatIfSettings.AnalysisDate != DateTime.MinValue && lWhatIfSettings.AnalysisDate != DateTime.MaxValue)
                {
                    lAnalysisDate = lWhatIfSettings.AnalysisDate;

                    if (lAnalysisDate < AnalysisDateInput.MinDate)
                    {
                        lAnalysisDate = AnalysisDateInput.MinDate;
                    }

                    if (lAnalysisDate > AnalysisDateInput.MaxDate)
                    {
                        lAnalysisDate = AnalysisDateInput.MaxDate;
                    }

                    AnalysisDateInput.Value = lAnalysisDate;
                    // The current time is cut to whole minutes (date plus hour plus minute), so
                    // seconds do not affect the day count.
                    lDateTimeNow = DateTime.Now;
                    lDate = lDateTimeNow.Date;
                    lDate = lDate.AddHours(lDateTimeNow.Hour);
                    lDateTimeNow = lDate.AddMinutes(lDateTimeNow.Minute);
                    // The difference is shown as whole days with invariant formatting and a fixed
                    // suffix. For example, 2 days 6 hours ahead is 2.25, shown as 2; past dates
                    // give negative counts.
                    DaysLabel.Text = (lAnalysisDate - lDateTimeNow).TotalDays.ToString("f0", System.Globalization.CultureInfo.InvariantCulture) + "GG";
                }

                // Runs even when every setting above was skipped, so the mode buttons follow the
                // view once the guards pass.
                ApplyStrategyState(p);
            }

            /// <summary>
            /// Checks the one mode button matching view values 0 to 3 and unchecks the rest. Any
            /// other view value leaves all four unchecked, and absent buttons are skipped.
            /// </summary>
            public void ApplyStrategyState(ctlStrategy p)
            {
                if (p is null)
                {
                    return;
                }

                int lView = p.View;

                if (LongModeButton != null)
                {
                    LongModeButton.Checked = (lView == 0);
                }
                if (ResetButton != null)
                {
                    ResetButton.Checked = (lView == 1);
                }
                if (NeutralModeButton != null)
                {
                    NeutralModeButton.Checked = (lView == 2);
                }
                if (CustomModeButton != null)
                {
                    CustomModeButton.Checked = (lView == 3);
                }
            }
        }
        #endregion

    }

}
