/*
 * Small handler objects nested in the ribbon form each hold the ribbon buttons or inputs they
 * update, plus an Owner reference back to the form, and expose a method used as an event callback.
 * A typical callback asks Owner for the active view (order manager, spread view, cointegration
 * result or monitor, scanner, TPO chart) and returns quietly when it is null or of another type.
 * Otherwise it pushes the button state into the view, or reads the view state back onto the
 * button. Most fields are dereferenced without null checks, so they must be assigned before the
 * callback is wired.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		private sealed partial class LegendToggleHandler
		{
			internal void OnLegendToggled(object sender, EventArgs e)
			{
				// The type test rejects both null and any other kind of view, so only an order
				// manager is toggled. Afterwards ExtraItem is set from LegendVisible rather than
				// flipped, so the checkbox mirrors the chart's real state.
				object @object = Owner.GetOrderManager();
				if (!(@object is DataFeed.ctlBaseOrderManager))
				{
					return;
				}
				brameDor.Properties.Resources.ToggleLegend((DataFeed.ctlBaseOrderManager)@object, '˚', 707);
				ExtraItem.Checked = (@object as DataFeed.ctlBaseOrderManager).LegendVisible;
			}
		}

		private sealed class AlertsToggleHandler
		{
			public ButtonItem AlertsButton;

			public MainRibbonForm Owner;

			internal void OnAlertsToggled(object sender, EventArgs e)
			{
				UserControl userControl = Owner.GetSpreadView();
				// The spread view needs a Pair with non-null AssetsActions. ShowAlerts runs first,
				// and only then is the button read back from AssetsActions.Active.
				if (!(userControl is lorriTix.ctlSpreadViewControl) || ((lorriTix.ctlSpreadViewControl)userControl).Pair == null || ((lorriTix.ctlSpreadViewControl)userControl).Pair.AssetsActions == null)
				{
					return;
				}
				((lorriTix.ctlSpreadViewControl)userControl).ShowAlerts();
				AlertsButton.Checked = ((lorriTix.ctlSpreadViewControl)userControl).Pair.AssetsActions.Active;
			}
		}

		private sealed class CrosshairHandler
		{
			public ButtonItem CrosshairButton;

			public MainRibbonForm Owner;

			internal void OnCrosshairToggled(object sender, EventArgs e)
			{
				// The button is flipped before the view is looked up. With no spread view open,
				// the button still changes state and nothing else happens.
				CrosshairButton.Checked = !CrosshairButton.Checked;
				lorriTix.ctlSpreadViewControl ctlSpreadViewControl = Owner.GetSpreadView();
				if (ctlSpreadViewControl == null)
				{
					return;
				}
				ctlSpreadViewControl.SetCrosshair(CrosshairButton.Checked);
			}
		}

		private sealed class LinkedZoomHandler
		{
			public ButtonItem LinkedZoomButton;

			public MainRibbonForm Owner;

			internal void OnLinkedZoomToggled(object sender, EventArgs e)
			{
				object @object = Owner.GetSpreadView();
				if (!(@object is lorriTix.ctlSpreadViewControl))
				{
					return;
				}
				// The flip comes only after a spread view is confirmed, so with none open the
				// button keeps its state. The view then receives the new checked value.
				LinkedZoomButton.Checked = !LinkedZoomButton.Checked;
				(@object as lorriTix.ctlSpreadViewControl).LinkedZoom = LinkedZoomButton.Checked;
			}
		}

		private sealed class ChartMenuHolder
		{
			public ButtonItem AutoLevelsButton;

			public ButtonItem OptimizedLevelsButton;

			public ButtonItem ManualLevelsButton;

			public MainRibbonForm Owner;

			internal void OnZScoreAutoSelected(object sender, EventArgs e)
			{
				// The three selection handlers treat Auto, Optimized and Manual as a radio group:
				// each checks its own button and clears the other two. Price and quantity inputs
				// are enabled only in manual mode, the one mode whose call consumes their values.
				this.AutoLevelsButton.Checked = true;
				this.OptimizedLevelsButton.Checked = false;
				this.ManualLevelsButton.Checked = false;
				Owner.ChartGallery.PriceInput.Enabled = false;
				Owner.ChartGallery.QuantityInput.Enabled = false;
				lorriTix.ctlSpreadViewControl ctlSpreadViewControl = Owner.GetSpreadView();
				// The null-conditional call means the radio state and input enabling still change
				// when no spread view is open.
				ctlSpreadViewControl?.SetZScoreAutoLevels();
			}

			internal void OnZScoreOptimizedSelected(object sender, EventArgs e)
			{
				this.AutoLevelsButton.Checked = false;
				this.OptimizedLevelsButton.Checked = true;
				this.ManualLevelsButton.Checked = false;
				Owner.ChartGallery.PriceInput.Enabled = false;
				Owner.ChartGallery.QuantityInput.Enabled = false;
				lorriTix.ctlSpreadViewControl ctlSpreadViewControl = Owner.GetSpreadView();
				if (ctlSpreadViewControl == null)
				{
					return;
				}
				ctlSpreadViewControl.SetZScoreOptimizedLevels();
			}

			internal void OnZScoreManualSelected(object sender, EventArgs e)
			{
				this.AutoLevelsButton.Checked = false;
				this.OptimizedLevelsButton.Checked = false;
				this.ManualLevelsButton.Checked = true;
				Owner.ChartGallery.PriceInput.Enabled = true;
				Owner.ChartGallery.QuantityInput.Enabled = true;
				lorriTix.ctlSpreadViewControl ctlSpreadViewControl = Owner.GetSpreadView();
				// The inputs are read at selection time; whatever PriceInput and QuantityInput
				// hold at that moment becomes the manual levels immediately.
				ctlSpreadViewControl?.SetZScoreManualLevels(Owner.ChartGallery.PriceInput.Value, Owner.ChartGallery.QuantityInput.Value);
			}
		}

		private sealed class InputMenuHolder
		{
			public beeUI.beeDoubleInput LowLevelInput;

			public beeUI.beeDoubleInput HighLevelInput;

			public MainRibbonForm Owner;

			/// <summary>
			/// LowLevelInput and HighLevelInput are applied only when GetZScoreType reports MANUAL
			/// for the view. In auto or optimized mode, this event leaves the view untouched.
			/// </summary>
			internal void OnApplyManualLevels(object sender, EventArgs e)
			{
				object @object = Owner.GetSpreadView();
				if (!(@object is lorriTix.ctlSpreadViewControl))
				{
					return;
				}
				if (brameDor.frmAccountsDetails.GetZScoreType((lorriTix.ctlSpreadViewControl)@object, 798, '̼') != lorriTix.ctlSpreadViewControl.ZScoreLevelType.MANUAL)
				{
					return;
				}
				((lorriTix.ctlSpreadViewControl)@object).SetZScoreManualLevels(LowLevelInput.Value, HighLevelInput.Value);
			}

			/// <summary>
			/// This has the same guard and call as OnApplyManualLevels and differs only in the
			/// extra arguments given to GetZScoreType.
			/// </summary>
			internal void OnApplyManualLevelsFallback(object sender, EventArgs e)
			{
				object @object = Owner.GetSpreadView();
				if (!(@object is lorriTix.ctlSpreadViewControl))
				{
					return;
				}
				if (brameDor.frmAccountsDetails.GetZScoreType((lorriTix.ctlSpreadViewControl)@object, 243, 'Ñ') != lorriTix.ctlSpreadViewControl.ZScoreLevelType.MANUAL)
				{
					return;
				}
				((lorriTix.ctlSpreadViewControl)@object).SetZScoreManualLevels(LowLevelInput.Value, HighLevelInput.Value);
			}
		}

		private sealed class CalculationContext
		{
			public MainRibbonForm Owner;

			public lorriTix.ctlCointegrationResult Monitor;

			public MethodInvoker Invoker;

			internal void InvokeOnControl()
			{
				MainRibbonForm owner = Owner;
				MethodInvoker methodInvoker = Invoker;
				if (methodInvoker == null)
				{
					// The delegate targeting UpdateMonitorState is created on the first call and
					// cached in Invoker, so later calls reuse the same instance.
					methodInvoker = (Invoker = new MethodInvoker(UpdateMonitorState));
				}
				BinaryStreamExtensions.BeginInvokeControl<Control, Delegate>(owner, methodInvoker, 94, '\u0015');
			}

			internal void UpdateMonitorState()
			{
				// Monitor is declared as a ctlCointegrationResult. Only when it is actually a
				// ctlCointegrationMonitor is it redrawn.
				lorriTix.ctlCointegrationMonitor monitor = Monitor as lorriTix.ctlCointegrationMonitor;
				if (!(monitor is lorriTix.ctlCointegrationMonitor))
				{
					return;
				}
				brameDor.Resources.Forms.Ribbon.RibbonWatchlist.RedrawPortfolioControl(monitor, 228, 'î');
				// The alert panel is updated only if this monitor is still the one Owner currently
				// reports. A callback for a replaced monitor redraws that monitor but leaves the
				// panel alone.
				if (Owner.GetCointegrationMonitor() != monitor)
				{
					return;
				}
				Owner.AlertPanel.UpdateMonitorState(monitor);
			}
		}

		private sealed class FilterMissingDataHandler
		{
			public ButtonItem FilterCheckbox;

			public MainRibbonForm Owner;

			internal void OnFilterMissingDataToggled(object sender, EventArgs e)
			{
				// Like the crosshair toggle, the checkbox flips even when no cointegration result
				// is open. The filter then receives the new checked value.
				FilterCheckbox.Checked = !FilterCheckbox.Checked;
				lorriTix.ctlCointegrationResult result = Owner.GetCointegrationResult();
				if (result == null)
				{
					return;
				}
				result.FilterPairsWithMissingData(FilterCheckbox.Checked);
			}
		}

		private sealed class HoverImageTag
		{
			public lorriTix.ctlCointegrationResult Result;

			public MainRibbonForm Owner;

			internal void OnRefreshResult(object sender, EventArgs e)
			{
				// This re-applies the ribbon for the owner's active control on the form that
				// contains Result. It does nothing when no such form is found.
				MainRibbonForm.FindOwnerForm(Result)?.ApplyControlRibbon(Owner.ResolveActiveControl(), false);
			}

			internal void OnViewAction(lorriTix.CointegrationPair pair, lorriTix.TCointergationView view, lorriTix.SpreadViewTemplate template, Guid dockId)
			{
				// Returns early when no MainRibbonForm instance exists or no spread view can be
				// built. New containers are created on the found instance, while the lookup by
				// dockId goes through Owner.
				RibbonForm item = MainRibbonForm.FindExistingInstance();
				if (!(item is MainRibbonForm))
				{
					return;
				}
				object obj = brameDor.Resources.Forms.frmDatafeedConnectionLost.GetSpreadView<lorriTix.SpreadViewTemplate, lorriTix.CointegrationPair>(pair, view, template, dockId, Result.ID, 'ϐ', 1014);
				if (!(obj is lorriTix.ctlSpreadViewControl))
				{
					return;
				}
				lorriTix.ctlSpreadViewControl spreadView = (lorriTix.ctlSpreadViewControl)obj;
				// An empty dockId always creates a new container titled from spreadView.Title.
				if (dockId == Guid.Empty)
				{
					((MainRibbonForm)item).CreateDockContainer(spreadView, spreadView.Title, PanelKind.SpreadView, Guid.Empty);
					return;
				}
				DockContainerItem dockContainerItem = Owner.FindDockContainerByGuid(dockId);
				// A container that is missing, or that is a DockContainerItem of another type,
				// falls through to creating a new container keyed by spreadView.ID, with its title
				// from GetSpreadTitle.
				if (dockContainerItem is beeUI.beeDockContainerItem)
				{
					MainRibbonForm.AssignControlToDock(spreadView, dockContainerItem as beeUI.beeDockContainerItem);
					return;
				}
				((MainRibbonForm)item).CreateDockContainer(spreadView, brameDor.MethodExtensions.GetSpreadTitle(spreadView, 847, 814), PanelKind.SpreadView, spreadView.ID);
			}
		}

		private sealed class ItemsPage
		{
			public beeUI.beeDockContainerItem ContainerItem;

			public IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence PremiumView;

			public MainRibbonForm Owner;

			internal void OnPremiumTextUpdated(object sender, EventArgs e)
			{
				// The title refresh is skipped while ContainerItem is unset.
				if (ContainerItem != null)
				{
					ContainerItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.GetPremiumTitle(PremiumView, 128, 245);
				}
			}

			internal void OnPremiumTitleChanged(object sender, string newTitle)
			{
				// The new title is forwarded to OpenStrategyView on the owner and is not written
				// to ContainerItem.
				Owner.OpenStrategyView(Owner, newTitle, true);
			}
		}

		private sealed class PeriodicityClosure
		{
			public DataFeed.PeriodicityPair Periodicity;

			public MainRibbonForm Owner;

			internal void OnTimeframeSet(object sender, EventArgs e)
			{
				garraTra.ctlScanner ctlScanner = Owner.GetScanner();
				if (ctlScanner == null)
				{
					return;
				}
				// Each closure captures one Periodicity. Its converted value and Interval are
				// applied to every timeframe of the scanner.
				ctlScanner.SetAllTimeframe(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.GetPeriodicity(Periodicity, 'ɢ', 'ɼ'), Periodicity.Interval);
			}
		}

		private sealed class QuantityClosure
		{
			public int Index;

			public MainRibbonForm Owner;

			internal void OnScannerAction(object sender, EventArgs e)
			{
				garraTra.ctlScanner ctlScanner = Owner.GetScanner();
				if (ctlScanner == null)
				{
					return;
				}
				// Index is the value captured for this closure and is passed unchanged to
				// ApplyBarCount.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ApplyBarCount(ctlScanner, Index, 76, '\\');
			}
		}

		internal sealed class MenuPage
		{
			public ButtonItem SplitLettersButton;

			public MainRibbonForm Owner;

			internal void OnSplitLettersToggled(object sender, EventArgs e)
			{
				object @object = Owner.GetTpoChart();
				if (!(@object is velroLio.TPOChart))
				{
					return;
				}
				// The flip happens only after a TPO chart is confirmed, so with no chart open the
				// button keeps its state.
				SplitLettersButton.Checked = !SplitLettersButton.Checked;
				((velroLio.TPOChart)@object).SplitLetters = SplitLettersButton.Checked;
			}
		}

		private sealed partial class GroupByWeekHandler
		{
			public ButtonItem GroupByWeekButton;

			public ButtonItem WeekFallbackButton;

			public MainRibbonForm Owner;

			internal void OnGroupByWeekToggled(object sender, EventArgs e)
			{
				object @object = Owner.GetTpoChart();
				if (!(@object is velroLio.TPOChart))
				{
					return;
				}
				// When GroupByWeekButton is already checked, the click does nothing. Otherwise it
				// is checked, WeekFallbackButton is cleared, and the chart's GroupByWeek is set to
				// false.
				if (GroupByWeekButton.Checked)
				{
					return;
				}
				WeekFallbackButton.Checked = false;
				GroupByWeekButton.Checked = true;
				((velroLio.TPOChart)@object).GroupByWeek = false;
			}
		}
	}
}
