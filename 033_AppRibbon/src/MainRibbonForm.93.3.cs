/*
 * Ribbon and search event handlers for the main form, each kept in a small nested class that holds
 * a reference back to the form (Owner or Parent) plus any per-event data. A search event reaches
 * ParameterApplier.HandleSearchEvent with the engine as sender. That handler posts
 * SearchPanelState.BuildSearchPanel to the form's UI thread, which docks a results list as a
 * document and then posts ResultsListState.RefreshResults. The remaining handlers look up the
 * form's current strategy control and pass it to a helper, returning quietly when the owner or
 * control is null. The hedge and workflow handlers flip a ribbon button's checked state and copy
 * it into strategy settings.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.Workflow;
using galdaLio;
using beeUI;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		private sealed partial class ParameterApplier
		{
			/// <summary>
			/// Builds a SearchPanelState that carries the engine and a link back to this applier,
			/// so the deferred callback can later reach Owner, RequestId and OpenStrategyHandler.
			/// </summary>
			internal void HandleSearchEvent(object sender, EventArgs e)
			{
				SearchPanelState state = new SearchPanelState();
				state.Parent = this;
				state.Engine = sender as SearchEngine;
				// A sender that is not a SearchEngine is ignored, and nothing is queued.
				if (state.Engine == null)
				{
					return;
				}
				ctlSidebarExpert.GetErrorMessage<SearchEngine>(state.Engine, 874, 'ͮ');
				// BeginInvoke throws on a control whose window handle is gone, so when the owner
				// is disposed or disposing the engine is released here and the state's reference
				// is cleared instead.
				if (RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(this.Owner, 'Ţ', 'ĕ') || RibbonIcebergStrategyFinder.IsControlDisposing<Control>(this.Owner, 669, 'ʦ'))
				{
					RibbonNewsReader.ReleaseEngine<SearchEngine>(state.Engine, 69, 29);
					state.Engine = null;
					return;
				}
				// BeginInvoke queues the panel build on the owner's UI thread, so it runs after
				// this handler returns even if the event arrived on another thread.
				this.Owner.BeginInvoke(new MethodInvoker(state.BuildSearchPanel));
			}

			/// <summary>
			/// The sender and activate arguments are not used; the file name is forwarded together
			/// with the form itself and a fixed true.
			/// </summary>
			internal void HandleOpenStrategy(object sender, string fileName, bool activate)
			{
				this.Owner.ResolveStrategyControl(this.Owner, fileName, true);
			}
		}

		private sealed class SearchPanelState
		{
			internal void BuildSearchPanel()
			{
				// A null lookup result passes the cast and skips selection, but an item of another
				// type would make the cast throw.
				beeDockContainerItem dockItem = (beeDockContainerItem)this.Parent.Owner.FindDockItemById(this.Parent.RequestId);
				if (dockItem != null)
				{
					ctlSidebarStrategy.SelectDockItem<DockContainerItem, Bar>(this.Parent.Owner.ActiveGroupState.DockBar, dockItem, 436, 417);
				}
				// When the text obtained for the engine is not empty, it is shown, the engine is
				// released, and no results list is created or docked.
				if (!brameDor.Properties.Resources.IsEmptyText<string>(ctlSidebarExpert.GetErrorMessage<SearchEngine>(this.Engine, 231, 'ã'), 'Z', 71))
				{
					frmAbout.ShowMessage<string, string, IWin32Window>(RibbonIcebergStrategyFinder.GetSearchTitle(), ctlSidebarExpert.GetErrorMessage<SearchEngine>(this.Engine, 231, 'ã'), false, null, 'Ɨ', 496);
					RibbonNewsReader.ReleaseEngine<SearchEngine>(this.Engine, 212, 140);
					this.Engine = null;
					return;
				}
				ResultsListState resultsState = new ResultsListState();
				resultsState.Parent = this;
				// The dock title is built by formatting a culture-specific format string with two
				// values read from the engine.
				string title = (string)RibbonIcebergStrategyGridAnalysis.FormatText<object, string, object, object>(brameDor.Forms.Subviews.CtlSettingsSpeech.GetCulture(775825543, 13L, 4), RibbonIcebergStrategyFinder.GetResultsTitleFormat(), RibbonIcebergStrategyMontecarlo.GetEngineName<SearchEngine>(this.Engine, 'ǥ', 426), RibbonIcebergStrategyMontecarlo.GetEngineName<SearchEngine>(this.Engine, '̩', 889), 'ŵ', 'Ÿ');
				CtlSimpleResultsList resultsList = new CtlSimpleResultsList(this.Engine);
				brameDor.frmCalcoliRapidiCommissioni.SetDock<Control>(resultsList, DockStyle.Fill, 'Ǟ', 492);
				resultsState.ResultsList = resultsList;
				// The delegate is created only once per ParameterApplier and then reused, so every
				// results list built later subscribes the same instance.
				if (this.Parent.OpenStrategyHandler == null)
				{
					this.Parent.OpenStrategyHandler = new GlobalEvents.OnOpenStrategyDelegate(this.Parent.HandleOpenStrategy);
				}
				resultsState.ResultsList.OnOpenStrategy += this.Parent.OpenStrategyHandler;
				// Each search result gets a fresh Guid, so repeated searches open separate
				// document dock items rather than replacing one another.
				this.Parent.Owner.CreateDockItem(resultsState.ResultsList, title, DockSide.Document, Guid.NewGuid());
				// Application.DoEvents processes queued window messages at this point, which can
				// re-enter other handlers before the refresh is posted.
				Application.DoEvents();
				// The refresh is posted rather than called directly, so it runs only after the
				// messages already queued ahead of it.
				this.Parent.Owner.BeginInvoke(new MethodInvoker(resultsState.RefreshResults));
			}

			/// <summary>
			/// Set to null once the engine has been released on any of the early-exit paths.
			/// </summary>
			public SearchEngine Engine;

			public MainRibbonForm.ParameterApplier Parent;
		}

		private sealed class ResultsListState
		{
			internal void RefreshResults()
			{
				// Reaches the form through two back references, results state to panel state to
				// applier, then passes it together with the new list.
				MainRibbonForm.RefreshBars(this.Parent.Parent.Owner, this.ResultsList);
			}

			public MainRibbonForm.SearchPanelState Parent;

			public CtlSimpleResultsList ResultsList;
		}

		private sealed class RibbonItemHolder2
		{
			/// <summary>
			/// Returns without changing anything when there is no strategy control, no strategy, or
			/// no hedge manager; a locked strategy shows a warning and also leaves the toggle
			/// untouched.
			/// </summary>
			internal void ApplyHedgeSettings(object sender, EventArgs e)
			{
				ctlStrategy strategyControl = this.Owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				StrategyContext strategyContext = StrategyChartPanel.GetStrategy<AbstractPartControl>(strategyControl, 298, 'į');
				if (strategyContext == null)
				{
					return;
				}
				if (RibbonIcebergOptionsEvaluator3D.GetHedgeManager<StrategyContext>(StrategyChartPanel.GetStrategy<AbstractPartControl>(strategyControl, 110, 'k'), 168, 141) == null)
				{
					return;
				}
				if (RibbonOverSpreadWatchlist.IsStrategyLocked<ctlStrategy>(strategyControl, 320, 368))
				{
					RibbonIcebergStrategyFinder.ShowWarning<string, string, IWin32Window>(RibbonIcebergStrategyGeneral.GetLockedMessage(), RibbonIcebergStrategyGeneral.GetLockedCaption(), false, null, 775, 879);
					return;
				}
				// Inverts the button: a checked button becomes unchecked, and then both DeltaHedge
				// and GlobalHedgeEnable are set to false from that same Checked value.
				RibbonIcebergStrategyVolatilityIndex.SetItemChecked<ButtonItem>(this.HedgeToggle, !chartSignal.IsItemChecked<ButtonItem>(this.HedgeToggle, 498, 'Ʋ'), 'ʸ', 690);
				strategyControl.Strategy.Settings.DeltaHedge = this.HedgeToggle.Checked;
				strategyControl.Strategy.Settings.GlobalHedgeEnable = this.HedgeToggle.Checked;
				// Flags the control so that its next paint redraws everything under the new hedge
				// settings.
				strategyControl.FullRedrawRequired = true;
			}

			internal void ApplyWorkflowSettings(object sender, EventArgs e)
			{
				ctlStrategy strategyControl = this.Owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				if (StrategyChartPanel.GetStrategy<AbstractPartControl>(strategyControl, 693, 'ʰ') == null)
				{
					return;
				}
				// The toggle is flipped before the workflow extension is looked up, so the button
				// changes state even when the extension or its manager is missing and the method
				// returns early.
				RibbonIcebergStrategyVolatilityIndex.SetItemChecked<ButtonItem>(this.ManagerToggle, !chartSignal.IsItemChecked<ButtonItem>(this.ManagerToggle, 998, 'Φ'), 'Μ', 918);
				WorkflowExtension workflowExtension = frmDataLogin.GetExtension<StrategyContext, Type>(StrategyChartPanel.GetStrategy<AbstractPartControl>(strategyControl, 968, 'ύ'), typeof(WorkflowExtension), 315, 284) as WorkflowExtension;
				if (workflowExtension == null)
				{
					return;
				}
				if (workflowExtension.Manager == null)
				{
					return;
				}
				// The workflow manager's Enabled value mirrors the button's new Checked state.
				workflowExtension.Manager.Enabled = this.ManagerToggle.Checked;
			}

			public ButtonItem HedgeToggle;

			public ButtonItem ManagerToggle;

			public MainRibbonForm Owner;
		}

		/// <summary>
		/// Each handler reads Owner once into a local and returns when it is null, except
		/// OnSaveStrategy, which works differently.
		/// </summary>
		private sealed class ImageResourceOne
		{
			internal void OnEnableToggled(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				owner.CreateStrategyControl(true);
			}

			internal void OnResetLayout(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				owner.LoadStrategyFolderAsync();
			}

			internal void OnSaveStrategy(object sender, EventArgs e)
			{
				// With a null Owner, the ?. operator passes null to ConfigureStrategyControl
				// instead of returning early as the other handlers do.
				MainRibbonForm.ConfigureStrategyControl(this.Owner?.GetStrategyControl());
			}

			internal void OnCloseRequested(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				owner.SaveStrategyState();
			}

			internal void OnOpenSettings(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				// OnCloseStrategy calls this same helper, differing only in its two numeric
				// arguments.
				ProgressStatusPanel.ApplyStrategyAction<ctlStrategy>(ctlStrategy, 788, 841);
			}

			internal void OnDeleteStrategy(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				PowerSavingsSidebar.ApplyStrategyActions<ctlStrategy>(ctlStrategy, 717, 688);
			}

			internal void OnShowOrders(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				RibbonOrderManager.ShowOrders<ctlStrategy>(ctlStrategy, '˧', 703);
			}

			internal void OnExportStrategy(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				SidebarPanel.RunStrategyCommand<ctlStrategy>(ctlStrategy, 291, 318);
			}

			internal void OnResetDefaults(object sender, EventArgs e)
			{
				// This step runs before the owner and strategy checks, so it happens even when
				// neither exists.
				ControlHelpers.PrepareLayoutReset(158, 138);
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				// Applies the default layout to the current strategy control only, and only after
				// the layout reset has been prepared.
				ctlStrategy.SetDefaultStrategyLayout();
			}

			internal void OnCloseStrategy(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				ProgressStatusPanel.ApplyStrategyAction<ctlStrategy>(ctlStrategy, 725, 651);
			}

			public MainRibbonForm Owner;
		}

		private sealed partial class OpenFileKeys
		{
			/// <summary>
			/// Every handler here follows one guard pattern, owner then strategy control, and then
			/// makes a single helper call with the control.
			/// </summary>
			internal void OnPortfolioAction(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				RibbonIcebergPortfolio.OpenPortfolio<ctlStrategy>(ctlStrategy, 396, 391);
			}

			internal void OnRiskCheck(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				// OnClearFilters and OnRunBatch call the same RunCommand helper, differing only in
				// their numeric arguments.
				RibbonLookupService.RunCommand<ctlStrategy>(ctlStrategy, 2, 25, 91);
			}

			internal void OnClearFilters(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				RibbonLookupService.RunCommand<ctlStrategy>(ctlStrategy, 4, 5, 71);
			}

			internal void OnRunBatch(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				RibbonLookupService.RunCommand<ctlStrategy>(ctlStrategy, 10000, 587, 521);
			}

			internal void OnCopyConfig(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				IcebergSettingsPanel.RunStrategyAction<ctlStrategy>(ctlStrategy, 647, 'ˀ');
			}

			internal void OnVegaInOut(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				// No completion callback is supplied, because the Action argument is null.
				RibbonIcebergStrategyVegaInOut.ShowVegaInOut<Action, ctlStrategy>(ctlStrategy, null, '˨', 706);
			}

			internal void OnGreeksUpdate(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				// Six handlers in this class share SetChainStrikesFilter, and each passes its own
				// first argument and trailing pair of numbers.
				CommissionCalculatorForm.SetChainStrikesFilter<ctlStrategy>(ctlStrategy, 5, 879, 895);
			}

			internal void OnPriceUpdate(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				CommissionCalculatorForm.SetChainStrikesFilter<ctlStrategy>(ctlStrategy, 9, 293, 309);
			}

			internal void OnExpiryAction(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				CommissionCalculatorForm.SetChainStrikesFilter<ctlStrategy>(ctlStrategy, 17, 78, 94);
			}

			internal void OnStrikeAction(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				CommissionCalculatorForm.SetChainStrikesFilter<ctlStrategy>(ctlStrategy, 25, 148, 132);
			}

			internal void OnSpreadAction(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				CommissionCalculatorForm.SetChainStrikesFilter<ctlStrategy>(ctlStrategy, 33, 974, 990);
			}

			internal void OnAlertAction(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				CommissionCalculatorForm.SetChainStrikesFilter<ctlStrategy>(ctlStrategy, 49, 772, 788);
			}

			internal void OnLimitAction(object sender, EventArgs e)
			{
				MainRibbonForm owner = this.Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy ctlStrategy = owner.GetStrategyControl();
				if (ctlStrategy == null)
				{
					return;
				}
				CommissionCalculatorForm.SetChainStrikesFilter<ctlStrategy>(ctlStrategy, 65, 908, 924);
			}

			public MainRibbonForm Owner;
		}
	}
}
