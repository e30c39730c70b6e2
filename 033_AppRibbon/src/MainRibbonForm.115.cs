/*
 * Turns search-engine events into docked result panels on the ribbon form, and forwards ribbon
 * button clicks to whichever strategy control is current. For a search, SearchStateG.OnEngineEvent
 * takes the SearchEngine sender and posts DockResultsContext.ShowDockedResults to the form's
 * thread. That step swaps out any dock item for the session and shows either an error or a results
 * list, then posts SimpleResultsContext.RefreshSimpleResults. Each context holds a Parent
 * reference, so later steps reach the owner form and session id through the chain. The hedge and
 * command handlers look up the strategy control on every click and return quietly when it is
 * absent.
 */
using System;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.UI.GlobalEvents;
using IxroLio.Workflow;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private sealed partial class ResultsViewSetup
		{
			/// <summary>
			/// Every early exit releases or disposes Engine and sets it to null; only the success
			/// path leaves Engine set, because the new results list holds it.
			/// </summary>
			internal void SetupResultsView()
			{
				// When either check on the owner form succeeds, the engine is handed to
				// ReleaseEngine rather than Dispose, and the dock bar is left untouched.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.CheckControl<Control>(Context.owner, 978, 942)
					|| brameDor.Resources.Forms.Ribbon.RibbonTPO.CheckControl<Control>(Context.owner, 709, 705))
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.ReleaseEngine<SearchEngine>(Engine, 'Υ', 923);
					Engine = null;
					return;
				}
				// The dock item registered under Context.token is removed before the error or
				// master-strategy checks run, so the old panel is gone whichever branch follows.
				DockContainerItem dockItem = Context.owner.FindDockContainerByGuid(Context.token);
				ColorTableSource.RemoveDockItem<DockContainerItem, Bar>(Context.owner.ribbonControl.DockBar, dockItem as beeDockContainerItem, 121, 'q');
				// A non-empty engine message counts as a failure: it is shown in the task error
				// form and no results list is built.
				if (!LanguageSelectorControl.IsNullOrEmptyText<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.GetEngineMessage<SearchEngine>(Engine, '̋', '̠'), 76, '\r'))
				{
					global::App.Ribbon.SettingsPanel.ShowTaskErrorForm<string, IWin32Window, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetErrorCaption(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.GetEngineMessage<SearchEngine>(Engine, 'O', 'd'), false, null, '\u008F', 148);
					Engine.Dispose();
					Engine = null;
					return;
				}
				// When the master-strategy check succeeds, the engine is discarded without showing
				// any results.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.CheckMasterStrategy<SearchMasterStrategy>(Context.masterStrategy, 627, 578))
				{
					Engine.Dispose();
					Engine = null;
					return;
				}
				CtlSearchResultsList resultsList = new CtlSearchResultsList(Engine)
				{
					Dock = DockStyle.Fill
				};
				// Each call docks under a fresh Guid, so repeated searches each open their own
				// panel and never reuse an earlier identity.
				Context.owner.CreateDockItem(resultsList, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetResultsTitle(), ViewMode.SearchResults, Guid.NewGuid());
			}
		}

		/// <summary>
		/// Holds the state of one search, shared by reference with the DockResultsContext and
		/// SimpleResultsContext objects created from it.
		/// </summary>
		private sealed class SearchStateG
		{
			public MainRibbonForm Owner;

			public object Target;

			public SearchStrategy Strategy;

			public SymbolSelection SymbolSelection;

			public bool AddToRecent;

			public double Threshold;

			public string Name;

			public Guid SessionId;

			public OnOpenStrategyDelegate OpenHandler;

			/// <summary>
			/// Passes the stored fields to OnSearchCompleted in declaration order; SessionId and
			/// OpenHandler are not passed.
			/// </summary>
			internal void OpenStrategy()
			{
				Owner.OnSearchCompleted(Target, Strategy, SymbolSelection, AddToRecent, Threshold, Name);
			}

			/// <summary>
			/// Only a SearchEngine sender is handled; any other sender or null is ignored before
			/// any UI work starts.
			/// </summary>
			internal void OnEngineEvent(object sender, EventArgs e)
			{
				DockResultsContext context = new DockResultsContext();
				context.Parent = this;
				context.Engine = sender as SearchEngine;
				if (context.Engine == null)
				{
					return;
				}
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.CheckControl<Control>(Owner, 529, 621)
					|| brameDor.Resources.Forms.Ribbon.RibbonTPO.CheckControl<Control>(Owner, 6, 2))
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.ReleaseEngine<SearchEngine>(context.Engine, '͞', 864);
					context.Engine = null;
					return;
				}
				// Control.BeginInvoke queues the docking work on the thread that owns the form's
				// handle, whichever thread raised the engine event.
				Owner.BeginInvoke(new MethodInvoker(context.ShowDockedResults));
			}

			/// <summary>
			/// The sender and flag arguments are ignored; the form itself and a fixed true are
			/// passed instead.
			/// </summary>
			internal void OpenByName(object sender, string name, bool flag)
			{
				Owner.LoadStrategyControl(Owner, name, true);
			}
		}

		/// <summary>
		/// Carries one engine from the event thread to the UI-thread step, plus a link back to the
		/// search state.
		/// </summary>
		private sealed class DockResultsContext
		{
			public SearchEngine Engine;

			public SearchStateG Parent;

			internal void ShowDockedResults()
			{
				// The lookup uses the session id. Removal happens only for a beeDockContainerItem,
				// so a missing item or one of another type is left alone.
				DockContainerItem dockItem = Parent.Owner.FindDockContainerByGuid(Parent.SessionId);
				if (dockItem as beeDockContainerItem != null)
				{
					ColorTableSource.RemoveDockItem<DockContainerItem, Bar>(Parent.Owner.ribbonControl.DockBar, (beeDockContainerItem)dockItem, 372, 'ż');
				}
				// Unlike SetupResultsView, this error path hands the engine to ReleaseEngine
				// instead of calling Dispose.
				if (!LanguageSelectorControl.IsNullOrEmptyText<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.GetEngineMessage<SearchEngine>(Engine, 'ɵ', 'ɞ'), 787, '͒'))
				{
					global::App.Ribbon.SettingsPanel.ShowTaskErrorForm<string, IWin32Window, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetErrorCaption(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.GetEngineMessage<SearchEngine>(Engine, 'ǹ', 'ǒ'), false, null, 'ǌ', 471);
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.ReleaseEngine<SearchEngine>(Engine, 'ͅ', 891);
					Engine = null;
					return;
				}
				SimpleResultsContext context = new SimpleResultsContext();
				context.Parent = this;
				// The panel title is formatted from a text resource, the results title and two
				// values read from the engine.
				object title = ProgressHostControl.FormatMessage<object, object, string, object>(brameDor.Resources.Forms.frmUIPreview.GetText(7, null, 1354106255), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetResultsTitle(), brameDor.Resources.Forms.Ribbon.RibbonFile.GetEngineValue<SearchEngine>(Engine, 426, 'ǣ'), brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetEngineValue<SearchEngine>(Engine, 493, 472), 'ɒ', 525);
				CtlSimpleResultsList resultsList = new CtlSimpleResultsList(Engine);
				brameDor.Forms.Subviews.CtlSettingsSpeech.SetDock<Control>(resultsList, DockStyle.Fill, 740, 728);
				context.ResultsList = resultsList;
				// The handler is created once and cached on the shared search state, so every
				// results list made for this search subscribes the same delegate instance.
				if (Parent.OpenHandler == null)
				{
					Parent.OpenHandler = Parent.OpenByName;
				}
				context.ResultsList.OnOpenStrategy += Parent.OpenHandler;
				Parent.Owner.CreateDockItem(context.ResultsList, title as string, ViewMode.SearchResults, Guid.NewGuid());
				// Queued window messages are processed after the dock item is created and before
				// the refresh is posted, so the refresh runs on a later pass of the message loop.
				Application.DoEvents();
				Parent.Owner.BeginInvoke(new MethodInvoker(context.RefreshSimpleResults));
			}
		}

		private sealed class SimpleResultsContext
		{
			public CtlSimpleResultsList ResultsList;

			public DockResultsContext Parent;

			/// <summary>
			/// Reaches the form through two Parent hops, then rebinds the results list created in
			/// ShowDockedResults.
			/// </summary>
			internal void RefreshSimpleResults()
			{
				MainRibbonForm.RebindControlItem(Parent.Parent.Owner, ResultsList);
			}
		}

		/// <summary>
		/// The two button fields and Owner must be set before either handler runs; the handlers
		/// read them without null checks.
		/// </summary>
		private sealed class HedgeButtonHandlers
		{
			public ButtonItem DeltaHedgeItem;

			public ButtonItem GlobalHedgeItem;

			public MainRibbonForm Owner;

			internal void OnHedgeCheckedChanged(object sender, EventArgs e)
			{
				// The current control is fetched as object and type-checked, so anything that is
				// not a ctlStrategy ends the handler.
				object control = Owner.GetStrategyControl();
				if (!(control is ctlStrategy))
				{
					return;
				}
				ctlStrategy strategyControl = (ctlStrategy)control;
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<AbstractPartControl>(strategyControl, 'Ƽ', 448) == null)
				{
					return;
				}
				// Both the strategy context and its settings must exist; either being null returns
				// before any button changes.
				if (brameDor.Resources.Forms.Ribbon.RibbonStockScanner.GetContextSettings<StrategyContext>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<AbstractPartControl>(strategyControl, '˂', 702), 14, 59) == null)
				{
					return;
				}
				// When this check succeeds, a warning form is shown and neither the button nor the
				// settings change.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.CheckStrategy<ctlStrategy>(strategyControl, 336, 359))
				{
					LanguageSelectorControl.CreateMessageForm<IWin32Window, string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetWarningText(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetWarningCaption(), false, null, 'ƙ', 406);
					return;
				}
				// The button state is flipped by reading it and writing its negation, and both
				// hedge settings then copy the new value. For example, an unchecked button becomes
				// checked and sets DeltaHedge and GlobalHedgeEnable to true. The control is then
				// marked for a full redraw.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetButtonChecked<ButtonItem>(DeltaHedgeItem, !ColorHelper.IsButtonChecked<ButtonItem>(DeltaHedgeItem, 'Ǘ', 'ƍ'), 316, 281);
				((AbstractPartControl)strategyControl).Strategy.Settings.DeltaHedge = DeltaHedgeItem.Checked;
				((AbstractPartControl)strategyControl).Strategy.Settings.GlobalHedgeEnable = DeltaHedgeItem.Checked;
				((AbstractPartControl)strategyControl).FullRedrawRequired = true;
			}

			internal void OnEnabledChanged(object sender, EventArgs e)
			{
				ctlStrategy strategyControl = Owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<AbstractPartControl>(strategyControl, '˪', 662) == null)
				{
					return;
				}
				// The button is toggled before the extension and manager are found, so it can flip
				// even when the method later returns without changing anything.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetButtonChecked<ButtonItem>(GlobalHedgeItem, !ColorHelper.IsButtonChecked<ButtonItem>(GlobalHedgeItem, 'ǁ', 'ƛ'), 722, 759);
				WorkflowExtension extension = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.GetExtension<StrategyContext, Type>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<AbstractPartControl>(strategyControl, 'Ĕ', 360), typeof(WorkflowExtension), 572, 525) as WorkflowExtension;
				if (extension == null)
				{
					return;
				}
				if (extension.Manager == null)
				{
					return;
				}
				// The manager's Enabled flag mirrors the button state that was just toggled.
				extension.Manager.Enabled = GlobalHedgeItem.Checked;
			}
		}

		/// <summary>
		/// Owner may be null; each handler checks it, or uses a null-conditional call, before
		/// touching the form.
		/// </summary>
		private sealed class RibbonEventHandlers
		{
			public MainRibbonForm Owner;

			internal void OnShowSidebar(object sender, EventArgs e)
			{
				Owner?.CreateStrategyControl(true);
			}

			internal void OnHideSidebar(object sender, EventArgs e)
			{
				Owner?.LoadStrategyFiles();
			}

			internal void OnExportStrategy(object sender, EventArgs e)
			{
				// Unlike the other handlers, this one calls SaveStrategyFile even when Owner or
				// the strategy control is null, passing null in that case.
				MainRibbonForm.SaveStrategyFile(Owner?.GetStrategyControl());
			}

			internal void OnSaveLayout(object sender, EventArgs e)
			{
				Owner?.SaveStrategyClone();
			}

			/// <summary>
			/// This handler and the ones below resolve the strategy control at click time, so a
			/// command always acts on the control that is current then.
			/// </summary>
			internal void OnRunAnalysis(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				ResourceLookup.RunStrategyCommand<ctlStrategy>(strategyControl, 158, 196);
			}

			internal void OnResetColors(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				brameDor.Resources.Forms.Ribbon.RibbonChart.RunStrategyCommand<ctlStrategy>(strategyControl, 'À', 156);
			}

			internal void OnNotifyLevels(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				brameDor.Forms.FrmNotifyFeatureTriggerLevels.RunStrategyCommand<ctlStrategy>(strategyControl, 67, 71);
			}

			internal void OnNotifyTriggers(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				brameDor.Forms.FrmNotifyFeatureTriggerLevels.RunStrategyCommand<ctlStrategy>(strategyControl, 788, 785);
			}

			/// <summary>
			/// The command on the first line runs even with no owner or strategy control; the
			/// default layout is applied only when both exist.
			/// </summary>
			internal void OnApplyDefaultLayout(object sender, EventArgs e)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.RunCommand(27, 124);
				Owner?.GetStrategyControl()?.SetDefaultStrategyLayout();
			}

			internal void OnChartRefresh(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				brameDor.Resources.Forms.Ribbon.RibbonChart.RunStrategyCommand<ctlStrategy>(strategyControl, '˄', 665);
			}
		}

		private sealed partial class ChartCommandHandlers
		{
			/// <summary>
			/// Read once into a local by each handler, so it is null-checked a single time per
			/// click.
			/// </summary>
			public MainRibbonForm Owner;

			internal void OnDetailsClick(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				LanguageSelectorControl.ExecuteStrategyCommand<ctlStrategy>(strategyControl, 899, 1005);
			}

			/// <summary>
			/// This handler and the next two differ only in the integer passed to SetOverSpread: 2,
			/// 4 and 10000.
			/// </summary>
			internal void OnOverSpreadOne(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.SetOverSpread<ctlStrategy>(strategyControl, 2, 'Œ', 'ž');
			}

			internal void OnOverSpreadTwo(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.SetOverSpread<ctlStrategy>(strategyControl, 4, 'à', 'Ì');
			}

			internal void OnOverSpreadLimit(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.SetOverSpread<ctlStrategy>(strategyControl, 10000, 'ː', '˼');
			}

			/// <summary>
			/// Same guard sequence as OnChartRefresh, calling the same RunStrategyCommand with
			/// different arguments.
			/// </summary>
			internal void OnChartUpdate(object sender, EventArgs e)
			{
				MainRibbonForm owner = Owner;
				if (owner == null)
				{
					return;
				}
				ctlStrategy strategyControl = owner.GetStrategyControl();
				if (strategyControl == null)
				{
					return;
				}
				brameDor.Resources.Forms.Ribbon.RibbonChart.RunStrategyCommand<ctlStrategy>(strategyControl, 'ή', 1008);
			}
		}
	}
}
