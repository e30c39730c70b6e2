/*
 * Grid event handlers for quick strategy alerts. They allow edits only in the repeat-count column
 * and write the edited count back into the alert's text-and-sound executor. A double-click in
 * certain columns opens the alert editor dialog, and SaveAlert creates a new alert from a template
 * file. Each handler resolves the row's WorkflowItem into its condition and executor through
 * GetStrategy, and returns without acting when either is missing. SaveAlert shows the editor for
 * the new item and, on OK, stores it in the manager's quick alert collection under its ID, then
 * reloads the list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Portfolio.Import;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Executors;
using galdaLio;
using beeUI;

namespace PortfolioCharts
{
	internal sealed partial class AlertsPartControl : AbstractPartControl
	{
		internal sealed partial class AlertGridPanel : GridPanel
		{
			public void ValidateAlertEdit(object sender, GridEditEventArgs e)
			{
				if(e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
					return;
				GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if(columnTag == null)
					return;
				if((ColumnKind)columnTag.columnID != ColumnKind.RepeatCount)
					return;
				WorkflowCondition condition;
				ExecWorkflowTextAndSound executor;
				GetStrategy(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);
				// The edit is cancelled when the row lacks a condition or executor, or when the
				// executor's repeat count is int.MaxValue, so that count cannot be changed in the
				// grid.
				if(condition == null || executor == null || executor.RepeatCount == int.MaxValue)
					e.Cancel = true;
				else
					e.Cancel = false;
			}

			public void ApplyRepeatCount(object sender, GridEditEventArgs e)
			{
				if(e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
					return;
				GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if(columnTag == null)
					return;
				if((ColumnKind)columnTag.columnID != ColumnKind.RepeatCount)
					return;
				WorkflowCondition condition;
				ExecWorkflowTextAndSound executor;
				GetStrategy(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);
				if(condition == null || executor == null)
					return;
				try
				{
					// The cast assumes the editor returns a boxed int; anything else throws into
					// the empty catch and leaves the count unchanged. Negative values are ignored.
					int repeatCount = (int)e.EditControl.EditorValue;
					if(repeatCount >= 0)
						executor.RepeatCount = repeatCount;
				}
				catch
				{
				}
			}
			
			public void OpenAlertEditor(object sender, GridCellDoubleClickEventArgs e)
			{
				if(e == null || e.GridCell == null || e.GridCell.GridRow == null)
					return;
				WorkflowCondition condition;
				ExecWorkflowTextAndSound executor;
				GetStrategy(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);
				if(condition == null || executor == null)
					return;
				GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if(columnTag==null)
					return;
				// Only these four column kinds open the dialog; double-clicks in other columns do
				// nothing. The dialog result is not checked here.
				switch((ColumnKind)columnTag.columnID)
				{
					case ColumnKind.Selected:
					case ColumnKind.LongPosition:
					case ColumnKind.DeltaPosition:
					case ColumnKind.State:
						using(var mdi = new frmEditStrategyAlert())
						{
							mdi.Condition = condition;
							mdi.Executor = executor;
							mdi.ShowDialog();
						}
						break;
				}
			}
		
			private WorkflowItem CreateAlertItem(out WorkflowCondition condition, out ExecWorkflowTextAndSound executor)
			{
				condition = null;
				executor = null;
				if(contextSource.strategyContext == null)
					return null;
				// The template is read from IxroLio under the common application data folder,
				// using the file name from the settings strings.
				var work = (WorkflowItem)GallalorImport.LoadWorkflowFromFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IxroLio", beeUtils.Strings.Settings_Quick_Alerts_File));
				GetStrategy(work, out condition, out executor);
				if(condition == null)
					return null;
				if(executor == null)
					return null;
				// A new Guid gives the item its own key, so SaveAlert's AddOrUpdate adds an entry
				// instead of replacing one built from the same template.
				work.ID = Guid.NewGuid();
				// The context is passed by ref, so SetStrategy may replace it; the null check
				// below guards the naming call.
				work.SetStrategy(ref contextSource.strategyContext);
				if(contextSource.strategyContext != null)
					work.Name = contextSource.strategyContext.GetSuggestedName();
				return work;
			}
		
			public void SaveAlert(object sender, EventArgs e)
			{
				if(contextSource.strategyContext == null)
					return;
				var onReceivedAlertConfiguration = contextSource.strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
				if(onReceivedAlertConfiguration == null || onReceivedAlertConfiguration.Manager == null)
					return;
				if(onReceivedAlertConfiguration.Manager.QuickAlerts == null)
					return;
				
				WorkflowCondition condition;
				ExecWorkflowTextAndSound executor;
				WorkflowItem alertItem = CreateAlertItem(out condition, out executor);
				if(condition == null)
					return;
				if(executor == null)
					return;
				
				using(var frm = new frmEditStrategyAlert())
				{
					frm.Condition = condition;
					frm.Executor = executor;

					if(DialogResult.OK != frm.ShowDialog())
					{
						// A cancelled dialog disposes the unsaved item and adds nothing to the
						// manager.
						alertItem.Dispose();
						return;
					}
					alertItem.IsActive = true;
					// The update delegate returns this item, so any entry already stored under the
					// same ID is overwritten.
					onReceivedAlertConfiguration.Manager.QuickAlerts.AddOrUpdate(alertItem.ID, alertItem, (id, existing) => alertItem);
					LoadQuickAlerts();
				}
			}
		}
	}
}
