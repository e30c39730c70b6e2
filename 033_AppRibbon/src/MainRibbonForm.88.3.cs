/*
 * Turns ribbon combo selections and button clicks into axis ranges and crosshair state for the
 * option evaluator's 2D and 3D charts. Handlers build an OptionEvaluatorInput holding a parameter
 * plus a minimum and maximum taken from the evaluator's current values. A small writer object then
 * carries that input to the form's message queue through BeginInvoke. The writer later stores the
 * input on the chart and copies its bounds into numeric and date editors. The view-change and
 * selection handlers route to separate form methods for Chart2D and Chart3D modes.
 */
using DevComponents.DotNetBar;
using IxroLio.Tools;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class InputContext
		{
			/// <summary>
			/// The input is built only when the second-period combo index and SelectedItem name the
			/// same parameter; otherwise Input stays null and nothing is posted.
			/// </summary>
			internal void UpdateInputs()
			{
				ExpiryDateWriter writer = new ExpiryDateWriter();
				writer.Updater = this;
				writer.Input = null;
				switch (Owner.StrategyItems.SecondPeriodCombo.SelectedIndex)
				{
				case 0:
					if (SelectedItem == DataSelectionItem.UnderlyingPrice)
					{
						galdaLio.OptionEvaluatorInput priceInput = new galdaLio.OptionEvaluatorInput();
						priceInput.InputParameter = galdaLio.InputParameterType.UnderlyingPrice;
						// Spans ±10% of the underlying price, so a price of 100 gives 90 to 110.
						priceInput.Minimum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 0.9, 5);
						priceInput.Maximum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 1.1, 5);
						writer.Input = priceInput;
					}
					break;
				case 1:
					if (SelectedItem == DataSelectionItem.DaysToExpiration || SelectedItem == DataSelectionItem.ExpirationDate)
					{
						galdaLio.OptionEvaluatorInput daysInput = new galdaLio.OptionEvaluatorInput();
						daysInput.InputParameter = galdaLio.InputParameterType.DaysToExpiration;
						daysInput.Minimum = 0.0;
						// Runs from zero up to the remaining days rounded up, so 12.3 days gives 0
						// to 13.
						daysInput.Maximum = Math.Ceiling(Evaluator.DaysToExpiration);
						writer.Input = daysInput;
					}
					break;
				case 2:
					if (SelectedItem == DataSelectionItem.Volatility)
					{
						galdaLio.OptionEvaluatorInput volatilityInput = new galdaLio.OptionEvaluatorInput();
						volatilityInput.InputParameter = galdaLio.InputParameterType.Volatility;
						// Spans half to one and a half times the volatility at three decimals, so
						// 0.2 gives 0.1 to 0.3.
						volatilityInput.Minimum = Math.Round(Evaluator.Volatility * 0.5, 3);
						volatilityInput.Maximum = Math.Round(Evaluator.Volatility * 1.5, 3);
						writer.Input = volatilityInput;
					}
					break;
				case 3:
					if (SelectedItem == DataSelectionItem.RiskFreeRate)
					{
						// Uses the same half-to-one-and-a-half span at two decimals, so a rate of
						// 4 gives 2 to 6.
						writer.Input = new galdaLio.OptionEvaluatorInput
						{
							InputParameter = galdaLio.InputParameterType.RiskFreeRate,
							Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2),
							Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2)
						};
					}
					break;
				}
				if (writer.Input != null)
				{
					// BeginInvoke queues the write on the form's UI thread, so it runs after this
					// call returns instead of during it.
					Owner.BeginInvoke(new MethodInvoker(writer.WriteExpiryDates));
				}
			}
		}

		/// <summary>
		/// Sets the 3D X-axis input and copies its bounds into the threshold, lower-bound and
		/// start/expiry date editors.
		/// </summary>
		private sealed class DateValueWriter
		{
			public galdaLio.OptionEvaluatorInput Input;

			public InputContext Updater;

			internal void WriteDates()
			{
				Updater.Evaluator.Chart3D_XInput = Input;
				Updater.Owner.StrategyItems.ThresholdInput.Value = Input.Minimum;
				Updater.Owner.StrategyItems.LowerBoundInput.Value = Input.Maximum;
				// FromOADate throws for values outside the OLE date range. Any exception here is
				// ignored, so the numeric editors set above keep their values.
				try
				{
					Updater.Owner.StrategyItems.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
					Updater.Owner.StrategyItems.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Mirrors DateValueWriter for the 3D Y axis, writing to the spread, upper-bound, end-date
		/// and max-date editors.
		/// </summary>
		private sealed class ExpiryDateWriter
		{
			public galdaLio.OptionEvaluatorInput Input;

			public InputContext Updater;

			internal void WriteExpiryDates()
			{
				Updater.Evaluator.Chart3D_YInput = Input;
				Updater.Owner.StrategyItems.SpreadInput.Value = Input.Minimum;
				Updater.Owner.StrategyItems.UpperBoundInput.Value = Input.Maximum;
				try
				{
					Updater.Owner.StrategyItems.EndDateInput.Value = DateTime.FromOADate(Input.Minimum);
					Updater.Owner.StrategyItems.MaxDateInput.Value = DateTime.FromOADate(Input.Maximum);
				}
				catch
				{
				}
			}
		}

		private sealed class ComboSelectionHandler2
		{
			public DevComponents.DotNetBar.ComboBoxItem Item;

			public MainRibbonForm Owner;

			/// <summary>
			/// Does nothing when the form has no option evaluator, or when BuildOptionInput returns
			/// null for the selected index.
			/// </summary>
			internal void OnItemSelected(object sender, EventArgs e)
			{
				InputApplier applier = new InputApplier();
				applier.Handler = this;
				applier.Evaluator = Owner.GetOptionEvaluator();
				if (applier.Evaluator == null)
				{
					return;
				}
				applier.Input = BuildOptionInput(Item.SelectedIndex, applier.Evaluator);
				if (applier.Input != null)
				{
					Owner.BeginInvoke(new MethodInvoker(applier.ApplyInput));
				}
			}
		}

		private sealed class InputApplier
		{
			public ctlOptionEvaluator Evaluator;

			public galdaLio.OptionEvaluatorInput Input;

			public ComboSelectionHandler2 Handler;

			/// <summary>
			/// Applies the input to the 2D X axis and then fills the scanner panel editors.
			/// ApplyEvaluatorVisibility runs last, after every value is in place.
			/// </summary>
			internal void ApplyInput()
			{
				Evaluator.Chart2D_XInput = Input;
				// The rounded minimum goes into MinimumInput and the maximum into MaximumInput.
				Handler.Owner.ScannerPanel.MaximumInput.Value = Math.Round(Input.Maximum, 5);
				Handler.Owner.ScannerPanel.MinimumInput.Value = Math.Round(Input.Minimum, 5);
				// These conversions have no exception handler, unlike the ones in the writers.
				Handler.Owner.ScannerPanel.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
				Handler.Owner.ScannerPanel.EndDateInput.Value = DateTime.FromOADate(Input.Maximum);
				Handler.Owner.ScannerPanel.ApplyEvaluatorVisibility();
			}
		}

		private sealed class CrosshairToggleHandler2
		{
			public DevComponents.DotNetBar.ButtonItem CrosshairItem;

			public MainRibbonForm Owner;

			internal void OnCrosshairToggled(object sender, EventArgs e)
			{
				ctlOptionEvaluator evaluator = Owner.GetOptionEvaluator();
				if (evaluator == null)
				{
					return;
				}
				// Flips the button's checked state itself and then copies the new state to the 2D
				// chart's crosshair.
				CrosshairItem.Checked = !CrosshairItem.Checked;
				evaluator.Chart2D_HasCrosshair = CrosshairItem.Checked;
			}
		}

		private sealed class EvaluatorClosure
		{
			public MainRibbonForm Owner;

			public ctlOptionEvaluator Evaluator;

			/// <summary>
			/// The ribbon is refreshed for the active content first. Chart2D mode then applies the
			/// selection; every other mode applies the inputs.
			/// </summary>
			internal void OnViewChanged(object sender, EventArgs e)
			{
				Owner.RefreshRibbon(Owner.GetActiveContent(), true);
				if (Evaluator.ViewMode != ctlOptionEvaluator.OptionEvaluatorViewMode.Chart2D)
				{
					Owner.ApplyEvaluatorInputs(Evaluator);
					return;
				}
				Owner.ApplyEvaluatorSelection(Evaluator);
			}

			/// <summary>
			/// Only Chart2D and Chart3D modes react; other view modes leave the selection change
			/// unhandled.
			/// </summary>
			internal void OnSelectionChanged(object sender, DataSelectionItem item)
			{
				ctlOptionEvaluator.OptionEvaluatorViewMode viewMode = Evaluator.ViewMode;
				if (viewMode == ctlOptionEvaluator.OptionEvaluatorViewMode.Chart2D)
				{
					Owner.RefreshEvaluatorView(Evaluator, item);
				}
				else if (viewMode == ctlOptionEvaluator.OptionEvaluatorViewMode.Chart3D)
				{
					Owner.BindEvaluatorSelection(Evaluator, item);
				}
			}
		}

		private sealed partial class EvaluatorContext
		{
			public MainRibbonForm Owner;

			public DataSelectionItem Selection;

			public ctlOptionEvaluator Evaluator;
		}
	}
}
