/*
 * Ribbon handlers that turn the user's current choice into a range for the option evaluator and
 * push it to the ribbon's inputs. A combo's selected index, checked against the chosen
 * DataSelectionItem, decides which parameter gets a range, and that range is built from the
 * evaluator's current value. The input is then stored in an applier object that shares the
 * EvaluatorCallbackState through Context. The applier is queued with BeginInvoke, so it runs on
 * the form's UI thread after the current handler returns. The first combo feeds DateRangeApplier,
 * the second feeds ExpertDateRangeApplier, and ComboItemHolder follows the same pattern through
 * EvaluationState.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using galdaLio.Analysis;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class ButtonGroup2
        {
            /// <summary>
            /// Does nothing when no evaluator is open. Otherwise it clears the other two tool
            /// buttons and flips ClearButton.
            /// </summary>
            internal void OnChartToolClick(object sender, EventArgs e)
            {
                ctlOptionEvaluator evaluator = Owner.GetOptionEvaluator();
                if (evaluator == null)
                    return;
                RibbonStockScanner.ApplyButtonCheckState(PanButton, false, 987, 'Η');
                RibbonStockScanner.ApplyButtonCheckState(ClearButton2, false, 307, 'ſ');
                // The new checked state is the opposite of what IsButtonChecked reports, so each
                // click toggles the button.
                RibbonStockScanner.ApplyButtonCheckState(ClearButton, !IcebergStrategyPanel.IsButtonChecked(ClearButton, 668, 673), 318, 'Ų');
                // Branches on the state just set: checked selects the pan tool, unchecked the
                // clear tool.
                if (ClearButton.Checked)
                    evaluator.Chart3D_PanTool();
                else
                    evaluator.Chart3D_ClearTool();
            }
        }

        /// <summary>
        /// Context shared by both builders and their appliers. Owner, SelectionItem and Evaluator
        /// must be set before either Build method runs, because every branch reads them.
        /// </summary>
        internal sealed class EvaluatorCallbackState
        {
            public MainRibbonForm Owner;
            public DataSelectionItem SelectionItem;
            public ctlOptionEvaluator Evaluator;

            /// <summary>
            /// Only one combo index yields an input, and only when SelectionItem matches it. Any
            /// other pairing leaves Input null, and nothing is applied.
            /// </summary>
            internal void BuildInputs()
            {
                DateRangeApplier applier = new DateRangeApplier();
                applier.Context = this;
                // Starts as null so the check after the switch can tell whether any branch
                // produced a range.
                applier.Input = null;
                switch (FormGlobalLayout.GetSelectedIndex(Owner.ButtonGroup.FirstComboItem, 760, 722))
                {
                    case 0:
                        if (SelectionItem == DataSelectionItem.OptionPrice)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            IcebergStrategyPanel.SetInputParameter(input, InputParameterType.Asset, 421, 475);
                            // The range runs from 90% to 110% of the underlying price, and each
                            // bound passes through RoundedRatio. For a price of 100, the raw
                            // bounds are 90 and 110.
                            frmCalcoliRapidiCommissioni.SetMinimum(input, ProgressPanel.RoundedRatio(RibbonTPO.GetUnderlyingPrice(RibbonIcebergStrategyFinderResults.GetOptionCalc(Evaluator, 4, 64), 896, 'Φ') * 0.9, 5, '\u0096', 209), 303, 328);
                            ComponentHelpers.SetMaximum(input, ProgressPanel.RoundedRatio(RibbonTPO.GetUnderlyingPrice(RibbonIcebergStrategyFinderResults.GetOptionCalc(Evaluator, 519, 579), 152, '¾') * 1.1, 5, 'ʡ', 742), 112, 123);
                            applier.Input = input;
                        }
                        break;
                    case 1:
                        if (SelectionItem == DataSelectionItem.BE || SelectionItem == DataSelectionItem.CEP)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            IcebergStrategyPanel.SetInputParameter(input, InputParameterType.AssetRange, 826, 836);
                            // The minimum here comes from the analysis date helper and the maximum
                            // from ReadOptionEvaluatorValue. This is the range that
                            // DateRangeApplier later converts with FromOADate.
                            frmCalcoliRapidiCommissioni.SetMinimum(input, ctlSidebarStrategy.GetAnalysisDate(Evaluator, 'Ų', 'ě'), 765, 666);
                            ComponentHelpers.SetMaximum(input, Common.ReadOptionEvaluatorValue(Evaluator, 'ǡ', 434), 882, 889);
                            applier.Input = input;
                        }
                        break;
                    case 2:
                        if (SelectionItem == DataSelectionItem.CEG)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            IcebergStrategyPanel.SetInputParameter(input, InputParameterType.Volatility, 53, 75);
                            // The range runs from half to one and a half times the volatility. For
                            // a volatility of 0.25, Math.Round(0.375, 3) gives a maximum of 0.375.
                            input.Minimum = ProgressPanel.RoundedRatio(ProgressPanel.GetVolatility(Evaluator, '\u0085', 190) * 0.5, 3, 'ǒ', 405);
                            input.Maximum = Math.Round(Evaluator.Volatility * 1.5, 3);
                            applier.Input = input;
                        }
                        break;
                    case 3:
                        if (SelectionItem == DataSelectionItem.CEQ)
                        {
                            // Rounded to two decimals. A rate of 0.04 gives a minimum of 0.02 and
                            // a maximum of 0.06.
                            applier.Input = new OptionEvaluatorInput() { InputParameter = InputParameterType.RiskFreeRate, Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2), Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2) };
                        }
                        break;
                }
                if (applier.Input == null)
                    return;
                // Posting through BeginInvoke defers the UI updates until this handler has
                // returned. The applier keeps its own reference to Input and Context, so it needs
                // no further state from this call.
                Owner.BeginInvoke((MethodInvoker)applier.ApplyDateRange);
            }

            /// <summary>
            /// Mirrors BuildInputs but reads the second combo and hands the result to
            /// ExpertDateRangeApplier.
            /// </summary>
            internal void BuildAlternateInputs()
            {
                ExpertDateRangeApplier applier = new ExpertDateRangeApplier();
                applier.Context = this;
                applier.Input = null;
                switch (FormGlobalLayout.GetSelectedIndex(Owner.ButtonGroup.SecondComboItem, 289, 267))
                {
                    case 0:
                        if (SelectionItem == DataSelectionItem.OptionPrice)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            IcebergStrategyPanel.SetInputParameter(input, InputParameterType.Asset, 67, 61);
                            frmCalcoliRapidiCommissioni.SetMinimum(input, ProgressPanel.RoundedRatio(RibbonTPO.GetUnderlyingPrice(RibbonIcebergStrategyFinderResults.GetOptionCalc(Evaluator, 27, 95), 999, 'ρ') * 0.9, 5, 'ͭ', 810), 536, 639);
                            ComponentHelpers.SetMaximum(input, ProgressPanel.RoundedRatio(RibbonTPO.GetUnderlyingPrice(RibbonIcebergStrategyFinderResults.GetOptionCalc(Evaluator, 313, 381), 311, 'đ') * 1.1, 5, 'ɿ', 568), 568, 563);
                            applier.Input = input;
                        }
                        break;
                    case 1:
                        if (SelectionItem == DataSelectionItem.BE || SelectionItem == DataSelectionItem.CEP)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            IcebergStrategyPanel.SetInputParameter(input, InputParameterType.AssetRange, 231, 153);
                            // Unlike the first path, this range starts at 0, and its upper end is
                            // the analysis date value passed through RoundUpValue.
                            frmCalcoliRapidiCommissioni.SetMinimum(input, 0d, 1019, 924);
                            ComponentHelpers.SetMaximum(input, RibbonChart.RoundUpValue(ctlSidebarStrategy.GetAnalysisDate(Evaluator, '˪', 'ʃ'), 'Ű', 367), 887, 892);
                            applier.Input = input;
                        }
                        break;
                    case 2:
                        if (SelectionItem == DataSelectionItem.CEG)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            IcebergStrategyPanel.SetInputParameter(input, InputParameterType.Volatility, 479, 417);
                            input.Minimum = ProgressPanel.RoundedRatio(ProgressPanel.GetVolatility(Evaluator, 'Ɵ', 420) * 0.5, 3, '{', 60);
                            input.Maximum = Math.Round(Evaluator.Volatility * 1.5, 3);
                            applier.Input = input;
                        }
                        break;
                    case 3:
                        if (SelectionItem == DataSelectionItem.CEQ)
                        {
                            applier.Input = new OptionEvaluatorInput() { InputParameter = InputParameterType.RiskFreeRate, Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2), Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2) };
                        }
                        break;
                }
                if (applier.Input == null)
                    return;
                Owner.BeginInvoke((MethodInvoker)applier.ApplyExpertDates);
            }
        }

        /// <summary>
        /// Created per call by BuildInputs. Input is non-null by the time ApplyDateRange runs,
        /// since null inputs are never posted.
        /// </summary>
        internal sealed class DateRangeApplier
        {
            public OptionEvaluatorInput Input;
            public EvaluatorCallbackState Context;

            internal void ApplyDateRange()
            {
                // The evaluator receives the input before the form's controls are updated, so the
                // chart and the displayed bounds come from the same object.
                RibbonIcebergVolatilityFinder.SetChart3DXInput(Context.Evaluator, Input, 281, 315);
                frmMainImages.SetDoubleInputValue(Context.Owner.ButtonGroup.FirstDoubleInput, RibbonIcebergStrategyGridAnalysis.GetMinimumValue(Input, 923, 943), '<', 'L');
                frmMainImages.SetDoubleInputValue(Context.Owner.ButtonGroup.PriceInput, RibbonBroker.GetMaximum(Input, 486, 'Ʈ'), 'N', '>');
                // FromOADate throws when a bound lies outside the OLE Automation date range. The
                // catch leaves the date pickers as they were, while the double inputs above are
                // already set. If only the second conversion throws, the first date keeps its new
                // value.
                try
                {
                    Context.Owner.ButtonGroup.FirstDateInput.Value = DateTime.FromOADate(RibbonIcebergStrategyGridAnalysis.GetMinimumValue(Input, 94, 106));
                    Context.Owner.ButtonGroup.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same steps as DateRangeApplier, but targeting the second set of controls and using the
        /// SetChart3DZInput helper.
        /// </summary>
        private sealed class ExpertDateRangeApplier
        {
            public OptionEvaluatorInput Input;
            public EvaluatorCallbackState Context;

            internal void ApplyExpertDates()
            {
                ctlSidebarExpert.SetChart3DZInput(Context.Evaluator, Input, 430, 480);
                frmMainImages.SetDoubleInputValue(Context.Owner.ButtonGroup.SecondDoubleInput, RibbonIcebergStrategyGridAnalysis.GetMinimumValue(Input, 506, 462), 'ʝ', '˭');
                frmMainImages.SetDoubleInputValue(Context.Owner.ButtonGroup.FourthDoubleInput, RibbonBroker.GetMaximum(Input, 107, '#'), 'ˣ', 'ʓ');
                try
                {
                    Context.Owner.ButtonGroup.EndDateInput.Value = DateTime.FromOADate(RibbonIcebergStrategyGridAnalysis.GetMinimumValue(Input, 646, 690));
                    Context.Owner.ButtonGroup.FourthDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// ModeItem is the combo whose selected index chooses the input, and Owner supplies the
        /// evaluator and the thread used for BeginInvoke.
        /// </summary>
        private sealed class ComboItemHolder
        {
            public ComboBoxItem ModeItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Stops at the first missing piece: no evaluator, or an index for which
            /// BuildEvaluatorInput returns null.
            /// </summary>
            internal void OnModeChanged(object sender, EventArgs e)
            {
                EvaluationState state = new EvaluationState();
                state.Handler = this;
                state.Evaluator = Owner.GetOptionEvaluator();
                if (state.Evaluator == null)
                    return;
                state.Input = MainRibbonForm.BuildEvaluatorInput(FormGlobalLayout.GetSelectedIndex(ModeItem, 814, 772), state.Evaluator);
                if (state.Input == null)
                    return;
                // BindInputRanges runs later on the UI thread, using the evaluator and input
                // captured in this EvaluationState.
                Owner.BeginInvoke((MethodInvoker)state.BindInputRanges);
            }
        }

        private sealed partial class EvaluationState
        {
            /// <summary>
            /// Filled by OnModeChanged before BindInputRanges is queued. Handler links back to the
            /// combo holder that created this state.
            /// </summary>
            public ctlOptionEvaluator Evaluator;
            public OptionEvaluatorInput Input;
            public ComboItemHolder Handler;
        }
    }
}
