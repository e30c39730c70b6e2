/*
 * Nested helpers of the main ribbon form that move values between option-evaluator range inputs
 * and the strategy panel, and that switch the 3D chart's mouse tools. The two binder classes each
 * read one OptionEvaluatorInput, write two numeric inputs and two date pickers on
 * Parent.MainForm.StrategyItems, and then ask that panel to redo a layout. The tool handlers share
 * three ribbon buttons and forward the chosen tool to whatever ctlOptionEvaluator the owner form
 * currently returns. InputContext builds a range input only when the period combo and the selected
 * data item agree, then hands it to a DateValueWriter that runs later through BeginInvoke.
 */
using elbeRen;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Tools;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Input and Parent must both be set before ApplyDateRange runs, because the method
        /// dereferences each of them without a null check.
        /// </summary>
        private sealed class DateRangeBinder
        {
            public OptionEvaluatorInput Input;

            public MainRibbonForm.AnalysisRibbonState Parent;

            internal void ApplyDateRange()
            {
                // Both double inputs are written through WelcomeForm.SetInputValue rather than by
                // assigning a property, unlike the two date pickers below.
                WelcomeForm.SetInputValue<DoubleInput>(Parent.MainForm.StrategyItems.ThresholdInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႤႰ(brameDor.Resources.Forms.Ribbon.RibbonTPO.Ⴓ<OptionEvaluatorInput>(Input, 'λ', 928), 5, 310, 276), 392, 509);
                WelcomeForm.SetInputValue<DoubleInput>(Parent.MainForm.StrategyItems.LowerBoundInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႤႰ(brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.Ⴄ<OptionEvaluatorInput>(Input, 601, 534), 5, 771, 801), 961, 948);
                // The pickers take DateTime values, so the stored doubles are read as OLE
                // Automation dates: the whole part counts days and a fraction such as 0.5 means
                // noon.
                Parent.MainForm.StrategyItems.StartDateInput.Value = DateTime.FromOADate(brameDor.Resources.Forms.Ribbon.RibbonTPO.Ⴓ<OptionEvaluatorInput>(Input, 'Ļ', 288));
                // The range's upper end, Input.Maximum, is used directly as the expiry date.
                Parent.MainForm.StrategyItems.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
                // Called last, after all four controls already hold their new values.
                Parent.MainForm.StrategyItems.ApplyTabLayout();
            }
        }

        /// <summary>
        /// Follows the same steps as DateRangeBinder but targets the spread, upper-bound, end-date
        /// and max-date controls and finishes with ApplyChartLayout instead of ApplyTabLayout.
        /// </summary>
        private sealed class RibbonMarker
        {
            public OptionEvaluatorInput Input;

            public MainRibbonForm.AnalysisRibbonState Parent;

            internal void ApplyVolatilityRange()
            {
                WelcomeForm.SetInputValue<DoubleInput>(Parent.MainForm.StrategyItems.SpreadInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႤႰ(brameDor.Resources.Forms.Ribbon.RibbonTPO.Ⴓ<OptionEvaluatorInput>(Input, 'Ϻ', 993), 5, 242, 208), 533, 608);
                WelcomeForm.SetInputValue<DoubleInput>(Parent.MainForm.StrategyItems.UpperBoundInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႤႰ(brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.Ⴄ<OptionEvaluatorInput>(Input, 103, 40), 5, 184, 154), 742, 659);
                Parent.MainForm.StrategyItems.EndDateInput.Value = DateTime.FromOADate(brameDor.Resources.Forms.Ribbon.RibbonTPO.Ⴓ<OptionEvaluatorInput>(Input, '\u034F', 852));
                // As in DateRangeBinder, Input.Maximum is converted as an OLE Automation date.
                Parent.MainForm.StrategyItems.MaxDateInput.Value = DateTime.FromOADate(Input.Maximum);
                Parent.MainForm.StrategyItems.ApplyChartLayout();
            }
        }

        /// <summary>
        /// The three buttons and OwnerForm must be assigned before any handler is attached, since
        /// none of the handlers checks them for null.
        /// </summary>
        private sealed class ChartToolHandlers
        {
            public ButtonItem RotateItem;

            public ButtonItem ZoomItem;

            public ButtonItem PanItem;

            public MainRibbonForm OwnerForm;

            internal void OnRotateToolClick(object sender, EventArgs e)
            {
                // Like the zoom and pan handlers, "as" is used so an evaluator of some other type
                // simply returns.
                ctlOptionEvaluator evaluator = OwnerForm.GetOptionEvaluator() as ctlOptionEvaluator;
                if (evaluator == null)
                {
                    return;
                }
                // The rotate button is passed the negation of a value read from itself, while zoom
                // and pan are both passed false, so one click turns off the other two tools.
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(RotateItem, !brameDor.MethodExtensions.Ⴗ<ButtonItem>(RotateItem, 551, 'ɕ'), 674, 718);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(ZoomItem, false, 620, 512);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(PanItem, false, 278, 378);
                // Checked decides the result after the toggle: a first click selects rotation, and
                // a second click on the same button clears any tool.
                if (RotateItem.Checked)
                {
                    evaluator.Chart3D_RotateTool();
                }
                else
                {
                    evaluator.Chart3D_ClearTool();
                }
            }

            internal void OnZoomToolClick(object sender, EventArgs e)
            {
                ctlOptionEvaluator evaluator = OwnerForm.GetOptionEvaluator() as ctlOptionEvaluator;
                if (evaluator == null)
                {
                    return;
                }
                // Mirrors the rotate handler with the roles swapped: rotate and pan get false and
                // zoom is toggled.
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(RotateItem, false, 512, 620);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(ZoomItem, !brameDor.MethodExtensions.Ⴗ<ButtonItem>(ZoomItem, 955, 'ω'), 142, 226);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(PanItem, false, 32, 76);
                if (ZoomItem.Checked)
                {
                    evaluator.Chart3D_ZoomTool();
                }
                else
                {
                    evaluator.Chart3D_ClearTool();
                }
            }

            internal void OnPanToolClick(object sender, EventArgs e)
            {
                ctlOptionEvaluator evaluator = OwnerForm.GetOptionEvaluator() as ctlOptionEvaluator;
                if (evaluator == null)
                {
                    return;
                }
                // Rotate and zoom get false and pan is toggled, so pan follows the same
                // toggle-then-check pattern.
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(RotateItem, false, 19, 127);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(ZoomItem, false, 820, 856);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(PanItem, !brameDor.MethodExtensions.Ⴗ<ButtonItem>(PanItem, 321, 'ĳ'), 934, 970);
                if (PanItem.Checked)
                {
                    evaluator.Chart3D_PanTool();
                }
                else
                {
                    evaluator.Chart3D_ClearTool();
                }
            }
        }

        private sealed partial class InputContext
        {
            public MainRibbonForm Owner;

            public DataSelectionItem SelectedItem;

            public ctlOptionEvaluator Evaluator;

            /// <summary>
            /// Produces at most one range input and schedules it; when nothing matches, Input stays
            /// null and no work is queued.
            /// </summary>
            internal void BuildScenarioInputs()
            {
                MainRibbonForm.DateValueWriter writer = new MainRibbonForm.DateValueWriter();
                writer.Updater = this;
                // Starting from null is what lets the check after the switch detect that no case
                // matched.
                writer.Input = null;

                // Values other than 0 to 3 fall outside every case and leave the writer without an
                // input.
                switch (brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႳႥ<ComboBoxItem>(Owner.StrategyItems.FirstPeriodCombo, 267, 349))
                {
                    case 0:
                        // The combo choice alone is not enough; the selected data item must name
                        // the same parameter, or the case builds nothing.
                        if (SelectedItem == DataSelectionItem.UnderlyingPrice)
                        {
                            OptionEvaluatorInput priceInput = new OptionEvaluatorInput();
                            brameDor.Resources.Forms.frmMainImages.ႤႷ<OptionEvaluatorInput>(priceInput, InputParameterType.UnderlyingPrice, 299, 278);
                            // The lower bound is 90% of a value taken from the evaluator, and the
                            // next line uses 110%, so a value of 100 gives factors of 90 and 110
                            // before the outer call is applied.
                            UiStrings.ApplyRange<OptionEvaluatorInput>(priceInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႤႰ(brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႣႷ<OptionCalc>(brameDor.Resources.Forms.Ribbon.RibbonTPO.ႥႥ<ctlOptionEvaluator>(Evaluator, 5, 'h'), 712, 'ˠ') * 0.9, 5, 226, 192), 863, '͝');
                            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႷ<OptionEvaluatorInput>(priceInput, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႤႰ(brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.ႣႷ<OptionCalc>(brameDor.Resources.Forms.Ribbon.RibbonTPO.ႥႥ<ctlOptionEvaluator>(Evaluator, 681, '˄'), 895, '͗') * 1.1, 5, 696, 666), 771, 774);
                            writer.Input = priceInput;
                        }
                        break;
                    case 1:
                        // Both Date and DaysToExpiration produce an input of type Date, so either
                        // selection shares this case.
                        if (SelectedItem == DataSelectionItem.Date || SelectedItem == DataSelectionItem.DaysToExpiration)
                        {
                            OptionEvaluatorInput dateInput = new OptionEvaluatorInput();
                            brameDor.Resources.Forms.frmMainImages.ႤႷ<OptionEvaluatorInput>(dateInput, InputParameterType.Date, 162, 159);
                            // The range ends here come straight from the evaluator with no
                            // scaling, unlike the price and volatility cases.
                            UiStrings.ApplyRange<OptionEvaluatorInput>(dateInput, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴜ<ctlOptionEvaluator>(Evaluator, 'ų', 'Ÿ'), 199, 'Å');
                            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႷ<OptionEvaluatorInput>(dateInput, brameDor.Resources.Forms.Ribbon.RibbonTPO.ႥႣ<ctlOptionEvaluator>(Evaluator, 703, 671), 684, 681);
                            writer.Input = dateInput;
                        }
                        break;
                    case 2:
                        if (SelectedItem == DataSelectionItem.Volatility)
                        {
                            OptionEvaluatorInput volatilityInput = new OptionEvaluatorInput();
                            brameDor.Resources.Forms.frmMainImages.ႤႷ<OptionEvaluatorInput>(volatilityInput, InputParameterType.Volatility, 642, 703);
                            // The bounds are half and one and a half times the volatility; a
                            // volatility of 0.2 gives a maximum of Math.Round(0.3, 3) = 0.3.
                            volatilityInput.Minimum = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႤႰ(brameDor.Resources.Forms.Ribbon.RibbonTPO.ႥႣ<ctlOptionEvaluator>(Evaluator, 304, 273) * 0.5, 3, 591, 621);
                            volatilityInput.Maximum = Math.Round(Evaluator.Volatility * 1.5, 3);
                            writer.Input = volatilityInput;
                        }
                        break;
                    case 3:
                        if (SelectedItem == DataSelectionItem.RiskFreeRate)
                        {
                            // The rate range is rounded to two places: a rate of 0.04 gives 0.02
                            // to 0.06, while 0.035 gives Math.Round(0.0175, 2) = 0.02 and
                            // Math.Round(0.0525, 2) = 0.05.
                            writer.Input = new OptionEvaluatorInput
                            {
                                InputParameter = InputParameterType.RiskFreeRate,
                                Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2),
                                Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2)
                            };
                        }
                        break;
                }

                if (writer.Input != null)
                {
                    // BeginInvoke posts WriteDates to the form's message loop and returns at once,
                    // so the write runs on the UI thread after the current handler has finished.
                    Owner.BeginInvoke(new MethodInvoker(writer.WriteDates));
                }
            }
        }
    }
}
