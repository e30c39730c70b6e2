/*
 * Shows alerts in an editable grid window, one row per alert, with the alert object kept in the
 * row's Tag so handlers can map a row back to its alert. Every open window is held in a shared
 * static list, and the static Notify methods pass add, remove and pause changes to those windows;
 * each window moves the work onto the thread that built it before touching the grid. Grid edits
 * write straight back into the tagged alert: EndEdit handles operator, value and notes, and
 * CellValueChanged handles the paused checkbox. A right-click stores the clicked alert so the
 * context menu can edit it through a dialog or raise its removal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace veltaNix
{
    public partial class frmAlertList : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Shared by all windows: each constructor adds its form and FormClosing removes it, and
        /// the static Notify methods walk this list to reach every open window.
        /// </summary>
        protected static List<frmAlertList> instances = new List<frmAlertList>();
        /// <summary>
        /// Set by a right-click on a row and cleared by the edit or remove menu handler before it
        /// acts, so a second menu click finds null.
        /// </summary>
        protected AlertBase m_rightClickAlert;
        /// <summary>
        /// Managed thread ID of the constructing thread; each grid-updating method compares it with
        /// the current thread to decide whether to marshal through Invoke.
        /// </summary>
        protected int m_guiThread;
        /// <summary>
        /// Compared in NotifyAlertAdded so new alerts only reach windows opened with the same
        /// source.
        /// </summary>
        protected Guid m_sourceID = Guid.Empty;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip toolMenu;
        private System.Windows.Forms.ToolStripMenuItem toolMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem toolMenuRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private beeUI.beeSuperGrid superGridControl1;
        private GridColumn colName;
        private GridColumn colItem;
        private GridColumn colType;
        private GridColumn colOperator;
        private GridColumn colAlertValueInput;
        private GridColumn colPaused;
        private GridColumn colNotes;

        /// <summary>
        /// Wires the grid handlers, records the GUI thread, fills the rows from the list and then
        /// registers the window, so Notify calls cannot reach it before its rows exist.
        /// </summary>
        public frmAlertList(List<AlertBase> alertList, Guid source)
        {
            InitializeComponent();

            this.superGridControl1.Font = this.Font;
            this.superGridControl1.PrimaryGrid.EnableFiltering = true;
            // InitializeComponent sets the grid to read-only, so this override must come after it
            // or no cell could be edited.
            this.superGridControl1.PrimaryGrid.ReadOnly = false;

            this.superGridControl1.CellMouseUp += this.superGridControl1_CellMouseUp;
            this.superGridControl1.BeginEdit += this.superGridControl1_BeginEdit;
            this.superGridControl1.EndEdit += this.superGridControl1_EndEdit;
            this.superGridControl1.CellValueChanged += this.superGridControl1_CellValueChanged;
            this.superGridControl1.CellDoubleClick += superGridControl1_CellDoubleClick;


            this.m_sourceID = source;

            // Captured before RedrawAlertList, which compares against it; on this same thread the
            // redraw runs directly instead of invoking.
            this.m_guiThread = Thread.CurrentThread.ManagedThreadId;
            this.RedrawAlertList(alertList);

            instances.Add(this);
        }

        /// <summary>
        /// Same setup as the list overload, except that the window handle is created before the
        /// first redraw so calls from other threads can marshal through Invoke.
        /// </summary>
        public frmAlertList(IEnumerable<AlertBase> alertList, Guid source)
        {

            InitializeComponent();

            this.superGridControl1.Font = this.Font;
            this.superGridControl1.PrimaryGrid.EnableFiltering = true;
            this.superGridControl1.PrimaryGrid.ReadOnly = false;

            this.superGridControl1.CellMouseUp += this.superGridControl1_CellMouseUp;
            this.superGridControl1.BeginEdit += this.superGridControl1_BeginEdit;
            this.superGridControl1.EndEdit += this.superGridControl1_EndEdit;
            this.superGridControl1.CellValueChanged += this.superGridControl1_CellValueChanged;
            this.superGridControl1.CellDoubleClick += superGridControl1_CellDoubleClick;


            this.m_sourceID = source;

            this.CreateControl();

            //
            //  Force the handle to be created befor anything so Invokes work correctly from another threads.
            //
            if (!this.IsHandleCreated)
                this.CreateHandle();

            IntPtr h = this.Handle;
            //

            this.m_guiThread = Thread.CurrentThread.ManagedThreadId;
            this.RedrawAlertList(alertList);

            instances.Add(this);
        }

        private void frmAlertList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Once removed, no static Notify method reaches this window again.
            instances.Remove(this);
        }

        /// <summary>
        /// Fills every cell of a row from the alert and sets per-cell edit rights; a null row or
        /// alert leaves the row as it was. Operator cells are editable only for AlertOnValue rows,
        /// notes and paused cells are editable on every row.
        /// </summary>
        private void setRow(GridRow row, AlertBase alert)
        {
            if (row == null) return;
            if (alert == null) return;

            // The Tag is the only link from a row back to its alert, used by every lookup and edit
            // handler below.
            row.Tag = alert;
            row.Cells[colName].Value = alert.Symbol;
            row.Cells[colItem].Value = alert.Item != null ? alert.Item.Name : string.Empty;
            row.Cells[colType].Value = alert.Type;

            AlertOnValue alertOnValue = alert as AlertOnValue;
            if (alertOnValue is AlertOnValue)
            {
                row.Cells[colOperator].AllowEdit = true;
                row.Cells[colOperator].ReadOnly = false;

                // An operator not listed in the switch leaves this empty, so the cell shows a
                // blank.
                string operatorString = "";
                switch ((alertOnValue as AlertOnValue).Operator)
                {

                    case AlertOnValueOperator.LOWER :
                        operatorString = Properties.Resources.SLT;
                        break;
                    case AlertOnValueOperator.LOWER_EQUAL:
                        operatorString = Properties.Resources.SLE;
                        break;
                    case AlertOnValueOperator.EQUAL:
                        operatorString = Properties.Resources.SEQ;
                        break;
                    case AlertOnValueOperator.DIFFERENT:
                        operatorString = Properties.Resources.SDF;
                        break;
                    case AlertOnValueOperator.HIGHER_EQUAL:
                        operatorString = Properties.Resources.SGE;
                        break;
                    case AlertOnValueOperator.HIGHER:
                        operatorString = Properties.Resources.SGT;
                        break;
                }

                row.Cells[colOperator].Value = operatorString;
                // AlertOnValue rows show their threshold here; AlertPercent rows show Percent, and
                // any other alert shows 0 as a double.
                row.Cells[colAlertValueInput].Value = alertOnValue.AlertValue;
            }
            else
            {
                row.Cells[colOperator].AllowEdit = false;
                row.Cells[colOperator].ReadOnly = true;
                row.Cells[colOperator].Value = "";

                AlertPercent alertPercent = alert as AlertPercent;
                if (alertPercent is AlertPercent)
                    row.Cells[colAlertValueInput].Value = alertPercent.Percent;
                else
                    row.Cells[colAlertValueInput].Value = 0d;
            }

            // The value cell is locked whatever the alert type, so this column cannot be edited in
            // the grid for any row.
            row.Cells[colAlertValueInput].AllowEdit = false;
            row.Cells[colAlertValueInput].ReadOnly = true;

            row.Cells[colNotes].Value = alert.Notes;
            row.Cells[colNotes].AllowEdit = true;
            row.Cells[colNotes].ReadOnly = false;
            row.Cells[colPaused].Value = alert.Paused;
            row.Cells[colPaused].AllowEdit = true;
            row.Cells[colPaused].ReadOnly = false;
        }

        /// <summary>
        /// Asks every open window to drop the row for this alert, regardless of the window's source
        /// ID.
        /// </summary>
        public static void NotifyAlertRemoved(AlertBase alert)
        {

            foreach (Form f in instances)
                if (f is frmAlertList)
                    (f as frmAlertList).RemoveAlertFromUI(alert);
            
        }

        /// <summary>
        /// Matches rows by alert ID rather than by reference, so a copy of the alert removes the
        /// row too; it stops at the first match, so a second row with the same ID stays.
        /// </summary>
        private void RemoveAlertFromUI(AlertBase alert)
        {
            if (alert == null) return;

            if (this.m_guiThread != Thread.CurrentThread.ManagedThreadId)
            {
                // Invoke blocks this thread until the call finishes on the GUI thread, where the
                // recursive call takes the direct path.
                Invoke(new MethodInvoker(() => this.RemoveAlertFromUI(alert)));
                return;
            }

            foreach (GridElement element in this.superGridControl1.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                    continue;

                AlertBase row_alert = row.Tag as AlertBase;
                if (row_alert == null)
                    continue;

                if (row_alert.ID.Equals(alert.ID))
                {
                    this.superGridControl1.PrimaryGrid.Rows.Remove(row);
                    row.Dispose();
                    return;
                }
            }
        }

        /// <summary>
        /// Adds a row for the alert only in windows whose m_sourceID equals source; windows opened
        /// for other sources are left unchanged.
        /// </summary>
        public static void NotifyAlertAdded(AlertBase alert, Guid source)
        {

            foreach (Form f in instances)
                if (f is frmAlertList)
                {
                    // Only the lists opened with the caller's source ID get the new row.
                    if (!((frmAlertList)f).m_sourceID.Equals(source))
                        continue;
                    (f as frmAlertList).AddAlertEntryToList(alert);
                }
        }

        /// <summary>
        /// Builds a row with one empty cell per grid column before filling it, because setRow
        /// indexes cells by column and needs them to exist.
        /// </summary>
        private void AddAlertEntryToList(AlertBase alert)
        {
            if (alert == null) return;

            if (this.m_guiThread != Thread.CurrentThread.ManagedThreadId)
            {
                Invoke(new MethodInvoker(() => this.AddAlertEntryToList(alert)));
                return;
            }

            GridRow newTabRow = new GridRow();
            foreach (GridColumn c in this.superGridControl1.PrimaryGrid.Columns)
            {
                newTabRow.Cells.Add(new GridCell());
            }
            // The row is attached to the grid first and then filled by setRow.
            this.superGridControl1.PrimaryGrid.Rows.Add(newTabRow);
            this.setRow(newTabRow, alert);
        }

        /// <summary>
        /// Asks every open window to refresh the row for this alert from the alert's current state.
        /// </summary>
        public static void NotifyAlertPaused(AlertBase alert)
        {
            foreach (Form f in instances)
                if (f is frmAlertList)
                    (f as frmAlertList).ToggleAlertPauseStatus(alert);
        }

        /// <summary>
        /// Does not flip anything itself: on an ID match setRow rewrites all cells, including the
        /// paused checkbox, from the passed alert and replaces the row's Tag with that instance.
        /// </summary>
        private void ToggleAlertPauseStatus(AlertBase alert)
        {
            if (alert == null) return;

            if (this.m_guiThread != Thread.CurrentThread.ManagedThreadId)
            {
                Invoke(new MethodInvoker(() => this.ToggleAlertPauseStatus(alert)));
                return;
            }

            foreach (GridElement element in this.superGridControl1.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                    continue;

                AlertBase row_alert = row.Tag as AlertBase;
                if (row_alert == null)
                    continue;

                if (row_alert.ID.Equals(alert.ID))
                {
                    this.setRow(row, alert);
                    return;
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: returns at once on a disposed form, clears all rows,
        /// then adds one row per non-null alert between BeginDataUpdate and EndDataUpdate. A null
        /// list leaves the grid empty.
        /// </summary>
        public void RedrawAlertList(IEnumerable<AlertBase> list)
        {
            if (this.IsDisposed) return;

            if (this.m_guiThread != Thread.CurrentThread.ManagedThreadId)
            {
                Invoke(new MethodInvoker(() => this.RedrawAlertList(list)));
                return;
            }
            this.superGridControl1.PrimaryGrid.BeginDataUpdate();
            this.superGridControl1.PrimaryGrid.Rows.Clear();

            if (list != null)
            {
                foreach (AlertBase alert in list)
                {
                    if (alert == null) continue;
                    GridRow newTabRow = new GridRow();
                    foreach (GridColumn c in this.superGridControl1.PrimaryGrid.Columns)
                    {
                        newTabRow.Cells.Add(new GridCell());
                    }
                    this.superGridControl1.PrimaryGrid.Rows.Add(newTabRow);
                    this.setRow(newTabRow, alert);
                }
            }

            this.superGridControl1.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// Opens the editor on a copy so cancelling leaves the original alert untouched. On OK with
        /// a non-null result, the row tagged with the original (matched by reference) is refilled
        /// with the new alert, which also retags it, then OnShowList subscribers move across and
        /// the edited event fires. It returns the new alert, or the original on cancel or a null
        /// result.
        /// </summary>
        private AlertBase editAlert(AlertBase a)
        {
            if (a == null) return null;
            using (FrmAlertEditor frm = new FrmAlertEditor(AlertBase.CreateCopy(a),a.Item))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    AlertBase newAlert = frm.Alert;
                    if (newAlert == null)
                        return a;

                    foreach (GridElement element in this.superGridControl1.PrimaryGrid.Rows)
                    {
                        GridRow row = element as GridRow;
                        if (row == null) continue;
                        AlertBase existing = row.Tag as AlertBase;
                        if (existing == a)
                        {
                            this.setRow(row, newAlert);
                            break;
                        }
                    }

                    // Hands the old alert's invocation list to the new alert's OnShowList, so
                    // listeners on the original are attached to its replacement.
                    newAlert.OnShowList += a.GetInvocationList();

                    AlertBase.FireOnEdited(a, newAlert);

                    return newAlert as AlertBase;
                }
            }
            return a;
        }

        /// <summary>
        /// Clears the stored right-click alert before opening the dialog, then looks for a row
        /// still tagged with the original alert and points it at the result of the edit.
        /// </summary>
        private void toolMenuEdit_Click(object a, EventArgs e)
        {
            AlertBase tmp = this.m_rightClickAlert;
            this.m_rightClickAlert = null;
            AlertBase edited = this.editAlert(tmp);

            foreach (GridElement element in this.superGridControl1.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null) continue;
                if (row.Tag as AlertBase == tmp)
                {
                    row.Tag = edited;
                    break;
                }
            }
        }
        /// <summary>
        /// Only raises the removal event here; the grid itself changes when rows are taken out
        /// through RemoveAlertFromUI.
        /// </summary>
        private void toolMenuRemove_Click(object a, EventArgs e)
        {
            AlertBase tmp = this.m_rightClickAlert;
            this.m_rightClickAlert = null;
            AlertBase.FireOnRemove(tmp);
        }

        /// <summary>
        /// Acts only on right-clicks over a cell in a row; the stored alert is null when the row's
        /// Tag is not an alert, and the menu opens at the mouse position.
        /// </summary>
        private void superGridControl1_CellMouseUp(object a, GridCellMouseEventArgs e)
        {
            if (e == null) return;
            if (e.Button != MouseButtons.Right) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            this.m_rightClickAlert = e.GridCell.GridRow.Tag as AlertBase;
            this.toolMenu.Show(Cursor.Position);
       
        }
        /// <summary>
        /// Commits the editor's value to the cell and redraws it, then copies the value into the
        /// row's alert according to the column. Operator text is matched against the same resource
        /// strings setRow displays, and text matching none leaves the operator as it was.
        /// </summary>
        private void superGridControl1_EndEdit(object a, GridEditEventArgs e)
        {
            if (e == null) return;
            if (e.EditControl == null) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.GridCell.GridColumn == null) return;

            e.Cancel = false;
            e.GridCell.Value = e.EditControl.EditorValue;
            e.GridCell.InvalidateRender();

            AlertBase alert = e.GridCell.GridRow.Tag as AlertBase;

            if (e.GridCell.GridColumn == this.colOperator)
            {
                string newStringValue = (e.EditControl.EditorValue) as string;
                AlertOnValue alert_OnValue = alert as AlertOnValue;

                if (alert_OnValue != null)
                {
                    if (Properties.Resources.SLT.Equals(newStringValue))
                        alert_OnValue.Operator = AlertOnValueOperator.LOWER;
                    else if (Properties.Resources.SLE.Equals(newStringValue))
                        alert_OnValue.Operator = AlertOnValueOperator.LOWER_EQUAL;
                    else if (Properties.Resources.SEQ.Equals(newStringValue))
                        alert_OnValue.Operator = AlertOnValueOperator.EQUAL;
                    else if (Properties.Resources.SDF.Equals(newStringValue))
                        alert_OnValue.Operator = AlertOnValueOperator.DIFFERENT;
                    else if (Properties.Resources.SGE.Equals(newStringValue))
                        alert_OnValue.Operator = AlertOnValueOperator.HIGHER_EQUAL;
                    else if (Properties.Resources.SGT.Equals(newStringValue))
                        alert_OnValue.Operator = AlertOnValueOperator.HIGHER;
                }
            }

            if (e.GridCell.GridColumn == this.colAlertValueInput)
            {
                AlertOnValue alert_OnValue = alert as AlertOnValue;
                if (alert_OnValue != null)
                    alert_OnValue.AlertValue = (double)e.EditControl.EditorValue;

                AlertPercent alert_Percent = alert as AlertPercent;
                if (alert_Percent != null)
                    alert_Percent.Percent = (double)e.EditControl.EditorValue;
            }

            if (e.GridCell.GridColumn == this.colNotes)
            {
                // A non-string editor value becomes null notes through the as cast.
                if (alert != null)
                    alert.Notes = e.EditControl.EditorValue as string;
            }
        }

        /// <summary>
        /// The paused checkbox is written back here rather than in EndEdit, reading the committed
        /// cell value as a bool.
        /// </summary>
        private void superGridControl1_CellValueChanged(object a, GridCellValueChangedEventArgs e)
        {
            if (e == null) return;

            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.GridCell.GridColumn == null) return;
            AlertBase alert = e.GridCell.GridRow.Tag as AlertBase;
            if (alert == null) return;

            if (e.GridCell.GridColumn == this.colPaused)
            {
                alert.Paused = (bool)e.GridCell.Value;
            }
        }

        private void superGridControl1_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
        }

        /// <summary>
        /// Disposing the components container also disposes the context menu, which was created
        /// with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, the grid and its seven columns, with texts taken from the form's
        /// resources; the grid is left read-only here, and the constructors turn editing back on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlertList));
            this.toolMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMenuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.superGridControl1 = new beeUI.beeSuperGrid();
            this.colName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colItem = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colType = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colOperator = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colAlertValueInput = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colPaused = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colNotes = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.toolMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolMenu
            // 
            resources.ApplyResources(this.toolMenu, "toolMenu");
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMenuEdit,
            this.toolMenuRemove});
            this.toolMenu.Name = "toolMenu";
            // 
            // toolMenuEdit
            // 
            resources.ApplyResources(this.toolMenuEdit, "toolMenuEdit");
            this.toolMenuEdit.Name = "toolMenuEdit";
            this.toolMenuEdit.Click += new System.EventHandler(this.toolMenuEdit_Click);
            // 
            // toolMenuRemove
            // 
            resources.ApplyResources(this.toolMenuRemove, "toolMenuRemove");
            this.toolMenuRemove.Name = "toolMenuRemove";
            this.toolMenuRemove.Click += new System.EventHandler(this.toolMenuRemove_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // superGridControl1
            // 
            resources.ApplyResources(this.superGridControl1, "superGridControl1");
            this.superGridControl1.BackColor = System.Drawing.Color.White;
            this.superGridControl1.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.superGridControl1.ForeColor = System.Drawing.Color.Black;
            this.superGridControl1.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.AllowRowDelete = false;
            this.superGridControl1.PrimaryGrid.AllowRowHeaderResize = true;
            this.superGridControl1.PrimaryGrid.AllowRowResize = true;
            this.superGridControl1.PrimaryGrid.Caption.Text = resources.GetString("superGridControl1.PrimaryGrid.Caption.Text");
            this.superGridControl1.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.superGridControl1.PrimaryGrid.Columns.Add(this.colName);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.colItem);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.colType);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.colOperator);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.colAlertValueInput);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.colPaused);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.colNotes);
            this.superGridControl1.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.superGridControl1.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.superGridControl1.PrimaryGrid.Footer.Text = resources.GetString("superGridControl1.PrimaryGrid.Footer.Text");
            this.superGridControl1.PrimaryGrid.GroupByRow.Text = resources.GetString("superGridControl1.PrimaryGrid.GroupByRow.Text");
            this.superGridControl1.PrimaryGrid.GroupByRow.WatermarkText = "Move a column here to gropup by...";
            this.superGridControl1.PrimaryGrid.Header.Text = resources.GetString("superGridControl1.PrimaryGrid.Header.Text");
            this.superGridControl1.PrimaryGrid.MultiSelect = false;
            this.superGridControl1.PrimaryGrid.NoRowsText = resources.GetString("superGridControl1.PrimaryGrid.NoRowsText");
            this.superGridControl1.PrimaryGrid.NullString = resources.GetString("superGridControl1.PrimaryGrid.NullString");
            this.superGridControl1.PrimaryGrid.ReadOnly = true;
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.RowHeaderWidth = 40;
            this.superGridControl1.PrimaryGrid.ShowCheckBox = false;
            this.superGridControl1.PrimaryGrid.ShowRowDirtyMarker = false;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.ShowTreeButton = false;
            this.superGridControl1.PrimaryGrid.Title.Text = resources.GetString("superGridControl1.PrimaryGrid.Title.Text");
            // 
            // colName
            // 
            this.colName.AllowEdit = false;
            this.colName.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colItem
            // 
            this.colItem.AllowEdit = false;
            this.colItem.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.colItem, "colItem");
            this.colItem.Name = "colItem";
            this.colItem.ReadOnly = true;
            // 
            // colType
            // 
            this.colType.AllowEdit = false;
            this.colType.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.colType, "colType");
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            // 
            // colOperator
            // 
            this.colOperator.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colOperator.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colOperator.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl);
            resources.ApplyResources(this.colOperator, "colOperator");
            this.colOperator.MinimumWidth = 50;
            this.colOperator.Name = "colOperator";
            // 
            // colAlertValueInput
            // 
            this.colAlertValueInput.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colAlertValueInput.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.colAlertValueInput.EditorType = typeof(beeUI.beeGridDoubleInputEditControl);
            resources.ApplyResources(this.colAlertValueInput, "colAlertValueInput");
            this.colAlertValueInput.Name = "colAlertValueInput";
            // 
            // colPaused
            // 
            this.colPaused.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colPaused.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colPaused.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            resources.ApplyResources(this.colPaused, "colPaused");
            this.colPaused.Name = "colPaused";
            // 
            // colNotes
            // 
            this.colNotes.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.colNotes, "colNotes");
            this.colNotes.Name = "colNotes";
            // 
            // frmAlertList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.superGridControl1);
            this.DoubleBuffered = true;
            this.Name = "frmAlertList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAlertList_FormClosing);
            this.toolMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
