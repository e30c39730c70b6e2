/*
 * Builds the input range that an option evaluator sweeps over for the analysis setup dialog, and
 * switches which dialog items are shown when a combo value changes. CreateEvaluatorInput picks a
 * parameter kind and a minimum, maximum and step count by index, with a chain of fallbacks when
 * the index is 1. It returns null when the strategy is missing or the range is empty. The two
 * Apply methods each toggle four related items and then refresh InputTab. ActivePanelSlot holds
 * ribbon button references and hands periodicity refreshes to RefreshPeriodicityChecks.
 */
using System;
using System.Linq;
using DevComponents.DotNetBar;
using galdaLio;
using DataFeed;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Options

        internal sealed partial class AnalysisSetupDialog
        {
            /// <summary>
            /// Returns null when there is no strategy UI, when the lookup on it yields null, or
            /// when the chosen range has zero width. An index of 0 or any unlisted value falls to
            /// the underlying-price case.
            /// </summary>
            public static OptionEvaluatorInput CreateEvaluatorInput(int index, ctlStrategy mStrategyUI)
            {
                if (mStrategyUI == null)
                    return null;
                if (RibbonIcebergVolatilityFinder.ႰႥ<AbstractPartControl>(mStrategyUI, '7', 75) == null)
                    return null;

                var strategyContext = RibbonIcebergVolatilityFinder.ႰႥ<AbstractPartControl>(mStrategyUI, '͛', 807) as StrategyContext;

                InputParameterType inputType;
                double min;
                double max;
                int steps;
                // Only the index 1 case clears this, so the date range is absolute and the other
                // cases stay relative.
                bool percent = true;

                switch (index)
                {
                    case (1):
                    {
                        inputType = InputParameterType.StrategyDate;
                        var today = RibbonBroker.Ⴈ(629, 578);
                        // The end date starts at DateTime.MinValue and is replaced only when the
                        // context lookup returns a value.
                        var date = DateTime.MinValue;
                        if (ChartCommandHelper.Ⴀ<StrategyContext>(strategyContext, 734, 'ʠ') != null)
                            date = frmOptimizeParameter.ႠႳ<PayoffChartTemplate>(ChartCommandHelper.Ⴀ<StrategyContext>(strategyContext, 912, 'Ϯ'), 753, 731);

                        TimeSpan span = Aphorisms.Ⴜ(date, today, 'ʇ', 654);
                        // Each of the three checks below recomputes the span to today and tries
                        // the next source only while the derived value is still below 2. That
                        // fallback order is the context, then the earliest kept expiry, then a
                        // date derived from today with 30.
                        if (CtlSettingsSpeech.ႰႨ(ref span, 'ć', 'Ŏ') < 2d)
                            date = RibbonNew.ႨႤ<StrategyContext>(strategyContext, 36, 65);

                        span = Aphorisms.Ⴜ(date, today, 'Ǚ', 464);
                        if (CtlSettingsSpeech.ႰႨ(ref span, 'Ț', 'ɓ') < 2d
                            && strategyContext.Expiries != null && strategyContext.Expiries.Count > 0)
                        {
                            // Expiries are mapped, filtered against today and sorted ascending, so
                            // element 0 is the earliest one kept.
                            var expiries = strategyContext.Expiries
                                .Select(e => RibbonIcebergStrategyVolatilitySkew.Ⴜ<OptionChainTradingClassExpirySelection>(e, 378, 322))
                                .Where(e => frmOldFileFormatNotification.ႣႳ(e, today, 'ο', 994))
                                .ToList();
                            if (expiries.Count > 0)
                            {
                                expiries.Sort();
                                date = expiries[0];
                            }
                        }

                        span = Aphorisms.Ⴜ(date, today, 'Ď', 263);
                        if (CtlSettingsSpeech.ႰႨ(ref span, ']', '\u0014') < 2d)
                            date = RibbonIcebergStrategyFinder.Ⴀ(ref today, 30d, 444, 'ǳ');

                        // The range ends are numeric values derived from today and from the chosen
                        // date, not percentages.
                        var start = SoundSettingsControl.ႥႤ(ref today, 'Ȩ', 573);
                        min = RibbonIcebergStrategyVolatilityIndex.ႣႷ(ref start, 923, 'ό');
                        var end = SoundSettingsControl.ႥႤ(ref date, 'ɇ', 594);
                        max = RibbonIcebergStrategyVolatilityIndex.ႣႷ(ref end, 776, '͟');

                        span = Aphorisms.Ⴜ(date, today, 'ɥ', 620);
                        // The step count is derived from the final span, passed through
                        // SettingsPanel.GetMaxValue with 1 and then through another helper with
                        // 50.
                        steps = RibbonOverSpreadView.Ⴐ(SettingsPanel.GetMaxValue((int)frmDataLogin.Ⴜ(CtlSettingsSpeech.ႰႨ(ref span, '͚', '̓'), 539, 'ȓ'), 1, 626, 584), 50, 'Ɩ', 403);
                        percent = false;
                        break;
                    }
                    case (2):
                        inputType = InputParameterType.Volatility;
                        min = -10;
                        max = 10;
                        steps = 10;
                        break;
                    case (3):
                        inputType = InputParameterType.InterestRate;
                        min = -0.10;
                        max = 0.10;
                        steps = 10;
                        break;
                    case (0):
                    default:
                        inputType = InputParameterType.UnderlyingPrice;
                        min = -10;
                        max = 10;
                        steps = 10;
                        break;
                }

                // An empty range would give a zero step, so no input is built.
                if (Math.Abs(max - min) < double.Epsilon)
                    return null;

                // Swapping keeps Minimum no greater than Maximum, so Step is never negative.
                if (max < min)
                {
                    var tempmax = max;
                    max = min;
                    min = tempmax;
                }

                // Step is the range divided evenly by steps. For example, the volatility case
                // gives (10 - -10) / 10 = 2, and the interest-rate case gives 0.20 / 10 = 0.02.
                var o = new OptionEvaluatorInput
                {
                    InputParameter = inputType,
                    Minimum = min,
                    Maximum = max,
                    Step = (max - min) / steps,
                    IsPercent = percent
                };

                // Date steps are rounded up to a whole number, with at least 1. A step of 0.4
                // becomes 1 and a step of 2.3 becomes 3.
                if (index == 1)
                    o.Step = Math.Max(Math.Ceiling(o.Step), 1d);

                return o;
            }

            internal void ApplyPercentMode()
            {
                // Returns without changes if any of the six items is missing, so partly built
                // dialogs are left untouched.
                if (InputTypeCombo == null || PercentPanelItem == null || QuantityContainer == null
                    || PercentRowItem == null || TargetContainer == null || InputTab == null)
                    return;

                // A combo value of 1 routes all four items through the DataManager helper, with
                // true for the first two and false for the other two. Any other value gives
                // TargetContainer false and sets the other three Visible flags directly to the
                // opposite pattern.
                if (Common.ႨႭ<ComboBoxItem>(InputTypeCombo, 'ʥ', 'ʕ') == 1)
                {
                    DataManager.ႠႳ<BaseItem>(TargetContainer, true, 297, 'Ē');
                    DataManager.ႠႳ<BaseItem>(PercentRowItem, true, 692, 'ʏ');
                    DataManager.ႠႳ<BaseItem>(QuantityContainer, false, 897, 'κ');
                    DataManager.ႠႳ<BaseItem>(PercentPanelItem, false, 738, '˙');
                }
                else
                {
                    DataManager.ႠႳ<BaseItem>(TargetContainer, false, 877, '͖');
                    PercentRowItem.Visible = false;
                    QuantityContainer.Visible = true;
                    PercentPanelItem.Visible = true;
                }

                // Redraws the tab so the toggled items take effect together.
                InputTab.Refresh();
            }

            /// <summary>
            /// Mirrors ApplyPercentMode for the account combo. EndContainer and RangeRowItem pair
            /// against StepPanelItem and LimitContainer.
            /// </summary>
            internal void ApplyRangeMode()
            {
                if (AccountCombo == null || LimitContainer == null || StepPanelItem == null
                    || RangeRowItem == null || EndContainer == null || InputTab == null)
                    return;

                if (Common.ႨႭ<ComboBoxItem>(AccountCombo, '̠', '̐') == 1)
                {
                    DataManager.ႠႳ<BaseItem>(EndContainer, true, 680, 'ʓ');
                    DataManager.ႠႳ<BaseItem>(RangeRowItem, true, 315, 'Ā');
                    DataManager.ႠႳ<BaseItem>(StepPanelItem, false, 214, 'í');
                    DataManager.ႠႳ<BaseItem>(LimitContainer, false, 593, 'ɪ');
                }
                else
                {
                    DataManager.ႠႳ<BaseItem>(EndContainer, false, 982, 'ϭ');
                    RangeRowItem.Visible = false;
                    StepPanelItem.Visible = true;
                    LimitContainer.Visible = true;
                }

                InputTab.Refresh();
            }
        }

        #endregion //Options

        internal sealed partial class ActivePanelSlot
        {
            public RibbonTabItem PeriodicityTab;
            public ButtonItem EditButton;
            public ButtonItem CopyButton;
            public ButtonItem DeleteButton;
            public ButtonItem Minute30Button;
            public ButtonItem ExportButton;
            public ButtonItem DayButton;
            public ButtonItem RefreshButton;
            public ButtonItem MonthButton;
            public ButtonItem HelpButton;

            /// <summary>
            /// Does nothing without a strategy UI and otherwise only passes it to
            /// RefreshPeriodicityChecks.
            /// </summary>
            public void BuildAppsMenu(ctlStrategy mStrategyUI)
            {
                if (mStrategyUI == null)
                    return;
                RefreshPeriodicityChecks(mStrategyUI);
            }
        }
    }
}
