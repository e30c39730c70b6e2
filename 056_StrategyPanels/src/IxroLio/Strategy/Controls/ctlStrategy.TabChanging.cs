/*
 * Handles the tab strip's "selected tab changing" event and decides whether the switch may go
 * ahead, cancelling it by setting the event's cancel flag. Checks on the outgoing tab come first:
 * unsaved hedging or workflow edits and pending comparison selections can prompt a task dialog,
 * and the answer decides whether to apply, save, discard or cancel. Checks on the incoming tab
 * follow, then a numbered window message for that tab, then clearing or release of the outgoing
 * tab's view. A TabSwitchState, created fresh for each call, carries the tab being examined and
 * any detached window geometry, and its Restore method can be scheduled to run after a delay.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Hedging.Views;
using IxroLio.Workflow.Designer;
using galdaLio;
using galdaLio.Strategies;
using StrategyPanels;
using Texts = IxroLio.Strategy.Resources.ctlStrategy;

namespace IxroLio.Strategy.Controls {

	public partial class ctlStrategy : IxroLio.UI.AbstractPartControl {

		/// <summary>
		/// Returning without setting the cancel flag lets the switch proceed, so every early return
		/// below that skips SetCancelled allows the tab change, and every SetCancelled return
		/// blocks it and skips the later steps.
		/// </summary>
		private void OnSelectedTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e) {
			bool hasDetachedWindow = false;
			bool hedgeHandled;
			bool workflowHandled;
			bool whatIfHandled;
			bool chainHandled;
			bool noPositions;
			int hedgeResult;
			int workflowResult;
			int whatIfResult;
			int chainResult;
			// state.Tab is reused: it holds the old tab, then the new tab, then the old tab again,
			// and finally the new tab, which is the value it has when Restore is scheduled.
			TabSwitchState state = new TabSwitchState();
			state.Owner = this;
			try {
				// A missing event, a missing new tab, or an old tab that is not a SuperTabItem
				// ends the handler without cancelling.
				if(e == null) {
					return;
				}
				if(e.NewValue == null) {
					return;
				}
				state.Tab = e.OldValue as SuperTabItem;
				if(state.Tab == null) {
					return;
				}

				// Leaving the hedging tab with changes: when isLoaded is true the changes are
				// applied without asking; otherwise a three-button dialog decides.
				if(state.Tab == evaluatorTab && portfolioForm.HedgingView != null
					&& FuturesOptionsWarningForm.HasChanged<ctlViewHedging>(portfolioForm.HedgingView, 543, 'ɉ')) {
					if(isLoaded) {
						IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ApplyHedgeChanges<ctlViewHedging>(portfolioForm.HedgingView, 359, 'Ė');
					}
					else {
						hedgeHandled = false;
						hedgeResult = IxroLio.Strategy.Controls.Views.ctlPayoff.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
							Texts.GetLocalizedText24(), Texts.GetLocalizedText22(),
							new string[] {
								Texts.GetLocalizedText25(),
								Texts.GetLocalizedText23(),
								Texts.GetLocalizedText21() },
							null,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735068, 6L, 8, 3),
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735069, 5L, 11, 2),
							false,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735070, 2L, 8, 1),
							'Ǿ', 441);
						// Result 100 applies the hedge changes and 101 discards them. Any other
						// result, such as the third button, leaves hedgeHandled false and cancels
						// the switch.
						if(hedgeResult == 100) {
							IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ApplyHedgeChanges<ctlViewHedging>(portfolioForm.HedgingView, 710, 'ʷ');
							hedgeHandled = true;
						}
						if(hedgeResult == 101) {
							StrategyEditorControl.CancelHedgeChanges<ctlViewHedging>(portfolioForm.HedgingView, 155, 150);
							hedgeHandled = true;
						}
						if(!hedgeHandled) {
							StrategySettingsForm.SetCancelled<CancelEventArgs>(e, true, 899, 'Θ');
							return;
						}
					}
				}

				// Leaving the workflow tab while it is editing. The isLoaded test is reversed
				// compared with the hedging case: when it is false the list is saved silently and
				// SaveWorkflowList's result is ignored.
				if(state.Tab == portfolioForm.FirstTab && portfolioForm.WorkflowList != null
					&& IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.GetEditing<ctlWorkflowList>(portfolioForm.WorkflowList, 'ù', 176)) {
					if(!isLoaded) {
						ExposureGridControl.SaveWorkflowList<ctlWorkflowList>(portfolioForm.WorkflowList, 500, 506);
					}
					else {
						workflowHandled = false;
						workflowResult = IxroLio.Strategy.Controls.Views.ctlPayoff.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
							Texts.GetLocalizedText35(), Texts.GetLocalizedText33(),
							new string[] {
								Texts.GetLocalizedText36(),
								Texts.GetLocalizedText34(),
								Texts.GetLocalizedText32() },
							null,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735067, 11L, 15, 4),
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735070, 4L, 14, 1),
							false,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735065, 9L, 9, 6),
							'ͦ', 801);
						// Here the save result is kept, so a save that returns false cancels the
						// switch even though the user chose to save.
						if(workflowResult == 100) {
							workflowHandled = ExposureGridControl.SaveWorkflowList<ctlWorkflowList>(portfolioForm.WorkflowList, 881, 895);
						}
						// Result 101 goes through EditWorkflow and counts as handled. Other
						// results cancel.
						if(workflowResult == 101) {
							IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.EditWorkflow<ctlWorkflowList>(portfolioForm.WorkflowList, 406, 'ǀ');
							workflowHandled = true;
						}
						if(!workflowHandled) {
							StrategySettingsForm.SetCancelled<CancelEventArgs>(e, true, 791, '̌');
							return;
						}
					}
				}

				// Applies only when the what-if control exists, IsUpdating is false, isLoaded is
				// false and IsReadyToFinalize returns true for the first pair of arguments.
				if(state.Tab == portfolioForm.ExtraTab && !portfolioForm.IsUpdating.Value && whatIfControl != null
					&& IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsReadyToFinalize<ctlComparison>(whatIfControl, 'ü', '§')
					&& !isLoaded) {
					whatIfHandled = false;
					// A second IsReadyToFinalize call with different arguments chooses between a
					// three-button dialog and a two-button dialog.
					if(IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsReadyToFinalize<ctlComparison>(whatIfControl, 'ˢ', 'ʸ')) {
						whatIfResult = IxroLio.Strategy.Controls.Views.ctlPayoff.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
							Texts.GetLocalizedText54(), Texts.GetLocalizedText52(),
							new string[] {
								Texts.GetLocalizedText55(),
								Texts.GetLocalizedText53(),
								Texts.GetLocalizedText51() },
							null,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735069, 11L, 5, 2),
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735064, 6L, 10, 7),
							false,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735069, 6L, 13, 2),
							'à', 167);
						// Result 100 finalizes the selection and 101 leaves it as is. Both let the
						// switch continue.
						if(whatIfResult == 100) {
							StrategySettingsForm.FinalizeSelection<ctlComparison>(whatIfControl, 512, 540);
							whatIfHandled = true;
						}
						if(whatIfResult == 101) {
							whatIfHandled = true;
						}
					}
					else if(IxroLio.Strategy.Controls.Views.ctlPayoff.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
							Texts.GetLocalizedText49(), Texts.GetLocalizedText48(),
							new string[] {
								Texts.GetLocalizedText50(),
								Texts.GetLocalizedText47() },
							null,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735071, 6L, 11, 0),
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735069, 1L, 13, 2),
							false,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735068, 4L, 2, 3),
							'θ', 1023) == 100) {
						whatIfHandled = true;
					}
					// In the two-button path, only result 100 marks the case handled. In either
					// path, an unhandled result cancels the switch.
					if(!whatIfHandled) {
						StrategySettingsForm.SetCancelled<CancelEventArgs>(e, true, 192, 'Û');
						return;
					}
				}

				// Leaving the chain tab follows the same pattern as the what-if case. It is
				// skipped while redrawPending is set.
				if(state.Tab == chainTab && !redrawPending && portfolioForm.ComparisonView != null
					&& IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsReadyToFinalize<ctlComparison>(portfolioForm.ComparisonView, '\u03A2', 'Ϲ')
					&& !isLoaded) {
					chainHandled = false;
					if(IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsReadyToFinalize<ctlComparison>(portfolioForm.ComparisonView, '̙', '̓')) {
						chainResult = IxroLio.Strategy.Controls.Views.ctlPayoff.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
							Texts.GetLocalizedText16(), Texts.GetLocalizedText13(),
							new string[] {
								Texts.GetLocalizedText15(),
								Texts.GetLocalizedText12(),
								Texts.GetLocalizedText14(),
								Texts.GetLocalizedText11() },
							null,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735066, 7L, 0, 5),
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735063, 4L, 15, 8),
							false,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735064, 10L, 13, 7),
							'ό', 907);
						// Result 100 finalizes for paper trading, 101 for the real market, and 102
						// continues without finalizing. Any other value leaves chainHandled false.
						switch(chainResult) {
							case 100:
								ComparisonFinalizeSelectedPaperTrading();
								chainHandled = true;
								break;
							case 101:
								ComparisonFinalizeSelectedRealMarket();
								chainHandled = true;
								break;
							case 102:
								chainHandled = true;
								break;
						}
					}
					else if(IxroLio.Strategy.Controls.Views.ctlPayoff.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
							Texts.GetLocalizedText08(), Texts.GetLocalizedText09(),
							new string[] {
								Texts.GetLocalizedText10(),
								Texts.GetLocalizedText07() },
							null,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735068, 0L, 8, 3),
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735066, 13L, 12, 5),
							false,
							IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735065, 15L, 7, 6),
							'\u000E', 73) == 100) {
						chainHandled = true;
					}
					if(!chainHandled) {
						StrategySettingsForm.SetCancelled<CancelEventArgs>(e, true, 343, 'Ō');
						return;
					}
				}

				// Leaving the second tab with the basket trades flag set runs BasketPaperTrading
				// before the switch. It never cancels the switch.
				if(state.Tab == portfolioForm.SecondTab && strategy != null
					&& IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetBasketTradesFlag<StrategyContext>(strategy, 788, 785)) {
					BasketPaperTrading();
				}

				// Default geometry is Normal state at (0,0) with size (0,0). It stays that way
				// whenever the chain view mode is Simple or the old tab has no detached window.
				hasDetachedWindow = false;
				state.WindowState = FormWindowState.Normal;
				state.Location = new Point(0, 0);
				state.Size = new Size(0, 0);
				// The geometry is read before the old tab's clear and release calls further down
				// run.
				if(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.GetChainViewMode<StrategySettings>(
					StrategySummaryControl.GetSettings<StrategyContext>(strategy, 917, 'γ'), 774, 858) != ChainViewMode.Simple) {
					// For the chain and what-if tabs, hasDetachedWindow comes from the comparison
					// control itself, so it can be false even though geometry is copied.
					if(state.Tab == chainTab && portfolioForm.ComparisonView != null) {
						hasDetachedWindow = IxroLio.Strategy.Controls.Basket.ctlBasket.HasDetachedChain<ctlComparison>(portfolioForm.ComparisonView, '\u0018', 73);
						state.Location = SecuritySelectionForm.GetDetachedLocation<ctlComparison>(portfolioForm.ComparisonView, 398, 408);
						state.Size = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.GetDetachedSize<ctlComparison>(portfolioForm.ComparisonView, 'ɻ', 'ɽ');
						state.WindowState = IxroLio.Strategy.Classes.ImportPosition.GetDetachedWindowState<ctlComparison>(portfolioForm.ComparisonView, 880, 775);
					}
					if(state.Tab == portfolioForm.ExtraTab && whatIfControl != null) {
						hasDetachedWindow = IxroLio.Strategy.Controls.Basket.ctlBasket.HasDetachedChain<ctlComparison>(whatIfControl, 'ʰ', 737);
						state.Location = SecuritySelectionForm.GetDetachedLocation<ctlComparison>(whatIfControl, 211, 197);
						state.Size = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.GetDetachedSize<ctlComparison>(whatIfControl, '\u0015', '\u0013');
						state.WindowState = IxroLio.Strategy.Classes.ImportPosition.GetDetachedWindowState<ctlComparison>(whatIfControl, 836, 819);
					}
					// For the second tab, an existing extended chain form always counts as
					// detached. Its state, location and size are copied before the form is closed
					// here.
					if(state.Tab == portfolioForm.SecondTab && extendedChainForm != null) {
						hasDetachedWindow = true;
						state.WindowState = BasketStrategyControl.GetWindowState<RibbonForm>(extendedChainForm, 221, 210);
						state.Location = SecuritySelectionForm.GetFormLocation<Form>(extendedChainForm, 306, 371);
						state.Size = StrategyPanel.GetFormSize<Form>(extendedChainForm, 'Ȍ', 'ȿ');
						IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.CloseExtendedChain<FrmExtendedChain>(extendedChainForm, 484, 507);
					}
				}

				// From here the checks concern the tab being opened.
				state.Tab = e.NewValue as SuperTabItem;
				if(state.Tab == null) {
					return;
				}

				// Without an underlying, a message form is shown and the switch is cancelled
				// whatever tab is chosen.
				if(strategy != null
					&& IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetUnderlying<StrategyContext>(strategy, 'Ą', 'Ź') == null) {
					IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(
						Texts.GetLocalizedText38(), Texts.GetLocalizedText37(), false, null, 579, 'ȥ');
					StrategySettingsForm.SetCancelled<CancelEventArgs>(e, true, 165, '¾');
					return;
				}

				// For the chain or what-if tab, when IsTradable returns false for the underlying
				// and it has no futures, a two-button dialog is shown. Result 100 runs AddFuture
				// and still cancels this switch. Any other result lets it proceed.
				if((state.Tab == chainTab || state.Tab == portfolioForm.ExtraTab)
					&& !IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsTradable<Security>(
						IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetUnderlying<StrategyContext>(strategy, 'Ⱦ', 'Ƀ'), 513, 606)
					&& IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetUnderlying<StrategyContext>(strategy, 'Ȣ', 'ɟ').Futures.Count < 1
					&& IxroLio.Strategy.Controls.Views.ctlPayoff.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
						Texts.GetLocalizedText28(), Texts.GetLocalizedText26(),
						new string[] {
							Texts.GetLocalizedText29(),
							Texts.GetLocalizedText27() },
						null,
						IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735068, 8L, 0, 3),
						IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735064, 1L, 14, 7),
						false,
						IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735064, 3L, 11, 7),
						'®', 233) == 100) {
					AddFuture();
					StrategySettingsForm.SetCancelled<CancelEventArgs>(e, true, 517, 'Ȟ');
					return;
				}

				// The ExtraTwo tab needs at least one security for which IsTradable returns false
				// and whose quantity is not zero. For example, one security with quantity 0 and
				// another with quantity 5, both failing IsTradable, allows the switch. A null
				// Securities list or one with no match shows a message and cancels.
				if(state.Tab == portfolioForm.ExtraTwoTab) {
					noPositions = true;
					if(strategy.Securities != null) {
						foreach(Security security in strategy.Securities) {
							if(security != null
								&& !IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsTradable<Security>(security, 284, 322)
								&& FuturesOptionsWarningForm.GetSecurityQuantity<Security>(security, 680, '˫') != 0d) {
								noPositions = false;
								break;
							}
						}
					}
					if(noPositions) {
						IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(
							Texts.GetLocalizedText06(), Texts.GetLocalizedText05(), false, null, 606, 'ȸ');
						StrategySettingsForm.SetCancelled<CancelEventArgs>(e, true, 764, '˧');
						return;
					}
				}

				// Each incoming tab gets its own message number from 1025 to 1033 on HWND. The
				// first six are sent with SendWindowMessage, and the FourthTab, tabItem and
				// SummaryTab messages go through PostMessage.
				if(state.Tab == portfolioForm.ThirdTab) {
					IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SendWindowMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero, 'Ŧ', 330);
				}
				if(state.Tab == chainTab) {
					IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SendWindowMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero, 'Ͻ', 977);
				}
				if(state.Tab == portfolioForm.ExtraTab) {
					IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SendWindowMessage(HWND, 1027u, IntPtr.Zero, IntPtr.Zero, 'ʄ', 680);
				}
				if(state.Tab == portfolioForm.ExtraTwoTab) {
					IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SendWindowMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero, 'ĳ', 287);
				}
				if(state.Tab == evaluatorTab) {
					IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SendWindowMessage(HWND, 1029u, IntPtr.Zero, IntPtr.Zero, '˙', 757);
				}
				if(state.Tab == portfolioForm.FirstTab) {
					IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SendWindowMessage(HWND, 1030u, IntPtr.Zero, IntPtr.Zero, 'ŏ', 355);
				}
				if(state.Tab == portfolioForm.FourthTab) {
					beeUI.UIExtensions.PostMessage(HWND, 1031u, IntPtr.Zero, IntPtr.Zero);
				}
				if(state.Tab == tabItem) {
					beeUI.UIExtensions.PostMessage(HWND, 1032u, IntPtr.Zero, IntPtr.Zero);
				}
				if(state.Tab == portfolioForm.SummaryTab) {
					beeUI.UIExtensions.PostMessage(HWND, 1033u, IntPtr.Zero, IntPtr.Zero);
				}

				// Old-tab cleanup runs only after every cancelling check has passed, so a
				// cancelled switch keeps the outgoing view intact. Each old tab matches at most
				// one of these branches.
				state.Tab = e.OldValue as SuperTabItem;
				if(state.Tab != null) {
					if(state.Tab == portfolioForm.ThirdTab) {
						ClearPayoffView();
					}
					if(state.Tab == chainTab) {
						ClearComparisonView();
					}
					if(state.Tab == portfolioForm.ExtraTab) {
						ClearWhatIfView();
					}
					if(state.Tab == portfolioForm.ExtraTwoTab) {
						ReleaseEvaluator();
					}
					if(state.Tab == evaluatorTab) {
						ReleaseHedgingView();
					}
					if(state.Tab == portfolioForm.FirstTab) {
						ReleaseWorkflowList();
					}
					if(state.Tab == portfolioForm.FourthTab) {
						ReleaseVolatilityView();
					}
					if(state.Tab == tabItem) {
						ReleaseMontecarlo();
					}
					if(state.Tab == portfolioForm.SummaryTab) {
						ReleaseGammaView();
					}
				}

				state.Tab = e.NewValue as SuperTabItem;
				if(state.Tab == null) {
					return;
				}
				// Restore is scheduled only when the old tab had a detached window and the new tab
				// is the second tab or the chain tab. For example, leaving a detached chain for
				// the second tab uses delay 500, and leaving the second tab with an open extended
				// chain form for the chain tab uses 2000.
				if(hasDetachedWindow && (state.Tab == portfolioForm.SecondTab || state.Tab == chainTab)) {
					int delay = 500;
					if(state.Tab == chainTab) {
						delay = 2000;
					}
					// The action is bound to this call's own state object, so it sees the geometry
					// captured above and the new tab.
					calneVo.DelayedActions.AddAction(delay, new Action(state.Restore));
				}
			}
			catch(Exception ex) {
				// Any exception is logged and swallowed. If it happens before SetCancelled, the
				// tab switch goes ahead.
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}
	}
}
