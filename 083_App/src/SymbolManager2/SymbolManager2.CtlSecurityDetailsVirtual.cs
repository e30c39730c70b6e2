/*
 * Event handlers for a SuperGrid control, each routing a grid event to a helper picked by which
 * panel raised it: the primary grid, ColumnGridPanel, SecurityGridPanel or BrokerGridPanel. Edit
 * events are cancelled first and handed off only when the primary connection is open and the cell,
 * row, column, panel and edit control all exist. Mouse and activation handlers keep
 * gridSelection.gridCell on the last touched cell.
 */
using System.Data;
using System.Windows.Forms;
using App.GridEditing;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolManager2;

public partial class CtlSecurityDetailsVirtual : UserControl
{
	public void GiveOwnership()
	{
		// Returns before any dialog is shown when IsAccessAllowed rejects the check.
		if (!BrokerAssignmentForm.IsAccessAllowed(330, 331))
		{
			return;
		}
		int security_id_;
		using (BrokerCostsDialog dialog = new BrokerCostsDialog())
		{
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			security_id_ = dialog.ReadQuantity();
		}
		// Entering the current UserInfo.SymbolManagerID changes nothing; only a different value
		// reaches ApplySecurityRights.
		if (security_id_ != UserInfo.SymbolManagerID)
		{
			ApplySecurityRights(security_id_);
		}
	}

	private void OnGridEditStarting(object? sender, GridEditEventArgs e)
	{
		if (e is null)
		{
			return;
		}
		// Setting Cancel before the checks means every early return below leaves the edit
		// cancelled.
		e.Cancel = true;
		if (AppSettings.ConnectionPrimary is null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
		{
			return;
		}
		if (e.GridCell is null || e.GridCell.GridRow is null || e.GridCell.GridColumn is null || e.GridPanel is null || e.EditControl is null)
		{
			return;
		}
		// ColumnGridPanel is tested first and returns, so a panel matching both types goes only to
		// the column handler.
		if (e.GridPanel is ColumnGridPanel)
		{
			ColumnGridPanel.HandleCellEdit(e);
			return;
		}
		if (e.GridPanel is SecurityGridPanel)
		{
			SecurityGridPanel.SaveCellEdit(e);
		}
	}

	private void OnGridEditCommitting(object? sender, GridEditEventArgs e)
	{
		if (e is null)
		{
			return;
		}
		// Same order as edit start: cancel first, then check the connection and the cell's parts.
		e.Cancel = true;
		if (AppSettings.ConnectionPrimary is null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
		{
			return;
		}
		if (e.GridCell is null || e.GridCell.GridRow is null || e.GridCell.GridColumn is null || e.GridPanel is null || e.EditControl is null)
		{
			return;
		}
		if (e.GridPanel is ColumnGridPanel)
		{
			ColumnGridPanel.SaveCellEdit(e);
			return;
		}
		if (e.GridPanel is SecurityGridPanel)
		{
			SecurityGridPanel.CommitCellEdit(e);
		}
	}

	private void OnGetCellFormattedValue(object? sender, GridGetCellFormattedValueEventArgs e)
	{
		if (e is null || e.GridCell is null || e.GridCell.GridRow is null || e.GridCell.GridColumn is null || e.GridPanel is null)
		{
			return;
		}
		// Matched by reference, so only cells of the top-level grid get RecordCopier's date
		// formatting.
		if (e.GridPanel == ((SuperGridControl)superGrid).PrimaryGrid)
		{
			RecordCopier.FormatDateCell(e);
			return;
		}
		if (e.GridPanel is SecurityGridPanel)
		{
			SecurityGridPanel.FormatCellValue(e);
		}
	}

	private void OnGetCellStyle(object? sender, GridGetCellStyleEventArgs e)
	{
		if (e is null || e.GridCell is null || e.GridCell.GridRow is null || e.GridCell.GridColumn is null || e.GridPanel is null)
		{
			return;
		}
		if (e.GridPanel == ((SuperGridControl)superGrid).PrimaryGrid)
		{
			RecordCopier.ApplyCellStyle(e);
			return;
		}
		if (e.GridPanel is BrokerGridPanel)
		{
			BrokerGridPanel.ApplyCellStyle(e);
		}
	}

	private void OnCellActivated(object? sender, GridCellActivatedEventArgs e)
	{
		gridSelection.gridCell = e.NewActiveCell;
	}

	private void OnCellMouseDown(object? sender, GridCellMouseEventArgs e)
	{
		gridSelection.gridCell = e.GridCell;
		// The selection is stored before this check, so clicks in nested panels still update it
		// but never open the context menu.
		if (gridSelection.gridCell is null || gridSelection.gridCell.GridPanel != ((SuperGridControl)superGrid).PrimaryGrid)
		{
			return;
		}
		if (e.Button == MouseButtons.Right)
		{
			contextMenu.Show(Cursor.Position);
		}
	}

	private void OnCellDoubleClick(object? sender, GridCellDoubleClickEventArgs e)
	{
		bool CellChanged = default(bool);
		if (e is null || e.GridCell is null || e.GridCell.GridRow is null || e.GridCell.GridColumn is null || e.GridPanel is null)
		{
			return;
		}
		BrokerGridPanel brokerGridPanel = e.GridPanel as BrokerGridPanel;
		// SetSecurityID runs only when HandleCellClick returns true and also reports a change
		// through CellChanged.
		if (!(brokerGridPanel is null) && brokerGridPanel.HandleCellClick(e, out CellChanged) && CellChanged)
		{
			SetSecurityID(securityId);
		}
	}

	private void OnAfterExpand(object? sender, GridAfterExpandEventArgs e)
	{
		// Only rows of the primary grid expand their children.
		if (e is not null && e.GridContainer is not null && e.GridContainer is GridRow gridRow && gridRow.GridPanel == ((SuperGridControl)superGrid).PrimaryGrid)
		{
			gridRow.ExpandAll(20);
		}
	}

	private void OnCellClick(object? sender, GridCellClickEventArgs e)
	{
		// Clicks in nested panels are ignored.
		if (e is not null && e.GridPanel == ((SuperGridControl)superGrid).PrimaryGrid)
		{
			RecordCopier.SaveBoolSetting(e);
		}
	}
}
