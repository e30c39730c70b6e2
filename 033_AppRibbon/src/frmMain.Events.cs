/*
 * Helper classes for the main ribbon form carry a form, an evaluator and an option input from an
 * event handler to an update that runs later. BuildInputs chooses a range for the current chart
 * style and posts RangeUpdater.UpdateRange to the form's message queue. The combo-box handler does
 * the same with InputDateSyncer.ApplyDates. The posted methods dereference Parent, Input and
 * Evaluator without checks, so those fields are set before posting. Other handlers toggle the
 * chart crosshair and rebuild ribbon tabs or reapply the selection when the evaluator's view or
 * selection changes.
 */
using System;
using System.Windows.Forms;
using elbeRen;
using galdaLio;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class OptionInputBuilder
        {
            /// <summary>
            /// Chart style indexes 0 to 3 stand for price, days, volatility and rate. An input is
            /// built only when SelectedItem matches the item for that index. Any other index, or a
            /// mismatch, leaves Input null, and nothing is posted.
            /// </summary>
            internal void BuildInputs()
            {
                RangeUpdater updater = new RangeUpdater();
                updater.Parent = this;
                updater.Input = null;
                switch (Form.ChartControls.ChartStyleItem.SelectedIndex)
                {
                    case 0:
                        if (SelectedItem == DataSelectionItem.UnderlyingPrice)
                        {
                            galdaLio.OptionEvaluatorInput priceInput = new galdaLio.OptionEvaluatorInput();
                            priceInput.InputParameter = galdaLio.InputParameterType.UnderlyingPrice;
                            // The price range is 10% either side of the current underlying price,
                            // rounded to 5 decimals; for example, a price of 50 gives 45 to 55.
                            priceInput.Minimum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 0.9, 5);
                            priceInput.Maximum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 1.1, 5);
                            updater.Input = priceInput;
                        }
                        break;
                    case 1:
                        if (SelectedItem == DataSelectionItem.DaysToExpiry)
                        {
                            galdaLio.OptionEvaluatorInput daysInput = new galdaLio.OptionEvaluatorInput();
                            daysInput.InputParameter = galdaLio.InputParameterType.DaysToExpiry;
                            // Days run from zero up to the evaluator's remaining days, so 30 days
                            // gives a range of 0 to 30.
                            daysInput.Minimum = 0d;
                            daysInput.Maximum = Convert.ToDouble(Evaluator.DaysToExpiry);
                            updater.Input = daysInput;
                        }
                        break;
                    case 2:
                        if (SelectedItem == DataSelectionItem.Volatility)
                        {
                            galdaLio.OptionEvaluatorInput volatilityInput = new galdaLio.OptionEvaluatorInput();
                            volatilityInput.InputParameter = galdaLio.InputParameterType.Volatility;
                            // Volatility spans half to one and a half times its current value,
                            // rounded to 3 decimals; for example, 0.2 gives 0.1 to 0.3.
                            volatilityInput.Minimum = Math.Round(Evaluator.Volatility * 0.5, 3);
                            volatilityInput.Maximum = Math.Round(Evaluator.Volatility * 1.5, 3);
                            updater.Input = volatilityInput;
                        }
                        break;
                    case 3:
                        if (SelectedItem == DataSelectionItem.RiskFreeRate)
                        {
                            // The rate uses the same half-to-one-and-a-half span, rounded to 2
                            // decimals, so a rate of 0.04 gives 0.02 to 0.06.
                            galdaLio.OptionEvaluatorInput rateInput = new galdaLio.OptionEvaluatorInput()
                            {
                                InputParameter = galdaLio.InputParameterType.RiskFreeRate,
                                Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2)
                            };
                            rateInput.Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2);
                            updater.Input = rateInput;
                        }
                        break;
                }

                // BeginInvoke queues UpdateRange on the form's UI thread, so it runs after
                // BuildInputs has returned rather than inside it.
                if (updater.Input != null)
                {
                    ((Control)this.Form).BeginInvoke(new MethodInvoker(updater.UpdateRange));
                }
            }
        }

        /// <summary>
        /// Applies an input to the evaluator's X axis. The bounds then go to the strike and rate
        /// fields, and are read again as OLE Automation dates for the start and expiry date fields.
        /// </summary>
        private sealed class DateRangeApplier
        {
            public galdaLio.OptionEvaluatorInput Input;
            public MainRibbonForm.OptionInputBuilder Parent;

            public DateRangeApplier() { }

            internal void ApplyDateRange()
            {
                this.Parent.Evaluator.SetInputX(Input);
                this.Parent.Form.ChartControls.StrikeInput.Value = Input.Minimum;
                this.Parent.Form.ChartControls.RateInput.Value = Input.Maximum;
                // DateTime.FromOADate throws ArgumentException outside the OLE Automation date
                // range. When that happens, the empty catch leaves the date fields unchanged,
                // while the numeric fields set above keep their new values.
                try
                {
                    this.Parent.Form.ChartControls.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                    this.Parent.Form.ChartControls.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The Y-axis counterpart posted by BuildInputs: it sets the evaluator's Y input, then
        /// copies the bounds into the volatility and dividend fields and the end and valuation date
        /// fields.
        /// </summary>
        private sealed class RangeUpdater
        {
            public galdaLio.OptionEvaluatorInput Input;
            public MainRibbonForm.OptionInputBuilder Parent;

            public RangeUpdater() { }

            internal void UpdateRange()
            {
                this.Parent.Evaluator.SetInputY(Input);
                this.Parent.Form.ChartControls.VolatilityInput.Value = Input.Minimum;
                this.Parent.Form.ChartControls.DividendInput.Value = Input.Maximum;
                // Bounds that are not valid OLE Automation dates make FromOADate throw. The catch
                // swallows this, so only the two date fields keep their earlier values.
                try
                {
                    this.Parent.Form.ChartControls.EndDateInput.Value = DateTime.FromOADate(Input.Minimum);
                    this.Parent.Form.ChartControls.ValuationDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reacts to a change in the combo box held in Item. It returns without doing anything when
        /// the form has no option evaluator or when no input can be built.
        /// </summary>
        private sealed class ComboBoxChangeHandler
        {
            public DevComponents.DotNetBar.ComboBoxItem Item;
            public MainRibbonForm Form;

            public ComboBoxChangeHandler() { }

            internal void OnItemChanged(object sender, EventArgs e)
            {
                InputDateSyncer syncer = new InputDateSyncer();
                syncer.Parent = this;
                syncer.Evaluator = Form.GetOptionEvaluator();
                if (syncer.Evaluator == null)
                {
                    return;
                }

                // The combo box's selected index and the current evaluator decide the input; a
                // null result means there is nothing to apply.
                syncer.Input = BuildEvaluatorInput(this.Item.SelectedIndex, syncer.Evaluator);
                if (syncer.Input == null)
                {
                    return;
                }

                ((Control)Form).BeginInvoke(new MethodInvoker(syncer.ApplyDates));
            }
        }

        /// <summary>
        /// Applies an input through the evaluator's general SetInput and mirrors it into the spread
        /// input fields. There is no try around FromOADate here, so both bounds must be valid OLE
        /// Automation dates.
        /// </summary>
        private sealed class InputDateSyncer
        {
            public IxroLio.Tools.ctlOptionEvaluator Evaluator;
            public galdaLio.OptionEvaluatorInput Input;
            public MainRibbonForm.ComboBoxChangeHandler Parent;

            public InputDateSyncer() { }

            internal void ApplyDates()
            {
                this.Evaluator.SetInput(Input);
                // Only the numeric fields are rounded to 5 decimals; the date fields below convert
                // the unrounded bounds.
                this.Parent.Form.SpreadInput.VolatilityInput.Value = Math.Round(Input.Minimum, 5);
                this.Parent.Form.SpreadInput.MaxPriceInput.Value = Math.Round(Input.Maximum, 5);
                this.Parent.Form.SpreadInput.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                this.Parent.Form.SpreadInput.EndDateInput.Value = DateTime.FromOADate(Input.Maximum);
                // Called after all four fields are set, so the what-if ribbon reads the new
                // values.
                this.Parent.Form.SpreadInput.UpdateWhatIfRibbon();
            }
        }

        private sealed class ButtonHolder
        {
            public DevComponents.DotNetBar.ButtonItem Button;
            public MainRibbonForm Form;

            public ButtonHolder() { }

            /// <summary>
            /// When GetOptionEvaluator returns null or something that is not a ctlOptionEvaluator,
            /// the method returns before toggling, so the button's checked state stays as it was.
            /// </summary>
            internal void OnCrosshairClick(object sender, EventArgs e)
            {
                object evaluator = Form.GetOptionEvaluator();
                if (!(evaluator is ctlOptionEvaluator))
                {
                    return;
                }

                // The button is flipped first and its new state is copied to the chart, which
                // keeps the checked mark and the crosshair in step.
                this.Button.Checked = !this.Button.Checked;
                ((ctlOptionEvaluator)evaluator).Chart2D_HasCrosshair = this.Button.Checked;
            }
        }

        private sealed class EvaluatorClosure
        {
            public MainRibbonForm Form;
            public IxroLio.Tools.ctlOptionEvaluator Evaluator;

            public EvaluatorClosure() { }

            /// <summary>
            /// Ribbon tabs are rebuilt on every view change. After that, the Chart2D view refreshes
            /// the evaluator input and every other view loads it.
            /// </summary>
            internal void OnViewChanged(object sender, EventArgs e)
            {
                this.Form.ApplyRibbonTabs(this.Form.CreateRibbonControl(), true);
                if (Evaluator.ViewMode != ctlOptionEvaluator.OptionEvaluatorViewMode.Chart2D)
                {
                    this.Form.LoadEvaluatorInput(Evaluator);
                    return;
                }

                this.Form.RefreshEvaluatorInput(Evaluator);
            }

            /// <summary>
            /// The selection goes to ApplySelection in the Chart2D view and to ApplyOptionSelection
            /// in the Chart3D view; any other view mode ignores it.
            /// </summary>
            internal void OnSelectionChanged(object sender, DataSelectionItem selection)
            {
                ctlOptionEvaluator.OptionEvaluatorViewMode viewMode = Evaluator.ViewMode;
                if (viewMode == ctlOptionEvaluator.OptionEvaluatorViewMode.Chart2D)
                {
                    this.Form.ApplySelection(Evaluator, selection);
                    return;
                }

                if (viewMode == ctlOptionEvaluator.OptionEvaluatorViewMode.Chart3D)
                {
                    this.Form.ApplyOptionSelection(Evaluator, selection);
                }
            }
        }

        private sealed partial class EvaluatorContext
        {
            public MainRibbonForm Form;
            public IxroLio.Tools.DataSelectionItem Selection;
            public IxroLio.Tools.ctlOptionEvaluator Evaluator;

            public EvaluatorContext()
            {
            }
        }
    }
}
