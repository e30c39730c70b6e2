/*
 * Fills, formats and handles clicks for an alert grid whose rows each carry a WorkflowItem in
 * their Tag. PopulateRowCells writes raw values into the cells, FormatCellValue replaces the
 * display text of the operator and repeat-count columns, and HandleCellClick opens repeat-count
 * cells for editing or toggles an item's Active flag. All three methods pick their behaviour from
 * the ColumnKind held in each column's GenericColumnTag. The first two do nothing for a row unless
 * ResolveAlertParts yields both a condition and a text-and-sound executor.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;

namespace PortfolioCharts
{
	internal sealed partial class AlertsPartControl : AbstractPartControl
	{
		internal sealed partial class AlertGridPanel : GridPanel
		{
			/// <summary>
			/// Copies the alert's condition operands, operator, message, repeat count and active
			/// flag into the row's visible cells, one column kind per cell.
			/// </summary>
			private void PopulateRowCells(GridRow row)
			{
				if (row == null || SuperGrid == null)
				{
					return;
				}
				WorkflowItem item = row.Tag as WorkflowItem;
				WorkflowCondition condition;
				ExecWorkflowTextAndSound executor;
				ResolveAlertParts(item, out condition, out executor);
				if (condition == null || executor == null)
				{
					return;
				}
				foreach (GridColumn column in Columns)
				{
					if (column == null || !column.Visible)
					{
						continue;
					}
					GridCell cell = row.Cells[column];
					// The cell being edited is skipped so its in-progress input isn't overwritten
					// by the stored value.
					if (cell == null || SuperGrid.EditorCell == cell)
					{
						continue;
					}
					GenericColumnTag tag = column.Tag as GenericColumnTag;
					if (tag == null)
					{
						continue;
					}
					// Column kinds with no case here keep whatever value their cell already has.
					switch ((ColumnKind)tag.columnID)
					{
					case ColumnKind.Operand1:
						cell.Value = condition.Operand1.ToString();
						break;
					case ColumnKind.Operator:
						cell.Value = condition.Operator;
						break;
					case ColumnKind.Operand2:
						cell.Value = ((object)condition.Operand2).ToString();
						break;
					case ColumnKind.Message:
						cell.Value = executor.Text;
						break;
					case ColumnKind.RepeatCount:
						cell.Value = ((WorkflowExecutor)executor).RepeatCount;
						break;
					case ColumnKind.Active:
						cell.Value = item.Active;
						break;
					}
				}
			}

			/// <summary>
			/// Only the Operator and RepeatCount columns get replaced text; every other column
			/// keeps the grid's default formatting of the raw value.
			/// </summary>
			public void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
			{
				if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
				{
					return;
				}
				WorkflowCondition condition;
				ExecWorkflowTextAndSound executor;
				ResolveAlertParts(e.GridCell.GridRow.Tag as WorkflowItem, out condition, out executor);
				if (condition == null || executor == null)
				{
					return;
				}
				GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if (tag == null)
				{
					return;
				}
				ColumnKind kind = (ColumnKind)tag.columnID;
				if (kind == ColumnKind.Operator)
				{
					// Most operators map to a fixed label string read through ColorReader or
					// HistogramSettingsControl. Between and any unlisted operator fall back to the
					// enum name.
					switch (condition.Operator)
					{
					case WorkflowOperator.Equal:
						e.FormattedValue = ColorReader.ReadString(512695218, 11L, 0, 3);
						break;
					case WorkflowOperator.NotEqual:
						e.FormattedValue = HistogramSettingsControl.DecryptString(6, 8, 388007552);
						break;
					case WorkflowOperator.Greater:
						e.FormattedValue = ColorReader.ReadString(512695116, 1L, 28, 6);
						break;
					case WorkflowOperator.GreaterOrEqual:
						e.FormattedValue = HistogramSettingsControl.DecryptString(5, 1, 388007552);
						break;
					case WorkflowOperator.Less:
						e.FormattedValue = ColorReader.ReadString(512695118, 1L, 8, 0);
						break;
					case WorkflowOperator.LessOrEqual:
						e.FormattedValue = HistogramSettingsControl.DecryptString(9, 3, 388007567);
						break;
					case WorkflowOperator.Between:
						e.FormattedValue = condition.Operator.ToString();
						break;
					case WorkflowOperator.CrossAbove:
						e.FormattedValue = HistogramSettingsControl.DecryptString(15, 1, 388007600);
						break;
					case WorkflowOperator.CrossBelow:
						e.FormattedValue = ColorReader.ReadString(512695122, 8L, 25, 8);
						break;
					default:
						e.FormattedValue = condition.Operator.ToString();
						break;
					}
				}
				else if (kind == ColumnKind.RepeatCount)
				{
					// int.MaxValue is shown as a fixed label instead of a number; any other count
					// is shown as its digits, so a count of 3 displays as "3".
					if (((WorkflowExecutor)executor).RepeatCount == int.MaxValue)
					{
						e.FormattedValue = ColorReader.ReadTypeString(typeof(PortfolioTabView), 1, 6, 1164519355);
					}
					else
					{
						e.FormattedValue = ((WorkflowExecutor)executor).RepeatCount.ToString();
					}
				}
			}

			public void HandleCellClick(object sender, GridCellClickEventArgs e)
			{
				if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
				{
					return;
				}
				GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
				if (tag == null)
				{
					return;
				}
				ColumnKind kind = (ColumnKind)tag.columnID;
				if (kind == ColumnKind.RepeatCount)
				{
					// Editing is switched on at the panel, row and cell levels before BeginEdit,
					// so that none of these levels blocks the edit.
					e.GridPanel.AllowEdit = true;
					e.GridPanel.ReadOnly = false;
					e.GridCell.GridRow.AllowEdit = true;
					((GridContainer)e.GridCell.GridRow).ReadOnly = false;
					e.GridCell.AllowEdit = true;
					e.GridCell.ReadOnly = false;
					e.GridCell.BeginEdit(true);
				}
				else if (kind == ColumnKind.Active)
				{
					WorkflowItem item = e.GridCell.GridRow.Tag as WorkflowItem;
					if (item != null)
					{
						// Only the item's flag changes here; the Active cell shows the new value
						// once PopulateRowCells runs for the row again.
						item.Active = !item.Active;
					}
				}
			}
		}
	}
}
