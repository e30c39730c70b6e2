/*
 * Builds option-evaluator inputs for a strategy and switches which ribbon panels are visible from
 * two combo-box selections. BuildOptionInput turns a selector index into a parameter type with a
 * minimum and a maximum, searching several sources for an expiry date. The two visibility methods
 * follow one pattern: they check that every control they touch is set, show one set of panels and
 * hide the other, then refresh the strategy tab. UpdateContext bundles an owner panel, two inputs
 * and a strategy so they can be written back into the owner's controls and saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio;
using IxroLio.UI;
using DataFeed;
using IxroLio.Strategy.Controls;
using brameDor;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    partial class MainRibbonForm
    {
        internal sealed partial class WatchlistPanel
        {
            /// <summary>
            /// Maps index 0 to 3 onto underlying price, date, volatility and interest rate; the
            /// result is null when the strategy or its context lookup is missing, or when the index
            /// is out of range.
            /// </summary>
            public static OptionEvaluatorInput BuildOptionInput(int index, ctlStrategy strategy)
            {
                if (strategy == null)
                {
                    return null;
                }

                if (WelcomePanel.GetStrategyContext<AbstractPartControl>(strategy, 663, 762) == null)
                {
                    return null;
                }

                StrategyContext context = (StrategyContext)WelcomePanel.GetStrategyContext<AbstractPartControl>(strategy, 142, 227);
                // Defaults chosen for percent ranges; only the date case below turns IsPercent
                // off.
                InputParameterType parameterType = InputParameterType.UnderlyingPrice;
                double minimum = 0d;
                double maximum = 0d;
                bool isPercent = true;

                switch (index)
                {
                    // Price and volatility (case 2) use the same -10 to 10 percent span.
                    case 0:
                        parameterType = InputParameterType.UnderlyingPrice;
                        minimum = -10d;
                        maximum = 10d;
                        break;

                    case 1:
                        DateTime today = DateTime.Today;
                        parameterType = InputParameterType.Date;
                        minimum = 0d;

                        DateTime expiry = DateTime.MinValue;
                        // The expiry is searched in order: the payoff template, the context
                        // expiry, the earliest listed expiry from today on, and finally today plus
                        // 30 days.
                        if (MainWindow.GetPayoffTemplate<StrategyContext>(context, 202, 147) != null)
                        {
                            expiry = RibbonIcebergStrategyCharts.GetTemplateExpiry(MainWindow.GetPayoffTemplate<StrategyContext>(context, 884, 813));
                        }

                        // Under two days counts as unusable; DateTime.MinValue, left when there is
                        // no template, gives a large negative span and so also falls through.
                        if ((expiry - today).TotalDays < 2d)
                        {
                            expiry = RibbonIcebergPortfolio.GetContextExpiry(context);
                        }

                        if ((expiry - today).TotalDays < 2d && context.Expiries != null && context.Expiries.Count > 0)
                        {
                            // Keeps only expiries on or after today; if the earliest of these is
                            // today or tomorrow, the check below still replaces it.
                            List<DateTime> dates = context.Expiries
                                .Select((OptionChainTradingClassExpirySelection selection) => DataManagerExt.GetExpiryDate(selection))
                                .Where(date => date >= today)
                                .ToList();
                            if (dates != null && dates.Count > 0)
                            {
                                dates.Sort();
                                expiry = dates[0];
                            }
                        }

                        if ((expiry - today).TotalDays < 2d)
                        {
                            // With no usable expiry found, maximum ends 30 OA units (30 days)
                            // above minimum.
                            expiry = today.AddDays(30d);
                        }

                        // Both bounds are OLE Automation dates, whole days since the OA epoch, so
                        // the range reads as a day count rather than a percent.
                        minimum = today.Date.ToOADate();
                        maximum = expiry.Date.ToOADate();
                        isPercent = false;
                        break;

                    case 2:
                        parameterType = InputParameterType.Volatility;
                        minimum = -10d;
                        maximum = 10d;
                        break;

                    case 3:
                        parameterType = InputParameterType.InterestRate;
                        // Interest rate uses a narrower span, -0.1 to 0.1.
                        minimum = -0.1d;
                        maximum = 0.1d;
                        break;

                    default:
                        return null;
                }

                return new OptionEvaluatorInput
                {
                    InputParameter = parameterType,
                    Minimum = minimum,
                    Maximum = maximum,
                    IsPercent = isPercent
                };
            }

            /// <summary>
            /// Returns silently if any control is unset; selection 1 shows the action, date and
            /// precision panels, and any other index shows the output, minimum and parameter
            /// panels.
            /// </summary>
            public void UpdateContainerVisibility()
            {
                if (AnalysisTypeCombo == null || ParameterPanel == null || MinimumPanel == null || PrecisionPanel == null
                    || DatePanel == null || OutputPanel == null || ActionPanel == null || StrategyTab == null)
                {
                    return;
                }

                if (AnalysisTypeCombo.SelectedIndex == 1)
                {
                    ActionPanel.Visible = true;
                    DatePanel.Visible = true;
                    PrecisionPanel.Visible = true;
                    OutputPanel.Visible = false;
                    MinimumPanel.Visible = false;
                    ParameterPanel.Visible = false;
                }
                else
                {
                    ActionPanel.Visible = false;
                    DatePanel.Visible = false;
                    PrecisionPanel.Visible = false;
                    OutputPanel.Visible = true;
                    MinimumPanel.Visible = true;
                    ParameterPanel.Visible = true;
                }

                // Redraws the tab so the changed panel layout is shown.
                StrategyTab.Refresh();
            }

            /// <summary>
            /// Same pattern, driven by ZInputTypeCombo: index 1 shows the footer, Z input and combo
            /// panels, and otherwise the analysis panel, tolerance row and step panel are shown.
            /// </summary>
            public void UpdateSecondaryVisibility()
            {
                if (ZInputTypeCombo == null || StepPanel == null || ToleranceRow == null || ComboPanel == null
                    || ZInputPanel == null || AnalysisPanel == null || FooterPanel == null || StrategyTab == null)
                {
                    return;
                }

                if (ZInputTypeCombo.SelectedIndex == 1)
                {
                    FooterPanel.Visible = true;
                    ZInputPanel.Visible = true;
                    ComboPanel.Visible = true;
                    AnalysisPanel.Visible = false;
                    ToleranceRow.Visible = false;
                    StepPanel.Visible = false;
                }
                else
                {
                    FooterPanel.Visible = false;
                    ZInputPanel.Visible = false;
                    ComboPanel.Visible = false;
                    AnalysisPanel.Visible = true;
                    ToleranceRow.Visible = true;
                    StepPanel.Visible = true;
                }

                StrategyTab.Refresh();
            }

            /// <summary>
            /// Owner and both inputs must be set before the apply methods run, as each method reads
            /// them without checking.
            /// </summary>
            private sealed class UpdateContext
            {
                public WatchlistPanel Owner;
                public OptionEvaluatorInput PrimaryInput;
                public OptionEvaluatorInput SecondaryInput;
                public ctlStrategy Strategy;

                internal void ApplyPrimaryInput()
                {
                    // Each bound goes both into a numeric input and, through FromOADate, into a
                    // date input; the date pair is meaningful only when the input came from the
                    // date case.
                    Owner.ParameterInput.Value = PrimaryInput.Minimum;
                    Owner.StepInput.Value = PrimaryInput.Maximum;
                    Owner.StartDateInput.Value = System.DateTime.FromOADate(PrimaryInput.Minimum);
                    Owner.EndDateInput.Value = System.DateTime.FromOADate(PrimaryInput.Maximum);
                }

                internal void ApplySecondaryInput()
                {
                    Owner.MinimumInput.Value = SecondaryInput.Minimum;
                    Owner.MaximumInput.Value = SecondaryInput.Maximum;
                    Owner.MinimumDateInput.Value = System.DateTime.FromOADate(SecondaryInput.Minimum);
                    Owner.MaximumDateInput.Value = System.DateTime.FromOADate(SecondaryInput.Maximum);
                }

                internal void SaveOwnerSettings()
                {
                    // Passes the stored strategy to the owner's SaveSettings.
                    Owner.SaveSettings(Strategy);
                }
            }
        }
    }
}
