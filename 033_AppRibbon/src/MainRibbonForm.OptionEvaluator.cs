/*
 * Pushes option-evaluator values into the ribbon's chart inputs and switches the evaluator's 3D
 * chart tools. ComboState and InputDateBinder copy one range into two numeric inputs and two date
 * inputs, then refresh a ribbon. ButtonGroup keeps rotate, zoom and pan as toggles and maps the
 * checked one to an evaluator tool. OptionInputBuilder derives a parameter range from the chart
 * type and the selected data item, then queues a DateRangeApplier on the form's message loop.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio;
using IxroLio.Tools;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class ComboState
		{
			internal void ApplyRanges()
			{
				// Both numeric inputs take the same Minimum rounded to five decimals. Maximum is
				// used only for the second date input.
				Context.Owner.ChartControls.StrikeInput.Value = Math.Round(Input.Minimum, 5);
				Context.Owner.ChartControls.RateInput.Value = Math.Round(Input.Minimum, 5);
				// FromOADate reads Minimum as an OLE Automation day count, so the same value also
				// sets a date.
				Context.Owner.ChartControls.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
				Context.Owner.ChartControls.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
				// The ribbon refresh runs after all four inputs hold their new values.
				Context.Owner.ChartControls.UpdateStrategyRibbon();
			}
		}

		/// <summary>
		/// Follows the ComboState pattern for the volatility, dividend, end-date and valuation-date
		/// inputs, ending with UpdateAlertRibbon. Input and Context must be set before ApplyRanges
		/// runs.
		/// </summary>
		private sealed class InputDateBinder
		{
			public OptionEvaluatorInput Input;

			public ComboBoxHandlers Context;

			public InputDateBinder()
			{
			}

			internal void ApplyRanges()
			{
				Context.Owner.ChartControls.VolatilityInput.Value = Math.Round(Input.Minimum, 5);
				Context.Owner.ChartControls.DividendInput.Value = Math.Round(Input.Minimum, 5);
				Context.Owner.ChartControls.EndDateInput.Value = DateTime.FromOADate(Input.Minimum);
				Context.Owner.ChartControls.ValuationDateInput.Value = DateTime.FromOADate(Input.Maximum);
				Context.Owner.ChartControls.UpdateAlertRibbon();
			}
		}

		private sealed class ButtonGroup
		{
			public ButtonItem RotateButton;

			public ButtonItem ZoomButton;

			public ButtonItem PanButton;

			public MainRibbonForm Owner;

			public ButtonGroup()
			{
			}

			internal void OnRotateClicked(object sender, EventArgs e)
			{
				// The evaluator is fetched on every click. When it is not a ctlOptionEvaluator,
				// the buttons keep their state.
				object evaluator = Owner.GetOptionEvaluator();
				ctlOptionEvaluator optionEvaluator = evaluator as ctlOptionEvaluator;
				if (optionEvaluator == null)
				{
					return;
				}

				// Flipping this button and clearing the other two leaves at most one checked.
				// Unchecking falls back to Chart3D_ClearTool.
				RotateButton.Checked = !RotateButton.Checked;
				ZoomButton.Checked = false;
				PanButton.Checked = false;

				if (RotateButton.Checked)
				{
					optionEvaluator.Chart3D_RotateTool();
				}
				else
				{
					optionEvaluator.Chart3D_ClearTool();
				}
			}

			internal void OnZoomClicked(object sender, EventArgs e)
			{
				object evaluator = Owner.GetOptionEvaluator();
				if (!(evaluator is ctlOptionEvaluator))
				{
					return;
				}

				RotateButton.Checked = false;
				ZoomButton.Checked = !ZoomButton.Checked;
				PanButton.Checked = false;

				if (ZoomButton.Checked)
				{
					((ctlOptionEvaluator)evaluator).Chart3D_ZoomTool();
				}
				else
				{
					((ctlOptionEvaluator)evaluator).Chart3D_ClearTool();
				}
			}

			internal void OnPanClicked(object sender, EventArgs e)
			{
				ctlOptionEvaluator optionEvaluator = (ctlOptionEvaluator)Owner.GetOptionEvaluator();
				if (optionEvaluator == null)
				{
					return;
				}

				RotateButton.Checked = false;
				ZoomButton.Checked = false;
				PanButton.Checked = !PanButton.Checked;

				if (PanButton.Checked)
				{
					optionEvaluator.Chart3D_PanTool();
				}
				else
				{
					optionEvaluator.Chart3D_ClearTool();
				}
			}
		}

		private sealed partial class OptionInputBuilder
		{
			public MainRibbonForm Form;

			public DataSelectionItem SelectedItem;

			public ctlOptionEvaluator Evaluator;

			public OptionInputBuilder()
			{
			}

			/// <summary>
			/// Builds at most one range per call. Case 0 gives price ±10%: a price of 100 gives 90
			/// to 110. Case 1 spans historical to current volatility. Case 2 gives volatility ×0.5
			/// to ×1.5 at three decimals, so 0.25 gives 0.125 to 0.375. Case 3 gives the rate ×0.5
			/// to ×1.5 at two decimals, so 0.04 gives 0.02 to 0.06.
			/// </summary>
			internal void BuildInputs2()
			{
				DateRangeApplier applier = new DateRangeApplier();
				applier.Parent = this;
				// Input stays null when the chart index and the selected item don't match, and
				// then nothing is scheduled.
				applier.Input = null;

				switch (Form.ChartControls.ChartTypeItem.SelectedIndex)
				{
					case 0:
						if (SelectedItem == DataSelectionItem.Price)
						{
							OptionEvaluatorInput priceInput = new OptionEvaluatorInput();
							priceInput.InputParameter = InputParameterType.UnderlyingPrice;
							priceInput.Minimum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 0.9, 5);
							priceInput.Maximum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 1.1, 5);
							applier.Input = priceInput;
						}
						break;
					case 1:
						if (SelectedItem == DataSelectionItem.HistoricalVolatility || SelectedItem == DataSelectionItem.ImpliedVolatility)
						{
							OptionEvaluatorInput impliedInput = new OptionEvaluatorInput();
							impliedInput.InputParameter = InputParameterType.ImpliedVolatility;
							impliedInput.Minimum = Evaluator.HistoricalVolatility;
							impliedInput.Maximum = Evaluator.Volatility;
							applier.Input = impliedInput;
						}
						break;
					case 2:
						if (SelectedItem == DataSelectionItem.Volatility)
						{
							OptionEvaluatorInput volatilityInput = new OptionEvaluatorInput();
							volatilityInput.InputParameter = InputParameterType.Volatility;
							volatilityInput.Minimum = Math.Round(Evaluator.Volatility * 0.5, 3);
							volatilityInput.Maximum = Math.Round(Evaluator.Volatility * 1.5, 3);
							applier.Input = volatilityInput;
						}
						break;
					case 3:
						if (SelectedItem == DataSelectionItem.InterestRate)
						{
							applier.Input = new OptionEvaluatorInput
							{
								InputParameter = InputParameterType.InterestRate,
								Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2),
								Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2)
							};
						}
						break;
				}

				if (applier.Input != null)
				{
					// BeginInvoke queues ApplyDateRange on the form's thread and returns at once,
					// so the range is applied after the current handler finishes.
					Form.BeginInvoke(new MethodInvoker(applier.ApplyDateRange));
				}
			}
		}
	}
}
