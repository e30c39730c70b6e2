/*
 * Shows a strategy's quick alerts in a grid, one row per alert, and fills each row's cells from
 * the alert's condition and its text-and-sound action. The constructor sets up the grid and hooks
 * its formatting, edit and click events. A full redraw rebuilds every row from the workflow
 * manager's QuickAlerts and stores each WorkflowItem in its row's Tag. A partial redraw only
 * refills existing rows that pass the on-screen check, so it depends on the Tags that the full
 * redraw set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using IxroLio.UI;
using zalneBex;
using IxroLio.Workflow.Executors;
using IxroLio.Workflow;

namespace IxroLio.Workflow.Designer.Controls
{
	public partial class ctlStrategyQuickAlerts : AbstractPartControl
	{
		#region Contextual Menu

		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem addAlertMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem addAlertMenuItem3;
		private System.Windows.Forms.ToolStripSeparator firstSeparator;
		private System.Windows.Forms.ToolStripMenuItem addStrategyAlertItem;
		private System.Windows.Forms.ToolStripMenuItem groupByItem;
		private System.Windows.Forms.ToolStripMenuItem addAlertItem;
		private System.Windows.Forms.ToolStripMenuItem editAlertItem;
		private System.Windows.Forms.ToolStripMenuItem addAlertMenuItem;
		private System.Windows.Forms.ToolStripMenuItem Extensions;
		private System.Windows.Forms.ToolStripMenuItem emailAlertMenuItem;
		private System.Windows.Forms.ToolStripSeparator secondSeparator;
		private System.Windows.Forms.ToolStripMenuItem clearAlertsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem disableAlertItem;
		private System.Windows.Forms.ToolStripMenuItem expandAllItem;
		private System.Windows.Forms.ToolStripMenuItem collapseAllItem;

		#endregion

		/// <summary>
		/// Every grid operation in this control goes through this editor's superGrid.
		/// </summary>
		private frmEditStrategyAlert.FormControls alertEditor;

		#region Constructor

		public ctlStrategyQuickAlerts()
			: base()
		{
			// InitializeComponent runs first so the designer-created members exist before columns
			// are added and the grid is configured.
			InitializeComponent();
			InitializeColumns();
			//
			alertEditor.superGrid.Font = this.Font;
			alertEditor.superGrid.PrimaryGrid.NoRowsText = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465020393, 6);
			ApplyGridFlags(alertEditor.superGrid.PrimaryGrid, false, 388, 479);
			IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.SetGridPanelOptions(alertEditor.superGrid.PrimaryGrid, true, 705, 728);
			IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.SetGridPanelOptions(alertEditor.superGrid.PrimaryGrid, true, 558, 564);
			IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.SetGridPanelOptions(alertEditor.superGrid.PrimaryGrid, false, 4, 31);
			// Each row stands for one alert, so selection works on whole rows.
			alertEditor.superGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			//
			alertEditor.superGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(GridCellFormatted);
			alertEditor.superGrid.BeginEdit += new EventHandler<GridEditEventArgs>(GridEditBeginning);
			alertEditor.superGrid.EndEdit += new EventHandler<GridEditEventArgs>(GridEditCommitted);
			alertEditor.superGrid.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(GridCellDoubleClicked);
			alertEditor.superGrid.CellClick +=new EventHandler<GridCellClickEventArgs>(OnGridCellClick);
		}

		#endregion


		#region Drawing Methods


		protected override void INT_AutoSize()
		{
			beeUI.GridStyle.AutoSizeColumns(alertEditor.superGrid.PrimaryGrid, this.Font);
		}


		protected override void INT_FullRedraw()
		{
			try
			{
				// BeginDataUpdate is paired with EndDataUpdate in the finally block, so the grid
				// resumes updating even after an early return or an exception.
				alertEditor.superGrid.PrimaryGrid.BeginDataUpdate();
				//
				alertEditor.superGrid.PrimaryGrid.Rows.Clear();
				//
				if (strategy == null) return;

				// Rows are already cleared, so each early return below leaves an empty grid that
				// shows its NoRowsText.
				WorkflowExtension wpe = global::StrategyAlertEditors.StrategyAlertPanel.FindStrategyExtension(strategy, typeof(WorkflowExtension), '\u0084', 234) as WorkflowExtension;
				if (wpe == null) return;
				// The manager is fetched again for each check and for the loop, so these checks
				// hold only if every call returns the same manager.
				if (global::StrategyAlertEditors.StrategyAlertEditor.GetWorkflowManager(wpe, 168, 189) == null) return;
				if (global::StrategyAlertEditors.StrategyAlertEditor.GetWorkflowManager(wpe, 999, 1010).QuickAlerts == null) return;
				//
				foreach (KeyValuePair<Guid, WorkflowItem> pair in global::StrategyAlertEditors.StrategyAlertEditor.GetWorkflowManager(wpe, 652, 665).QuickAlerts)
				{
					// Null entries in QuickAlerts get no row.
					if (pair.Value == null) continue;
					//
					GridRow gr = new GridRow();
					// Cells are created before the row is added, and Tag is set before
					// PopulateAlertRow because that method reads the alert from Tag.
					IxroLio.Workflow.Designer.Resources.ctlConditionEditor.CreateGridRowCells(gr, alertEditor.superGrid.PrimaryGrid, 777, '\u035F');
					alertEditor.superGrid.PrimaryGrid.Rows.Add(gr);
					gr.Tag = pair.Value;
					//
					PopulateAlertRow(gr);

				}
			}
			catch (Exception exc)
			{
				// Errors are logged and not rethrown, so a failure mid-loop leaves the grid partly
				// filled.
				Logger.Iceberg.Error(exc);
			}
			finally
			{
				alertEditor.superGrid.PrimaryGrid.EndDataUpdate();
			}
		}

		 
		protected override void INT_Redraw()
		{
			try
			{
				alertEditor.superGrid.PrimaryGrid.BeginDataUpdate();
				//
				object gr;
				// Only GridRow elements are refilled, and any other element in Rows is skipped.
				foreach (GridElement ge in alertEditor.superGrid.PrimaryGrid.Rows)
				{
					gr = ge as GridRow;
					if (gr is GridRow == false) continue;

					// Refilling only on-screen rows keeps a routine redraw cheaper than a full
					// rebuild.
					if (IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.IsContainerOnScreen<GridContainer>(gr as GridRow, 28, 42) == true)
					{
						PopulateAlertRow(gr as GridRow);
					}
				}
			}
			catch (Exception exc)
			{
				Logger.Iceberg.Error(exc);
			}
			finally
			{
				alertEditor.superGrid.PrimaryGrid.EndDataUpdate();
			}
		}



		private void PopulateAlertRow(GridRow m)
		{
			//
			if (m == null) return;

			WorkflowItem wpe = m.Tag as WorkflowItem;
			WorkflowCondition wc;
			ExecWorkflowTextAndSound wex;
			WorkflowItem.GetItemElements(wpe, out wc, out wex);
			// Both a condition and a text-and-sound action are needed, otherwise the row keeps its
			// old values.
			if (wc == null) return;
			if (wex == null) return;
			foreach (GridColumn gcc in alertEditor.superGrid.PrimaryGrid.Columns)
			{
				if (gcc == null) continue;
				// Off-screen columns are skipped, in the same way that INT_Redraw skips off-screen
				// rows.
				if (IxroLio.Workflow.Designer.Resources.ctlConditionEditor.IsColumnOnScreen(gcc, 159, '\u00A7') == false) continue;
				GridCell cell = m.Cells[gcc] as GridCell;
				if (cell == null) continue;
				// The cell currently being edited is not overwritten, so a pending edit is not
				// lost.
				if (cell == IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.GetEditorCell(alertEditor.superGrid, 677, 671)) continue;
				GenericColumnTag gct = gcc.Tag as GenericColumnTag;
				if (gct == null) continue;
				// The column's tag ID picks which alert field goes into the cell, and any ID
				// without a case below leaves the cell untouched.
				AlertColumn acc = (AlertColumn)gct.columnID;
				switch (acc)
				{
					case AlertColumn.Condition:
						cell.Value = IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand(wc, 562, '\u0233').ToString();
						break;
					case AlertColumn.Operator:
						cell.Value = GetConditionOperator(wc, 756, 767);
						break;
					case AlertColumn.Value:
						cell.Value = wc.Operand2.ToString();
						break;
					case AlertColumn.Action:
						cell.Value = wex.Text;
						break;
					case AlertColumn.Frequency:
						// Frequency shows the action's RepeatCount value as stored, without
						// converting it to text.
						cell.Value = wex.RepeatCount;
						break;
					case AlertColumn.Active:
						// Active is read from the WorkflowItem itself, not from its condition or
						// action.
						cell.Value = wpe.Active;
						break;
					default:
						break;
				}
			}

		}

		#endregion
	}
}
