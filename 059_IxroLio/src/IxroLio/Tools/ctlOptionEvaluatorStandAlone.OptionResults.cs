/*
 * Recomputes and shows an option's price and Greeks from the settings held in OptionSettings, and
 * handles the type, convention and help controls around that display. RefreshOptionResults builds
 * a new calculation engine only when the configured engine name differs from the current one. It
 * then pushes every setting into the engine and writes each result through FormatGreekLabel,
 * raising one of two events at the end. The combo helpers map between combo selections and Type or
 * FXPremiumConvention values by scanning the ComboItem entries, and the input-change handlers
 * funnel into SaveCalcInputs.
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
        private void RefreshOptionResults()
        {
            if (OptionSettings == null)
            {
                return;
            }

            bool calcReplaced = false;
            // A true result from the empty-value check stops the refresh before any engine is
            // built or any label is touched.
            if (ProbabilityMapCalculator.IsEmptyValue<string>(OptionSettings.PricingEngine, '˚', 657))
            {
                return;
            }

            // The type name of the current engine, or an empty string when there is none, so a
            // missing engine always counts as a mismatch below.
            string currentEngine = Evaluator.CalcObject != null
                ? PremiumEntryList.GetTypeName<Type>(Evaluator.CalcObject.GetType(), 195, '\u00AD')
                : string.Empty;

            // The engine is rebuilt only on a name mismatch, so repeated refreshes with the same
            // engine reuse one instance and skip the layout work.
            if (currentEngine != OptionSettings.PricingEngine)
            {
                // An unresolved name returns here, leaving the existing engine in place and all
                // labels unchanged.
                Type engineType = Properties.Resources.ResolveType<string>(OptionSettings.PricingEngine, 'ȹ', 'Ȏ');
                if (engineType == null)
                {
                    return;
                }

                calcReplaced = true;
                // The old engine is disposed before the new one is created. If the created object
                // is not an OptionCalc, the `as` cast yields null, CalcObject stays null, and the
                // next refresh tries the rebuild again because the name check then sees an empty
                // string.
                if (Evaluator.CalcObject != null)
                {
                    Evaluator.CalcObject.Dispose();
                }
                Evaluator.CalcObject = Activator.CreateInstance(engineType) as OptionCalc;
                if (Evaluator.CalcObject == null)
                {
                    return;
                }

                // Each input control's visibility follows one flag from the required-input set
                // read from the new engine's type.
                OptionCalcRequiredInputs requiredInputs = LongShortPremiumIntelligence.SerializationSupport.GetOptionRequiredInputs<Type>(Evaluator.CalcObject.GetType(), 959, 961);
                VolatilityInput.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.STRIKE);
                ForeignRiskFreeRateInput.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE);
                DividendYieldInput.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.UPPER_BARRIER);
                CarryRateInput.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.LOWER_BARRIER);
                PremiumConventionCombo.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.PREMIUM_CONVENTION);
                DeltaConventionCombo.Visible = requiredInputs.HasFlag(OptionCalcRequiredInputs.DELTA_CONVENTION);

                CurrentPage = 0;
                // Description labels are set after the panel refresh, and each one's visibility
                // follows IsControlActive for the input it sits beside.
                LongShortPremiumIntelligence.SerializationSupport.RefreshControl<Control>(InputPanel, 736, 722);
                DescriptionLabel1.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(VolatilityInput, 'Ǫ', 'Ǳ');
                DescriptionLabel32.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(ForeignRiskFreeRateInput, 'ƣ', 'Ƹ');
                Evaluator.ValueLabel21.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(DividendYieldInput, 'Ù', 'Â');
                DescriptionLabel33.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(CarryRateInput, 'Ȗ', 'ȍ');
                DescriptionLabel34.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(PremiumConventionCombo, 'α', 'Ϊ');
                DescriptionLabel35.Visible = Resources.ctlStrategyEvaluator.IsControlActive<Control>(DeltaConventionCombo, '|', 'g');
                InputPanel.ResumeLayout(true);
                Evaluator.ResultsPanel.Height = Evaluator.ResultsPanel.Height + CurrentPage;
                UpdateScrollLayout();
            }

            // This return covers a refresh with no engine change while no engine exists, so the
            // setter calls below never get a null target.
            if (Evaluator.CalcObject == null)
            {
                return;
            }

            // Every setting is pushed between two SetCalcEnabled calls, false first and true last,
            // so any new input belongs between them.
            LongShortPremiumIntelligence.PIEntry.SetCalcEnabled<OptionCalc>(Evaluator.CalcObject, false, 338, 'ĩ');
            SkewCalculator.SetOptionInputs<OptionCalc>(Evaluator.CalcObject, OptionSettings.Underlying, 459, 'ǣ');
            ProbabilityMapCalculator.SetOptionParameters<OptionCalc>(Evaluator.CalcObject, OptionSettings.Strike, 239, '©');
            DpdChartControl.SetExpiryDate<OptionCalc>(Evaluator.CalcObject, OptionSettings.ExpiryDate, 96, 'v');
            LongShortPremiumIntelligence.CtlPremiumIntelligence.SetAnalysisDate<OptionCalc>(Evaluator.CalcObject, OptionSettings.AnalysisDate, 104, '\u0018');
            ProbabilityMapCalculator.SetOptionParameters<OptionCalc>(Evaluator.CalcObject, OptionSettings.RiskFreeRate, 631, 'Ȱ');
            ProbabilityMapCalculator.SetOptionParameters<OptionCalc>(Evaluator.CalcObject, OptionSettings.ForeignRiskFreeRate, 803, 'ͫ');
            SkewCalculator.SetOptionInputs<OptionCalc>(Evaluator.CalcObject, OptionSettings.Volatility, 370, 'ś');
            SkewCalculator.SetOptionInputs<OptionCalc>(Evaluator.CalcObject, OptionSettings.UpperBarrier, 861, 'ͷ');
            SkewCalculator.SetOptionInputs<OptionCalc>(Evaluator.CalcObject, OptionSettings.LowerBarrier, 468, 'ǿ');
            ctlOptionEvaluatorChart2D.SetPremiumConvention<OptionCalc>(Evaluator.CalcObject, OptionSettings.PremiumConvention, '\u001F', 80);
            ctlOptionEvaluator.SetDeltaConvention<OptionCalc>(Evaluator.CalcObject, OptionSettings.DeltaConvention, 891, 876);
            LongShortPremiumIntelligence.PIEntry.SetCalcEnabled<OptionCalc>(Evaluator.CalcObject, true, 369, 'Ċ');

            // The value label takes its decimal count from LayoutRows, while every Greek below
            // uses a fixed 4 decimals.
            FormatGreekLabel(Evaluator.ValueLabel, PremiumEntryList.GetOptionValue<OptionCalc>(Evaluator.CalcObject, 'ϋ', 928), LayoutRows);
            FormatGreekLabel(DescriptionLabel5, SkewCalculator.GetOptionGreek<OptionCalc>(Evaluator.CalcObject, 40, 80), 4);
            FormatGreekLabel(DescriptionLabel4, Evaluator.CalcObject.Gamma, 4);
            FormatGreekLabel(DescriptionLabel3, Evaluator.CalcObject.Theta, 4);
            FormatGreekLabel(Evaluator.VegaLabel, Evaluator.CalcObject.Vega, 4);
            FormatGreekLabel(DescriptionLabel2, Evaluator.CalcObject.Rho, 4);
            FormatGreekLabel(DescriptionLabel13, Evaluator.CalcObject.Vanna, 4);
            FormatGreekLabel(DescriptionLabel14, Evaluator.CalcObject.Charm, 4);
            FormatGreekLabel(Evaluator.SpeedLabel, Evaluator.CalcObject.Speed, 4);
            FormatGreekLabel(DescriptionLabel15, Evaluator.CalcObject.Zomma, 4);
            FormatGreekLabel(DescriptionLabel16, Evaluator.CalcObject.Color, 4);
            FormatGreekLabel(Evaluator.VetaLabel, Evaluator.CalcObject.Veta, 4);
            FormatGreekLabel(Evaluator.VommaLabel, Evaluator.CalcObject.Vomma, 4);
            FormatGreekLabel(Evaluator.UltimaLabel, Evaluator.CalcObject.Ultima, 4);
            FormatGreekLabel(DescriptionLabel17, Evaluator.CalcObject.TimeValue, 4);

            // A new engine raises CalcObjectChanged so listeners can attach to the new instance;
            // otherwise only ValueChangedHandler fires. The two events never fire together on one
            // refresh.
            if (calcReplaced)
            {
                // Copying the event to a local before the null check means a handler removed
                // between the check and the call cannot cause a null invocation.
                EventHandler<OptionCalc> calcChanged = Evaluator.CalcObjectChanged;
                if (calcChanged == null)
                {
                    return;
                }
                calcChanged.Invoke(this, Evaluator.CalcObject);
                return;
            }

            ValueChangedHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds a numeric format string and writes the value with it. A null label is ignored.
        /// For decimals of 4 the format is a looked-up prefix plus "####", so up to four optional
        /// fractional digits appear and trailing zeros are dropped. A decimals value of zero or
        /// less uses a separate cached format instead. InvariantCulture keeps the decimal separator
        /// fixed whatever the user's regional settings are.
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
        /// Both input-change handlers do the same thing, saving the current inputs on every change.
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
        /// Opens one of two looked-up targets with Process.Start, picking the first when the
        /// current language differs from the enum's default value and the second otherwise.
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

        private void HandleDataTypeChanged(object sender, EventArgs e)
        {
            // Inputs are saved only when the selection resolves to a Type, so an empty or non-type
            // selection is ignored.
            if (GetSelectedType() == null)
            {
                return;
            }
            SaveCalcInputs();
        }

        /// <summary>
        /// Matches by type name string rather than by Type reference, so two Type objects whose
        /// names are equal count as the same item. The first matching index wins. A null type or no
        /// match leaves the current selection unchanged.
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
                // Entries that are not ComboItem, or whose Value is not a Type, are skipped rather
                // than ending the scan.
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
        /// Returns null in three cases: there is no selection, the selection is not a ComboItem, or
        /// its Value is null or not a Type.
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
        /// Selects the first item whose value equals the given convention. If nothing matches, the
        /// current selection is kept.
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
                // Unboxing to the enum throws when Value is null or holds a different boxed type.
                // The empty catch makes the loop skip such items and keep scanning.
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
        /// Returns the enum default when the combo is disabled, when nothing is selected, or when
        /// the value fails to unbox. Callers therefore cannot tell these cases apart from an item
        /// that really holds the default convention.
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
