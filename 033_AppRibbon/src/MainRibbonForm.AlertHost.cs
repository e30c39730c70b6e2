/*
 * Loads five ribbon range editors (FirstPanel, CenterGroup, RateEditor, ExtraGroup,
 * DividendEditor) from the parameter inputs of a strategy control. For each editor, one input is
 * looked up, the editor's submit button is checked when that input is an OptionEvaluatorInput, and
 * minimum, maximum and step are then read from it; otherwise fixed fallback values are written.
 * Nothing is touched unless the control is non-null, holds a ctlStrategyInput and its analysis
 * grid yields a strategy context. The editors are filled one after another and do not depend on
 * each other.
 */
using System;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using galdaLio;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class AlertHost
		{
			private void BindStrategyControls(ctlStrategy p)
			{
				double num;
				// Both the null control and a missing input control end the method with every
				// editor left as it was.
				if (p != null && p.AbstractPartControl_FindControl_Recursive<ctlStrategyInput>('Ķ', 330) != null)
				{
					// The context is only tested for null here and is not used further down; the
					// fallback branch below fetches it again.
					StrategyContext strategyContext_instance = p.AbstractPartControl_FindControl_Recursive<ctlStrategyAnalysisGrid>('Ȓ', 622).GetStrategyContext_Instance(402, 392);
					if (strategyContext_instance != null)
					{
						object strategyParameterInputShock = p.AbstractPartControl_FindControl_Recursive<ctlStrategyHeader>('Ɗ', 456);
						ButtonItem buttonUnderlyingMinimum = FirstPanel.SubmitButton;
						int num2 = 451;
						int num3 = 486;
						// The checked state is worked out before branching, so the button reflects
						// whether an input exists even when fallback values are used.
						bool value = (OptionEvaluatorInput)strategyParameterInputShock != null;
						RibbonIcebergStrategyGeneral.SetChecked(buttonUnderlyingMinimum, value, num2, num3);
						if (strategyParameterInputShock is OptionEvaluatorInput)
						{
							FirstPanel.SetMinimum(frmStrategySettings.GetInputValue<OptionEvaluatorInput>(strategyParameterInputShock as OptionEvaluatorInput, '˄', 654));
							FirstPanel.SetMaximum(frmStrategySettings.GetInputValue<OptionEvaluatorInput>((OptionEvaluatorInput)strategyParameterInputShock, '̌', 839));
							FirstPanel.SetStep(RibbonIcebergStrategyVolatilitySmile.GetInputStep<OptionEvaluatorInput>((OptionEvaluatorInput)strategyParameterInputShock, '˺', 758));
						}
						else
						{
							// The fallback pins the range to a single point: minimum and maximum
							// both take this one value and the step is zero, so a value of 100
							// gives the range 100 to 100 with nothing to step through.
							num = RibbonIcebergStrategyVegaInOut.GetSecurityValue(p.AbstractPartControl_FindControl_Recursive<ctlStrategyAnalysisGrid>('ú', 134).GetStrategyContext_Instance(450, 472), 423, 'ƽ');
							FirstPanel.SetMinimum(num);
							FirstPanel.SetMaximum(num);
							FirstPanel.SetStep(0.0);
						}
						object dateParameter = frmOptimizeParameter.GetParameterInput(p, 446, 467);
						ButtonItem buttonDividendMinimum = CenterGroup.SubmitButton;
						int num8 = 1011;
						int num9 = 982;
						bool value4 = (OptionEvaluatorInput)dateParameter != null;
						RibbonIcebergStrategyGeneral.SetChecked(buttonDividendMinimum, value4, num8, num9);
						if ((OptionEvaluatorInput)dateParameter != null)
						{
							CenterGroup.SetMinimum(frmStrategySettings.GetInputValue<OptionEvaluatorInput>(dateParameter as OptionEvaluatorInput, 'ť', 303));
							CenterGroup.SetMaximum(frmStrategySettings.GetInputValue<OptionEvaluatorInput>((OptionEvaluatorInput)dateParameter, 'ł', 265));
							CenterGroup.SetStep(RibbonIcebergStrategyVolatilitySmile.GetInputStep<OptionEvaluatorInput>((OptionEvaluatorInput)dateParameter, 'ɂ', 590));
						}
						else
						{
							// The fallback range is one date: the current date is normalized,
							// turned into a numeric value for the minimum, and the maximum is then
							// copied from that minimum.
							System.DateTime dt = RibbonBroker.GetCurrentDate(528, 551);
							dt = SoundSettingsControl.NormalizeDate(ref dt, 'ů', 378);
							CenterGroup.SetMinimum(RibbonIcebergStrategyVolatilityIndex.ToDateValue(ref dt, 1004, 'λ'));
							CenterGroup.SetMaximum(CenterGroup.GetMinimum());
							CenterGroup.SetStep(0.0);
						}
						object parameter = OrderConfirmationPanel.GetOptionEvaluatorInput(p, 9, 121);
						ButtonItem buttonVolatilityMinimum = RateEditor.SubmitButton;
						int num10 = 140;
						int num11 = 169;
						bool value5 = parameter is OptionEvaluatorInput;
						RibbonIcebergStrategyGeneral.SetChecked(buttonVolatilityMinimum, value5, num10, num11);
						if ((OptionEvaluatorInput)parameter != null)
						{
							RateEditor.SetMinimum(frmStrategySettings.GetInputValue<OptionEvaluatorInput>(parameter as OptionEvaluatorInput, '͌', 774));
							RateEditor.SetMaximum(frmStrategySettings.GetInputValue<OptionEvaluatorInput>((OptionEvaluatorInput)parameter, 'β', 1017));
							RateEditor.SetStep(RibbonIcebergStrategyVolatilitySmile.GetInputStep<OptionEvaluatorInput>((OptionEvaluatorInput)parameter, '͉', 837));
						}
						else
						{
							// Without an input, the editor gets a fixed range of -10 to 10 with a
							// step of zero.
							RateEditor.SetMinimum(-10.0);
							RateEditor.SetMaximum(10.0);
							RateEditor.SetStep(0.0);
						}
						object interestRate = p.AbstractPartControl_FindControl_Recursive<ctlStrategyHeader>('Ɏ', 525);
						// Unlike the editors above, the checked flag is assigned directly and the
						// bounds below come straight from the input's Minimum, Maximum and Step
						// properties rather than from helper calls.
						ExtraGroup.SubmitButton.Checked = interestRate is OptionEvaluatorInput;
						if ((OptionEvaluatorInput)interestRate != null)
						{
							ExtraGroup.SetMinimum(((OptionEvaluatorInput)interestRate).Minimum);
							ExtraGroup.SetMaximum((interestRate as OptionEvaluatorInput).Maximum);
							ExtraGroup.SetStep(((OptionEvaluatorInput)interestRate).Step);
						}
						else
						{
							ExtraGroup.SetMinimum(-10.0);
							ExtraGroup.SetMaximum(10.0);
							ExtraGroup.SetStep(0.0);
						}
						object foreignRateParameterInput = p.StrategyAnalysisGrid_GetForeignRiskFreeRateInput();
						DividendEditor.SubmitButton.Checked = foreignRateParameterInput is OptionEvaluatorInput;
						// The branches are in the opposite order to the ones above, handling a
						// missing input first, but they follow the same pattern: -10 to 10 with a
						// zero step, or the input's own bounds.
						if ((OptionEvaluatorInput)foreignRateParameterInput == null)
						{
							DividendEditor.SetMinimum(-10.0);
							DividendEditor.SetMaximum(10.0);
							DividendEditor.SetStep(0.0);
						}
						else
						{
							DividendEditor.SetMinimum((foreignRateParameterInput as OptionEvaluatorInput).Minimum);
							DividendEditor.SetMaximum(((OptionEvaluatorInput)foreignRateParameterInput).Maximum);
							DividendEditor.SetStep((foreignRateParameterInput as OptionEvaluatorInput).Step);
						}
					}
				}
			}
		}
	}
}
