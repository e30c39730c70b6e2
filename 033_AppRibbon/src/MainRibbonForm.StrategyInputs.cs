/*
 * Checks up to five min/max/step ranges from the settings panel, hands them to a strategy control
 * and then starts its grid calculation. Each group adds a range only when its selection button is
 * checked and passes null otherwise. AnalysisPanel supplies such a range, reading either numeric
 * inputs or date pickers, with dates turned into OLE Automation numbers. Checking stops at the
 * first bad group, which gets focus and, unless silent, a message, so the control receives either
 * all five inputs or none.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

using IxroLio.Strategy.Controls;
using IxroLio.UI;
using beeUI;
using galdaLio.Analysis;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class SettingsPanel
		{
			/// <summary>
			/// Applies the ranges to the control and starts its calculation; when silent is true,
			/// errors only move focus and show no dialog.
			/// </summary>
			public void ApplyStrategyInputs(ctlStrategy control, bool silent)
			{
				if (control == null)
				{
					return;
				}
				// If no context can be found for the control, the method returns before any group
				// is checked.
				if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(control, 112, 123) == null)
				{
					return;
				}

				// The range stays null when the group is unchecked, and the control's setter then
				// receives null for it.
				OptionEvaluatorInput underlyingInput = null;
				if (CallPanel.SelectionButton.Checked)
				{
					underlyingInput = new OptionEvaluatorInput();
					underlyingInput.Minimum = CallPanel.Minimum;
					underlyingInput.Maximum = CallPanel.Maximum;
					underlyingInput.Step = CallPanel.Step;
					// Equal bounds are rejected too: a minimum of 10 and a maximum of 10 fail
					// here.
					if (underlyingInput.Maximum <= underlyingInput.Minimum)
					{
						CallPanel.FocusStartDate();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextTwelve(), true, null);
						}
						return;
					}
					// Since double.Epsilon is the smallest positive double, only a zero or
					// negative step fails: 0 and -1 are rejected, and 0.01 passes.
					if (underlyingInput.Step < double.Epsilon)
					{
						CallPanel.FocusStepInput();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextThirteen(), true, null);
						}
						return;
					}
				}

				// The same two checks follow for each remaining group, each with its own pair of
				// messages; they run in order, so an earlier group's error is the one reported.
				OptionEvaluatorInput timeToExpiryInput = null;
				if (PutPanel.SelectionButton.Checked)
				{
					timeToExpiryInput = new OptionEvaluatorInput();
					timeToExpiryInput.Minimum = PutPanel.Minimum;
					timeToExpiryInput.Maximum = PutPanel.Maximum;
					timeToExpiryInput.Step = PutPanel.Step;
					if (timeToExpiryInput.Maximum <= timeToExpiryInput.Minimum)
					{
						PutPanel.FocusStartDate();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextTen(), true, null);
						}
						return;
					}
					if (timeToExpiryInput.Step < double.Epsilon)
					{
						PutPanel.FocusStepInput();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextEleven(), true, null);
						}
						return;
					}
				}

				OptionEvaluatorInput volatilityInput = null;
				if (SpreadPanel.SelectionButton.Checked)
				{
					volatilityInput = new OptionEvaluatorInput();
					volatilityInput.Minimum = SpreadPanel.Minimum;
					volatilityInput.Maximum = SpreadPanel.Maximum;
					volatilityInput.Step = SpreadPanel.Step;
					if (volatilityInput.Maximum <= volatilityInput.Minimum)
					{
						SpreadPanel.FocusStartDate();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextFourteen(), true, null);
						}
						return;
					}
					if (volatilityInput.Step < double.Epsilon)
					{
						SpreadPanel.FocusStepInput();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextFifteen(), true, null);
						}
						return;
					}
				}

				OptionEvaluatorInput riskFreeRateInput = null;
				if (RiskFreeRateGroup.SelectionButton.Checked)
				{
					riskFreeRateInput = new OptionEvaluatorInput();
					riskFreeRateInput.Minimum = RiskFreeRateGroup.Minimum;
					riskFreeRateInput.Maximum = RiskFreeRateGroup.Maximum;
					riskFreeRateInput.Step = RiskFreeRateGroup.Step;
					if (riskFreeRateInput.Maximum <= riskFreeRateInput.Minimum)
					{
						RiskFreeRateGroup.FocusStartDate();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextFive(), true, null);
						}
						return;
					}
					if (riskFreeRateInput.Step < double.Epsilon)
					{
						RiskFreeRateGroup.FocusStepInput();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextSix(), true, null);
						}
						return;
					}
				}

				OptionEvaluatorInput foreignRiskFreeRateInput = null;
				if (ForeignRiskFreeRateGroup.SelectionButton.Checked)
				{
					foreignRiskFreeRateInput = new OptionEvaluatorInput
					{
						Minimum = ForeignRiskFreeRateGroup.Minimum,
						Maximum = ForeignRiskFreeRateGroup.Maximum,
						Step = ForeignRiskFreeRateGroup.Step
					};
					if (foreignRiskFreeRateInput.Maximum <= foreignRiskFreeRateInput.Minimum)
					{
						ForeignRiskFreeRateGroup.FocusStartDate();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextSeven(), true, null);
						}
						return;
					}
					if (foreignRiskFreeRateInput.Step < double.Epsilon)
					{
						ForeignRiskFreeRateGroup.FocusStepInput();
						if (!silent)
						{
							beeDialogs.ShowTaskMessage(RibbonIcebergStrategyGridAnalysis.LookupTextNine(), RibbonIcebergStrategyGridAnalysis.LookupTextEight(), true, null);
						}
						return;
					}
				}

				// The setters run only after every checked group has passed, so a failure anywhere
				// leaves the control's inputs unchanged.
				control.StrategyAnalysisGrid_SetUnderlyingInput(underlyingInput);
				control.StrategyAnalysisGrid_SetTimeToExpiryInput(timeToExpiryInput);
				control.StrategyAnalysisGrid_SetVolatilityInput(volatilityInput);
				control.StrategyAnalysisGrid_SetRiskFreeRateInput(riskFreeRateInput);
				control.StrategyAnalysisGrid_SetForeignRiskFreeRateInput(foreignRiskFreeRateInput);
				// The silent flag is passed on so the calculation can also stay quiet.
				control.StrategyAnalysisGrid_Calculate(silent);
			}
		}

		internal sealed partial class AnalysisPanel
		{
			public ButtonItem SelectionButton;

			public beeDoubleInput MinimumInput;

			public beeDoubleInput MaximumInput;

			public beeDoubleInput StepInput;

			public LabelItem MinimumLabel;

			public LabelItem MaxLabel;

			public LabelItem MinLabel;

			/// <summary>
			/// Used for Minimum only when MinimumInput is null, so a group can hold a date range in
			/// place of a numeric one.
			/// </summary>
			public DateTimeInput MinimumDate;

			public DateTimeInput EndDateInput;

			/// <summary>
			/// Reads the numeric input first, then the date picker, and returns 0 if neither is
			/// set; the setter writes to every input that is present.
			/// </summary>
			public double Minimum
			{
				get
				{
					if (MinimumInput != null)
					{
						return MinimumInput.Value;
					}
					if (MinimumDate != null)
					{
						DateTime date = MinimumDate.Value;
						// Dropping the time part makes the value a whole number of days, so a
						// picked value ending in .75 (18:00) becomes the whole day before it.
						date = date.Date;
						return date.ToOADate();
					}
					// A group with neither input returns 0 for Minimum, and this counts in the
					// bounds check.
					return 0d;
				}
				set
				{
					if (MinimumInput != null)
					{
						MinimumInput.Value = value;
					}
					if (MinimumDate != null)
					{
						// The value is stored with any fractional part as a time of day, but
						// reading it back drops that time.
						MinimumDate.Value = DateTime.FromOADate(value);
					}
				}
			}

			/// <summary>
			/// Mirrors Minimum, using MaximumInput and then EndDateInput, so both bounds of a group
			/// must use the same kind of input to compare sensibly.
			/// </summary>
			public double Maximum
			{
				get
				{
					if (MaximumInput != null)
					{
						return MaximumInput.Value;
					}
					if (EndDateInput != null)
					{
						DateTime date = EndDateInput.Value;
						date = date.Date;
						return date.ToOADate();
					}
					return 0d;
				}
				set
				{
					if (MaximumInput != null)
					{
						MaximumInput.Value = value;
					}
					if (EndDateInput != null)
					{
						EndDateInput.Value = DateTime.FromOADate(value);
					}
				}
			}

			/// <summary>
			/// With no step input this returns 0, and the step check then rejects the group
			/// whenever it is checked.
			/// </summary>
			public double Step
			{
				get
				{
					if (StepInput != null)
					{
						return StepInput.Value;
					}
					return 0d;
				}
				set
				{
					if (StepInput != null)
					{
						StepInput.Value = value;
					}
				}
			}
		}
	}
}
