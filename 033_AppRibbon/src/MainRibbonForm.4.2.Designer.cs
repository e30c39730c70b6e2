namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class AlertHost
        {
            public void ApplyStrategyInputs(IxroLio.Strategy.Controls.ctlStrategy strategy, bool silent)
            {
                if (strategy == null || strategy.Strategy == null)
                {
                    return;
                }

                galdaLio.OptionEvaluatorInput underlyingInput;
                if (!TryReadInput(FirstPanel, silent,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.UnderlyingRangeError,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.UnderlyingStepError,
                    out underlyingInput))
                {
                    return;
                }

                galdaLio.OptionEvaluatorInput timeToExpiryInput;
                if (!TryReadInput(CenterGroup, silent,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.TimeToExpiryRangeError,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.TimeToExpiryStepError,
                    out timeToExpiryInput))
                {
                    return;
                }

                galdaLio.OptionEvaluatorInput volatilityInput;
                if (!TryReadInput(RateEditor, silent,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.VolatilityRangeError,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.VolatilityStepError,
                    out volatilityInput))
                {
                    return;
                }

                galdaLio.OptionEvaluatorInput riskFreeRateInput;
                if (!TryReadInput(ExtraGroup, silent,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.RiskFreeRateRangeError,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.RiskFreeRateStepError,
                    out riskFreeRateInput))
                {
                    return;
                }

                galdaLio.OptionEvaluatorInput foreignRateInput;
                if (!TryReadInput(DividendEditor, silent,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ForeignRateRangeError,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ForeignRateStepError,
                    out foreignRateInput))
                {
                    return;
                }

                strategy.StrategyAnalysisGrid_SetUnderlyingInput(underlyingInput);
                strategy.StrategyAnalysisGrid_SetTimeToExpiryInput(timeToExpiryInput);
                strategy.StrategyAnalysisGrid_SetVolatilityInput(volatilityInput);
                strategy.StrategyAnalysisGrid_SetRiskFreeRateInput(riskFreeRateInput);
                strategy.StrategyAnalysisGrid_SetForeignRiskFreeRateInput(foreignRateInput);
                strategy.StrategyAnalysisGrid_Calculate(silent);
            }

            private static bool TryReadInput(InputPanel panel, bool silent, string rangeError, string stepError, out galdaLio.OptionEvaluatorInput input)
            {
                input = null;
                if (!panel.SubmitButton.Checked)
                {
                    return true;
                }

                input = new galdaLio.OptionEvaluatorInput
                {
                    Minimum = panel.GetMinimum(),
                    Maximum = panel.GetMaximum(),
                    Step = panel.GetStep()
                };

                if (input.Maximum <= input.Minimum)
                {
                    panel.FocusStartDate();
                    if (!silent)
                    {
                        ShowError(rangeError);
                    }
                    return false;
                }

                if (input.Step < double.Epsilon)
                {
                    panel.ApplyStopPriceInput();
                    if (!silent)
                    {
                        ShowError(stepError);
                    }
                    return false;
                }

                return true;
            }

            private static void ShowError(string message)
            {
                beeUI.beeDialogs.ShowTaskMessage(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.Title,
                    message,
                    true,
                    (System.Windows.Forms.IWin32Window)null);
            }
        }

        internal sealed partial class InputPanel
        {
            public DevComponents.DotNetBar.ButtonItem SubmitButton;

            public beeUI.beeDoubleInput MinimumInput;

            public beeUI.beeDoubleInput MaximumInput;

            public beeUI.beeDoubleInput StepInput;

            public DevComponents.DotNetBar.LabelItem MinimumLabel;

            public DevComponents.DotNetBar.LabelItem MaximumLabel;

            public DevComponents.DotNetBar.LabelItem StatusLabel;

            public DevComponents.Editors.DateTimeAdv.DateTimeInput MinimumDate;

            public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;

            public double GetMinimum()
            {
                if (MinimumInput != null)
                {
                    return MinimumInput.Value;
                }
                if (MinimumDate != null)
                {
                    return MinimumDate.Value.Date.ToOADate();
                }
                return 0.0;
            }

            public void SetMinimum(double p)
            {
                if (MinimumInput != null)
                {
                    MinimumInput.Value = p;
                }
                if (MinimumDate != null)
                {
                    MinimumDate.Value = System.DateTime.FromOADate(p);
                }
            }

            public double GetMaximum()
            {
                if (MaximumInput != null)
                {
                    return MaximumInput.Value;
                }
                if (EndDateInput != null)
                {
                    return EndDateInput.Value.Date.ToOADate();
                }
                return 0.0;
            }

            public void SetMaximum(double p)
            {
                if (MaximumInput != null)
                {
                    MaximumInput.Value = p;
                }
                if (EndDateInput != null)
                {
                    EndDateInput.Value = System.DateTime.FromOADate(p);
                }
            }

            public double GetStep()
            {
                if (StepInput != null)
                {
                    return StepInput.Value;
                }
                return 0.0;
            }

            public void SetStep(double p)
            {
                if (StepInput != null)
                {
                    StepInput.Value = p;
                }
            }
        }
    }
}
