/*
 * Builds the input ranges that an option evaluator chart uses, and switches which ribbon panels
 * are visible to match the current combo selections. CreateEvaluatorInput maps a parameter index
 * to a type, a minimum, a maximum and a percent flag. For the date parameter it walks a chain of
 * fallback dates to find an end date far enough from today. The nested binder copies two such
 * inputs into the owner's numeric and date editors, and passes its strategy back to the owner.
 * RibbonHelpPanel only declares the ribbon items that a second panel holds.
 */
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class ChartPanel3
        {
            /// <summary>
            /// Returns null when the strategy is null, when its first part lookup is null, or when
            /// index is outside 0 to 3. Otherwise it returns a new input with the matching
            /// parameter type and range.
            /// </summary>
            public static OptionEvaluatorInput CreateEvaluatorInput(int index, ctlStrategy strategy)
            {
                if (strategy == null)
                {
                    return null;
                }
                if ((object)StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 238, 'ë') == null)
                {
                    return null;
                }
                // This context is read only by the date case, which casts it to StrategyContext.
                // That path therefore needs the lookup to yield a StrategyContext.
                object context = StrategyChartPanel.GetStrategy<AbstractPartControl>(strategy, 648, 'ʍ');
                // These defaults are always replaced by one of the four cases, because every other
                // index returns early.
                InputParameterType parameter = InputParameterType.UnderlyingPrice;
                double minimum = 0d;
                double maximum = 0d;
                bool isPercent = true;
                switch (index)
                {
                    // Index 0 is the underlying price, with a symmetric range of -10 to 10 and
                    // IsPercent left true.
                    case 0:
                        parameter = InputParameterType.UnderlyingPrice;
                        minimum = -10d;
                        maximum = 10d;
                        break;
                    // Index 1 is the only case that sets IsPercent to false. Its bounds are OLE
                    // Automation date numbers, not offsets.
                    case 1:
                        {
                            parameter = InputParameterType.Date;
                            minimum = 0d;
                            DateTime today = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetCurrentDate('Ę', 356);
                            DateTime target = DateTime.MinValue;
                            // The payoff template date is the first choice of end date. If there
                            // is no template, target stays at DateTime.MinValue, so the next check
                            // fails and the fallbacks run.
                            if ((object)brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetPayoffTemplate<StrategyContext>(context as StrategyContext, 174, '´') != null)
                            {
                                target = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetTemplateDate<PayoffChartTemplate>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetPayoffTemplate<StrategyContext>(context as StrategyContext, 115, 'i'), 295, 344);
                            }
                            TimeSpan span = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.GetDifference(target, today, 'Ɵ', 'ƪ');
                            // Any candidate whose measured span from today is under 2 is rejected.
                            // The next source is then tried, in this order: the template date, the
                            // analysis date, the earliest expiry, and finally today plus 30.
                            if (brameDor.Resources.Forms.FrmSettings.GetDuration(ref span, 229, 217) < 2d)
                            {
                                target = StrategyChartPanel.GetAnalysisDate<StrategyContext>((StrategyContext)context, 734, 'ˣ');
                                span = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.GetDifference(target, today, 'ʅ', 'ʰ');
                                if (brameDor.Resources.Forms.FrmSettings.GetDuration(ref span, 836, 888) < 2d)
                                {
                                    StrategyContext strategyContext = (StrategyContext)context;
                                    // A null or empty expiry list skips this fallback, and target
                                    // keeps the rejected analysis date.
                                    if (strategyContext.Expiries != null && strategyContext.Expiries.Count > 0)
                                    {
                                        // Each expiry selection is turned into a date, and only
                                        // the dates for which IsLater returns true against today
                                        // are kept.
                                        List<DateTime> expiries = ((IEnumerable<OptionChainTradingClassExpirySelection>)strategyContext.Expiries)
                                            .Select(expiry => brameDor.Resources.UserControls.Sidebar.chartBacktest.GetExpiryDate<OptionChainTradingClassExpirySelection>(expiry, 252, 201))
                                            .Where(date => brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.IsLater(date, today, 'Ŭ', 359))
                                            .ToList();
                                        if (expiries.Count > 0)
                                        {
                                            // The list is sorted ascending, so element 0 is the
                                            // earliest date that passed the filter.
                                            expiries.Sort();
                                            target = expiries[0];
                                        }
                                    }
                                }
                            }
                            // The span is measured again because any of the branches above may
                            // have left a date that is still too close. The expiry fallback can
                            // also leave target unchanged.
                            span = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.GetDifference(target, today, 'ƍ', 'Ƹ');
                            if (brameDor.Resources.Forms.FrmSettings.GetDuration(ref span, 802, 798) < 2d)
                            {
                                // As the last resort, 30 days is passed with today. The maximum
                                // then does not depend on any strategy data.
                                target = brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.AddDays(ref today, 30d, 926, 'ϕ');
                            }
                            // Minimum is taken from today's value as returned by GetDate. Maximum
                            // drops the time of day from target. Both are stored as OLE Automation
                            // doubles, which the binder turns back into dates with FromOADate.
                            minimum = brameDor.frmConnectDataFeed.GetDate(ref today, 96, '.').ToOADate();
                            maximum = target.Date.ToOADate();
                            isPercent = false;
                            break;
                        }
                    case 2:
                        // Index 2 is volatility, with the same -10 to 10 percent range as the
                        // price.
                        parameter = InputParameterType.Volatility;
                        minimum = -10d;
                        maximum = 10d;
                        break;
                    case 3:
                        // Index 3 is the interest rate. Its range is a hundred times narrower than
                        // the others: -0.1 to 0.1.
                        parameter = InputParameterType.InterestRate;
                        minimum = -0.1;
                        maximum = 0.1;
                        break;
                    default:
                        return null;
                }
                return new OptionEvaluatorInput()
                {
                    InputParameter = parameter,
                    Minimum = minimum,
                    Maximum = maximum,
                    IsPercent = isPercent
                };
            }

            /// <summary>
            /// If any of the eight controls is null, nothing is changed. This guards calls made
            /// before the ribbon items exist.
            /// </summary>
            public void ShowParameterPanels()
            {
                if ((object)ParameterCombo == null || (object)ParameterPanel == null || (object)SecondaryPanelTwo == null
                    || (object)DatePanel == null || (object)ExpiryPanel == null || (object)ModePanel == null
                    || (object)ChartPanel == null || (object)EvaluatorTab == null)
                {
                    return;
                }
                // A selected index of 1 shows the chart, expiry and date panels. Any other index,
                // including none, shows the mode, secondary and parameter panels. The two groups
                // are never visible together.
                if (brameDor.frmAbout.GetSelectedIndex<DevComponents.DotNetBar.ComboBoxItem>(ParameterCombo, 190, 132) == 1)
                {
                    ChartPanel.Visible = true;
                    ExpiryPanel.Visible = true;
                    DatePanel.Visible = true;
                    ModePanel.Visible = false;
                    SecondaryPanelTwo.Visible = false;
                    ParameterPanel.Visible = false;
                }
                else
                {
                    ChartPanel.Visible = false;
                    ExpiryPanel.Visible = false;
                    DatePanel.Visible = false;
                    ModePanel.Visible = true;
                    SecondaryPanelTwo.Visible = true;
                    ParameterPanel.Visible = true;
                }
                ((DevComponents.DotNetBar.BaseItem)EvaluatorTab).Refresh();
            }

            /// <summary>
            /// Same pattern as ShowParameterPanels, driven by the second parameter combo and a
            /// different set of panels, with the same all-or-nothing null guard.
            /// </summary>
            public void ShowValuePanels()
            {
                if ((object)SecondParameterCombo == null || (object)MinimumPanel == null || (object)MaximumPanel == null
                    || (object)SecondaryPanelSeven == null || (object)EndDatePanel == null || (object)SecondaryPanelTen == null
                    || (object)ReportPanel == null || (object)EvaluatorTab == null)
                {
                    return;
                }
                // Index 1 shows the report, end date and seventh secondary panels. Every other
                // value shows the minimum, maximum and tenth secondary panels.
                if (brameDor.frmAbout.GetSelectedIndex<DevComponents.DotNetBar.ComboBoxItem>(SecondParameterCombo, 301, 279) == 1)
                {
                    ReportPanel.Visible = true;
                    EndDatePanel.Visible = true;
                    SecondaryPanelSeven.Visible = true;
                    SecondaryPanelTen.Visible = false;
                    MaximumPanel.Visible = false;
                    MinimumPanel.Visible = false;
                }
                else
                {
                    ReportPanel.Visible = false;
                    EndDatePanel.Visible = false;
                    SecondaryPanelSeven.Visible = false;
                    SecondaryPanelTen.Visible = true;
                    MaximumPanel.Visible = true;
                    MinimumPanel.Visible = true;
                }
                ((DevComponents.DotNetBar.BaseItem)EvaluatorTab).Refresh();
            }

            /// <summary>
            /// Links one ChartPanel3 to a pair of evaluator inputs and a strategy. Owner, both
            /// inputs and Strategy must be assigned before any method here is called, because each
            /// method dereferences them directly.
            /// </summary>
            private sealed class OptionInputBinder
            {
                public MainRibbonForm.ChartPanel3 Owner;

                public OptionEvaluatorInput MinimumEvaluatorInput;

                public OptionEvaluatorInput MaximumEvaluatorInput;

                public ctlStrategy Strategy;

                /// <summary>
                /// Writes both bounds of MinimumEvaluatorInput into the owner's start and maximum
                /// numeric editors, then writes the same bounds into the lower and start date
                /// editors. The values are read as OLE Automation dates.
                /// </summary>
                internal void LoadDateRange()
                {
                    BinaryStreamExtensions.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.SecondaryStartInput, brameDor.Resources.Forms.Ribbon.RibbonHelp.GetMinimum<OptionEvaluatorInput>(MinimumEvaluatorInput, 334, 294), 707, 757);
                    BinaryStreamExtensions.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.SecondaryMaximumInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.GetMaximum<OptionEvaluatorInput>(MinimumEvaluatorInput, 343, 345), 621, 603);
                    // FromOADate gives meaningful dates when the input came from the date case,
                    // whose bounds were produced by ToOADate.
                    Owner.SecondaryLowerDateInput.Value = DateTime.FromOADate(MinimumEvaluatorInput.Minimum);
                    Owner.SecondaryStartDateInput.Value = DateTime.FromOADate(MinimumEvaluatorInput.Maximum);
                }

                /// <summary>
                /// Mirrors LoadDateRange for MaximumEvaluatorInput, filling the value, minimum,
                /// upper and end date editors.
                /// </summary>
                internal void LoadExpiryRange()
                {
                    BinaryStreamExtensions.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.SecondaryValueInput, brameDor.Resources.Forms.Ribbon.RibbonHelp.GetMinimum<OptionEvaluatorInput>(MaximumEvaluatorInput, 789, 893), 505, 463);
                    BinaryStreamExtensions.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.SecondaryMinimumInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.GetMaximum<OptionEvaluatorInput>(MaximumEvaluatorInput, 464, 478), 839, 881);
                    Owner.SecondaryUpperDateInput.Value = DateTime.FromOADate(MaximumEvaluatorInput.Minimum);
                    Owner.SecondaryEndDateInput.Value = DateTime.FromOADate(MaximumEvaluatorInput.Maximum);
                }

                /// <summary>
                /// Forwards this binder's strategy to the owner's CollectZInputValues. The binder
                /// adds no logic of its own.
                /// </summary>
                internal void RefreshStrategy()
                {
                    Owner.CollectZInputValues(Strategy);
                }
            }
        }

        internal sealed partial class RibbonHelpPanel
        {
            /// <summary>
            /// Ribbon tab that holds this panel's items.
            /// </summary>
            public DevComponents.DotNetBar.RibbonTabItem ChartTab;

            /// <summary>
            /// Three combo items. Per their names, the first two select parameters and the third
            /// selects a chart mode.
            /// </summary>
            public DevComponents.DotNetBar.ComboBoxItem FirstParameterCombo;

            public DevComponents.DotNetBar.ComboBoxItem SecondParameterCombo;

            public DevComponents.DotNetBar.ComboBoxItem ChartModeItem;

            /// <summary>
            /// Numeric editors for the bounds, step, target, offset and tolerance values.
            /// </summary>
            public beeUI.beeDoubleInput LowerBoundInput;

            public beeUI.beeDoubleInput UpperBoundInput;

            public beeUI.beeDoubleInput StepInput;

            public beeUI.beeDoubleInput TargetInput;

            public beeUI.beeDoubleInput OffsetInput;

            public beeUI.beeDoubleInput ToleranceInput;

            /// <summary>
            /// Date editors, including a second start and end pair.
            /// </summary>
            public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;

            public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;

            public DevComponents.Editors.DateTimeAdv.DateTimeInput ExpiryDateInput;

            public DevComponents.Editors.DateTimeAdv.DateTimeInput MaxZDateInput;

            public DevComponents.Editors.DateTimeAdv.DateTimeInput AlternateStartDateInput;

            public DevComponents.Editors.DateTimeAdv.DateTimeInput AlternateEndDateInput;

            /// <summary>
            /// Control containers that host the panels, views and option controls inside the
            /// ribbon.
            /// </summary>
            public DevComponents.DotNetBar.ControlContainerItem PanelOne;

            public DevComponents.DotNetBar.ControlContainerItem PanelTwo;

            public DevComponents.DotNetBar.ControlContainerItem SingleViewContainer;

            public DevComponents.DotNetBar.ControlContainerItem MultiViewContainer;

            public DevComponents.DotNetBar.ControlContainerItem PanelThree;

            public DevComponents.DotNetBar.ControlContainerItem PanelFour;

            public DevComponents.DotNetBar.ControlContainerItem FirstOptionContainer;

            public DevComponents.DotNetBar.ControlContainerItem SecondOptionContainer;

            public DevComponents.DotNetBar.ControlContainerItem PanelFive;

            public DevComponents.DotNetBar.ControlContainerItem ChartContainer;

            public DevComponents.DotNetBar.ControlContainerItem PanelSeven;

            public DevComponents.DotNetBar.ControlContainerItem SummaryContainer;

            /// <summary>
            /// Three ribbon buttons, named only by their position.
            /// </summary>
            public DevComponents.DotNetBar.ButtonItem ButtonOne;

            public DevComponents.DotNetBar.ButtonItem ButtonTwo;

            public DevComponents.DotNetBar.ButtonItem ButtonThree;
        }
    }
}
