/*
 * Lets the user pick option contracts or futures in a modal dialog and adds each pick to the
 * strategy reached from the alert state's secondary condition. Both methods first walk a chain of
 * lookups from SecondaryCondition and continue only when every step returns non-null. On OK they
 * add each valid pick and return true if at least one was added. Any exception is logged and
 * returned as false, and each dialog is disposed in a finally block once it has been created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxroLio.BS.Calculations;
using IxroLio.BS.Signals;
using IxroLio.BS.Strategies;
using IxroLio.UI.Forms.Securities;
using IxroLio.Workflow;
using Iceberg.Application;
using Iceberg.Parsers;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using Nevron.GraphicsCore;
using QuickAlertControls = IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts;
using QuickAlertResources = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts;
using AlertFormHelpers = IxroLio.Workflow.Designer.frmEditStrategyAlert;
using AlertFormResources = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert;
using ConditionEditorResources = IxroLio.Workflow.Designer.Resources.ctlConditionEditor;

namespace StrategyAlertEditors
{
	internal sealed partial class StrategyAlertEditor : UserControl
	{
		/// <summary>
		/// Returns false when SecondaryCondition is null, any lookup in the chain returns null, the
		/// dialog is not confirmed with OK, or Results is null or empty.
		/// </summary>
		private bool SelectOptionsForAlert()
		{
			bool result;
			try
			{
				result = false;
				// The && chain short-circuits, so each deeper lookup runs only after the shallower
				// one has returned non-null.
				if (this.alertState.SecondaryCondition != null && QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 883, 873) != null && QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 212, 206), 202, 252) != null && AlertFormHelpers.GetMainUnderlying<StrategyContext>(QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 666, 640), 818, 772), 'ʹ', 643) != null)
				{
					frmSelectOptions frmSelectOptions = new frmSelectOptions(QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 246, 236), 40, 30), null);
					try
					{
						if (AlertFormResources.ShowFormDialog<Form>(frmSelectOptions, 'Ĥ', 'č') == DialogResult.OK)
						{
							List<OptionChainElement> results = frmSelectOptions.Results;
							if (results != null && results.Count >= 1)
							{
								foreach (OptionChainElement optionChainElement in frmSelectOptions.Results)
								{
									// Null entries are skipped, and result becomes true on the
									// first AddOption call that returns non-null and then stays
									// true. For example, with three picks where only the second is
									// added, the method returns true.
									if (optionChainElement != null && QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 36, 62), 440, 398).AddOption(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 824, 802).Strategy.MainUnderlying, optionChainElement, true, false) != null)
									{
										result = true;
									}
								}
							}
						}
					}
					finally
					{
						// Disposal happens here, before the outer catch runs, so a throw inside
						// AddOption still releases the dialog.
						if (frmSelectOptions != null)
						{
							frmSelectOptions.Dispose();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A throw after some items were already added still yields false; those additions
				// are not undone here.
				Logger.Iceberg.Error(ex);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Follows the same pattern as SelectOptionsForAlert, but for futures built from the
		/// dialog's SymbolSelection results.
		/// </summary>
		private bool SelectFuturesForAlert()
		{
			bool result;
			try
			{
				result = false;
				if (this.alertState.SecondaryCondition != null && QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 475, 449) != null && QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 661, 655), 143, 185) != null && AlertFormHelpers.GetMainUnderlying<StrategyContext>(QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 47, 53), 820, 770), 'Ŏ', 372) != null)
				{
					// The dialog is seeded with the symbol selection obtained from the strategy's
					// main underlying.
					frmSelectFutures frmSelectFutures = new frmSelectFutures(AlertFormHelpers.GetSymbolSelection<Security>(AlertFormHelpers.GetMainUnderlying<StrategyContext>(QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 931, 953), 452, 498), 'ſ', 325), 306, 375), null, true, true);
					try
					{
						if (AlertFormResources.ShowFormDialog<Form>(frmSelectFutures, 'Ȇ', 'ȯ') == DialogResult.OK)
						{
							List<SymbolSelection> selectedFutures = frmSelectFutures.GetSelectedFutures();
							// A null list is skipped. An empty list loops zero times, so the
							// method returns false.
							if (selectedFutures != null)
							{
								// Called once before the loop; its return value is not used.
								ConditionEditorResources.GetDataFeed<Security>(AlertFormHelpers.GetMainUnderlying<StrategyContext>(QuickAlertResources.GetStrategyContext<WorkflowItem>(QuickAlertControls.GetOwnerItem<WorkflowCondition>(this.alertState.SecondaryCondition, 955, 929), 845, 891), '̦', 796), 189, '«');
								foreach (SymbolSelection symbolSelection in selectedFutures)
								{
									UnderlyingFuture underlyingFuture = QuickAlertResources.GetUnderlyingFuture<SymbolSelection>(symbolSelection, '\u038D', 946);
									if (underlyingFuture != null)
									{
										// Each future gets the strategy's main underlying and the
										// selection's expiry before StartRealTime(true) runs and
										// before it is added to the strategy.
										underlyingFuture.Underlying = this.alertState.SecondaryCondition.Owner.Strategy.MainUnderlying;
										underlyingFuture.ExpiryDate = symbolSelection.Expiry;
										underlyingFuture.StartRealTime(true);
										this.alertState.SecondaryCondition.Owner.Strategy.AddSecurity(underlyingFuture);
										// Picks whose GetUnderlyingFuture result is null are
										// skipped and do not affect the result.
										result = true;
									}
								}
							}
						}
					}
					finally
					{
						if (frmSelectFutures is object)
						{
							frmSelectFutures.Dispose();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				result = false;
			}
			return result;
		}
	}
}
