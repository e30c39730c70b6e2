/*
 * Keeps the 3D analysis options panel and a portfolio in step, in both directions. Loading checks
 * the portfolio and the owning form, copies the portfolio's chart tool, X and Y evaluator inputs
 * and output measure into the panel controls, then queues follow-up work on the form's thread.
 * Saving reads the controls back into two evaluator inputs and writes them, with the measure, only
 * when both could be built. The portfolio's 3D redraw is switched off while the chart settings
 * change. Combo indices 0 to 3 mean underlying, date, volatility and interest rate, both when
 * restoring and when building default ranges.
 */
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using System;
using System.Windows.Forms;

#nullable enable
namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
    internal sealed partial class OptionsPanel2
    {
        /// <summary>
        /// Returns without side effects when the portfolio is null or the form has no live window
        /// handle. BeginInvoke needs that handle, which is why the check comes before any work is
        /// queued.
        /// </summary>
        public void LoadPortfolioSettings(ctlIxroLioPortfolio p)
        {
            var context = new OptionContext();
            context.Owner = this;
            context.Portfolio = p;

            if (context.Portfolio == null)
                return;

            if (this.Form == null || this.Form.IsDisposed || !this.Form.IsHandleCreated)
                return;

            // Runs synchronously first so that the two BuildFromPortfolio calls below read combo
            // indices just restored from this portfolio rather than the previous ones.
            this.ApplyAnalysisSettings(context.Portfolio);

            var measure = new OutputMeasureContext();
            measure.Parent = context;
            measure.EvaluatorInput = BuildFromPortfolio(this.ExpiryCombo.SelectedIndex, measure.Parent.Portfolio);

            if (measure.EvaluatorInput != null)
            {
                // BeginInvoke only queues the call on the form's thread, so it runs after this
                // method returns and in the order queued.
                this.Form.BeginInvoke(new MethodInvoker(measure.ApplyEvaluatorInput));
            }

            var parameter = new ParameterContext();
            parameter.SettingsContext = context;
            parameter.ParameterValue = BuildFromPortfolio(this.ParameterTypeCombo.SelectedIndex, parameter.SettingsContext.Portfolio);

            if (parameter.ParameterValue != null)
            {
                this.Form.BeginInvoke(new MethodInvoker(parameter.ApplyParameterValue));
            }

            // Users without the OptionEvaluator3D permission also get the context's portfolio
            // applied; users with it do not.
            if (!UserInfo.HasPermission(UserPermissions.OptionEvaluator3D))
            {
                this.Form.BeginInvoke(new MethodInvoker(context.ApplyPortfolio));
            }
        }

        public void ApplyAnalysisSettings(ctlIxroLioPortfolio p)
        {
            if (p == null)
                return;

            // Redraw is off while several chart properties change and is turned back on in the
            // finally block, even if restoring throws.
            p.Analysis_Chart3D_RedrawEnabled = false;

            try
            {
                var input = p.Analysis_Chart3D_Tool;
                // At most one of the three buttons ends up checked; a tool value other than these
                // three leaves all unchecked.
                this.CloseButton.Checked = (input == Chart3DTool.PlanningRisk);
                this.ApplyButton.Checked = (input == Chart3DTool.SimpleStrike);
                this.BarPlotButton.Checked = (input == Chart3DTool.RmMin);

                if (p.Analysis_StrategyXValues is OptionEvaluatorInput o)
                {
                    // An unlisted parameter type leaves the combo's current selection unchanged.
                    switch (o.InputParameter)
                    {
                        case InputParameterType.Underlying:
                            this.ExpiryCombo.SelectedIndex = 0;
                            break;
                        case InputParameterType.Date:
                            this.ExpiryCombo.SelectedIndex = 1;
                            break;
                        case InputParameterType.Volatility:
                            this.ExpiryCombo.SelectedIndex = 2;
                            break;
                        case InputParameterType.InterestRate:
                            this.ExpiryCombo.SelectedIndex = 3;
                            break;
                        default:
                            break;
                    }

                    this.PriceInput.Value = o.Minimum;
                    this.RangeInput.Value = o.Maximum;

                    // Any exception from the date conversion or assignment is swallowed. A range
                    // that is not a valid date leaves the remaining date inputs at their old
                    // values.
                    try
                    {
                        this.StartDateInput.Value = DateTime.FromOADate(o.Minimum);
                        this.EndDateInput.Value = DateTime.FromOADate(o.Maximum);
                    }
                    catch
                    {
                    }
                }

                else
                {
                    // Without stored X values, the first index that differs from the Y combo's
                    // current selection is chosen. For example, Y at 0 gives X 1, and Y at 1 gives
                    // X 0.
                    for (Int32 i = 0; i < this.ExpiryCombo.Items.Count; i++)
                    {
                        if (this.ParameterTypeCombo.SelectedIndex != i)
                        {
                            this.ExpiryCombo.SelectedIndex = i;
                            break;
                        }
                    }
                }

                if (p.Analysis_StrategyYValues is OptionEvaluatorInput y)
                {
                    switch (y.InputParameter)
                    {
                        case InputParameterType.Underlying:
                            this.ParameterTypeCombo.SelectedIndex = 0;
                            break;
                        case InputParameterType.Date:
                            this.ParameterTypeCombo.SelectedIndex = 1;
                            break;
                        case InputParameterType.Volatility:
                            this.ParameterTypeCombo.SelectedIndex = 2;
                            break;
                        case InputParameterType.InterestRate:
                            this.ParameterTypeCombo.SelectedIndex = 3;
                            break;
                        default:
                            break;
                    }

                    this.MinimumInput.Value = y.Minimum;
                    this.DividendInput.Value = y.Maximum;

                    try
                    {
                        this.EndDateInput2.Value = DateTime.FromOADate(y.Minimum);
                        this.MaximumDateInput.Value = DateTime.FromOADate(y.Maximum);
                    }
                    catch
                    {
                    }
                }

                else
                {
                    // Mirrors the X fallback. It compares against the X selection that was made
                    // above.
                    for (Int32 i = 0; i < this.ParameterTypeCombo.Items.Count; i++)
                    {
                        if (this.ExpiryCombo.SelectedIndex != i)
                        {
                            this.ParameterTypeCombo.SelectedIndex = i;
                            break;
                        }
                    }
                }

                // Selects the combo item whose value equals the stored measure cast to Int32.
                ComboItem.SetComboItem(this.OutputMeasureCombo, (Int32)p.Analysis_Chart3D_OutputMeasure);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a partly restored panel is possible.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                p.Analysis_Chart3D_RedrawEnabled = true;
            }
        }

        public void SaveAnalysisSettings(ctlIxroLioPortfolio p)
        {
            if (p == null)
                return;

            // Each axis is read from its own combo, two numeric inputs and two date inputs.
            var xValues = BuildEvaluatorInputFromDates(this.ExpiryCombo, this.PriceInput, this.RangeInput, this.StartDateInput, this.EndDateInput);
            var yValues = BuildEvaluatorInputFromDates(this.ParameterTypeCombo, this.MinimumInput, this.DividendInput, this.EndDateInput2, this.MaximumDateInput);

            // If either axis cannot be built, the portfolio is left untouched, so X and Y are
            // never saved one without the other.
            if (!(xValues is OptionEvaluatorInput x))
                return;

            if (!(yValues is OptionEvaluatorInput y))
                return;

            p.Analysis_Chart3D_RedrawEnabled = false;
            p.Analysis_StrategyXValues = x;
            p.Analysis_StrategyYValues = y;

            // The second argument is passed through as the fallback for GetComboValue.
            var measure = (AnalysisMeasureType)ComboItem.GetComboValue(this.OutputMeasureCombo, 1);
            p.Analysis_Chart3D_OutputMeasure = measure;
            p.Analysis_Chart3D_RedrawEnabled = true;
        }

        /// <summary>
        /// Builds the default range for combo index n: percent ranges ±10 step 1 for underlying and
        /// volatility, ±0.1 step 0.02 for interest rate, and for date a range from today to the
        /// expiry. Any other index yields null.
        /// </summary>
        private static OptionEvaluatorInput? BuildEvaluatorInput(Int32 n, DateTime expiry)
        {
            InputParameterType def = InputParameterType.Underlying;
            Double min = 0.0d;
            Double max = 0.0d;
            Double step = 0.0d;
            Boolean isPercent = true;
            switch (n)
            {
                case 0:
                    def = InputParameterType.Underlying;
                    min = -10.0d;
                    max = 10.0d;
                    step = 1.0d;
                    break;
                case 1:
                    def = InputParameterType.Date;
                    // Dates are held as OLE Automation day numbers, so the range is measured in
                    // days.
                    min = DateTime.Now.Date.ToOADate();
                    max = expiry.Date.ToOADate();
                    // Splits the span into at most about 50 whole-day steps. A span of 120 days
                    // gives a step of Ceiling(2.4) = 3.
                    step = Math.Ceiling((max - min) / 50.0d);
                    isPercent = false;
                    break;
                case 2:
                    def = InputParameterType.Volatility;
                    min = -10.0d;
                    max = 10.0d;
                    step = 1.0d;
                    break;
                case 3:
                    def = InputParameterType.InterestRate;
                    min = -0.1d;
                    max = 0.1d;
                    step = 0.02d;
                    break;
                default:
                    return null;
            }

            OptionEvaluatorInput input = new OptionEvaluatorInput()
            {
                InputParameter = def,
                Minimum = min,
                Maximum = max,
                Step = step,
                IsPercent = isPercent
            };

            return input;
        }
    }
}
