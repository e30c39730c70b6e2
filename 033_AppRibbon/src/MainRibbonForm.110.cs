/*
 * Ribbon event handlers that pass user choices from ribbon controls into the implied-volatility
 * comparison control or the portfolio control. Each handler asks the owner form for its target
 * control and returns early when that control is missing or, for the comparison control, disposed
 * or disposing. Handler objects get their ribbon items and owner form through public fields, which
 * must be set before their methods run. The date-range handlers build an evaluator input from the
 * portfolio, then move onto the UI thread through small updater objects that write the input into
 * the options panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio;
using DataFeed;
using IxroLio.Portfolio;
using IxroLio.Volatility.Controls.Charts;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class ImpliedCompareSymbolHandler
		{
			/// <summary>
			/// Opens the data feed's single-symbol selector with the current second symbol
			/// preselected. Only the first selection is used, and nothing changes if the feed is
			/// not an IDataFeed or the list is null, empty or starts with null.
			/// </summary>
			internal void OnSymbolChanged(object sender, EventArgs e)
			{
				ctlImpliedCompare impliedCompare = Parent.GetImpliedCompare() as ctlImpliedCompare;
				if (impliedCompare == null || impliedCompare.IsDisposed || impliedCompare.Disposing)
					return;

				object feed = StringResources.GetDataFeed(impliedCompare.Symbol2, '\u0311', 780);
				if (!(feed is IDataFeed))
					return;

				List<SymbolSelection> symbols = ((IDataFeed)feed).SelectSymbols(SymbolSelectionFlags.SingleSymbol, impliedCompare.Symbol2, null);
				if (symbols == null || symbols.Count < 1)
					return;
				if (symbols[0] == null)
					return;

				// The control is updated before the button caption, so the caption shows only a
				// symbol the control has accepted.
				impliedCompare.Symbol2 = symbols[0];
				SymbolButton.Text = symbols[0].Name;
				SymbolButton.Refresh();
			}
		}

		private sealed class PeriodicityComboHandlers
		{
			public ComboBoxItem periodCombo;
			public ComboBoxItem countCombo;
			public MainRibbonForm owner;

			internal void ApplyTimeFrame(object sender, EventArgs e)
			{
				ctlImpliedCompare impliedCompare = owner.GetImpliedCompare() as ctlImpliedCompare;
				if (impliedCompare == null || impliedCompare.IsDisposed || impliedCompare.Disposing)
					return;

				// Only a PeriodicityPair selection is applied; a null or other item leaves the
				// current time frame in place.
				PeriodicityPair timeFrame = periodCombo.SelectedItem as PeriodicityPair;
				if (timeFrame != null)
					impliedCompare.TimeFrame = timeFrame;
			}

			internal void ApplyBarCount(object sender, EventArgs e)
			{
				ctlImpliedCompare impliedCompare = (ctlImpliedCompare)owner.GetImpliedCompare();
				if (impliedCompare == null || impliedCompare.IsDisposed || impliedCompare.Disposing)
					return;

				int numBars = -1;
				try
				{
					// A null or non-int selection makes the cast throw, and the catch turns that
					// into -1.
					numBars = (int)countCombo.SelectedItem;
				}
				catch
				{
					numBars = -1;
				}
				// Only positive counts are applied, so a selection of 0 or the -1 fallback leaves
				// NumBars unchanged.
				if (numBars > 0)
					impliedCompare.NumBars = numBars;
			}
		}

		private sealed class CrosshairHandler
		{
			public ButtonItem crosshairItem;
			public MainRibbonForm owner;

			internal void ApplyCrosshair(object sender, EventArgs e)
			{
				ctlImpliedCompare impliedCompare = owner.GetImpliedCompare() as ctlImpliedCompare;
				if (impliedCompare == null || impliedCompare.IsDisposed || impliedCompare.Disposing)
					return;

				// The button's check state is flipped first and then copied to the control, which
				// keeps the two in step.
				crosshairItem.Checked = !crosshairItem.Checked;
				impliedCompare.HasCrosshair = crosshairItem.Checked;
			}
		}

		private sealed class OwnerResolver
		{
			public Control control;
			public MainRibbonForm owner;

			internal void ResolveOwner()
			{
				// Handlers that read owner need this to run first.
				owner = MainRibbonForm.FindOwnerForm(control);
			}
		}

		private sealed class DateRangeHandler
		{
			public ComboBoxItem startCombo;
			public ComboBoxItem endCombo;
			public MainRibbonForm owner;

			internal void ScheduleUpdate(object sender, EventArgs e)
			{
				DateRangeUiUpdater updater = new DateRangeUiUpdater();
				updater.ownerHandler = this;
				// The portfolio is read at the start combo's index. BeginInvoke queues the update
				// and returns at once, and nothing is queued when no input could be built.
				updater.evaluatorInput = OptionsPanel2.BuildFromPortfolio(startCombo.SelectedIndex, owner.GetPortfolioControl());
				if (updater.evaluatorInput != null)
					owner.BeginInvoke(new MethodInvoker(updater.ApplyInputValues));
			}

			internal void RunOnUiThread(object sender, EventArgs e)
			{
				InputValueUiUpdater updater = new InputValueUiUpdater();
				updater.ownerHandler = this;
				// The portfolio is read at the end combo's index. Invoke waits until the panel
				// update has finished on the UI thread.
				updater.evaluatorInput = OptionsPanel2.BuildFromPortfolio(endCombo.SelectedIndex, owner.GetPortfolioControl());
				if (updater.evaluatorInput != null)
					owner.Invoke(new MethodInvoker(updater.ApplyInputValuesOnUi));
			}
		}

		private sealed class DateRangeUiUpdater
		{
			public OptionEvaluatorInput evaluatorInput;
			public DateRangeHandler ownerHandler;

			internal void ApplyInputValues()
			{
				OptionsPanel2 panel = ownerHandler.owner.OptionsPanel;
				panel.PriceInput.Value = evaluatorInput.Minimum;
				panel.RangeInput.Value = evaluatorInput.Minimum;
				try
				{
					// FromOADate throws for values outside the OLE Automation date range. The
					// empty catch then leaves the date inputs unchanged, while the numeric inputs
					// above have already been set.
					panel.StartDateInput.Value = DateTime.FromOADate(evaluatorInput.Minimum);
					panel.EndDateInput.Value = DateTime.FromOADate(evaluatorInput.Maximum);
				}
				catch
				{
				}
				// Visibility is refreshed even when the date conversion failed.
				panel.ApplyPortfolioVisibility();
			}
		}

		private sealed class InputValueUiUpdater
		{
			public OptionEvaluatorInput evaluatorInput;
			public DateRangeHandler ownerHandler;

			internal void ApplyInputValuesOnUi()
			{
				OptionsPanel2 panel = ownerHandler.owner.OptionsPanel;
				panel.MinimumInput.Value = evaluatorInput.Minimum;
				panel.DividendInput.Value = evaluatorInput.Minimum;
				try
				{
					panel.EndDateInput2.Value = DateTime.FromOADate(evaluatorInput.Minimum);
					panel.MaximumDateInput.Value = DateTime.FromOADate(evaluatorInput.Maximum);
				}
				catch
				{
				}
				panel.ApplyStrategyVisibility();
			}
		}

		private sealed partial class PortfolioMenuHandler
		{
			public ButtonItem PrimaryButton;
			public ButtonItem SecondaryButton;
			public ButtonItem CheckedButton;
			public MainRibbonForm Owner;

			/// <summary>
			/// The three buttons act as one exclusive toggle group. A click flips this button and
			/// clears the other two; when checked, the rotate tool is set, otherwise drag mode is
			/// cleared.
			/// </summary>
			internal void ApplyChartToolMode(object sender, EventArgs e)
			{
				ctlIxroLioPortfolio portfolio = Owner.GetPortfolioControl();
				if (portfolio == null)
					return;

				PrimaryButton.Checked = !PrimaryButton.Checked;
				SecondaryButton.Checked = false;
				CheckedButton.Checked = false;

				if (PrimaryButton.Checked)
					portfolio.Analysis_Chart3D_SetRotateTool();
				else
					portfolio.Analysis_Chart3D_ClearDragMode();
			}

			internal void ApplyZoomMode(object sender, EventArgs e)
			{
				ctlIxroLioPortfolio portfolio = Owner.GetPortfolioControl();
				if (portfolio == null)
					return;

				// Mirrors the rotate handler, with the zoom tool set when this button ends up
				// checked.
				SecondaryButton.Checked = !SecondaryButton.Checked;
				PrimaryButton.Checked = false;
				CheckedButton.Checked = false;

				if (SecondaryButton.Checked)
					portfolio.Analysis_Chart3D_SetZoomTool();
				else
					portfolio.Analysis_Chart3D_ClearDragMode();
			}
		}
	}
}
