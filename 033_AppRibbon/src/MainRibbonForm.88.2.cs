/*
 * Reads the analysis settings from the ribbon status panel into a strategy control, and switches
 * which panel containers are shown. ApplyAnalysisSettings builds two evaluator inputs, each from
 * its own combo, numeric inputs and date pickers. It hands both inputs to the strategy, updates
 * the matching labels, sets the output measure and then turns on redraw. BuildEvaluatorInput maps
 * a parameter index of 0 to 3 to a parameter type and a default range, and the time case works out
 * its own date range. The two visibility methods show or hide mirror-image groups of containers,
 * depending on a value read from their combo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class StatusPanel2
        {
            public void ApplyAnalysisSettings(ctlStrategy strategy)
            {
                // A null strategy leaves the panel and labels unchanged; nothing later in the
                // method checks it again.
                if (strategy == null)
                    return;

                ctlWelcome.ႣႥ<ctlStrategy>(strategy, false, 'č', 334);
                // The `as` cast gives null when the builder returns null or some other type, and
                // the null checks further down depend on that.
                OptionEvaluatorInput firstInput = BuildEvaluatorInputFromDates(ParameterCombo, PrimaryInput, SecondaryInput, StartEstimateDate, EndEstimateDate) as OptionEvaluatorInput;
                OptionEvaluatorInput secondInput = BuildEvaluatorInputFromDates(InputTypeCombo, MinimumInput, MaximumInput, MinimumDate, MaximumDate) as OptionEvaluatorInput;

                frmUIPreview.ႭႰ<OptionEvaluatorInput, ctlStrategy>(strategy, firstInput, 527, 'ɚ');
                frmUIPreview.ႭႰ<OptionEvaluatorInput, ctlStrategy>(strategy, secondInput, 475, 'ƍ');

                // The labels change only when their input was built, so a failed build leaves the
                // old label text in place.
                if (firstInput != null)
                    RibbonWatchlist.Ⴐ<BaseItem, string>(StepLabel, SoundSettingsControl.ႥႣ<BaseItem>(ParameterCombo, 483, 464), 486, 'Ƣ');

                if (secondInput != null)
                    RangeLabel.Text = InputTypeCombo.Text;

                // The combo value is cast straight to AnalysisMeasureType, so the combo's values
                // must follow that enum's numbering.
                AnalysisMeasureType outputMeasure = (AnalysisMeasureType)ComboItem.GetComboValue(OutputMeasureCombo, 1);
                strategy.StrategyAnalysis_OutputMeasure = outputMeasure;
                // Redraw is turned on only after both inputs and the output measure have been
                // assigned.
                strategy.StrategyAnalysis_RedrawEnabled = true;
            }

            /// <summary>
            /// Returns null for a null strategy, when the lookup on the strategy gives null, or for
            /// any index outside 0 to 3.
            /// </summary>
            public static OptionEvaluatorInput BuildEvaluatorInput(int parameterIndex, ctlStrategy strategy)
            {
                if (strategy == null)
                    return null;

                if (RibbonIcebergVolatilityFinder.ႰႥ<AbstractPartControl>(strategy, 'Ô', 168) == null)
                    return null;

                // The explicit cast throws InvalidCastException if the looked-up object is not a
                // StrategyContext.
                StrategyContext context = (StrategyContext)RibbonIcebergVolatilityFinder.ႰႥ<AbstractPartControl>(strategy, '§', 219);
                InputParameterType parameterType;
                double minimum;
                double maximum;
                // The flag starts out true and only the time case clears it, so cases 0, 2 and 3
                // give relative ranges such as -10 to 10, or -0.1 to 0.1 for volatility.
                bool isPercent = true;

                switch (parameterIndex)
                {
                    case 0:
                        parameterType = InputParameterType.UnderlyingPrice;
                        minimum = -10d;
                        maximum = 10d;
                        break;

                    case 1:
                        {
                            parameterType = InputParameterType.Time;
                            DateTime startDate = RibbonBroker.Ⴈ(949, 898);
                            DateTime endDate = DateTime.MinValue;

                            if (ColorHelper.Ⴀ<StrategyContext>(context, 169, '×') != null)
                                endDate = frmOptimizeParameter.ႠႳ<PayoffChartTemplate>(ColorHelper.Ⴀ<StrategyContext>(context, 109, '\u0013'), 527, 549);

                            // Each fallback for the end date runs only while the span is still
                            // below 2. The order is the context's first end date, then a second
                            // date from the context, then the earliest qualifying expiry, and
                            // finally a date computed from the start date.
                            TimeSpan span = Aphorisms.Ⴜ(endDate, startDate, '\u008D', 132);
                            if (CtlSettingsSpeech.ႰႨ(ref span, 'ˤ', 'ʭ') < 2d)
                            {
                                endDate = RibbonNew.ႨႤ<StrategyContext>(context, 37, 64);

                                span = Aphorisms.Ⴜ(endDate, startDate, 'Ǆ', 461);
                                if (CtlSettingsSpeech.ႰႨ(ref span, '͵', '̼') < 2d && context.Expiries != null && context.Expiries.Count > 0)
                                {
                                    // Each expiry is turned into a date and kept only if it passes
                                    // the test against the start date. For example, if three
                                    // expiries qualify, the earliest of the three becomes the end
                                    // date.
                                    List<DateTime> expiryDates = context.Expiries
                                        .Select(expiry => RibbonIcebergStrategyVolatilitySkew.Ⴜ<OptionChainTradingClassExpirySelection>(expiry, 196, 252))
                                        .Where(date => frmOldFileFormatNotification.ႣႳ(date, startDate, '9', 100))
                                        .ToList();

                                    // ToList never returns null, so only the count check can skip
                                    // this branch.
                                    if (expiryDates != null && expiryDates.Count > 0)
                                    {
                                        expiryDates.Sort();
                                        endDate = expiryDates[0];
                                    }
                                }

                                // The span is measured again here, so the last fallback applies
                                // even when no expiry qualified.
                                span = Aphorisms.Ⴜ(endDate, startDate, 'ƫ', 418);
                                if (CtlSettingsSpeech.ႰႨ(ref span, 'Ȕ', 'ɝ') < 2d)
                                    endDate = RibbonIcebergStrategyFinder.Ⴀ(ref startDate, 30d, 12, 'C');
                            }

                            // Both bounds are stored as OLE Automation dates, which are day counts
                            // held as doubles. The end date is first cut back to midnight by
                            // .Date.
                            minimum = SoundSettingsControl.ႥႤ(ref startDate, 'Ƿ', 482).ToOADate();
                            maximum = endDate.Date.ToOADate();
                            isPercent = false;
                            break;
                        }

                    case 2:
                        parameterType = InputParameterType.InterestRate;
                        minimum = -10d;
                        maximum = 10d;
                        break;

                    case 3:
                        parameterType = InputParameterType.Volatility;
                        minimum = -0.1;
                        maximum = 0.1;
                        break;

                    // An unknown index gives null instead of throwing, and callers get no range.
                    default:
                        return null;
                }

                return new OptionEvaluatorInput() { InputParameter = parameterType, Minimum = minimum, Maximum = maximum, IsPercent = isPercent };
            }

            /// <summary>
            /// If any container or the tab is missing, the method returns without changing
            /// visibility.
            /// </summary>
            public void UpdateOptionPanelVisibility()
            {
                if (ParameterCombo == null || PrimaryInputContainer == null || SecondaryInputContainer == null
                    || EndDateContainer == null || OutputContainer == null || SettingsContainer == null
                    || ChartContainer == null || StrategyTab == null)
                    return;

                // When the value equals 1, the chart, output and end-date containers are shown and
                // the other three are hidden; otherwise the reverse. In that other branch the
                // chart container still goes through the helper, while the rest set Visible
                // directly.
                if (Common.ႨႭ<ComboBoxItem>(ParameterCombo, '1', '\u0001') == 1)
                {
                    DataManager.ႠႳ<BaseItem>(ChartContainer, true, 587, 'ɰ');
                    DataManager.ႠႳ<BaseItem>(OutputContainer, true, 272, 'ī');
                    DataManager.ႠႳ<BaseItem>(EndDateContainer, true, 977, 'Ϫ');
                    DataManager.ႠႳ<BaseItem>(SettingsContainer, false, 371, 'ň');
                    DataManager.ႠႳ<BaseItem>(SecondaryInputContainer, false, 578, 'ɹ');
                    DataManager.ႠႳ<BaseItem>(PrimaryInputContainer, false, 979, 'Ϩ');
                }
                else
                {
                    DataManager.ႠႳ<BaseItem>(ChartContainer, false, 38, '\u001D');
                    OutputContainer.Visible = false;
                    EndDateContainer.Visible = false;
                    SettingsContainer.Visible = true;
                    SecondaryInputContainer.Visible = true;
                    PrimaryInputContainer.Visible = true;
                }

                // Refresh runs after all the toggles, so the tab is redrawn once with the final
                // layout.
                StrategyTab.Refresh();
            }

            /// <summary>
            /// Works the same way as the option method, but for the second input combo and its own
            /// six containers.
            /// </summary>
            public void UpdateFuturesPanelVisibility()
            {
                if (InputTypeCombo == null || ThirdInputContainer == null || StartDateContainer == null
                    || ParameterContainer == null || RangeContainer == null || AnalysisContainer == null
                    || ToolbarContainer == null || StrategyTab == null)
                    return;

                if (Common.ႨႭ<ComboBoxItem>(InputTypeCombo, 'ę', 'ĩ') == 1)
                {
                    DataManager.ႠႳ<BaseItem>(ToolbarContainer, true, 924, 'Χ');
                    DataManager.ႠႳ<BaseItem>(RangeContainer, true, 57, '\u0002');
                    DataManager.ႠႳ<BaseItem>(ParameterContainer, true, 151, '¬');
                    DataManager.ႠႳ<BaseItem>(AnalysisContainer, false, 329, 'Ų');
                    DataManager.ႠႳ<BaseItem>(StartDateContainer, false, 726, '˭');
                    DataManager.ႠႳ<BaseItem>(ThirdInputContainer, false, 72, 's');
                }
                else
                {
                    DataManager.ႠႳ<BaseItem>(ToolbarContainer, false, 104, 'S');
                    RangeContainer.Visible = false;
                    ParameterContainer.Visible = false;
                    AnalysisContainer.Visible = true;
                    StartDateContainer.Visible = true;
                    ThirdInputContainer.Visible = true;
                }

                // Redraws the strategy tab once, after all six containers have their final
                // visibility.
                StrategyTab.Refresh();
            }
        }
    }
}
