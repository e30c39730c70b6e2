/*
 * Lists one editable row for each grid column whose tag marks it filterable, where the user sets
 * an operator, a threshold, an absolute-value flag and an enabled flag. Cell edits go through
 * CellValueChanged into the shared Filters object: ticking enabled adds a TFilterElement,
 * unticking removes it, and other edits change the existing element in place. LoadFilters works
 * the other way and writes the Filters list back into the rows with the change handler detached,
 * so the write does not feed back. Starting a run locks the controls and calls Filters.Calculate
 * on a new thread, whose progress callbacks marshal back to the thread that built the form. A user
 * close only hides the form, so the same instance is shown again later.
 */
using beeUI;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Cointegration
{
    internal sealed partial class CointegrationFilterForm : MetroForm
    {
        /// <summary>
        /// Columns whose tag marks them filterable, in the order their rows were added; filled only
        /// in the constructor.
        /// </summary>
        protected List<GridColumn> FilterColumns;

        /// <summary>
        /// -1 means not yet set; the Shown handler replaces it with the pair count on the first
        /// show and keeps that value for later shows.
        /// </summary>
        protected int LastRowIndex;

        /// <summary>
        /// Supplies the arguments and the OnFiltered callback passed to Filters.Calculate; if it is
        /// null, the start button only re-enables the controls.
        /// </summary>
        protected lorriTix.ctlCointegrationResult ResultControl;

        /// <summary>
        /// Filter set that row edits write into and LoadFilters reads from; it is the caller's
        /// object, so edits made here change it for the caller too.
        /// </summary>
        protected lorriTix.Filters ActiveFilters;

        /// <summary>
        /// Managed thread id of the constructing thread; public UI methods compare against it and
        /// re-enter through Invoke when called from any other thread.
        /// </summary>
        protected int UiThread;

        /// <summary>
        /// Prefix for the progress bar text, kept so UpdateProgressValue can join it with the
        /// percentage.
        /// </summary>
        protected string StatusText;

        /// <summary>
        /// Its count sets the progress maximum and the totals on the label; null makes
        /// UpdateProgressMessage return without change.
        /// </summary>
        protected List<lorriTix.CointegrationPair> Pairs;

        /// <summary>
        /// Multicast handler list changed only through the add and remove methods below and invoked
        /// by the save button.
        /// </summary>
        private lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate filtersSaved;

        static CointegrationFilterForm()
        {
            lorriTix.Resources.Forms.frmInvalidData_it.Ⴅ();
        }

        /// <summary>
        /// Builds the filter grid and binds it to the given filter set, in a fixed order: controls
        /// must exist before they are touched, the handle must exist before any worker thread calls
        /// Invoke, and rows must exist before LoadFilters can match them by tag.
        /// </summary>
        public CointegrationFilterForm(List<GridColumn> columns, List<lorriTix.CointegrationPair> results, lorriTix.ctlCointegrationResult resultForm, lorriTix.Filters filters)
        {
            this.LastRowIndex = -1;
            this.StatusText = string.Empty;
            this.InitializeComponent();
            // The icon is loaded only if the file exists under the application base directory;
            // otherwise the existing icon stays.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lorriTix.Resources.Forms.frmSpreadGridView_it.Ⴄ(null, 'C', 1133978660, 6), lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴀ(5, 3, 1861652413, typeof(lorriTix.ctlCointegrationResult.FilterEditorTag)));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }
            // Recorded before any worker can call in, so that every marshalling check below
            // compares against this thread.
            this.UiThread = Thread.CurrentThread.ManagedThreadId;
            CointegrationMonitorForm.ForceControlRefresh<Control>(this, 346, 'Ż');
            // Invoke throws when the control has no window handle, so the handle is created here
            // to let worker threads reach the form before it is first shown.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            IntPtr handle = this.Handle;
            this.grdCointegrationResults.Font = this.Font;
            SettingsForm.ApplyGridPanelOptions<GridPanel>(this.grdCointegrationResults.PrimaryGrid, true, 578, 632);
            // Editable so the operator, value, absolute and enabled cells can be changed.
            this.grdCointegrationResults.PrimaryGrid.ReadOnly = false;
            this.ResultControl = resultForm;
            this.FilterColumns = new List<GridColumn>();
            // With null columns the grid gets no rows, and later loads find nothing to update.
            if (columns != null)
            {
                // Bracketing the rebuild with Begin/EndDataUpdate lets the grid refresh once
                // instead of once per row.
                this.grdCointegrationResults.PrimaryGrid.BeginDataUpdate();
                this.grdCointegrationResults.PrimaryGrid.Rows.Clear();
                foreach (GridColumn column in columns)
                {
                    GenericColumnTag tag = column.Tag as GenericColumnTag;
                    // Only columns tagged with a GenericColumnTag whose Filter is true get a row;
                    // for example, five columns with two flagged give two rows and two
                    // FilterColumns entries.
                    if (tag != null && tag.Filter)
                    {
                        this.AddFilterRow(column);
                        this.FilterColumns.Add(column);
                    }
                }
                this.grdCointegrationResults.PrimaryGrid.EndDataUpdate();
            }
            this.Pairs = results;
            this.ActiveFilters = filters;
            if (filters != null)
            {
                // Runs after the rows exist, because LoadFilters finds each row's filter through
                // the row tag.
                this.LoadFilters(filters.filters);
            }

            this.clmValue.EditorType = typeof(beeGridDoubleInputEditControl);
        }

        /// <summary>
        /// Adds a handler without a lock: it reads the current list, builds the combined list, and
        /// CompareExchange stores it only if the field still holds what was read; otherwise another
        /// thread changed it and the loop retries.
        /// </summary>
        public void AddFiltersSavedHandler(lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate value)
        {
            lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate current;
            lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate combined;
            do
            {
                current = this.filtersSaved;
                combined = (lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate)Delegate.Combine(current, value);
            }
            while (Interlocked.CompareExchange<lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate>(ref this.filtersSaved, combined, current) != current);
        }

        /// <summary>
        /// Mirror of the add method; removing a handler that is not in the list stores an unchanged
        /// list.
        /// </summary>
        public void RemoveFiltersSavedHandler(lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate value)
        {
            lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate current;
            lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate remaining;
            do
            {
                current = this.filtersSaved;
                remaining = (lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate)Delegate.Remove(current, value);
            }
            while (Interlocked.CompareExchange<lorriTix.ctlCointegrationResult.OnFiltersSaveDelegate>(ref this.filtersSaved, remaining, current) != current);
        }

        /// <summary>
        /// Replaces the active set and refreshes the rows; a null set clears the reference but
        /// leaves the rows showing their previous values.
        /// </summary>
        public void ApplyFilters(lorriTix.Filters filters)
        {
            // Invoke blocks the calling thread until the UI thread has run the repeated call.
            if (this.UiThread != Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.ApplyFilters(filters);
                }));
                return;
            }
            this.ActiveFilters = filters;
            if (filters != null)
            {
                this.LoadFilters(filters.filters);
            }
        }

        /// <summary>
        /// Sorts the rows by column name in ascending order, then reloads the filters so every row
        /// again shows ActiveFilters.
        /// </summary>
        public void SortGrid()
        {
            if (this.UiThread != Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new MethodInvoker(this.SortGrid));
                return;
            }
            this.grdCointegrationResults.PrimaryGrid.SetSort(this.clmColumn, SortDirection.Ascending);
            this.ReloadFilters();
        }

        /// <summary>
        /// Shared by SortGrid; does nothing without an active set.
        /// </summary>
        private void ReloadFilters()
        {
            if (this.ActiveFilters == null)
            {
                return;
            }
            this.LoadFilters(this.ActiveFilters.filters);
        }

        /// <summary>
        /// For each row with a GenericColumnTag, it searches the list in order for the first
        /// element with the same column id. A matched row shows that element and is ticked enabled.
        /// An unmatched row is reset to the default operator, 0 and two false flags. With duplicate
        /// ids only the first element is shown. A null list returns before any marshalling.
        /// </summary>
        public void LoadFilters(List<lorriTix.TFilterElement> filters)
        {
            if (filters == null)
            {
                return;
            }
            if (this.UiThread != Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.LoadFilters(filters);
                }));
                return;
            }
            this.grdCointegrationResults.PrimaryGrid.BeginDataUpdate();

            // Detached so that these programmatic writes do not run the change handler, which
            // would otherwise push each written value back into ActiveFilters while its list is
            // being read here.
            this.grdCointegrationResults.CellValueChanged -= this.grdCointegrationResults_CellValueChanged;
            try
            {
                foreach (GridRow row in this.grdCointegrationResults.PrimaryGrid.Rows)
                {
                    if (row == null)
                    {
                        continue;
                    }
                    GenericColumnTag tag = row.Tag as GenericColumnTag;
                    if (tag == null)
                    {
                        continue;
                    }
                    lorriTix.TFilterElement filter = null;
                    foreach (lorriTix.TFilterElement element in filters)
                    {
                        if (element.columnID == (lorriTix.TGridColumns)tag.columnID)
                        {
                            filter = element;
                            break;
                        }
                    }
                    if (filter != null)
                    {
                        row.Cells[this.clmOperator].Value = OperatorToString(filter.oper);
                        row.Cells[this.clmValue].Value = filter.value;
                        row.Cells[this.clmAbsoluteValue].Value = filter.absoluteValue;
                        row.Cells[this.clmEnabled].Value = true;
                        continue;
                    }
                    // Default operator text for rows that have no filter element.
                    row.Cells[this.clmOperator].Value = lorriTix.frmOverspreadNotification.ႣႭ(typeof(CointegrationPanel.BindState), null, 8, 989391697);
                    row.Cells[this.clmValue].Value = 0;
                    row.Cells[this.clmAbsoluteValue].Value = false;
                    row.Cells[this.clmEnabled].Value = false;
                }
            }
            catch (Exception ex)
            {
                // A failure stops the pass partway and is logged; rows already written keep their
                // new values.
                zalneBex.Logger.Overspread.Error(ex);
            }
            finally
            {
                // The finally block ends the update and reattaches the handler even after an
                // exception, so the grid stays editable; reattaching after the update keeps the
                // handler out of the whole rebuild.
                this.grdCointegrationResults.PrimaryGrid.EndDataUpdate();
                this.grdCointegrationResults.CellValueChanged += this.grdCointegrationResults_CellValueChanged;
            }
        }

        /// <summary>
        /// Appends one grid row for a filterable column, holding the header text, a default
        /// operator, 0 and two false flags. Newlines in the header become spaces so a multi-line
        /// header fits on one row. The column's tag is copied to the row so the edit handlers can
        /// read its column id, and the column itself goes on the first cell's tag.
        /// </summary>
        private void AddFilterRow(GridColumn column)
        {
            if (column == null)
            {
                return;
            }
            string headerText = column.HeaderText;
            headerText = headerText.Replace('\n', ' ');
            GridRow row = new GridRow(new object[]
            {
                headerText,
                lorriTix.frmOverspreadNotification.ႣႭ(typeof(SpreadGridPanel2.DelegateCache), null, 5, 989391708),
                0,
                false,
                false,
            });
            row.Tag = column.Tag;
            this.grdCointegrationResults.PrimaryGrid.Rows.Add(row);
            row.Cells[this.clmColumn].Tag = column;
        }

        /// <summary>
        /// Maps an operator cell's text back to the enum by comparing it with six display strings
        /// in turn; these must match the strings from OperatorToString and the combo items, or
        /// edits turn into the fallback. Text that matches none also yields NOT_EQUAL.
        /// </summary>
        private static lorriTix.TFilterOperator OperatorFromString(string text)
        {
            lorriTix.TFilterOperator result;
            if (text == DateMath.Ⴓ(226609770, 7, null))
            {
                result = lorriTix.TFilterOperator.LESS_OR_EQUAL;
            }
            else if (text == lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(3, 5, 1L, 1467885556))
            {
                result = lorriTix.TFilterOperator.LESS_THAN;
            }
            else if (text == lorriTix.frmOverspreadNotification.ႣႭ(typeof(CointegrationMonitorForm.SettingsCapture), null, 0, 989391705))
            {
                result = lorriTix.TFilterOperator.EQUAL;
            }
            else if (text == lorriTix.Resources.Forms.frmSpreadGridView_it.Ⴄ(null, '_', 1133979607, 2))
            {
                result = lorriTix.TFilterOperator.GREATER_OR_EQUAL;
            }
            else if (text == DateMath.ႭႰ(594286549, 13, null, 1))
            {
                result = lorriTix.TFilterOperator.GREATER_THAN;
            }
            else if (text == lorriTix.frmSpreadGridView.ႭႥ(4, 31, 3L, 1198447316))
            {
                result = lorriTix.TFilterOperator.NOT_EQUAL;
            }
            else
            {
                result = lorriTix.TFilterOperator.NOT_EQUAL;
            }
            return result;
        }

        /// <summary>
        /// Inverse of OperatorFromString for the six known operators; any other enum value gives an
        /// empty string.
        /// </summary>
        private static string OperatorToString(lorriTix.TFilterOperator filterOperator)
        {
            string result;
            switch (filterOperator)
            {
                case lorriTix.TFilterOperator.LESS_THAN:
                    result = lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(4, 5, 6L, 1467885556);
                    break;
                case lorriTix.TFilterOperator.LESS_OR_EQUAL:
                    result = DateMath.Ⴓ(226609773, 0, null);
                    break;
                case lorriTix.TFilterOperator.EQUAL:
                    result = lorriTix.frmOverspreadNotification.ႣႭ(typeof(lorriTix.TFilterElement), null, 1, 989391704);
                    break;
                case lorriTix.TFilterOperator.GREATER_OR_EQUAL:
                    result = lorriTix.Resources.Forms.frmSpreadGridView_it.Ⴄ(null, 't', 1133979601, 4);
                    break;
                case lorriTix.TFilterOperator.GREATER_THAN:
                    result = DateMath.ႭႰ(594286545, 9, null, 5);
                    break;
                case lorriTix.TFilterOperator.NOT_EQUAL:
                    result = lorriTix.frmSpreadGridView.ႭႥ(4, 12, 1L, 1198447316);
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Stores the description as the progress prefix and resets the bar to 0, with its maximum
        /// set to the pair count, then shows it.
        /// </summary>
        public void UpdateProgressMessage(string newDescription, int newValue)
        {
            if (this.UiThread != Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.UpdateProgressMessage(newDescription, newValue);
                }));
                return;
            }
            if (this.Pairs == null)
            {
                return;
            }
            this.StatusText = newDescription;
            this.prgbStatus.Maximum = this.Pairs.Count;
            this.prgbStatus.Value = 0;
            this.prgbStatus.Text = newDescription;
            this.prgbStatus.Visible = true;
        }

        /// <summary>
        /// Clamps the value into [Minimum, Maximum-1] before computing the percentage. For example,
        /// with Maximum 200 a value of 250 becomes 199, giving 99.5%, and a value of -3 with
        /// Minimum 0 becomes 0, giving 0%. The percentage stays 0 when Maximum is 0.
        /// </summary>
        public void UpdateProgressValue(int value)
        {
            if (this.UiThread != Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.UpdateProgressValue(value);
                }));
                return;
            }
            if (value < this.prgbStatus.Minimum)
            {
                value = this.prgbStatus.Minimum;
            }
            if (value >= this.prgbStatus.Maximum)
            {
                value = this.prgbStatus.Maximum - 1;
            }
            double percent = 0d;
            if (this.prgbStatus.Maximum > 0)
            {
                percent = value * 100d / this.prgbStatus.Maximum;
            }
            this.prgbStatus.Value = value;
            // Text combines the stored prefix with the formatted percentage.
            this.prgbStatus.Text = string.Format(lorriTix.frmSpreadGridView.ႭႥ(0, 19, 14L, 1198447822), this.StatusText, percent.ToString(lorriTix.Resources.Forms.frmInvalidData_it.Ⴍ(0, '\0', 1877232676)));
        }

        /// <summary>
        /// Undoes the lockout set by the start button; it is passed to Calculate as the callback
        /// that ends a run.
        /// </summary>
        public void EnableControls()
        {
            if (this.UiThread != Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new MethodInvoker(this.EnableControls));
                return;
            }
            this.prgbStatus.Visible = false;
            this.btnOk.Enabled = true;
            this.btnStart.Enabled = true;
            this.btnClearFilter.Enabled = true;
            this.grdCointegrationResults.Enabled = true;
        }

        /// <summary>
        /// Passed to Calculate as the label callback and also used by the Shown handler.
        /// </summary>
        public void SetLabelText(string value)
        {
            if (this.UiThread != Thread.CurrentThread.ManagedThreadId)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.SetLabelText(value);
                }));
                return;
            }
            this.lblStatus.Text = value;
        }

        /// <summary>
        /// Hides instead of closing, so the form and its rows stay intact for the next show.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// While a run is going (start disabled), every close is refused. Closes caused by
        /// application exit, owner closing, Task Manager or Windows shutdown go ahead. Any other
        /// close, such as the user's close box, is cancelled and turned into a hide.
        /// </summary>
        private void frmCointegrationSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.btnStart.Enabled)
            {
                e.Cancel = true;
                return;
            }
            if (e.CloseReason == CloseReason.ApplicationExitCall
                || e.CloseReason == CloseReason.FormOwnerClosing
                || e.CloseReason == CloseReason.TaskManagerClosing
                || e.CloseReason == CloseReason.WindowsShutDown)
            {
                return;
            }
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Locks the buttons and grid first, so no second run or filter edit can start while
        /// Calculate works. If the filter set or result control is missing, it unlocks again and
        /// returns.
        /// </summary>
        private void btnCointegrate_Click(object sender, EventArgs e)
        {
            this.btnOk.Enabled = false;
            this.btnStart.Enabled = false;
            this.btnClearFilter.Enabled = false;
            this.grdCointegrationResults.Enabled = false;
            if (this.ActiveFilters == null || this.ResultControl == null)
            {
                this.EnableControls();
                return;
            }
            ProgressMessageDelegate onProgressMessage = null;
            ProgressValueDelegate onProgressValue = null;
            EnableControlsDelegate onEnableControls = null;
            SetLabelDelegate onSetLabel = null;
            // Callbacks are wired only when the form is visible; a hidden form passes null for all
            // four.
            if (this.Visible)
            {
                onProgressMessage = new ProgressMessageDelegate(this.UpdateProgressMessage);
                onProgressValue = new ProgressValueDelegate(this.UpdateProgressValue);
                onEnableControls = new EnableControlsDelegate(this.EnableControls);
                onSetLabel = new SetLabelDelegate(this.SetLabelText);
            }
            // The calculation runs on a new thread so the form stays responsive; a new Thread is a
            // foreground thread by default, so it keeps the process alive until it finishes.
            Thread thread = new Thread(new ThreadStart(delegate
            {
                this.ActiveFilters.Calculate(this.ResultControl.Ⴐ, this.ResultControl.FilterHistoricalDataWarning, new lorriTix.Filters.OnFilteredDelegate(this.ResultControl.OnFiltered), onProgressMessage, onProgressValue, onEnableControls, onSetLabel);
            }));
            thread.Name = DateMath.Ⴅ(5, '\u0088', 751131251);
            thread.Start();
        }

        /// <summary>
        /// Resets every row to the defaults, runs ClearFilters on the set, and then starts a new
        /// run. The change handler stays attached during the reset, so these writes can also reach
        /// ActiveFilters.
        /// </summary>
        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            this.grdCointegrationResults.PrimaryGrid.BeginDataUpdate();
            foreach (GridRow gridRow in this.grdCointegrationResults.PrimaryGrid.Rows)
            {
                gridRow.Cells[this.clmOperator].Value = lorriTix.frmOverspreadNotification.ႣႭ(typeof(MarketOrderGridView), null, 6, 989391711);
                gridRow.Cells[this.clmValue].Value = 0d;
                gridRow.Cells[this.clmAbsoluteValue].Value = false;
                gridRow.Cells[this.clmEnabled].Value = false;
            }
            this.grdCointegrationResults.PrimaryGrid.EndDataUpdate();
            if (this.ActiveFilters != null)
            {
                this.ActiveFilters.ClearFilters();
            }
            // Passing null arguments is fine because the start handler does not read sender or e.
            this.btnCointegrate_Click(null, null);
        }

        /// <summary>
        /// Each handler receives the result control, not this form.
        /// </summary>
        private void btnSaveFilters_Click(object sender, EventArgs e)
        {
            if (this.filtersSaved != null)
            {
                this.filtersSaved(this.ResultControl);
            }
        }

        /// <summary>
        /// On the first show, LastRowIndex becomes the pair count; for example, 40 pairs give a
        /// label formatted with 40 and 40. The filters are then reloaded so that changes made to
        /// the set while the form was hidden appear in the rows.
        /// </summary>
        private void frmCointegrationSettings_Shown(object sender, EventArgs e)
        {
            int count;
            if (this.Pairs == null)
            {
                count = 0;
            }
            else
            {
                count = this.Pairs.Count;
            }
            if (this.LastRowIndex < 0)
            {
                this.LastRowIndex = count;
            }
            this.SetLabelText(string.Format(lorriTix.Resources.Classes.Filters.ႼႣ(), this.LastRowIndex, count));
            if (this.ActiveFilters != null)
            {
                this.LoadFilters(this.ActiveFilters.filters);
            }
        }

        /// <summary>
        /// Sets up the editor before a cell is edited. Operator cells get a fresh list of the six
        /// operator strings, limited to the list, with the current text selected. Value cells get
        /// an unbounded spinner that starts at the cell's value converted to double.
        /// </summary>
        private void grdCointegrationResults_BeginEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null)
            {
                return;
            }
            if (e.GridCell.GridColumn == this.clmOperator)
            {
                GridComboBoxExEditControl comboBox = e.EditControl as GridComboBoxExEditControl;
                if (comboBox != null)
                {
                    comboBox.Items.Clear();
                    comboBox.Items.Add(lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(2, 5, 3L, 1467885556));
                    comboBox.Items.Add(DateMath.Ⴓ(226609769, 4, null));
                    comboBox.Items.Add(lorriTix.frmOverspreadNotification.ႣႭ(typeof(lorriTix.Resources.Forms.frmSpreadGridView), null, 2, 989391707));
                    comboBox.Items.Add(lorriTix.Resources.Forms.frmSpreadGridView_it.Ⴄ(null, '\u0091', 1133979601, 4));
                    comboBox.Items.Add(DateMath.ႭႰ(594286549, 2, null, 1));
                    comboBox.Items.Add(lorriTix.frmSpreadGridView.ႭႥ(4, 16, 11L, 1198447316));
                    comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox.SelectedItem = e.GridCell.Value.ToString();
                }
            }
            if (e.GridCell.GridColumn == this.clmValue)
            {
                beeGridDoubleInputEditControl doubleInput = e.EditControl as beeGridDoubleInputEditControl;
                if (doubleInput != null)
                {
                    doubleInput.ShowUpDown = true;
                    doubleInput.MinValue = double.NegativeInfinity;
                    doubleInput.MaxValue = double.PositiveInfinity;
                    doubleInput.Value = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);
                }
            }
        }

        /// <summary>
        /// Copies the editor's value into the cell, but only for filter rows and while a filter set
        /// is active; a null editor value leaves the cell unchanged.
        /// </summary>
        private void grdCointegrationResults_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }
            if (this.ActiveFilters == null)
            {
                return;
            }
            if (!(e.GridCell.GridRow.Tag is GenericColumnTag))
            {
                return;
            }
            if (e.EditControl != null && e.EditControl.EditorValue != null)
            {
                e.GridCell.Value = e.EditControl.EditorValue;
            }
            e.Cancel = false;
        }

        private void grdCointegrationResults_CellValidated(object sender, GridCellValidatedEventArgs e)
        {
        }

        /// <summary>
        /// Turns a cell change into a change to ActiveFilters. Ticking enabled builds a new element
        /// from the row's other cells, and unticking removes the element for the row's column id.
        /// An edit to any other column changes only an existing element.
        /// </summary>
        private void grdCointegrationResults_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridCell.Value == null)
            {
                return;
            }
            if (this.ActiveFilters == null)
            {
                return;
            }
            GenericColumnTag genericColumnTag = e.GridCell.GridRow.Tag as GenericColumnTag;
            if (genericColumnTag == null)
            {
                return;
            }
            // The new value is assigned explicitly so the reads below see it.
            e.GridCell.Value = e.NewValue;
            if (e.GridCell.GridColumn == this.clmEnabled)
            {
                try
                {
                    if ((bool)e.GridCell.Value)
                    {
                        lorriTix.TFilterElement tFilterElement = new lorriTix.TFilterElement();
                        tFilterElement.columnID = (lorriTix.TGridColumns)genericColumnTag.columnID;
                        // If the absolute cell holds a non-bool value, or the operator cell is
                        // null, the exception is logged and no filter is added, though the box
                        // stays ticked.
                        try
                        {
                            tFilterElement.absoluteValue = (bool)e.GridCell.GridRow.Cells[this.clmAbsoluteValue].Value;
                            tFilterElement.oper = OperatorFromString(e.GridCell.GridRow.Cells[this.clmOperator].Value.ToString());
                            tFilterElement.value = calneVo.Extensions.ConvertToDouble(e.GridCell.GridRow.Cells[this.clmValue].Value);
                            this.ActiveFilters.AddFilter(tFilterElement);
                        }
                        catch (Exception ex)
                        {
                            zalneBex.Logger.Overspread.Error(ex);
                        }
                    }
                    else
                    {
                        this.ActiveFilters.RemoveFilter((lorriTix.TGridColumns)genericColumnTag.columnID);
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Overspread.Error(ex);
                }
                return;
            }

            // A row that is not enabled has no element, so its edits stay only in the grid. For
            // example, changing the operator while a row is unticked changes nothing here, and
            // ticking it later builds the element with the new operator.
            lorriTix.TFilterElement filter = this.ActiveFilters.filters.Where(element => element.columnID == (lorriTix.TGridColumns)genericColumnTag.columnID).FirstOrDefault();
            if (filter == null)
            {
                return;
            }
            if (e.GridCell.GridColumn == this.clmOperator)
            {
                filter.oper = OperatorFromString(e.GridCell.Value.ToString());
            }
            if (e.GridCell.GridColumn == this.clmValue)
            {
                filter.value = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);
            }
            if (e.GridCell.GridColumn == this.clmAbsoluteValue)
            {
                try
                {
                    // The cast throws for a non-bool cell value; the exception is logged and the
                    // element keeps its previous flag.
                    filter.absoluteValue = (bool)e.GridCell.Value;
                }
                catch (Exception ex2)
                {
                    zalneBex.Logger.Overspread.Error(ex2);
                }
            }
        }
    }
}
