/*
 * Keeps an option calculator in step with OptionSettings and shows its value and Greeks in labels.
 * When the settings name a pricing engine whose type name differs from the current calculator's,
 * the engine type is resolved and the old calculator is disposed. A new one is then created, and
 * only the inputs and description labels it requires are shown. The settings are then written into
 * the calculator between SetCalcEnabled calls, and the results are formatted into labels.
 * Afterwards CalcChanged or ValueChangedHandler fires, depending on whether the calculator was
 * replaced. The helpers below map combo selections to Types and FXPremiumConvention values, and
 * the input handlers save inputs through SaveCalcInputs.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using elbeRen;
using beeUI;
using DataFeed;
using PremiumIntelligenceUi;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorStandAlone : UserControl
    {
        /// <summary>
        /// Several conditions end the refresh with no update and no event: no settings, the
        /// PricingEngine check, an engine type that can't be resolved, or a failed creation.
        /// </summary>
        private void RefreshOptionResults()
        {
            if (OptionSettings == null)
            {
                return;
            }

            // Decides which event fires at the end: CalcChanged when a new calculator was built,
            // ValueChangedHandler otherwise.
            bool calcReplaced = false;
            if (ProbabilityMapCalculator.IsEmptyValue<string>(OptionSettings.PricingEngine, '˚', 657))
            {
                return;
            }

            // The engine is matched by type name string, not by Type identity; with no calculator
            // the comparison uses string.Empty.
            string currentEngine = Evaluator.Calc != null
                ? PremiumEntryList.GetTypeName<Type>(Evaluator.Calc.GetType(), 195, '\u00AD')
                : string.Empty;

            if (currentEngine != OptionSettings.PricingEngine)
            {
                // The as-cast turns any non-Type result into null, and in that case the current
                // calculator stays in place.
                Type engineType = Properties.Resources.ResolveType<string>(OptionSettings.PricingEngine, 'ȹ', 'Ȏ') as Type;
                if (engineType == null)
                {
                    return;
                }

                calcReplaced = true;
                if (Evaluator.Calc != null)
                {
                    // The old calculator is disposed before the new one is created, so if creation
                    // yields null, Evaluator.Calc is left null for later refreshes.
                    Evaluator.Calc.Dispose();
                }
                // Activator.CreateInstance needs a public parameterless constructor and throws
                // without one; the as-cast turns a type that is not an OptionCalc into null.
                Evaluator.Calc = Activator.CreateInstance(engineType) as OptionCalc;
                if (Evaluator.Calc == null)
                {
                    return;
                }

                // The flags decide each optional input's visibility on its own; for example,
                // Volatility|DividendYield shows just those two and hides the other four.
                OptionCalcRequiredInputs requiredInputs = LongShortPremiumIntelligence.SerializationSupport.GetOptionRequiredInputs<Type>(Evaluator.Calc.GetType(), 959, 961);
                VolatilityInput.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.Volatility);
                ForeignRiskFreeRateInput.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.ForeignRiskFreeRate);
                DividendYieldInput.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.DividendYield);
                CarryRateInput.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.CarryRate);
                PremiumConventionCombo.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.PremiumConvention);
                DeltaConventionCombo.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.DeltaConvention);

                // CurrentPage is reset here and later added to the ResultsPanel height.
                CurrentPage = 0;
                LongShortPremiumIntelligence.SerializationSupport.RefreshControl<Control>(InputPanel, 736, 722);
                // Each description label follows its input through the helper, so these lines must
                // come after the input visibilities above are set.
                DescriptionLabel1.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(VolatilityInput, 'Ǫ', 'Ǳ');
                DescriptionLabel32.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(ForeignRiskFreeRateInput, 'ƣ', 'Ƹ');
                Evaluator.DividendYieldLabel.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(DividendYieldInput, 'Ù', 'Â');
                DescriptionLabel33.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(CarryRateInput, 'Ȗ', 'ȍ');
                DescriptionLabel34.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(PremiumConventionCombo, 'α', 'Ϊ');
                DescriptionLabel35.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(DeltaConventionCombo, '|', 'g');
                // ResumeLayout(true) runs any pending layout of the panel before the results
                // height and scroll layout are recomputed.
                InputPanel.ResumeLayout(true);
                Evaluator.ResultsPanel.Height = Evaluator.ResultsPanel.Height + CurrentPage;
                UpdateScrollLayout();
            }

            // Also reached when the engine did not change, so it guards a calculator that was
            // already null.
            if (Evaluator.Calc == null)
            {
                return;
            }

            // Every setting is written between SetCalcEnabled(false) and SetCalcEnabled(true), and
            // the results are read only after the re-enable.
            LongShortPremiumIntelligence.PIEntry.SetCalcEnabled<OptionCalc>(Evaluator.Calc, false, 338, 'ĩ');
            SkewCalculator.SetOptionInputs<OptionCalc>(Evaluator.Calc, OptionSettings.Underlying, 459, 'ǣ');
            ProbabilityMapCalculator.SetOptionParameters<OptionCalc>(Evaluator.Calc, OptionSettings.Strike, 239, '©');
            DpdChartControl.SetExpiryDate<OptionCalc>(Evaluator.Calc, OptionSettings.ExpiryDate, 96, 'v');
            LongShortPremiumIntelligence.CtlPremiumIntelligence.SetAnalysisDate<OptionCalc>(Evaluator.Calc, OptionSettings.AnalysisDate, 104, '\u0018');
            ProbabilityMapCalculator.SetOptionParameters<OptionCalc>(Evaluator.Calc, OptionSettings.RiskFreeRate, 631, 'Ȱ');
            ProbabilityMapCalculator.SetOptionParameters<OptionCalc>(Evaluator.Calc, OptionSettings.ForeignRiskFreeRate, 803, 'ͫ');
            SkewCalculator.SetOptionInputs<OptionCalc>(Evaluator.Calc, OptionSettings.Volatility, 370, 'ś');
            SkewCalculator.SetOptionInputs<OptionCalc>(Evaluator.Calc, OptionSettings.UpperBarrier, 861, 'ͷ');
            SkewCalculator.SetOptionInputs<OptionCalc>(Evaluator.Calc, OptionSettings.LowerBarrier, 468, 'ǿ');
            ctlOptionEvaluatorChart2D.SetPremiumConvention<OptionCalc>(Evaluator.Calc, OptionSettings.PremiumConvention, '\u001F', 80);
            ctlOptionEvaluator.SetDeltaConvention<OptionCalc>(Evaluator.Calc, OptionSettings.DeltaConvention, 891, 876);
            LongShortPremiumIntelligence.PIEntry.SetCalcEnabled<OptionCalc>(Evaluator.Calc, true, 369, 'Ċ');

            // The value is shown with LayoutRows decimals; every Greek below uses four.
            FormatGreekLabel(Evaluator.ValueLabel, PremiumEntryList.GetOptionValue<OptionCalc>(Evaluator.Calc, 'ϋ', 928), LayoutRows);
            FormatGreekLabel(DescriptionLabel5, SkewCalculator.GetOptionGreek<OptionCalc>(Evaluator.Calc, 40, 80), 4);
            FormatGreekLabel(DescriptionLabel4, Evaluator.Calc.Gamma, 4);
            FormatGreekLabel(DescriptionLabel3, Evaluator.Calc.Theta, 4);
            FormatGreekLabel(Evaluator.VegaLabel, Evaluator.Calc.Vega, 4);
            FormatGreekLabel(DescriptionLabel2, Evaluator.Calc.Rho, 4);
            FormatGreekLabel(DescriptionLabel13, Evaluator.Calc.Vanna, 4);
            FormatGreekLabel(DescriptionLabel14, Evaluator.Calc.Charm, 4);
            FormatGreekLabel(Evaluator.SpeedLabel, Evaluator.Calc.Speed, 4);
            FormatGreekLabel(DescriptionLabel15, Evaluator.Calc.Zomma, 4);
            FormatGreekLabel(DescriptionLabel16, Evaluator.Calc.Color, 4);
            FormatGreekLabel(Evaluator.VetaLabel, Evaluator.Calc.Veta, 4);
            FormatGreekLabel(Evaluator.VommaLabel, Evaluator.Calc.Vomma, 4);
            FormatGreekLabel(Evaluator.UltimaLabel, Evaluator.Calc.Ultima, 4);
            FormatGreekLabel(DescriptionLabel17, Evaluator.Calc.TimeValue, 4);

            // When the calculator was replaced, only CalcChanged fires, carrying the new instance,
            // and ValueChangedHandler is skipped.
            if (calcReplaced)
            {
                // The delegate is copied to a local before the null check, so an unsubscribe
                // between the check and the call can't cause a null invocation.
                EventHandler<OptionCalc> calcChanged = Evaluator.CalcChanged;
                if (calcChanged == null)
                {
                    return;
                }
                calcChanged.Invoke(this, Evaluator.Calc);
                return;
            }

            ValueChangedHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null label is ignored. For positive decimals the format is a looked-up prefix followed
        /// by that many '#' characters (4 gives "####"); '#' is an optional digit, so trailing
        /// zeros are dropped. Zero or negative decimals use a separate cached format.
        /// InvariantCulture keeps the decimal separator '.' whatever the user's locale.
        /// </summary>
        private static void FormatGreekLabel(Label label, double value, int decimals)
        {
            if (label == null)
            {
                return;
            }

            string format;
            if (decimals > 0)
            {
                format = Forms.frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceGrid.FilterSortClosure), 8, 518045603) + new string('#', decimals);
            }
            else
            {
                format = ctlMontecarlo.GetCachedString(2, 26, 300327531);
            }
            label.Text = value.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This handler and the next both only save the current inputs.
        /// </summary>
        private void OnFirstInputChanged(object sender, EventArgs e)
        {
            SaveCalcInputs();
        }

        private void OnSecondInputChanged(object sender, EventArgs e)
        {
            SaveCalcInputs();
        }

        /// <summary>
        /// Opens one of two looked-up help targets with Process.Start, depending on whether the
        /// current language differs from the enum's default value.
        /// </summary>
        private void OpenHelpLink(object sender, EventArgs e)
        {
            if (ProbabilityMapCalculator.GetCurrentLanguage(472, 451) != default(LanguageSettings.Language))
            {
                Process.Start(LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(30, 6, 2000926017));
                return;
            }
            Process.Start(LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(0, 5, 2000925835));
        }

        /// <summary>
        /// Inputs are saved only when the selected item carries a Type.
        /// </summary>
        private void HandleDataTypeChanged(object sender, EventArgs e)
        {
            if (GetSelectedType() == null)
            {
                return;
            }
            SaveCalcInputs();
        }

        /// <summary>
        /// Matches items by type name string rather than by Type reference, and the first match
        /// wins. A null type or no match leaves the current selection unchanged.
        /// </summary>
        private void SelectComboItemByType(Type type)
        {
            if (type == null)
            {
                return;
            }

            string typeName = PremiumEntryList.GetTypeName<Type>(type, 505, 'Ɨ');
            int selectedIndex = -1;
            for (int i = 0; i < OptionTypeCombo.Items.Count; i++)
            {
                ComboItem item = OptionTypeCombo.Items[i] as ComboItem;
                if (item == null)
                {
                    continue;
                }
                Type itemType = item.Value as Type;
                if (itemType == null)
                {
                    continue;
                }
                if (PremiumEntryList.GetTypeName<Type>(itemType, 111, '\u0001') == typeName)
                {
                    selectedIndex = i;
                    break;
                }
            }

            if (selectedIndex >= 0)
            {
                OptionTypeCombo.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected, when the item is not a ComboItem, or when its
        /// value is not a Type.
        /// </summary>
        private Type GetSelectedType()
        {
            ComboItem selectedItem = OptionTypeCombo.SelectedItem as ComboItem;
            if (selectedItem == null)
            {
                return null;
            }
            if (selectedItem.Value == null)
            {
                return null;
            }
            return selectedItem.Value as Type;
        }

        /// <summary>
        /// Items whose value can't be unboxed to FXPremiumConvention throw inside the try, and the
        /// empty catch skips them. If nothing matches, the selection is left as it was.
        /// </summary>
        private void SelectConvention(FXPremiumConvention convention)
        {
            int selectedIndex = -1;
            for (int i = 0; i < PremiumConventionCombo.Items.Count; i++)
            {
                ComboItem item = PremiumConventionCombo.Items[i] as ComboItem;
                if (item == null)
                {
                    continue;
                }
                try
                {
                    if ((FXPremiumConvention)item.Value == convention)
                    {
                        selectedIndex = i;
                        break;
                    }
                }
                catch
                {
                }
            }

            if (selectedIndex >= 0)
            {
                PremiumConventionCombo.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Returns default(FXPremiumConvention) in three cases: a disabled combo, no ComboItem
        /// selected, or a value that can't be unboxed. The check is on Enabled, not on the Visible
        /// flag set during the refresh.
        /// </summary>
        private FXPremiumConvention GetSelectedConvention2()
        {
            if (!PremiumConventionCombo.Enabled)
            {
                return default(FXPremiumConvention);
            }

            ComboItem selectedItem = PremiumConventionCombo.SelectedItem as ComboItem;
            if (selectedItem == null)
            {
                return default(FXPremiumConvention);
            }

            FXPremiumConvention convention;
            try
            {
                convention = (FXPremiumConvention)selectedItem.Value;
            }
            catch
            {
                convention = default(FXPremiumConvention);
            }
            return convention;
        }
    }
}
