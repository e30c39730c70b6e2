/*
 * Shows the strategy's workflows as grid rows on the left and a flow-chart designer on the right,
 * both driven by the WorkflowManager taken from the strategy's WorkflowExtension. Activating a row
 * loads that workflow into the designer read-only. BeginEdit keeps the manager's item in
 * m_originalItem, builds a working item in SelectedItem and makes the designer editable.
 * SaveChanges then stores that working item in the manager in place of the original, while
 * CancelChanges discards it. The edit session is tracked by ShowGrid (exposed as Editing) and
 * m_originalItem, and most public actions return early while one is open. The m_eventsEnabled flag
 * mutes grid callbacks while code rewrites rows, and designer palette and status events are
 * re-raised through this control's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using zalneBex;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Forms.Resources;
using IxroLio.WhatIf.Forms;

namespace IxroLio.Workflow.Designer
{
	public partial class ctlWorkflowList : AbstractPartControl
	{
		private DateTime m_lastEdit = DateTime.MaxValue;
		/// <summary>
		/// Set by BeginEdit to the manager's item being edited and cleared when the edit is saved
		/// or cancelled; while it is set, NewWorkflow, DeleteSelectedWorkflow and BeginEdit do
		/// nothing.
		/// </summary>
		private WorkflowItem m_originalItem;
		/// <summary>
		/// Cleared while RefreshGrid and RefreshRows write cells, so the cell-changed,
		/// row-activated and double-click handlers ignore changes made by code rather than by the
		/// user.
		/// </summary>
		private bool m_eventsEnabled = true;
		private ContextMenuStrip contextMenu;
		private PanelEx panelMain;
		private PanelEx panelDesigner;
		private ExpandableSplitter splitter;
		// ----------------------------------------------
		private System.ComponentModel.IContainer Components;
		private ToolStripMenuItem MainMenuItem;
		private ToolStripMenuItem SecondaryMenuItem;
		private ToolStripMenuItem TertiaryMenuItem;
		private beeUI.beeSuperGrid PropertyGrid;
		private GridColumn NameColumn;
		private GridColumn ValueColumn;
		private GridColumn TypeColumn;
		private ctlFlowChartDesigner FlowChart;
		private frmSimulation SimulationForm;
		private WorkflowManager manager;
		/// <summary>
		/// Working item built from m_originalItem in BeginEdit; the designer edits this one, and
		/// SaveChanges puts it into the manager and into the row's Tag.
		/// </summary>
		private WorkflowItem SelectedItem;
		/// <summary>
		/// True while an edit session is open; it blocks row activation from swapping the designer
		/// content, blocks the context menu and a second BeginEdit, and SaveChanges returns false
		/// without it.
		/// </summary>
		private bool ShowGrid;
		/// <summary>
		/// Set only by NewWorkflow, so CancelChanges can tell a freshly added workflow, which it
		/// removes, from an existing one, which it restores.
		/// </summary>
		private bool HasChanges;
		// ----------------------------------------------
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get
			{
				return strategy;
			}
			set
			{
				// Cleared first so a strategy that is null or has no WorkflowExtension leaves
				// Manager null instead of keeping the previous strategy's manager.
				this.manager = null;
				strategy = value;
				if (strategy != null)
				{
					WorkflowExtension extension = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
					if (extension is WorkflowExtension)
					{
						this.manager = extension.Manager;
					}
				}
				// Flags a full redraw for the base class; INT_FullRedraw answers it by rebuilding
				// the grid from the new manager.
				m_fullRedrawRequired = true;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WorkflowManager Manager
		{
			get
			{
				return this.manager;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Editing
		{
			get
			{
				return this.ShowGrid;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NoEditor
		{
			get
			{
				// With no designer the getter reports false and the setter drops the value.
				if (this.FlowChart == null)
				{
					return false;
				}
				return this.FlowChart.NoEditor;
			}
			set
			{
				if (this.FlowChart == null)
				{
					return;
				}
				this.FlowChart.NoEditor = value;
			}
		}
		// ----------------------------------------------
		public event EventHandler<EventArgs> OnEnterEdit;
		public event EventHandler<EventArgs> OnExitEdit;
		public event OnStatusMessageDelegate OnStatusMessage;
		public event OnPaletteItemSelectedDelegate OnPaletteItemSelected;
		// ----------------------------------------------
		private void RaiseEnterEdit()
		{
			this.OnEnterEdit?.Invoke(this, EventArgs.Empty);
		}
		private void RaiseExitEdit()
		{
			this.OnExitEdit?.Invoke(this, EventArgs.Empty);
		}
		private void RaiseStatusMessage(string message)
		{
			// The delegate is copied to a local before the null check, so a handler removed
			// between the check and the call cannot cause a null dereference.
			OnStatusMessageDelegate handler = this.OnStatusMessage;
			if (handler == null)
			{
				return;
			}
			handler(message);
		}
		private void RaisePaletteItemSelected(PaletteItem item)
		{
			OnPaletteItemSelectedDelegate handler = this.OnPaletteItemSelected;
			if (handler == null)
			{
				return;
			}
			handler(item);
		}
		// ----------------------------------------------
		public ctlWorkflowList() : base()
		{
			InitializeComponent();
			// ---------------------------------------------
			this.PropertyGrid.Font = this.Font;
			this.PropertyGrid.PrimaryGrid.AllowEdit = true;
			this.PropertyGrid.PrimaryGrid.ReadOnly = false;
			this.PropertyGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
			//
			this.PropertyGrid.CellValueChanged += OnGridCellValueChanged;
			this.PropertyGrid.RowActivated += OnGridRowActivated;
			this.PropertyGrid.CellDoubleClick += OnGridCellDoubleClick;
			this.PropertyGrid.MouseDown += OnGridMouseDown;
			//
			this.FlowChart = new ctlFlowChartDesigner();
			this.FlowChart.Dock = DockStyle.Fill;
			this.panelDesigner.Controls.Add(this.FlowChart);
			this.FlowChart.OnPaletteItemSelected += OnDesignerPaletteItemSelected;
			this.FlowChart.OnStatusMessage += OnDesignerStatusMessage;
			//
			this.FlowChart.Workflow = null;
			//
			this.RefreshGrid();
		}
		protected override void Dispose(bool disposing)
		{
			// The simulation window is closed, and the designer handlers are detached before
			// disposing it; any exception from the designer teardown is swallowed so the rest of
			// the cleanup still runs.
			if (disposing)
			{
				if (this.SimulationForm != null)
				{
					this.SimulationForm.Close();
					this.SimulationForm = null;
				}
				if (this.FlowChart != null)
				{
					try
					{
						this.FlowChart.OnPaletteItemSelected -= OnDesignerPaletteItemSelected;
						this.FlowChart.OnStatusMessage -= OnDesignerStatusMessage;
						this.FlowChart.Dispose();
						this.FlowChart = null;
					}
					catch { }
				}
				if (this.Components != null)
				{
					this.Components.Dispose();
					this.Components = null;
				}
				this.manager = null;
				this.m_originalItem = null;
				this.SelectedItem = null;
			}
			base.Dispose(disposing);
		}
		protected override void INT_AutoSize()
		{
			int w = 0;
			{
				System.Drawing.Size size = this.ClientSize;
				// The designer panel takes three quarters of the client width: at the default
				// width of 1007, 755.25 rounds to 755.
				w = (int)Math.Round(size.Width * 0.75);
			}
			this.panelDesigner.Width = w;
			this.FlowChart.AutoSizePanels();
		}
		protected override void INT_FullRedraw()
		{
			this.RefreshGrid();
		}
		// ----------------------------------------------
		protected override void INT_Redraw()
		{
			this.RefreshRows();
			this.RedrawDesigner();
		}
		private void ctlWorkflowList_Resize(object sender, EventArgs e)
		{
			// Only marks that sizing is needed; the resizing itself happens in INT_AutoSize.
			this.m_autoSize = true;
		}
		// ----------------------------------------------
		private void RefreshGrid()
		{
			// Rebuilds every row from the manager in name order, then reactivates the previously
			// selected workflow by ID, falls back to the first row, or clears the designer when
			// the list is empty.
			if (this.manager == null)
			{
				return;
			}
			// suspend events
			this.m_eventsEnabled = false;
			// begin updating
			this.PropertyGrid.PrimaryGrid.BeginDataUpdate();
			Guid selectedGuid = Guid.Empty;
			try
			{
				// save the selected workflow
				{
					// The selection is saved by workflow ID rather than by row, because every row
					// is cleared and recreated below.
					GridRow row = this.GetSelectedRow();
					if (row != null)
					{
						WorkflowItem wfi = row.Tag as WorkflowItem;
						if (wfi is WorkflowItem)
						{
							selectedGuid = wfi.ID;
						}
					}
				}
				this.PropertyGrid.PrimaryGrid.Rows.Clear();
				{
					// Each row's Tag holds its WorkflowItem, which is how every handler maps a row
					// back to its workflow.
					var it = this.manager.Items.OrderBy(item => item.Value.Name).GetEnumerator();
					try
					{
						while (it.MoveNext())
						{
							var kvp = it.Current;
							if (kvp.Value == null)
							{
								continue;
							}
							// Cells follow column order: name, an empty value cell that RefreshRow
							// only colours, and the Active flag shown as a checkbox.
							GridRow row = new GridRow
							(
								kvp.Value.Name,
								string.Empty,
								kvp.Value.Active
							);
							row.Tag = kvp.Value;
							this.PropertyGrid.PrimaryGrid.Rows.Add(row);
						}
					}
					finally
					{
						it.Dispose();
					}
				}
			}
			catch (Exception e)
			{
				// Failures are logged and swallowed; the finally block still ends the data update
				// and restores a selection.
				Logger.Iceberg.Error(e);
			}
			finally
			{
				// resume operations
				this.PropertyGrid.PrimaryGrid.EndDataUpdate();
				// Events are re-enabled before the selection is restored so that activating the
				// row runs OnGridRowActivated and loads that workflow into the designer.
				this.m_eventsEnabled = true;
				// restore the selection
				bool found = false;
				if (this.PropertyGrid.PrimaryGrid.Rows.Count > 0)
				{
					foreach (GridRow row in this.PropertyGrid.PrimaryGrid.Rows)
					{
						if (!(row is GridRow))
						{
							continue;
						}
						WorkflowItem wfi = row.Tag as WorkflowItem;
						if (wfi == null)
						{
							continue;
						}
						if (wfi.ID != selectedGuid)
						{
							continue;
						}
						this.PropertyGrid.PrimaryGrid.SetActiveRow(row);
						found = true;
						break;
					}
				}
				if (!found)
				{
					if (this.PropertyGrid.PrimaryGrid.Rows.Count > 0)
					{
						this.PropertyGrid.PrimaryGrid.SetActiveRow(this.PropertyGrid.PrimaryGrid.Rows[0] as GridRow);
					}
					else
					{
						this.FlowChart.Workflow = null;
						this.FlowChart.Invalidate();
					}
				}
			}
		}
		private void RefreshRows()
		{
			// Updates the existing rows in place, without rebuilding them or changing the
			// selection, while grid events are muted.
			this.m_eventsEnabled = false;
			this.PropertyGrid.PrimaryGrid.BeginDataUpdate();
			try
			{
				foreach (GridRow row in this.PropertyGrid.PrimaryGrid.Rows)
				{
					if (row == null)
					{
						continue;
					}
					this.RefreshRow(row as GridRow);
				}
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
			finally
			{
				this.PropertyGrid.PrimaryGrid.EndDataUpdate();
				this.m_eventsEnabled = true;
			}
		}
		private void RefreshRow(GridRow row)
		{
			if (row == null)
			{
				return;
			}
			this.RefreshRow(row, row.Tag as WorkflowItem);
		}
		/// <summary>
		/// Copies the item's name and Active flag into the row, then colours the value cell by
		/// status; a row without a value cell is left untouched.
		/// </summary>
		private void RefreshRow(GridRow row, WorkflowItem item)
		{
			if (row == null)
			{
				return;
			}
			if (item == null)
			{
				return;
			}
			// -----------------------------------
			GridCellCollection cells = row.Cells;
			GridCell cell = cells[this.ValueColumn] as GridCell;
			if (cell == null)
			{
				return;
			}
			cells[this.NameColumn].Value = item.Name;
			cells[this.TypeColumn].Value = item.Active;
			// -----------------------------------
			Color textColor = Color.Silver;
			Color enabledColor = Color.LightGreen;
			Color activeColor = Color.LightSkyBlue;
			Color errorColor = Color.Salmon;
			// -----------------------------------
			var parameters = StyleManager.MetroColorGeneratorParameters;
			// A canvas red component above 127 is treated as light and switches to darker colours
			// for contrast; a white canvas (R = 255) gets Gray, Green, Blue and Red instead of the
			// pale set.
			if (parameters.CanvasColor.R > 127)
			{
				// light canvas
				textColor = Color.Gray;
				enabledColor = Color.Green;
				activeColor = Color.Blue;
				errorColor = Color.Red;
			}
			// -----------------------------------
			switch (item.Status)
			{
				case WorkflowItem.ItemStatus.Inactive:
					{
						SetCellText(cell, string.Empty, textColor);
						break;
					}
				case WorkflowItem.ItemStatus.Active:
					{
						if (item.Manager != null && item.Manager.Enabled)
						{
							SetCellText(cell, string.Empty, enabledColor);
						}
						else
						{
							SetCellText(cell, string.Empty, textColor);
						}
						break;
					}
				// Written against another version's statuses (UNINITIALIZED, SETUP_EMPTY, SETUP_ERROR, SETUP_COMPLETE), each
				// pointed at 063's by what its case does (a guess): off -> Inactive, waiting -> Active, done -> ActionsCompleted;
				// 063 has no setup-error status, so SETUP_ERROR's case (the error colour) is dropped and Editing has none.
				case WorkflowItem.ItemStatus.ActionsCompleted:
					{
						if (item.Manager != null && item.Manager.Enabled)
						{
							SetCellText(cell, string.Empty, activeColor);
						}
						else if (item.Active)
						{
							SetCellText(cell, string.Empty, textColor);
						}
						else
						{
							SetCellText(cell, string.Empty, textColor);
						}
						break;
					}
			}
			// -----------------------------------
			row.InvalidateRender();
		}
		private static void SetCellText(GridCell cell, string text, Color color)
		{
			if (cell == null)
			{
				return;
			}
			// -----------------------------------
			cell.Value = text;
			// -----------------------------------
			cell.CellStyles.Default.TextColor = color;
			cell.CellStyles.Empty.TextColor = color;
			cell.CellStyles.MouseOver.TextColor = color;
			cell.CellStyles.NotSelectable.TextColor = color;
			// -----------------------------------
			cell.CellStyles.ReadOnly.TextColor = color;
			cell.CellStyles.ReadOnlyMouseOver.TextColor = color;
			cell.CellStyles.ReadOnlySelected.TextColor = color;
			cell.CellStyles.ReadOnlySelectedMouseOver.TextColor = color;
			// -----------------------------------
			cell.CellStyles.Selected.TextColor = color;
			cell.CellStyles.SelectedMouseOver.TextColor = color;
			// -----------------------------------
			cell.InvalidateStyle();
		}
		// ----------------------------------------------
		private GridRow GetSelectedRow()
		{
			// Returns the first selected row or null; MultiSelect is off, so at most one row is
			// expected.
			GridRow row = null;
			// -----------------------------------------
			foreach (GridRow r in this.PropertyGrid.PrimaryGrid.Rows)
			{
				if (!(r is GridRow))
				{
					continue;
				}
				if (r.IsSelected)
				{
					row = r;
					break;
				}
			}
			// -----------------------------------------
			return row;
		}
		// ----------------------------------------------
		private void OnGridCellValueChanged(object sender, GridCellValueChangedEventArgs e)
		{
			// Checkbox changes in the type column are written to the item's Active flag; a value
			// that cannot be cast to bool is ignored.
			if (!this.m_eventsEnabled)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			GridCell cell = e.GridCell;
			// --------------------------
			if (cell == null)
			{
				return;
			}
			if (cell.GridRow == null)
			{
				return;
			}
			if (cell.GridColumn == null)
			{
				return;
			}
			// --------------------------
			WorkflowItem wfi = cell.GridRow.Tag as WorkflowItem;
			if (!(wfi is WorkflowItem))
			{
				return;
			}
			// --------------------------
			if (cell.GridColumn == this.TypeColumn)
			{
				try
				{
					wfi.Active = (bool)cell.Value;
				}
				catch { }
			}
			// --------------------------
			if (cell.GridColumn != this.NameColumn)
			{
				return;
			}
			// Null or empty names are ignored, so an item never takes an empty name from the grid.
			string name = cell.Value as string;
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			wfi.Name = name;
		}
		// ----------------------------------------------
		private void OnGridRowActivated(object sender, GridRowActivatedEventArgs e)
		{
			if (!this.m_eventsEnabled)
			{
				return;
			}
			// During an edit the designer must keep showing the working item, so activating
			// another row has no effect.
			if (this.ShowGrid)
			{
				return;
			}
			// --------------------------
			if (e == null)
			{
				return;
			}
			if (e.NewActiveRow == null)
			{
				return;
			}
			WorkflowItem item = e.NewActiveRow.Tag as WorkflowItem;
			if (!(item is WorkflowItem))
			{
				return;
			}
			// The designer is reassigned only when the workflow differs, which avoids reloading
			// the same item on repeated activation.
			if (this.FlowChart.Workflow != item)
			{
				this.FlowChart.Workflow = item;
			}
			this.FlowChart.ReadOnly = true;
		}
		// ----------------------------------------------
		private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
		{
			if (!this.m_eventsEnabled)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			// --------------------------
			if (e.GridCell == null)
			{
				return;
			}
			if (e.GridCell.GridRow == null)
			{
				return;
			}
			// --------------------------
			this.PropertyGrid.PrimaryGrid.SetActiveRow(e.GridCell.GridRow);
			this.EditSelectedWorkflow();
		}
		// ----------------------------------------------
		private void OnGridMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			// The context menu with New, Edit and Delete is offered only outside an edit session.
			if (this.Editing)
			{
				return;
			}
			this.contextMenu.Show(Cursor.Position);
		}
		// ----------------------------------------------
		public void NewWorkflow()
		{
			if (this.m_originalItem != null)
			{
				return;
			}
			if (this.manager == null)
			{
				return;
			}
			WorkflowItem newItem = new WorkflowItem(ref this.manager);
			if (newItem == null)
			{
				return;
			}
			{
				// The name comes from the item count, so with three workflows stored the new one
				// is named Workflow_4.
				int count = this.manager.Items.Count + 1;
				newItem.Name = "Workflow_" + count.ToString();
			}
			// Keyed by the new item's ID; the update factory returns the new item if that ID is
			// already present.
			this.manager.Items.AddOrUpdate(newItem.ID, newItem, (id, wfi) => newItem);
			//
			this.RefreshGrid();
			//
			foreach (GridRow row in this.PropertyGrid.PrimaryGrid.Rows)
			{
				if (row == null)
				{
					continue;
				}
				WorkflowItem item = row.Tag as WorkflowItem;
				if (item == null)
				{
					continue;
				}
				if (item.ID != newItem.ID)
				{
					continue;
				}
				row.Visible = true;
				this.PropertyGrid.PrimaryGrid.SetActiveRow(row);
				//
				row.EnsureVisible(true);
				//
				this.BeginEdit(row as GridRow);
				//
				this.HasChanges = true;
				return;
			}
		}
		public void EditSelectedWorkflow()
		{
			this.BeginEdit(null);
		}
		public void DeleteSelectedWorkflow()
		{
			if (this.m_originalItem != null)
			{
				return;
			}
			if (this.manager == null)
			{
				return;
			}
			// The selected row's workflow is removed only when the user picks the first custom
			// button of the confirmation dialog.
			GridRow row = this.GetSelectedRow();
			if (!(row is GridRow))
			{
				return;
			}
			WorkflowItem item = row.Tag as WorkflowItem;
			if (item == null)
			{
				return;
			}
			//
			string text = string.Format(frmWorkflowList.LoadText07(), item.Name);
			eTaskDialogResult resp = beeUI.beeTaskDialog.Show(
				frmWorkflowList.LoadText09(),
				text,
				new string[] { frmWorkflowList.LoadText10(), frmWorkflowList.LoadText08() },
				null,
				string.Empty,
				string.Empty,
				false,
				string.Empty
			);
			if (resp != eTaskDialogResult.Custom1)
			{
				return;
			}
			//
			WorkflowItem value;
			// The removed item is not disposed here; the rebuild that follows activates another
			// row or clears the designer.
			this.manager.Items.TryRemove(item.ID, out value);
			//
			this.ShowGrid = false;
			this.RefreshGrid();
		}
		/// <summary>
		/// With no row given, the selected row is used. The manager's item is flagged as editing
		/// and kept as the original, and the designer receives a new item built from it with the
		/// manager and strategy attached. Conditions are highlighted before ShowGrid is set and
		/// OnEnterEdit is raised.
		/// </summary>
		private void BeginEdit(GridRow row)
		{
			if (this.ShowGrid)
			{
				return;
			}
			if (this.m_originalItem != null)
			{
				return;
			}
			if (this.manager == null)
			{
				return;
			}
			if (row == null)
			{
				row = this.GetSelectedRow();
			}
			if (row == null)
			{
				return;
			}
			// -------------------------
			WorkflowItem item = row.Tag as WorkflowItem;
			if (item == null)
			{
				return;
			}
			// -------------------------
			this.m_originalItem = item;
			this.m_originalItem.Editing = true;
			// -------------------------
			this.SelectedItem = new WorkflowItem(ref item);
			this.SelectedItem.SetManager(ref this.manager);
			this.SelectedItem.SetStrategy(ref this.strategy);
			// -------------------------
			this.SelectedItem.Editing = true;
			this.FlowChart.Workflow = this.SelectedItem;
			// -------------------------
			this.FlowChart.ReadOnly = false;
			// -------------------------
			this.HighlightConditions();
			// -------------------------
			this.ShowGrid = true;
			// -------------------------
			this.RaiseEnterEdit();
		}
		// ---------------------------------
		public void CancelChanges()
		{
			if (this.m_originalItem == null)
			{
				return;
			}
			// Any edit in progress inside the designer is ended before the session is closed.
			this.FlowChart.TerminateEdit();
			if (this.HasChanges)
			{
				// Cancel adding new
				if (this.m_originalItem != null)
				{
					this.FlowChart.CurrentItem = PaletteItem.Pointer;
					this.ResetPalette();
					//
					this.FlowChart.Workflow = null;
					this.FlowChart.ReadOnly = true;
					//
					WorkflowItem wfi;
					this.manager.Items.TryRemove(this.m_originalItem.ID, out wfi);
					this.SelectedItem = null;
					this.m_originalItem = null;
					//
					this.RefreshGrid();
					this.ShowGrid = false;
					//
					if (wfi != null)
					{
						// Disposed only after it has left the manager, the grid and the designer.
						wfi.Dispose();
					}
				}
			}
			else
			{
				// restore the original workflow
				this.SelectedItem = new WorkflowItem(ref this.m_originalItem);
				this.SelectedItem.SetManager(ref this.manager);
				this.SelectedItem.SetStrategy(ref this.strategy);
				this.SelectedItem.Editing = false;
				this.FlowChart.Workflow = this.SelectedItem;
				//
				this.EditSelectedWorkflow();
				if (!this.ShowGrid)
				{
					return;
				}
				if (this.SelectedItem != null && this.m_originalItem != null)
				{
					this.FlowChart.CurrentItem = PaletteItem.Pointer;
					this.ResetPalette();
					//
					this.FlowChart.ReadOnly = true;
					this.SelectedItem = null;
					//
					this.m_originalItem.Editing = false;
					this.m_originalItem = null;
				}
			}
			//
			this.ShowGrid = false;
			this.HasChanges = false;
			this.RaiseExitEdit();
		}
		public bool SaveChanges()
		{
			bool ret = false;
			try
			{
				// Returns false when not editing, when the working item has no document, when the
				// document has no StartNode, or when the user declines the validation warning;
				// exceptions are logged and also give false.
				if (!this.ShowGrid)
				{
					return false;
				}
				// -------------------------
				if (this.SimulationForm != null)
				{
					// An open simulation window only triggers a message; the save still goes on.
					beeUI.beeTaskDialog.ShowMessage(frmWorkflowList.LoadText02(), frmWorkflowList.LoadText01(), false, null);
				}
				// If any of these three is null, nothing is stored, yet the session flags are
				// still cleared and true is returned.
				if (this.SelectedItem != null && this.m_originalItem != null && this.manager != null)
				{
					if (this.SelectedItem.Document == null)
					{
						return false;
					}
					if (!(this.SelectedItem.Document.GetStartNode() is StartNode))
					{
						beeUI.beeTaskDialog.ShowMessage(frmWorkflowList.LoadText12(), frmWorkflowList.LoadText11(), true, null);
						return false;
					}
					// -----------------------
					if (this.FlowChart.PlaceMode == AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_AUTOMATIC && !this.FlowChart.ValidateWorkflow())
					{
						Form form = this.FindForm();
						eTaskDialogResult resp = beeUI.beeTaskDialog.Show(
							frmWorkflowList.LoadText05(),
							frmWorkflowList.LoadText03(),
							new string[] { frmWorkflowList.LoadText06(), frmWorkflowList.LoadText04() },
							form,
							string.Empty,
							string.Empty,
							false,
							string.Empty
						);
						if (resp != eTaskDialogResult.Custom1)
						{
							return false;
						}
					}
					// -----------------------
					// Save current workflow
					this.FlowChart.CleanupTerminatedItems();
					this.FlowChart.CurrentItem = PaletteItem.Pointer;
					this.ResetPalette();
					// replace existing
					WorkflowItem previous;
					// The original is removed by its ID and the working item is stored under its
					// own ID; if that key already exists, ReplaceWithSelectedItem overwrites the
					// entry.
					this.manager.Items.TryRemove(this.m_originalItem.ID, out previous);
					this.manager.Items.AddOrUpdate(this.SelectedItem.ID, this.SelectedItem, this.ReplaceWithSelectedItem);
					// update metadata
					foreach (GridRow row in this.PropertyGrid.PrimaryGrid.Rows)
					{
						if (row == null)
						{
							continue;
						}
						WorkflowItem item = row.Tag as WorkflowItem;
						if (!(item is WorkflowItem))
						{
							continue;
						}
						if (item.ID != this.m_originalItem.ID)
						{
							continue;
						}
						row.Tag = this.SelectedItem;
						break;
					}
					//
					this.FlowChart.TerminateEdit();
					this.FlowChart.ReadOnly = true;
					//
					this.SelectedItem.Editing = false;
					this.SelectedItem = null;
					this.m_originalItem = null;
				}
				//
				this.ShowGrid = false;
				this.HasChanges = false;
				//
				this.RaiseExitEdit();
				// Listeners are notified with this control's strategy only after the edit state
				// has been cleared.
				WorkflowDesignerEvents.FireOnWorkflowSaveChanges(base.strategy);
				//
				ret = true;
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				ret = false;
			}
			return ret;
		}
		// ---------------------------------
		private void ResetPalette()
		{
			// Tells the host that the pointer tool is selected, matching the FlowChart.CurrentItem
			// that callers set just before.
			this.RaisePaletteItemSelected(PaletteItem.Pointer);
		}
		private void HighlightConditions()
		{
			// Every rhomboid node tagged with a WorkflowCondition has its evaluation cleared and
			// is painted in fixed orange tones; other elements are not touched, and the designer
			// repaints once after the loop.
			if (this.FlowChart.Document == null)
			{
				return;
			}
			if (this.FlowChart.Document.Elements == null)
			{
				return;
			}
			foreach (BaseElement element in this.FlowChart.Document.Elements)
			{
				var rhomboid = (element as IxroLio.Workflow.Diagram.RhomboidNode);
				if (!(rhomboid is IxroLio.Workflow.Diagram.RhomboidNode))
				{
					continue;
				}
				var condition = rhomboid
					.Tag as IxroLio.Workflow.WorkflowCondition;
				if (!(condition is IxroLio.Workflow.WorkflowCondition))
				{
					continue;
				}
				condition.ClearEvaluated();
				// design
				rhomboid.FillColor1 = System.Drawing.Color.FromArgb(164, 128, 0);
				rhomboid.FillColor2 = System.Drawing.Color.FromArgb(82, 64, 0);
				rhomboid.BorderColor = System.Drawing.Color.DarkOrange;
			}
			this.FlowChart.Invalidate();
		}
		private void OnDesignerPaletteItemSelected(PaletteItem item)
		{
			this.RaisePaletteItemSelected(item);
		}
		private void OnDesignerStatusMessage(string message)
		{
			this.RaiseStatusMessage(message);
		}
		// ---------------------------------
		public void SelectPalette(PaletteItem item)
		{
			// Sets the designer's current tool.
			this.FlowChart.CurrentItem = item;
		}
		public void DesignerDeleteSelectedObject()
		{
			// These designer commands forward straight to the flow chart and need it to exist, so
			// they cannot be used after Dispose.
			this.FlowChart.Action_DeleteSelected();
		}
		public void DesignerBringToFront()
		{
			this.FlowChart.Action_BringToFrontElements();
		}
		public void DesignerSendToBack()
		{
			this.FlowChart.Action_SendToBackElements();
		}
		public void DesignerMoveToFront()
		{
			this.FlowChart.Action_MoveUp();
		}
		public void DesignerMoveToBack()
		{
			this.FlowChart.Action_MoveDown();
		}
		public void DesignerCut()
		{
			this.FlowChart.Action_Cut();
		}
		public void DesignerCopy()
		{
			this.FlowChart.Action_Copy();
		}
		public void DesignerPaste()
		{
			this.FlowChart.Action_Paste();
		}
		public void DesignerResetZoom()
		{
			if (this.FlowChart.Document == null)
			{
				return;
			}
			// A zoom of 1.0 returns the diagram to its natural scale; without a loaded document
			// nothing changes.
			this.FlowChart.Document.Zoom = 1.0f;
		}
		// ---------------------------------
		/// <summary>
		/// Opens the what-if simulator window and
		/// configures to perform forward testing
		/// </summary>
		public void ForwardTest()
		{
			// If In edit mode and there are unsaved changes
			// Request the user to save or cancel
			if (this.ShowGrid)
			{
				// The first custom button saves, and the simulation stops if saving fails; the
				// second discards the edit; any other answer stops here.
				eTaskDialogResult saveChange = beeUI.beeTaskDialog.Show(
					frmWorkflowList.LoadText16(),
					frmWorkflowList.LoadText14(),
					new string[] { frmWorkflowList.LoadText17(), frmWorkflowList.LoadText15(), frmWorkflowList.LoadText13() },
					null,
					string.Empty,
					string.Empty,
					false,
					string.Empty
				);
				if (saveChange == eTaskDialogResult.Custom1)
				{
					if (!SaveChanges())
					{
						// If is not saved, Cancel operation
						return;
					}
				}
				else if (saveChange == eTaskDialogResult.Custom2)
				{
					this.CancelChanges();
				}
				else
				{
					return;
				}
			}
			// ---------------------------------
			// Reuse previous instance
			if (this.SimulationForm != null)
			{
				// A still-live window is shown and brought forward instead of creating a second
				// one.
				if (!this.SimulationForm.IsDisposed && !this.SimulationForm.Disposing)
				{
					this.SimulationForm.Show();
					this.SimulationForm.BringToFront();
					return;
				}
			}
			// ---------------------------------
			this.SimulationForm = IxroLio.WhatIf.Forms.frmSimulation.CreateSimulationWindow(strategy) as frmSimulation;
			// The closed handler clears the field, so the next call creates a new window.
			this.SimulationForm.FormClosed += OnSimulationFormClosed;
		}
		// ---------------------------------
		private void mnuNew_Click(object sender, EventArgs e)
		{
			this.NewWorkflow();
		}
		private void mnuEdit_Click(object sender, EventArgs e)
		{
			this.EditSelectedWorkflow();
		}
		private void mnuDelete_Click(object sender, EventArgs e)
		{
			this.DeleteSelectedWorkflow();
		}
		// ---------------------------------
		private WorkflowItem ReplaceWithSelectedItem(Guid id, WorkflowItem existing)
		{
			// Update factory for AddOrUpdate in SaveChanges: it ignores the existing entry and
			// returns the working item.
			return this.SelectedItem;
		}
		private void OnSimulationFormClosed(object sender, FormClosedEventArgs e)
		{
			// Clearing the reference lets ForwardTest create a new window and stops Dispose from
			// closing one that is already closed.
			this.SimulationForm = null;
		}
		// ---------------------------------
		private void InitializeComponent()
		{
			this.Components = new System.ComponentModel.Container();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.Components);
			this.MainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SecondaryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TertiaryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelMain = new DevComponents.DotNetBar.PanelEx();
			this.PropertyGrid = new beeUI.beeSuperGrid();
			this.NameColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.ValueColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.TypeColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.splitter = new DevComponents.DotNetBar.ExpandableSplitter();
			this.panelDesigner = new DevComponents.DotNetBar.PanelEx();
			this.contextMenu.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MainMenuItem,
			this.SecondaryMenuItem,
			this.TertiaryMenuItem});
			this.contextMenu.Name = "";
			this.contextMenu.Size = new System.Drawing.Size(181, 70);
			// 
			// MainMenuItem
			// 
			this.MainMenuItem.Name = "";
			this.MainMenuItem.Size = new System.Drawing.Size(180, 22);
			this.MainMenuItem.Text = "";
			this.MainMenuItem.Click += new System.EventHandler(this.mnuNew_Click);
			// 
			// SecondaryMenuItem
			// 
			this.SecondaryMenuItem.Name = "";
			this.SecondaryMenuItem.Size = new System.Drawing.Size(180, 22);
			this.SecondaryMenuItem.Text = "";
			this.SecondaryMenuItem.Click += new System.EventHandler(this.mnuEdit_Click);
			// 
			// TertiaryMenuItem
			// 
			this.TertiaryMenuItem.Name = "";
			this.TertiaryMenuItem.Size = new System.Drawing.Size(180, 22);
			this.TertiaryMenuItem.Text = "";
			this.TertiaryMenuItem.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// panelMain
			// 
			this.panelMain.CanvasColor = System.Drawing.Color.Empty;
			this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelMain.Controls.Add(this.panelDesigner);
			this.panelMain.Controls.Add(this.splitter);
			this.panelMain.Controls.Add(this.PropertyGrid);
			this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "";
			this.panelMain.Size = new System.Drawing.Size(1007, 583);
			this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelMain.Style.GradientAngle = 90;
			this.panelMain.TabIndex = 0;
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Left;
			this.PropertyGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
			this.PropertyGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
			this.PropertyGrid.LicenseKey = "";
			this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.PropertyGrid.Name = "";
			this.PropertyGrid.PrimaryGrid.AllowRowHeaderResize = false;
			this.PropertyGrid.PrimaryGrid.AllowRowResize = true;
			this.PropertyGrid.PrimaryGrid.AutoExpandSetGroup = true;
			this.PropertyGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.PropertyGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.PropertyGrid.PrimaryGrid.Columns.Add(this.NameColumn);
			this.PropertyGrid.PrimaryGrid.Columns.Add(this.ValueColumn);
			this.PropertyGrid.PrimaryGrid.Columns.Add(this.TypeColumn);
			this.PropertyGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
			this.PropertyGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
			this.PropertyGrid.PrimaryGrid.GroupByRow.WatermarkText = "";
			this.PropertyGrid.PrimaryGrid.MultiSelect = false;
			this.PropertyGrid.PrimaryGrid.Expanded = true;
			this.PropertyGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.PropertyGrid.PrimaryGrid.RowHeaderWidth = 40;
			this.PropertyGrid.PrimaryGrid.ShowTreeButtons = false;
			this.PropertyGrid.PrimaryGrid.ShowRowDirtyMarker = false;
			this.PropertyGrid.PrimaryGrid.ShowRowGridIndex = true;
			this.PropertyGrid.PrimaryGrid.ShowTreeLines = false;
			this.PropertyGrid.Size = new System.Drawing.Size(315, 583);
			this.PropertyGrid.TabIndex = 0;
			this.PropertyGrid.Text = "";
			// 
			// NameColumn
			// 
			this.NameColumn.AllowEdit = false;
			this.NameColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCellsExceptHeader;
			this.NameColumn.HeaderText = "";
			this.NameColumn.Name = "";
			this.NameColumn.ReadOnly = true;
			// 
			// ValueColumn
			// 
			this.ValueColumn.AllowEdit = false;
			this.ValueColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.ValueColumn.HeaderText = "";
			this.ValueColumn.Name = "";
			this.ValueColumn.ReadOnly = true;
			// 
			// TypeColumn
			// 
			this.TypeColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.TypeColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
			this.TypeColumn.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
			this.TypeColumn.HeaderText = "";
			this.TypeColumn.Name = "";
			// 
			// splitter
			// 
			this.splitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.splitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.splitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.splitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.splitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.splitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.splitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.splitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.splitter.Location = new System.Drawing.Point(315, 0);
			this.splitter.Name = "";
			this.splitter.Size = new System.Drawing.Size(6, 583);
			this.splitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
			this.splitter.TabIndex = 1;
			this.splitter.TabStop = false;
			// 
			// panelDesigner
			// 
			this.panelDesigner.CanvasColor = System.Drawing.Color.Empty;
			this.panelDesigner.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelDesigner.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDesigner.Location = new System.Drawing.Point(321, 0);
			this.panelDesigner.Name = "";
			this.panelDesigner.Size = new System.Drawing.Size(686, 583);
			this.panelDesigner.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelDesigner.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelDesigner.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelDesigner.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelDesigner.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelDesigner.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelDesigner.Style.GradientAngle = 90;
			this.panelDesigner.TabIndex = 2;
			// 
			// ctlWorkflowList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "";
			this.Size = new System.Drawing.Size(1007, 583);
			this.Resize += new System.EventHandler(this.ctlWorkflowList_Resize);
			this.contextMenu.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
