/*
 * Event handlers and small holder classes that link the ribbon's strategy, chart and volatility
 * controls to the main form. The strategy load and refresh handlers build an OptionEvaluatorInput
 * from a combo box selection and the active ctlStrategy. They then run a holder on the UI thread
 * that copies price, volatility, interest rate and a date range into chart tab inputs. The chart
 * handlers find the owning form with FindOwnerForm and pass on text, context ribbon, data feed and
 * indicator updates. The remaining holders keep ribbon button check states in step with the
 * strategy's volatility flags and periodicity.
 */
using miraFen;
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.Volatility.Controls;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class ChartItemsHolder
		{
			internal void OnStrategyItemsLoaded(object sender, EventArgs e)
			{
				// MethodInvoker takes no arguments, so this holder carries Parent and Input across
				// to the UI-thread callback.
				ResourceMarkerFourteen closure = new ResourceMarkerFourteen();
				closure.Parent = this;
				ctlStrategy strategy = Owner.ResolveContent() as ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				closure.Input = MainRibbonForm.StatusPanel.BuildStrategyExpiryInput(FirstComboItem.SelectedIndex, strategy);
				// A null input means there is nothing to apply, so no callback is scheduled.
				if (closure.Input == null)
				{
					return;
				}
				// BeginInvoke only queues UpdateDateRange and returns at once; the inputs change
				// later on the UI thread.
				Owner.BeginInvoke(new MethodInvoker(closure.UpdateDateRange));
			}

			internal void OnStrategyItemsRefreshed(object sender, EventArgs e)
			{
				// Same pattern as the load handler, but the strategy comes from GetStrategy and
				// the index from SecondComboItem.
				OrderBarType closure = new OrderBarType();
				closure.Parent = this;
				ctlStrategy strategy = Owner.GetStrategy() as ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				closure.Input = MainRibbonForm.StatusPanel.BuildStrategyExpiryInput(SecondComboItem.SelectedIndex, strategy);
				if (closure.Input == null)
				{
					return;
				}
				// Invoke blocks this handler until UpdateLimits has finished on the UI thread.
				Owner.Invoke(new MethodInvoker(closure.UpdateLimits));
			}
		}

		private sealed class ResourceMarkerFourteen
		{
			public OptionEvaluatorInput Input;

			public ChartItemsHolder Parent;

			internal void UpdateDateRange()
			{
				Parent.Owner.ChartTab.PriceInput.Value = Input.Price;
				Parent.Owner.ChartTab.QuantityInput.Value = Input.Volatility;
				Parent.Owner.ChartTab.OffsetInput.Value = Input.InterestRate;
				// Minimum and Maximum are OLE Automation date doubles: the whole part counts days
				// and the fraction is the time of day, so 1.5 means noon one day after the OLE
				// base date.
				Parent.Owner.ChartTab.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
				Parent.Owner.ChartTab.EndDateInput2.Value = DateTime.FromOADate(Input.Maximum);
				// Visibility is refreshed only after all five inputs hold their new values.
				Parent.Owner.ChartTab.RefreshItemVisibility();
			}
		}

		private sealed class OrderBarType
		{
			public OptionEvaluatorInput Input;

			public ChartItemsHolder Parent;

			internal void UpdateLimits()
			{
				Parent.Owner.ChartTab.LimitInput.Value = Input.Price;
				Parent.Owner.ChartTab.MaximumInput.Value = Input.Volatility;
				Parent.Owner.ChartTab.StepInput.Value = Input.InterestRate;
				Parent.Owner.ChartTab.EndDateInput.Value = DateTime.FromOADate(Input.Minimum);
				Parent.Owner.ChartTab.MaximumDateInput.Value = DateTime.FromOADate(Input.Maximum);
				Parent.Owner.ChartTab.RefreshSecondaryVisibility();
			}
		}

		private sealed class BacktestResources
		{
			public ctlChart Chart;

			internal void OnChartChanged(object sender, EventArgs e)
			{
				// The null-conditional call skips the update when the chart has no owning form.
				MainRibbonForm.FindOwnerForm(Chart)?.SetItemTextOnUi(Chart, Chart.Text);
			}

			internal void OnChartSignalReset(object sender, EventArgs e)
			{
				MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart) as MainRibbonForm;
				if (form == null)
				{
					return;
				}
				form.RefreshContextRibbon(form.ResolveContent(), false);
			}

			internal void OnChartRefresh(object sender, EventArgs e)
			{
				MainRibbonForm.FindOwnerForm(Chart)?.BindDataFeed(null, true);
			}

			internal void OnChartInvoked(object sender, EventArgs e)
			{
				// The handler points back to this holder so that RefreshCharts can read Chart
				// after the thread switch.
				ChartRefreshHandler handler = new ChartRefreshHandler
				{
					Handlers = this
				};
				handler.Owner = MainRibbonForm.FindOwnerForm(Chart);
				// Invoke on a disposed or disposing form would throw, so the refresh is dropped in
				// those cases.
				if (handler.Owner == null || handler.Owner.IsDisposed || handler.Owner.Disposing)
				{
					return;
				}
				handler.Owner.Invoke(new MethodInvoker(handler.RefreshCharts));
			}

			internal void OnChartIndexChanged(object sender, int index)
			{
				MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
				if (form != null)
				{
					form.AddIndicatorToChart(form, index);
				}
			}
		}

		private sealed class ChartRefreshHandler
		{
			public MainRibbonForm Owner;

			public BacktestResources Handlers;

			internal void RefreshCharts()
			{
				// The cast to object makes this a reference comparison, so state is applied only
				// when this exact chart is the form's current content.
				if ((object)Owner.ResolveContent() == Handlers.Chart)
				{
					Owner.ComparisonPanel.ApplyChartState(Handlers.Chart);
				}
			}
		}

		private sealed class BrokerRef
		{
			public ButtonItem ShowItem;

			public ButtonItem HideItem;

			public MainRibbonForm Owner;

			internal void OnStrategySelected(object sender, EventArgs e)
			{
				// The direct cast lets a null strategy through to the check below, but any other
				// non-ctlStrategy value throws InvalidCastException.
				ctlStrategy strategy = (ctlStrategy)Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				// Show and Hide are kept mutually exclusive; selecting enables the volatility
				// container and clears the oscillator flag, and deselecting reverses all three.
				ShowItem.Checked = true;
				HideItem.Checked = false;
				Owner.ExportHost.VolatilityContainer.Enabled = true;
				strategy.StockVolatilityOscillator = false;
			}

			internal void OnStrategyDeselected(object sender, EventArgs e)
			{
				ctlStrategy strategy = (ctlStrategy)Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				ShowItem.Checked = false;
				HideItem.Checked = true;
				Owner.ExportHost.VolatilityContainer.Enabled = false;
				strategy.StockVolatilityOscillator = true;
			}
		}

		private sealed class ChartMenuState2
		{
			public ButtonItem ReferenceItem0;

			public ButtonItem ReferenceItem1;

			public ButtonItem ReferenceItem2;

			public ButtonItem ReferenceItem3;

			public ButtonItem ReferenceItem4;

			public ButtonItem ReferenceItem5;

			public MainRibbonForm Owner;

			/// <summary>
			/// Each handler pairs one button with one reference kind, and the button is passed
			/// along with the enum value.
			/// </summary>
			internal void OnReference0Selected(object sender, EventArgs e)
			{
				Owner.ExportHost.SetVolatilityReference(ReferenceItem0, StockVolatilityReference.RefernceSoluble);
			}

			internal void OnReference1Selected(object sender, EventArgs e)
			{
				Owner.ExportHost.SetVolatilityReference(ReferenceItem1, StockVolatilityReference.ReferenceSyntetic);
			}

			internal void OnReference2Selected(object sender, EventArgs e)
			{
				Owner.ExportHost.SetVolatilityReference(ReferenceItem2, StockVolatilityReference.RefernceGrouped);
			}

			internal void OnReference3Selected(object sender, EventArgs e)
			{
				Owner.ExportHost.SetVolatilityReference(ReferenceItem3, StockVolatilityReference.RefernceUnWeightedGrouped);
			}

			internal void OnReference4Selected(object sender, EventArgs e)
			{
				Owner.ExportHost.SetVolatilityReference(ReferenceItem4, StockVolatilityReference.RefernceSocialIntelligence);
			}

			internal void OnReference5Selected(object sender, EventArgs e)
			{
				Owner.ExportHost.SetVolatilityReference(ReferenceItem5, StockVolatilityReference.ReferenceWatchlist);
			}
		}

		private sealed class CrosshairToggleHandler
		{
			public ButtonItem CrosshairItem;

			public MainRibbonForm Owner;

			internal void OnCrosshairToggled(object sender, EventArgs e)
			{
				ctlStrategy strategy = Owner.GetStrategy() as ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				// The check state is flipped first and then copied, so the button and the
				// strategy's crosshair flag always end up equal.
				CrosshairItem.Checked = !CrosshairItem.Checked;
				strategy.StockVolatilityHasCrosshair = CrosshairItem.Checked;
			}
		}

		private sealed class PeriodEntry
		{
			public MainRibbonForm Owner;

			public ButtonItem PeriodicityMenu;

			internal void OnPeriodicityMenuOpening(object sender, EventArgs e)
			{
				// The check states are recomputed only while the menu is expanded.
				if (!PeriodicityMenu.Expanded)
				{
					return;
				}
				ctlStrategy strategy = (ctlStrategy)Owner.GetStrategy();
				if (strategy == null)
				{
					return;
				}
				PeriodicityPair current = strategy.TimeFrame as PeriodicityPair;
				if (current == null)
				{
					return;
				}
				foreach (BaseItem subItem in PeriodicityMenu.SubItems)
				{
					// The direct cast throws if a sub-item is not a ButtonItem; the null check
					// only skips null entries.
					ButtonItem item = (ButtonItem)subItem;
					if (item == null)
					{
						continue;
					}
					PeriodicityPair periodicity = item.Tag as PeriodicityPair;
					if (periodicity == null)
					{
						item.Checked = false;
					}
					else
					{
						// Matching uses Seconds alone, so a tag of 3600 seconds is checked when
						// the current time frame is 3600 seconds, and every item with an equal
						// value is checked.
						item.Checked = periodicity.Seconds == current.Seconds;
					}
				}
			}
		}
	}
}
