/*
 * Copies the 3D chart settings of an option evaluator into the ribbon's controls. The active chart
 * tool drives three toggle buttons, and the X and Z inputs each fill a type combo, two rounded
 * numeric bounds and two date bounds. The output measure picks an entry in the view-mode combo.
 * Redrawing is switched off on the evaluator while the controls are written and switched back on
 * at the end.
 */
using System;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using galdaLio;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class ActionPanelGroup
		{
			/// <summary>
			/// A null evaluator returns at once, leaving every control unchanged; otherwise
			/// controls that are null are skipped one by one.
			/// </summary>
			public void ApplyEvaluatorSettings(ctlOptionEvaluator evaluator)
			{
				if (evaluator == null)
				{
					return;
				}
				// Each button is checked only when the tool matches its value, so at most one of
				// the three ends up checked.
				if (this.FirstChartButton != null)
				{
					this.FirstChartButton.Checked = evaluator.Chart3D_Tool == Chart3DTool.Rotate;
				}
				if (this.SecondChartButton != null)
				{
					this.SecondChartButton.Checked = evaluator.Chart3D_Tool == Chart3DTool.Zoom;
				}
				if (this.ThirdChartButton != null)
				{
					this.ThirdChartButton.Checked = evaluator.Chart3D_Tool == Chart3DTool.Pan;
				}
				// Redraw is held off while the controls are set and restored at the end of the
				// method.
				evaluator.Chart3D_RedrawEnabled = false;

				OptionEvaluatorInput xInput = evaluator.Chart3D_XInput;
				if (xInput != null)
				{
					if (this.FirstPeriodCombo != null)
					{
						// Input types with no case here leave the combo's current selection as it
						// was.
						switch (xInput.InputType)
						{
						case InputParameterType.InputIV:
							this.FirstPeriodCombo.SelectedIndex = 0;
							break;
						case InputParameterType.InputHV:
							this.FirstPeriodCombo.SelectedIndex = 1;
							break;
						case InputParameterType.InputEmpShare:
							this.FirstPeriodCombo.SelectedIndex = 2;
							break;
						case InputParameterType.InputEmpPerc:
							this.FirstPeriodCombo.SelectedIndex = 3;
							break;
						}
					}
					if (this.ThresholdInput != null)
					{
						// Bounds are rounded to five decimals before display, so a minimum of
						// 0.1234567 shows as 0.12346.
						this.ThresholdInput.Value = Math.Round(xInput.Minimum, 5);
					}
					if (this.LowerBoundInput != null)
					{
						this.LowerBoundInput.Value = Math.Round(xInput.Maximum, 5);
					}
					// The same minimum and maximum are also read as OLE Automation dates;
					// FromOADate throws for values outside its range, and the empty catch swallows
					// this, so a failure on the start date also leaves the expiry date unset.
					try
					{
						if (this.StartDateInput != null)
						{
							this.StartDateInput.Value = DateTime.FromOADate(xInput.Minimum);
						}
						if (this.ExpiryDateInput != null)
						{
							this.ExpiryDateInput.Value = DateTime.FromOADate(xInput.Maximum);
						}
					}
					catch
					{
					}
				}

				OptionEvaluatorInput zInput = evaluator.Chart3D_ZInput;
				if (zInput != null)
				{
					if (this.SecondPeriodCombo != null)
					{
						// Same mapping as for the X input, applied to the second combo.
						switch (zInput.InputType)
						{
						case InputParameterType.InputIV:
							this.SecondPeriodCombo.SelectedIndex = 0;
							break;
						case InputParameterType.InputHV:
							this.SecondPeriodCombo.SelectedIndex = 1;
							break;
						case InputParameterType.InputEmpShare:
							this.SecondPeriodCombo.SelectedIndex = 2;
							break;
						case InputParameterType.InputEmpPerc:
							this.SecondPeriodCombo.SelectedIndex = 3;
							break;
						}
					}
					if (this.SpreadInput != null)
					{
						this.SpreadInput.Value = Math.Round(zInput.Minimum, 5);
					}
					if (this.UpperBoundInput != null)
					{
						this.UpperBoundInput.Value = Math.Round(zInput.Maximum, 5);
					}
					// Same date handling as for X, so an out-of-range Z minimum also skips the
					// maximum date.
					try
					{
						if (this.EndDateInput != null)
						{
							this.EndDateInput.Value = DateTime.FromOADate(zInput.Minimum);
						}
						if (this.MaxDateInput != null)
						{
							this.MaxDateInput.Value = DateTime.FromOADate(zInput.Maximum);
						}
					}
					catch
					{
					}
				}

				// Each measure maps to a fixed combo index, with MoneynessTotal going to 15 and no
				// case here giving 14; measures not listed keep the current selection.
				switch (evaluator.Chart3D_OutputMeasure)
				{
				case AnalysisMeasureType.Expiration:
					this.ViewModeCombo.SelectedIndex = 0;
					break;
				case AnalysisMeasureType.ProfitLossAtExpiration:
					this.ViewModeCombo.SelectedIndex = 1;
					break;
				case AnalysisMeasureType.PositionValue:
					this.ViewModeCombo.SelectedIndex = 2;
					break;
				case AnalysisMeasureType.PositionCurrentPL:
					this.ViewModeCombo.SelectedIndex = 3;
					break;
				case AnalysisMeasureType.NextPosOptionValue:
					this.ViewModeCombo.SelectedIndex = 4;
					break;
				case AnalysisMeasureType.DollarDelta:
					this.ViewModeCombo.SelectedIndex = 5;
					break;
				case AnalysisMeasureType.Gamma_Percentage:
					this.ViewModeCombo.SelectedIndex = 6;
					break;
				case AnalysisMeasureType.DeltaPer1PercentChgInUndly:
					this.ViewModeCombo.SelectedIndex = 7;
					break;
				case AnalysisMeasureType.GammaPer1PercentChgInUndlyValue:
					this.ViewModeCombo.SelectedIndex = 8;
					break;
				case AnalysisMeasureType.UnusedBPFrom1PercentMoveInUndly:
					this.ViewModeCombo.SelectedIndex = 9;
					break;
				case AnalysisMeasureType.DaysInTrade:
					this.ViewModeCombo.SelectedIndex = 10;
					break;
				case AnalysisMeasureType.DaysUntilExpiration:
					this.ViewModeCombo.SelectedIndex = 11;
					break;
				case AnalysisMeasureType.MaxLossPerTrade:
					this.ViewModeCombo.SelectedIndex = 12;
					break;
				case AnalysisMeasureType.MaxProfitPerTrade:
					this.ViewModeCombo.SelectedIndex = 13;
					break;
				case AnalysisMeasureType.MoneynessTotal:
					this.ViewModeCombo.SelectedIndex = 15;
					break;
				}
				evaluator.Chart3D_RedrawEnabled = true;
			}
		}
	}
}
