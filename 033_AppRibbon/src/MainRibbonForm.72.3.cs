/*
 * Fills five ribbon range controls (price, delta, gamma, risk-free rate and foreign risk-free
 * rate) from a strategy control's option-evaluator inputs. Each range follows one pattern: its
 * enable button is checked only when the matching input exists, and then its minimum, maximum and
 * step are copied from that input; otherwise fallback values are written. No range is touched
 * unless the strategy, its context and that context's security are all present.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Strategy;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using galdaLio;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using brameDor.Resources.UserControls;
using brameDor.Resources.Forms;
using brameDor.My;
using brameDor.Resources;
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        #region Private Types

        internal sealed partial class VolatilityPanelState
        {
            /// <summary>
            /// Ranges are rewritten in a fixed order, price first and foreign rate last, and each
            /// is handled on its own, so a missing input for one range does not affect the others.
            /// </summary>
            private void BindStrategyControls(ctlStrategy p)
            {
                if (!(p != null))
                {
                    return;
                }
                // The context is only tested for null; the security check below and the price
                // fallback each look it up again.
                var context = WelcomePanel.GetStrategyContext<AbstractPartControl>(p, 974, 931);
                if (!(context != null))
                {
                    return;
                }
                // With no security there is no last price for the price fallback, so the method
                // exits early and leaves every range as it was.
                if (frmMain.GetSecurity<StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(p, 808, 837), 419, 441) == null)
                {
                    return;
                }

                // The "as" cast yields null for any input that is not an OptionEvaluatorInput,
                // which then counts the same as having no input.
                var priceInput = chartStrategy.GetPriceInput<ctlStrategy>(p, 'ω', 'Ϋ') as OptionEvaluatorInput;
                RibbonOrderManager.SetItemChecked<ButtonItem>(this.PriceRange.EnableButton, priceInput != null, 751, 643);
                if (priceInput != null)
                {
                    this.PriceRange.SetMinimum(RibbonTPO.ReadLowerValue<OptionEvaluatorInput>(priceInput, 'ό', 983));
                    this.PriceRange.SetMaximum(ctlSidebarExpert.ReadUpperValue<OptionEvaluatorInput>(priceInput, 521, 582));
                    this.PriceRange.SetStep(RibbonTPO.ReadLowerValue<OptionEvaluatorInput>(priceInput, 'Ƚ', 545));
                }
                else
                {
                    // With no price input, the range collapses to one point at the security's last
                    // price: a last price of 105.5 gives minimum 105.5, maximum 105.5 and step 0.
                    double price = frmDataLogin.GetLastPrice<Security>(frmMain.GetSecurity<StrategyContext>(WelcomePanel.GetStrategyContext<AbstractPartControl>(p, 153, 244), 844, 854), 619, 514);
                    this.PriceRange.SetMinimum(price);
                    this.PriceRange.SetMaximum(price);
                    this.PriceRange.SetStep(0d);
                }

                var deltaInput = frmDataLogin.GetDeltaInput<ctlStrategy>(p, '̳', 784) as OptionEvaluatorInput;
                RibbonOrderManager.SetItemChecked<ButtonItem>(this.DeltaRange.EnableButton, deltaInput != null, 18, 126);
                if (deltaInput != null)
                {
                    this.DeltaRange.SetMinimum(RibbonTPO.ReadLowerValue<OptionEvaluatorInput>(deltaInput, 'έ', 950));
                    this.DeltaRange.SetMaximum(ctlSidebarExpert.ReadUpperValue<OptionEvaluatorInput>(deltaInput, 381, 306));
                    this.DeltaRange.SetStep(RibbonTPO.ReadLowerValue<OptionEvaluatorInput>(deltaInput, '"', 62));
                }
                else
                {
                    // The delta fallback collapses to a single value derived from the current day
                    // after NormalizeDate adjusts it by reference; the maximum is then read back
                    // from the minimum so both ends match exactly.
                    ControlEnabler range = this.DeltaRange;
                    DateTime today = RibbonIcebergVolatilityFinder.GetToday(56, 'V');
                    today = RibbonIcebergStrategySimpleGridAnalysis.NormalizeDate(ref today, 398, 503);
                    range.SetMinimum(ctlWelcome.ToDateValue(ref today, 814, 806));
                    this.DeltaRange.SetMaximum(this.DeltaRange.GetMinimum());
                    this.DeltaRange.SetStep(0d);
                }

                var gammaInput = RibbonIcebergStrategyMontecarlo.GetGammaInput<ctlStrategy>(p, 'ˎ', 674) as OptionEvaluatorInput;
                RibbonOrderManager.SetItemChecked<ButtonItem>(this.GammaRange.EnableButton, gammaInput != null, 78, 34);
                if (gammaInput != null)
                {
                    this.GammaRange.SetMinimum(RibbonTPO.ReadLowerValue<OptionEvaluatorInput>(gammaInput, '¸', 163));
                    this.GammaRange.SetMaximum(ctlSidebarExpert.ReadUpperValue<OptionEvaluatorInput>(gammaInput, 315, 372));
                    this.GammaRange.SetStep(RibbonTPO.ReadLowerValue<OptionEvaluatorInput>(gammaInput, 'Ǒ', 461));
                }
                else
                {
                    // Gamma, and both rate groups below, fall back to a fixed span of -10 to 10
                    // with step 0 instead of a single point.
                    this.GammaRange.SetMinimum(-10d);
                    this.GammaRange.SetMaximum(10d);
                    this.GammaRange.SetStep(0d);
                }

                var riskFreeRateInput = SettingsView.GetRiskFreeRateInput<ctlStrategy>(p, 'ϒ', 1021) as OptionEvaluatorInput;
                // Unlike the first three ranges, the rate groups set Checked directly and take
                // Minimum, Maximum and Step straight from the input's properties.
                this.RiskFreeRateGroup.EnableButton.Checked = riskFreeRateInput != null;
                if (riskFreeRateInput != null)
                {
                    this.RiskFreeRateGroup.SetMinimum(riskFreeRateInput.Minimum);
                    this.RiskFreeRateGroup.SetMaximum(riskFreeRateInput.Maximum);
                    this.RiskFreeRateGroup.SetStep(riskFreeRateInput.Step);
                }
                else
                {
                    this.RiskFreeRateGroup.SetMinimum(-10d);
                    this.RiskFreeRateGroup.SetMaximum(10d);
                    this.RiskFreeRateGroup.SetStep(0d);
                }

                // The foreign rate input comes from a method on the strategy control itself; a
                // null result leaves the button unchecked and applies the -10 to 10 fallback.
                var foreignRiskFreeRateInput = p.StrategyAnalysisGrid_GetForeignRiskFreeRateInput() as OptionEvaluatorInput;
                this.ForeignRiskFreeRateGroup.EnableButton.Checked = foreignRiskFreeRateInput != null;
                if (foreignRiskFreeRateInput != null)
                {
                    this.ForeignRiskFreeRateGroup.SetMinimum(foreignRiskFreeRateInput.Minimum);
                    this.ForeignRiskFreeRateGroup.SetMaximum(foreignRiskFreeRateInput.Maximum);
                    this.ForeignRiskFreeRateGroup.SetStep(foreignRiskFreeRateInput.Step);
                }
                else
                {
                    this.ForeignRiskFreeRateGroup.SetMinimum(-10d);
                    this.ForeignRiskFreeRateGroup.SetMaximum(10d);
                    this.ForeignRiskFreeRateGroup.SetStep(0d);
                }
            }
        }

        #endregion
    }
}
