/*
 * Event handlers on a grid panel that edit, remove, clear and add quick alerts for the current
 * strategy. Each handler looks up the strategy's WorkflowExtension, checks that its Manager and
 * QuickAlerts collection exist, and leaves quietly when any of them is missing. QuickAlerts is
 * keyed by each WorkflowItem's ID. Every handler that changes the collection calls LoadQuickAlerts
 * afterwards so the grid shows the new contents.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

using galdaLio.Strategies;

using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Executors;

namespace PortfolioCharts
{
	internal sealed partial class StrategyPartControl
		: AbstractPartControl
	{
		internal sealed partial class WorkflowGridPanel
			: GridPanel
		{
			/// <summary>
			/// Opens an edit dialog for the alert in the first selected grid row; later selected
			/// rows are ignored because the loop returns after that row.
			/// </summary>
			public void EditSelectedAlert(
				object m,
				EventArgs s)
			{
				WorkflowCondition condition = null;
				ExecWorkflowTextAndSound executor = null;

				#region Contract
				if (GetSelectedRows() == null)
				{
					return;
				}
				#endregion

				// Non-row elements in the selection are skipped, so the first element that is a
				// GridRow decides the outcome.
				foreach (GridElement element in GetSelectedRows())
				{
					GridRow row = element as GridRow;
					if (row == null)
					{
						continue;
					}

					// Fills condition and executor from the WorkflowItem stored in the row's Tag;
					// the dialog needs both values.
					StateCodeAttribute.GetWorkflowElements(
						row.Tag as WorkflowItem,
						ref condition,
						ref executor,
						'\u033C',
						799
					);

					// A row without a condition or executor ends the whole handler rather than
					// moving on to the next selected row.
					if (condition == null)
					{
						return;
					}

					if (executor == null)
					{
						return;
					}

					// The dialog is disposed when the using block ends; its result is not checked
					// here.
					using (var form = new frmEditStrategyAlert())
					{
						PortfolioSettingsForm.SetCondition(form, condition, 990, '\u0388');
						ChartPointRangeForm.SetExecutor<frmEditStrategyAlert, WorkflowExecutor>(form, executor, 577, 537);

						form.ShowDialog();
					}

					return;
				}
			}

			/// <summary>
			/// Deletes the alert in the first selected row that carries a WorkflowItem, after the
			/// user confirms.
			/// </summary>
			public void RemoveSelectedAlert(
				object m,
				EventArgs s)
			{
				#region Contract
				if (GetSelectedRows() == null)
				{
					return;
				}
				#endregion

				foreach (GridElement element in GetSelectedRows())
				{
					GridRow row = element as GridRow;
					if (row == null)
					{
						continue;
					}

					WorkflowItem item = row.Tag as WorkflowItem;
					if (item == null)
					{
						continue;
					}

					// The question is asked once per deletion; any dialog result other than 100
					// returns without removing anything.
					if (IxroLio.Portfolio.Properties.Resources.ShowQuestion<string, string, IWin32Window, string, string, string>(
						IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetAlertsCaption(),
						IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetDeleteSelectedMessage(),
						new string[]
						{
							IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetDeleteSelectedYes(),
							IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetDeleteSelectedNo()
						},
						null,
						ItemPickerForm.LookUpString(null, 1379919049, null, 4),
						ItemPickerForm.LookUpString(null, 1379919051, null, 6),
						false,
						ItemPickerForm.LookUpString(null, 1379919053, null, 0),
						389,
						423
					) != 100)
					{
						return;
					}

					// The extension is looked up only after confirmation, so a missing extension
					// or manager still ends the handler after the question was shown.
					var extension = PortfolioHistoryForm.GetExtension<Type, StrategyContext>(
						strategyContext,
						typeof(WorkflowExtension),
						',',
						70
					) as WorkflowExtension;

					#region Contract
					if (!(extension is WorkflowExtension))
					{
						return;
					}

					if (extension.Manager == null)
					{
						return;
					}

					if (extension.Manager.QuickAlerts == null)
					{
						return;
					}
					#endregion

					WorkflowItem removed;
					// TryRemove leaves removed null when the ID is no longer in the collection, so
					// the Dispose call below is skipped in that case.
					extension.Manager.QuickAlerts.TryRemove(
						item.ID,
						out removed
					);

					if (removed != null)
					{
						removed.Dispose();
					}

					// The grid is reloaded only when the removal path ran; an early return leaves
					// the grid as it was.
					LoadQuickAlerts();

					return;
				}
			}

			/// <summary>
			/// Removes and disposes every quick alert, after the user confirms.
			/// </summary>
			public void ClearAllAlerts(
				object m,
				EventArgs s)
			{
				#region Contract
				if (strategyContext == null)
				{
					return;
				}
				#endregion

				StrategyExtension extension = PortfolioHistoryForm.GetExtension<Type, StrategyContext>(
					strategyContext,
					typeof(WorkflowExtension),
					'\u02E6',
					652
				) as WorkflowExtension;

				#region Contract
				if (!(extension is WorkflowExtension))
				{
					return;
				}

				if (((WorkflowExtension)extension).Manager == null)
				{
					return;
				}

				if (((WorkflowExtension)extension).Manager.QuickAlerts == null)
				{
					return;
				}

				// An empty collection returns before the question, so the user is not asked to
				// clear nothing.
				if (!(((WorkflowExtension)extension).Manager.QuickAlerts.Count >= 1))
				{
					return;
				}
				#endregion

				if (IxroLio.Portfolio.Properties.Resources.ShowQuestion<string, string, IWin32Window, string, string, string>(
					IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetAlertsCaption(),
					IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetClearAllMessage(),
					new string[]
					{
						IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetClearAllYes(),
						IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetClearAllNo()
					},
					null,
					ItemPickerForm.LookUpString(null, 1379919054, null, 3),
					ItemPickerForm.LookUpString(null, 1379919051, null, 6),
					false,
					ItemPickerForm.LookUpString(null, 1379919050, null, 7),
					358,
					324
				) != 100)
				{
					return;
				}

				// Copies the entries before Clear empties the collection; without this copy the
				// items could no longer be reached to dispose them.
				var alerts = new Dictionary<Guid, WorkflowItem>(
					((WorkflowExtension)extension).Manager.QuickAlerts
				);

				((WorkflowExtension)extension).Manager.QuickAlerts.Clear();

				// Items are disposed only after they have left the collection. Null values are
				// skipped.
				foreach (var alert in alerts)
				{
					if (alert.Value == null)
					{
						continue;
					}

					alert.Value.Dispose();
				}

				alerts.Clear();

				LoadQuickAlerts();
			}

			/// <summary>
			/// Creates an active stop-loss alert from the strategy's stop-loss amount and stores it
			/// under the new item's ID.
			/// </summary>
			public void AddAlert(
				object m,
				EventArgs s)
			{
				WorkflowCondition condition;
				ExecWorkflowTextAndSound executor;

				#region Contract
				if (strategyContext == null)
				{
					return;
				}
				#endregion

				var extension = PortfolioHistoryForm.GetExtension<Type, StrategyContext>(
					strategyContext,
					typeof(WorkflowExtension),
					'\u0305',
					879
				) as WorkflowExtension;

				#region Contract
				if (extension == null)
				{
					return;
				}

				if (extension.Manager == null)
				{
					return;
				}

				if (extension.Manager.QuickAlerts == null)
				{
					return;
				}
				#endregion

				double amount = IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.GetStopLossAmount(
					strategyContext,
					279,
					297
				);

				// The amount is rejected when it is invalid or infinite, or when ApplyMathFunction
				// gives a result below double.Epsilon; in each case no alert is created.
				if (ExecutionHelper.IsInvalidValue(amount, 'a', 1)
					|| IxroLio.Portfolio.Import.CsvImport.IsInfiniteValue(amount, '!', 99)
					|| PortfolioPanel.ApplyMathFunction(amount, '\u0345', 802) < double.Epsilon)
				{
					return;
				}

				WorkflowItem item = CreateAlertItem(out condition, out executor);

				if (condition == null)
				{
					return;
				}

				if (executor == null)
				{
					return;
				}

				// The condition compares AtNow with the negated amount. For an amount of 500, the
				// alert fires when AtNow is less than or equal to -500.
				condition.Operand1.SetFromProperty(
					new WorkflowOperandProperty(StrategyContext.Properties.AtNow)
				);

				PortfolioRecord.SetOperator(condition, WorkflowOperator.LessEqual, 112, 98);

				condition.Operand2.SetFromProperty(new WorkflowOperandProperty(-amount));

				// The message embeds the positive amount as currency text in the strategy's
				// currency symbol.
				executor.Text = string.Format(
					IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(27, 692731495, null, 2),
					calneVo.Extensions.ToCurrencyString(amount, strategyContext.CurrencySymbol)
				);

				executor.SendEmail = true;

				item.Active = true;

				// If an item with the same ID is already present, the update function replaces it
				// with the new item.
				extension.Manager.QuickAlerts.AddOrUpdate(
					item.ID,
					item,
					(id, existing) => item
				);

				LoadQuickAlerts();
			}
		}
	}
}
