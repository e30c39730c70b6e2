/*
 * Provides a filter editor for cointegration results. It is a grid with one row per filterable
 * result column, and each row holds an operator, a threshold value, an absolute-value flag and an
 * active flag. Grid edits are written into the shared Filters instance: ticking or clearing the
 * active cell adds or removes a TFilterElement, and the other cells update the element that
 * already exists for that column. Calculate runs Filters.Calculate on a new thread and passes four
 * of this form's methods as progress callbacks. Each public updater re-posts itself to the thread
 * that built the form. LoadFilterRows writes filter state back into the grid with the
 * value-changed handler detached.
 */
extern alias DataFeed038;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using beeUI;
using zalneBex;
using calneVo;
using lorriTix;
using Resources = lorriTix.Resources;

namespace App.Charting
{
    internal sealed partial class CointegrationResultForm : MetroForm
    {
        #region Internal Fields
        /// <summary>
        /// Result-grid columns whose GenericColumnTag has Filter set, kept in the order the
        /// constructor received them; AddFilterRow added one grid row for each of them.
        /// </summary>
        protected List<GridColumn> filterColumns;
        #endregion

        #region Protected Fields
        /// <summary>
        /// Starts at -1, meaning not yet chosen; OnFormShown replaces any negative value with the
        /// pair count before building the status caption.
        /// </summary>
        protected int selectedFilterIndex;
        /// <summary>
        /// Supplies the pairs, the historical-data warning flag and the OnFiltered callback to
        /// Calculate, and is the argument passed to filtersSaved subscribers.
        /// </summary>
        protected ctlCointegrationResult resultControl;
        /// <summary>
        /// The Filters object that grid edits mutate and Calculate runs. While it is null, every
        /// edit handler returns early and the grid changes only itself.
        /// </summary>
        protected Filters activeFilters;
        /// <summary>
        /// Managed thread id captured in the constructor. Every marshalled method compares the
        /// current thread's id against it to decide whether to re-invoke itself on the form.
        /// </summary>
        protected int ownerThreadId;
        /// <summary>
        /// Prefix stored by UpdateStatus and reused by UpdateProgress when it rebuilds the progress
        /// text on each step.
        /// </summary>
        protected string statusText;
        /// <summary>
        /// Only its Count is used here: it sets the progress maximum and the pair count shown in
        /// the status caption.
        /// </summary>
        protected List<CointegrationPair> pairs;
        #endregion

        #region Private Fields
        /// <summary>
        /// Multicast delegate raised by the Save button with resultControl as its argument;
        /// subscribers are managed through the two methods below.
        /// </summary>
        private ctlCointegrationResult.OnFiltersSaveDelegate filtersSaved;
        private IContainer components = null;
        private beeTableLayoutPanel tableLayoutPanel;
        private ButtonX closeButton;
        private ButtonX calculateButton;
        private ButtonX resetButton;
        private ButtonX saveButton;
        private Label statusLabel;
        private ProgressBarX progressBar;
        private beeSuperGrid filterGrid;
        private GridColumn nameColumn;
        private GridColumn operatorColumn;
        private GridColumn valueColumn;
        private GridColumn absoluteColumn;
        private GridColumn activeColumn;
        private PanelEx basePanel;
        #endregion

        #region Main Methods
        /// <summary>
        /// Must run on the UI thread, because the thread id captured here is the reference for all
        /// later marshalling. It builds the controls, forces a window handle, adds one row per
        /// filterable column and then loads any existing filter values into those rows.
        /// </summary>
        public CointegrationResultForm(List<GridColumn> columns, List<CointegrationPair> pairList, ctlCointegrationResult result, Filters filters)
        {
            // Set before InitializeComponent so the shown handler can tell that no index was
            // chosen.
            selectedFilterIndex = -1;
            statusText = string.Empty;
            InitializeComponent();
            // The icon is applied only when the composed file path exists, so a missing file
            // leaves the default form icon in place.
            string iconPath = ctlSpreadViewStategy.CombinePath<string, string, string>(JohansenCointegrationResults.GetBaseDirectory<AppDomain>(Resources.Forms.frmSpreadSymbols_it.GetCurrentAppDomain('\u0010', 56), 1007, 'ΐ'), Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 0, null, 868755598), PairChartControl.DecodeString(5, 34843385, 2, typeof(Resources.Controls.ctlCointegrationMonitor)), 'ʚ', 675);
            if (ctlSpreadViewAssetsZScore.FileExists<string>(iconPath, 'Ğ', 'Ć'))
            {
                ZScoreBacktestResult.SetFormIcon<Icon, OfficeForm>(this, new Icon(iconPath), 630, 'ɚ');
            }

            // Captured before anything can call a marshalled method; a call made before this would
            // compare against zero.
            ownerThreadId = CointegrationParams.GetManagedThreadId<Thread>(Resources.Classes.AssetInternalPosition.GetCurrentThread('ˊ', 673), '˨', 'ˁ');
            SpreadUtilities.EnsureControlCreated<Control>(this, 378, 364);
            // Control.Invoke needs a created handle, so the handle is created now. Without it,
            // worker-thread callbacks that arrive before the form is first shown could not be
            // marshalled.
            if (!Resources.Forms.FrmRealMarketSettingsHeaders_it.IsControlHandleCreated<Control>(this, 515, 'ɶ'))
            {
                CreateHandle();
            }

            // Reading Handle also forces handle creation if it does not exist yet.
            IntPtr handle = Handle;
            QQResult.SetFont<SuperGridControl, Font>(filterGrid, CointegrationMonitorForm.GetControlFont<Control>(this, 25, 'c'), 'ʆ', 'ˀ');
            frmOverspreadNotification.ConfigureGridPanel<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 558, 'ȭ'), true, 'ʅ', 693);
            SpreadChartControl2.ConfigureGrid<GridContainer>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 138, '\u0089'), false, 684, 647);

            this.resultControl = result;
            this.filterColumns = new List<GridColumn>();

            // A null column list adds no rows, leaves filterColumns empty, and makes every later
            // LoadFilterRows a no-op over an empty grid.
            if (columns != null)
            {
                // Opens a batched update and clears the existing rows so the row set is rebuilt
                // from the given columns only.
                Resources.Controls.ctlCointegrationResult_it.BeginPanelUpdate<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 999, 'Ϥ'), 449, 'Ƿ');
                ((CustomCollection<GridElement>)ZScoreBacktestResult.GetRows<GridContainer>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 404, 'Ɨ'), 479, 475)).Clear();
                foreach (GridColumn column in columns)
                {
                    GenericColumnTag columnTag = column.Tag as GenericColumnTag;
                    // Columns without a GenericColumnTag, or whose tag has Filter set to false,
                    // get no row and are silently skipped.
                    if (columnTag != null && columnTag.Filter)
                    {
                        AddFilterRow(column);
                        filterColumns.Add(column);
                    }
                }

                // Closes the batched update opened before the row loop.
                filterGrid.PrimaryGrid.EndDataUpdate();
            }

            this.pairs = pairList;
            this.activeFilters = filters;

            // Rows whose column has a matching filter element show that element; all other rows
            // get the default operator text, 0, and two cleared checkboxes.
            if (filters != null)
            {
                LoadFilterRows(filters.filters);
            }

            // Replaces the null editor type set in InitializeComponent, so OnGridBeginEdit
            // receives a beeGridDoubleInputEditControl for value cells.
            valueColumn.EditorType = typeof(beeGridDoubleInputEditControl);
        }

        public void AddFiltersSavedHandler(ctlCointegrationResult.OnFiltersSaveDelegate handler)
        {
            filtersSaved += handler;
        }

        public void RemoveFiltersSavedHandler(ctlCointegrationResult.OnFiltersSaveDelegate handler)
        {
            filtersSaved -= handler;
        }

        /// <summary>
        /// Swaps in a new Filters reference, marshalled to the owner thread. Passing null clears
        /// activeFilters but leaves the grid rows as they were, and later edits then no longer
        /// reach any filter set.
        /// </summary>
        public void ApplyFilters(Filters filters)
        {
            if (ownerThreadId != CointegrationParams.GetManagedThreadId<Thread>(Resources.Classes.AssetInternalPosition.GetCurrentThread('˹', 658), 'ϱ', 'Ϙ'))
            {
                Resources.Classes.Filters.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(() => ApplyFilters(filters)), 'ǡ', 471);
                return;
            }

            activeFilters = filters;
            if (filters != null)
            {
                LoadFilterRows(filters.filters);
            }
        }

        /// <summary>
        /// Sorts rows ascending by the name column and then reloads their values. The reload
        /// matches rows by column id, so the row order does not affect which values they receive.
        /// </summary>
        public void SortBySymbol()
        {
            if (ownerThreadId != CointegrationParams.GetManagedThreadId<Thread>(Resources.Classes.AssetInternalPosition.GetCurrentThread('ɉ', 546), 'Ȝ', 'ȵ'))
            {
                Resources.Classes.Filters.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(SortBySymbol), 'ˬ', 730);
                return;
            }

            filterGrid.PrimaryGrid.SetSort(nameColumn, SortDirection.Ascending);
            ReloadFilterRows();
        }

        /// <summary>
        /// Reloads from activeFilters; does nothing when no filter set is attached.
        /// </summary>
        private void ReloadFilterRows()
        {
            if (activeFilters == null)
            {
                return;
            }

            LoadFilterRows(activeFilters.filters);
        }

        /// <summary>
        /// For each tagged row, finds the first element whose columnID equals the row tag's
        /// columnID. A match fills operator text, value and the absolute flag, and ticks active;
        /// rows with no match are reset. With duplicate elements for one column, only the first is
        /// shown. Exceptions are logged and not rethrown.
        /// </summary>
        public void LoadFilterRows(List<TFilterElement> filterElements)
        {
            if (filterElements == null)
            {
                return;
            }

            if (ownerThreadId != CointegrationParams.GetManagedThreadId<Thread>(Resources.Classes.AssetInternalPosition.GetCurrentThread('ż', 279), 'đ', 'ĸ'))
            {
                Resources.Classes.Filters.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(() => LoadFilterRows(filterElements)), 'ϯ', 985);
                return;
            }

            Resources.Controls.ctlCointegrationResult_it.BeginPanelUpdate<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 870, 'ͥ'), 556, 'Ț');
            // Detached so these programmatic writes do not reach OnGridCellValueChanged. Otherwise
            // setting active to true would call AddFilter again for elements that are already in
            // the list.
            filterGrid.CellValueChanged -= OnGridCellValueChanged;
            try
            {
                foreach (GridRow row in (CustomCollection<GridElement>)ZScoreBacktestResult.GetRows<GridContainer>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 180, '·'), 928, 932))
                {
                    // Null entries in the row collection are skipped rather than failing the whole
                    // refresh.
                    if (row == null)
                    {
                        continue;
                    }

                    GenericColumnTag columnTag = Resources.Forms.MainForm.Common.GetElementTag<GridElement>(row, 'ʴ', 749) as GenericColumnTag;
                    // Rows without a GenericColumnTag have no column id to match and keep their
                    // current cells.
                    if (columnTag == null)
                    {
                        continue;
                    }

                    TFilterElement filter = null;
                    // Linear scan with break, so lookup cost grows with the number of filter
                    // elements for every row.
                    foreach (TFilterElement element in filterElements)
                    {
                        if (element.columnID == (TGridColumns)columnTag.columnID)
                        {
                            filter = element;
                            break;
                        }
                    }

                    if (filter != null)
                    {
                        Resources.Controls.Columns_it.SetCellValue<object, GridCell>(TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(row, 95, 54), operatorColumn, 886, '̲'), OperatorToText(filter.oper), 366, 327);
                        Resources.Controls.Columns_it.SetCellValue<object, GridCell>(TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(row, 318, 343), valueColumn, 909, 'ω'), filter.value, 72, 97);
                        Resources.Controls.Columns_it.SetCellValue<object, GridCell>(TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(row, 476, 437), absoluteColumn, 754, 'ʶ'), filter.absoluteValue, 827, 786);
                        // The row is ticked active because an element for its column is present in
                        // the list.
                        Resources.Controls.Columns_it.SetCellValue<object, GridCell>(TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(row, 671, 758), activeColumn, 288, 'Ť'), true, 653, 676);
                    }
                    else
                    {
                        // Same defaults as AddFilterRow uses for a new row.
                        TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(row, 977, 952), operatorColumn, 621, 'ȩ').Value = Resources.Classes.AssetInternalPosition.DecodeString(8, null, 567993436);
                        row.Cells[valueColumn].Value = 0;
                        row.Cells[absoluteColumn].Value = false;
                        row.Cells[activeColumn].Value = false;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
            finally
            {
                // Runs even after an exception, so the batched update is always closed and the
                // handler re-attached exactly once.
                filterGrid.PrimaryGrid.EndDataUpdate();
                filterGrid.CellValueChanged += OnGridCellValueChanged;
            }
        }

        /// <summary>
        /// Creates a row whose cells follow the grid's column order: name, operator, value,
        /// absolute, active. The row's Tag receives the column's tag, which the edit handlers read
        /// for the column id. The name cell's Tag keeps the source column itself.
        /// </summary>
        private void AddFilterRow(GridColumn column)
        {
            if (column == null)
            {
                return;
            }

            object headerText = CointegrationGridPanel.GetHeaderText<GridColumn>(column, 741, '˃');
            // Line breaks in multi-line column headers become spaces so the name fits on one grid
            // line.
            headerText = AssetActionsDialog.ReplaceText<string>(headerText as string, '\n', ' ', 775, '̒');

            GridRow row = new GridRow(new object[]
            {
                headerText as string,
                Resources.Classes.AssetInternalPosition.DecodeString(8, null, 567993436),
                0,
                false,
                false
            });
            SpreadUtilities.SetGridElementTag<GridElement, object>(row, Resources.Forms.MainForm.Common.GetElementTag<GridElement>(column, 'ǵ', 428), 'Λ', 949);

            filterGrid.PrimaryGrid.Rows.Add(row);
            row.Cells[nameColumn].Tag = column;
        }

        /// <summary>
        /// Compares the text against six operator display strings in turn and returns the first
        /// match. Text that matches none of them yields NOT_EQUAL, the same result as an explicit
        /// match of the last string.
        /// </summary>
        private static TFilterOperator ParseOperator(string text)
        {
            if (JohansenCointegrationResults.StringsEqual<string, string>(text, Resources.Classes.Filters.DecodeString(5, 'ª', 1780460631, 4), 155, 'í'))
            {
                return TFilterOperator.LESS_OR_EQUAL;
            }

            if (JohansenCointegrationResults.StringsEqual<string, string>(text, Resources.Classes.Filters.DecodeCachedString(3, 19, null, 1323792933), 908, 'Ϻ'))
            {
                return TFilterOperator.LESS_THAN;
            }

            if (JohansenCointegrationResults.StringsEqual<string, string>(text, Resources.Classes.AssetInternalPosition.DecodeString(4, null, 567993424), 682, '˜'))
            {
                return TFilterOperator.EQUAL;
            }

            if (JohansenCointegrationResults.StringsEqual<string, string>(text, Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(text, 4, null, 868756188), 1021, '\u038B'))
            {
                return TFilterOperator.GREATER_OR_EQUAL;
            }

            if (JohansenCointegrationResults.StringsEqual<string, string>(text, ctlSpreadViewTechnical.DecodeString(7, 2, 1381633052, null), 809, '͟'))
            {
                return TFilterOperator.GREATER_THAN;
            }

            if (JohansenCointegrationResults.StringsEqual<string, string>(text, SpreadUtilities.GetCachedString(null, 7, 1529763285), 28, 'j'))
            {
                return TFilterOperator.NOT_EQUAL;
            }

            return TFilterOperator.NOT_EQUAL;
        }

        /// <summary>
        /// Maps an operator to the text placed in the operator cell. Any value outside the six
        /// listed cases gives an empty string.
        /// </summary>
        private static string OperatorToText(TFilterOperator filterOperator)
        {
            switch (filterOperator)
            {
                case TFilterOperator.LESS_THAN:
                    return Resources.Classes.Filters.DecodeCachedString(3, 16, null, 1323792933);
                case TFilterOperator.LESS_OR_EQUAL:
                    return Resources.Classes.Filters.DecodeString(2, '[', 1780460624, 12);
                case TFilterOperator.EQUAL:
                    return Resources.Classes.AssetInternalPosition.DecodeString(0, null, 567993428);
                case TFilterOperator.GREATER_OR_EQUAL:
                    return Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 6, null, 868756190);
                case TFilterOperator.GREATER_THAN:
                    return ctlSpreadViewTechnical.DecodeString(2, 2, 1381633052, null);
                case TFilterOperator.NOT_EQUAL:
                    return SpreadUtilities.GetCachedString(null, 4, 1529763286);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Prepares the progress bar for a run: its maximum becomes pairs.Count, its value 0, and
        /// its text the status. For example, 250 pairs give a maximum of 250. When pairs is null,
        /// it returns without touching statusText or the bar.
        /// </summary>
        public void UpdateStatus(string status, int count)
        {
            if (ownerThreadId != CointegrationParams.GetManagedThreadId<Thread>(Resources.Classes.AssetInternalPosition.GetCurrentThread('Ϥ', 911), '϶', 'ϟ'))
            {
                Resources.Classes.Filters.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(() => UpdateStatus(status, count)), 'ȶ', 512);
                return;
            }

            if (pairs == null)
            {
                return;
            }

            statusText = status;
            Resources.Controls.ctlSpreadViewStatistical_it.SetProgressMaximum<ProgressBarX>(progressBar, pairs.Count, 887, '̇');
            Resources.Classes.Filters.SetProgressValue<ProgressBarX>(progressBar, 0, 'M', 118);
            progressBar.Text = status;
            progressBar.Visible = true;
        }

        /// <summary>
        /// Clamps progress into the range from the bar minimum up to one below its maximum, then
        /// shows the status prefix with a percentage. For example, with a maximum of 250, a
        /// progress of 300 is clamped to 249, and 249 * 100 / 250 gives 99.6.
        /// </summary>
        public void UpdateProgress(int progress)
        {
            if (ownerThreadId != CointegrationParams.GetManagedThreadId<Thread>(Resources.Classes.AssetInternalPosition.GetCurrentThread('ȴ', 607), 'Β', 'λ'))
            {
                Resources.Classes.Filters.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(() => UpdateProgress(progress)), '%', 19);
                return;
            }

            int current = progress;
            if (current < Resources.Forms.frmSpreadGridView.ReadMinimum<ProgressBarX>(progressBar, 869, 798))
            {
                current = Resources.Forms.frmSpreadGridView.ReadMinimum<ProgressBarX>(progressBar, 236, 151);
            }

            if (current >= frmOverspreadNotification.GetProgressMaximum<ProgressBarX>(progressBar, 410, 502))
            {
                current = frmOverspreadNotification.GetProgressMaximum<ProgressBarX>(progressBar, 546, 590) - 1;
            }

            // The percentage stays 0 unless the maximum is positive, which avoids dividing by
            // zero.
            double percent = 0d;
            if (frmOverspreadNotification.GetProgressMaximum<ProgressBarX>(progressBar, 669, 753) > 0)
            {
                percent = current * 100d / frmOverspreadNotification.GetProgressMaximum<ProgressBarX>(progressBar, 343, 315);
            }

            progressBar.Value = current;
            progressBar.Text = string.Format(Resources.Classes.Filters.DecodeString(8, '¹', 1780460639, 13), statusText, percent.ToString(Resources.Classes.Filters.DecodeString(6, '\u0011', 1780460609, progress)));
        }

        /// <summary>
        /// Reverses the disabling done by OnCalculateClick and hides the progress bar. The save
        /// button is not touched, because OnCalculateClick never disables it.
        /// </summary>
        public void EnableControls()
        {
            if (ownerThreadId != CointegrationParams.GetManagedThreadId<Thread>(Resources.Classes.AssetInternalPosition.GetCurrentThread('¬', 199), '!', '\u0008'))
            {
                Resources.Classes.Filters.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(EnableControls), '\u0015', 35);
                return;
            }

            Resources.Forms.FrmRealMarketSettings.SetVisible<Control>(progressBar, false, 'Ϸ', 910);
            Resources.Controls.ctlSpreadViewStatistical.SetEnabledState<Control>(closeButton, true, 653, 744);
            calculateButton.Enabled = true;
            resetButton.Enabled = true;
            filterGrid.Enabled = true;
        }

        /// <summary>
        /// Marshalled setter for the status label, used both directly and as a calculation
        /// callback.
        /// </summary>
        public void SetStatusText(string text)
        {
            if (ownerThreadId != CointegrationParams.GetManagedThreadId<Thread>(Resources.Classes.AssetInternalPosition.GetCurrentThread('Ů', 261), '\u009F', '¶'))
            {
                Resources.Classes.Filters.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(() => SetStatusText(text)), '0', 6);
                return;
            }

            statusLabel.Text = text;
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            SpreadChartControl2.SuspendLayoutAndHide<Control>(this, 349, 283);
        }

        /// <summary>
        /// While GetControlState reports false for the calculate button, every close is cancelled.
        /// Application exit, owner closing, Task Manager and Windows shutdown are let through. Any
        /// other close is cancelled and the form is hidden instead, so the same instance and its
        /// grid state can be shown again.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Resources.Forms.frmManualPair.GetControlState<Control>(calculateButton, 'ʠ', 727))
            {
                Resources.Forms.MainForm.Scanner.ApplyCancel<CancelEventArgs>(e, true, 800, 848);
                return;
            }

            if (Resources.Forms.frmSpreadGridView_it.GetCloseReason<FormClosingEventArgs>(e, 296, 'Ž') == CloseReason.ApplicationExitCall
                || Resources.Forms.frmSpreadGridView_it.GetCloseReason<FormClosingEventArgs>(e, 551, 'ɲ') == CloseReason.FormOwnerClosing
                || Resources.Forms.frmSpreadGridView_it.GetCloseReason<FormClosingEventArgs>(e, 829, 'ͨ') == CloseReason.TaskManagerClosing
                || e.CloseReason == CloseReason.WindowsShutDown)
            {
                return;
            }

            e.Cancel = true;
            Hide();
        }

        /// <summary>
        /// Disables the buttons and the grid before starting. If no filter set or result control is
        /// attached, it re-enables everything at once and starts nothing.
        /// </summary>
        private void OnCalculateClick(object sender, EventArgs e)
        {
            Resources.Controls.ctlSpreadViewStatistical.SetEnabledState<Control>(closeButton, false, 757, 656);
            Resources.Controls.ctlSpreadViewStatistical.SetEnabledState<Control>(calculateButton, false, 205, 168);
            Resources.Controls.ctlSpreadViewStatistical.SetEnabledState<Control>(resetButton, false, 761, 668);
            Resources.Controls.ctlSpreadViewStatistical.SetEnabledState<Control>(filterGrid, false, 825, 860);
            if (activeFilters == null || resultControl == null)
            {
                EnableControls();
                return;
            }

            CalculateStartHandler startHandler = null;
            CalculateEndHandler endHandler = null;
            CalculateFilterHandler filterHandler = null;
            CalculateStepHandler stepHandler = null;
            // The four callbacks are created only when IsUsable returns true; otherwise Calculate
            // receives null for all four handlers.
            if (IsUsable<Control>(this, 810, '̩'))
            {
                startHandler = new CalculateStartHandler(UpdateStatus);
                endHandler = new CalculateEndHandler(UpdateProgress);
                filterHandler = new CalculateFilterHandler(EnableControls);
                stepHandler = new CalculateStepHandler(SetStatusText);
            }

            // Runs on a separate named thread, so callbacks arrive off the UI thread and rely on
            // the marshalling in each handler. The lambda reads activeFilters and resultControl
            // when the thread runs, not when the button is clicked.
            new Thread(() => activeFilters.Calculate(resultControl.ReadOnlyPairs, resultControl.FilterHistoricalDataWarning, new Filters.OnFilteredDelegate(resultControl.OnFiltered), startHandler, endHandler, filterHandler, stepHandler)) { Name = Resources.Classes.AssetInternalPosition.DecodeString(7, null, 567993439) }.Start();
        }

        /// <summary>
        /// Resets every row to the default operator, 0, and two cleared checkboxes. Unlike
        /// LoadFilterRows, it keeps the value-changed handler attached. It then clears the filter
        /// set and recalculates, so the results reflect no filters.
        /// </summary>
        private void OnResetClick(object sender, EventArgs e)
        {
            Resources.Controls.ctlCointegrationResult_it.BeginPanelUpdate<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 804, '̧'), 341, 'ţ');

            foreach (GridRow row in (CustomCollection<GridElement>)ZScoreBacktestResult.GetRows<GridContainer>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 784, '̓'), 541, 537))
            {
                Resources.Controls.Columns_it.SetCellValue<object, GridCell>(TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(row, 687, 710), operatorColumn, 204, '\u0088'), Resources.Classes.AssetInternalPosition.DecodeString(6, null, 567993426), 832, 873);
                Resources.Controls.Columns_it.SetCellValue<object, GridCell>(TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(row, 990, 951), valueColumn, 658, '˖'), 0d, 813, 772);
                TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(row, 799, 886), absoluteColumn, 498, 'ƶ').Value = false;
                row.Cells[activeColumn].Value = false;
            }

            filterGrid.PrimaryGrid.EndDataUpdate();

            // With no filter set attached, only the grid is reset and no calculation starts.
            if (activeFilters != null)
            {
                activeFilters.ClearFilters();
                OnCalculateClick(null, null);
            }
        }

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            filtersSaved?.Invoke(resultControl);
        }

        /// <summary>
        /// Sets the status caption from the chosen index and the pair count, then refreshes the
        /// rows. A null pair list counts as 0, so the caption shows 0 for both numbers.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            int count = pairs != null ? pairs.Count : 0;
            if (selectedFilterIndex < 0)
            {
                selectedFilterIndex = count;
            }

            SetStatusText(Resources.Classes.AssetInternalPosition.FormatText<object, object, string>(Resources.Classes.Filters.GetLocalizedCaption(), selectedFilterIndex, count, '¿', 231));

            if (activeFilters != null)
            {
                LoadFilterRows(activeFilters.filters);
            }
        }

        /// <summary>
        /// Prepares editors as they open. Operator cells get a combo refilled on every edit with
        /// six fixed choices and restricted to a drop-down list, so free text cannot be entered.
        /// Value cells get an unbounded double editor with spin buttons, seeded from the cell
        /// value.
        /// </summary>
        private void OnGridBeginEdit(object sender, GridEditEventArgs e)
        {
            if (e == null
                || Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, 'λ', 900) == null
                || SpreadPanel.CellColumn<GridCell>(Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, 'é', 214), 'Ǆ', 463) == null)
            {
                return;
            }

            if (SpreadPanel.CellColumn<GridCell>(Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, 'ϟ', 992), 'Ǫ', 481) == operatorColumn)
            {
                GridComboBoxExEditControl comboBox = Resources.Controls.Columns_it.GetEditControl<GridEditEventArgs>(e, 870, 'ͻ') as GridComboBoxExEditControl;
                if (comboBox != null)
                {
                    CointegrationMonitorView2.GetComboItems<ComboBoxEx>(comboBox, 31, 'W').Clear();
                    CointegrationMonitorView2.GetComboItems<ComboBoxEx>(comboBox, 512, 'Ɉ').Add(Resources.Classes.Filters.DecodeCachedString(4, 27, null, 1323792930));
                    CointegrationMonitorView2.GetComboItems<ComboBoxEx>(comboBox, 298, 'Ţ').Add(Resources.Classes.Filters.DecodeString(2, 'W', 1780460624, 10));
                    CointegrationMonitorView2.GetComboItems<ComboBoxEx>(comboBox, 979, 'Λ').Add(Resources.Classes.AssetInternalPosition.DecodeString(2, null, 567993430));
                    CointegrationMonitorView2.GetComboItems<ComboBoxEx>(comboBox, 470, 'ƞ').Add(Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 4, null, 868756188));
                    CointegrationMonitorView2.GetComboItems<ComboBoxEx>(comboBox, 169, 'á').Add(ctlSpreadViewTechnical.DecodeString(14, 1, 1381633055, null));
                    CointegrationMonitorView2.GetComboItems<ComboBoxEx>(comboBox, 1018, 'β').Add(SpreadUtilities.GetCachedString(null, 4, 1529763286));
                    comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Selects the entry whose text equals the cell's current value string.
                    comboBox.SelectedItem = e.GridCell.Value.ToString();
                }
            }

            // The operator branch also reaches this check, and it returns here because its column
            // is not the value column.
            if (e.GridCell.GridColumn != valueColumn)
            {
                return;
            }

            beeGridDoubleInputEditControl doubleInput = e.EditControl as beeGridDoubleInputEditControl;
            if (doubleInput == null)
            {
                return;
            }

            doubleInput.ShowUpDown = true;
            doubleInput.MinValue = double.NegativeInfinity;
            doubleInput.MaxValue = double.PositiveInfinity;
            doubleInput.Value = e.GridCell.Value.ConvertToDouble();
        }

        /// <summary>
        /// Copies the editor's value into the cell, but only when a filter set exists and the row
        /// carries a GenericColumnTag. A null editor value leaves the cell as it was.
        /// </summary>
        private void OnGridEndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null
                || Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, 'ʅ', 698) == null
                || Resources.Forms.frmInvalidData.GetCellRow<GridCell>(Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '!', 30), '́', 'ͻ') == null
                || SpreadPanel.CellColumn<GridCell>(Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, '̛', 804), 'ς', 969) == null)
            {
                return;
            }

            if (activeFilters == null)
            {
                return;
            }

            if (!(Resources.Forms.frmInvalidData.GetCellRow<GridCell>(Resources.Controls.Common.GetGridCell<GridEditEventArgs>(e, 'Ȉ', 567), 'ψ', 'β').Tag is GenericColumnTag))
            {
                return;
            }

            if (e.EditControl == null)
            {
                return;
            }

            if (e.EditControl.EditorValue != null)
            {
                e.GridCell.Value = e.EditControl.EditorValue;
            }

            e.Cancel = false;
        }

        private void OnGridCellValidated(object sender, GridCellValidatedEventArgs e)
        {
        }

        /// <summary>
        /// Keeps activeFilters in step with user edits. Toggling the active cell adds a new element
        /// built from the row's cells, or removes the element for that column. Edits to other cells
        /// change an element only if the row is already active.
        /// </summary>
        private void OnGridCellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            if (e == null
                || Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'ɒ', 635) == null
                || Resources.Forms.frmInvalidData.GetCellRow<GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'ʣ', 650), 'ɒ', 'Ȩ') == null
                || SpreadPanel.CellColumn<GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, '̇', 814), 'ͤ', 879) == null
                || Resources.Controls.ctlCointegrationResult.GetCellValue<GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'ˤ', 717), 'Ɠ', 'Ǫ') == null)
            {
                return;
            }

            if (activeFilters == null)
            {
                return;
            }

            GenericColumnTag columnTag = Resources.Forms.MainForm.Common.GetElementTag<GridElement>(Resources.Forms.frmInvalidData.GetCellRow<GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'ϗ', 1022), '̗', 'ͭ'), 'Ư', 502) as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }

            // Stores the new value in the cell first, so the reads below see the value after the
            // edit.
            Resources.Controls.Columns_it.SetCellValue<object, GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'ϝ', 1012), SpreadUtilities.GetNewCellValue<GridCellValueChangedEventArgs>(e, 'Y', 37), 184, 145);

            if (SpreadPanel.CellColumn<GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'Ë', 226), 'Ǆ', 463) == activeColumn)
            {
                try
                {
                    // A ticked active cell builds a fresh element from this row. For example, the
                    // operator text, a value of 2.5 and a ticked absolute cell become one element
                    // passed to AddFilter for the row's column id.
                    if ((bool)Resources.Controls.ctlCointegrationResult.GetCellValue<GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'ǡ', 456), 'Č', 'ŵ'))
                    {
                        TFilterElement filter = new TFilterElement();
                        filter.columnID = (TGridColumns)columnTag.columnID;
                        // A failed cast or parse here is logged and that element is not added; the
                        // outer catch covers the active-value cast and RemoveFilter.
                        try
                        {
                            filter.absoluteValue = (bool)Resources.Controls.ctlCointegrationResult.GetCellValue<GridCell>(TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(Resources.Forms.frmInvalidData.GetCellRow<GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'Ğ', 311), '˽', 'ʇ'), 514, 619), absoluteColumn, 771, '͇'), '¥', 'Ü');
                            filter.oper = ParseOperator(Resources.Controls.ctlCointegrationMonitor_it.GetItemText<object>(Resources.Controls.ctlCointegrationResult.GetCellValue<GridCell>(TALNOTIXResult.GetCell<GridCellCollection, GridColumn>(Resources.Forms.frmInvalidData.GetRowCells<GridRow>(Resources.Forms.frmInvalidData.GetCellRow<GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'Γ', 954), '́', '̻'), 278, 383), operatorColumn, 426, 'Ǯ'), 'Ȓ', 'ɫ'), 305, 332));
                            filter.value = Resources.Forms.frmInvalidData.GetRowCells<GridRow>(Resources.Forms.frmInvalidData.GetCellRow<GridCell>(Resources.Classes.AssetInternalPosition.GetGridCell<GridCellEventArgs>(e, 'ʿ', 662), 'ʕ', '˯'), 123, 18)[valueColumn].Value.ConvertToDouble();
                            activeFilters.AddFilter(filter);
                        }
                        catch (Exception exception)
                        {
                            Logger.Overspread.Error(exception);
                        }
                    }
                    else
                    {
                        activeFilters.RemoveFilter((TGridColumns)columnTag.columnID);
                    }
                }
                catch (Exception exception)
                {
                    Logger.Overspread.Error(exception);
                }

                return;
            }

            // Inactive rows have no element, so their edits stay only in the grid until the active
            // cell is ticked.
            TFilterElement existingFilter = activeFilters.filters.Where(element => element.columnID == (TGridColumns)columnTag.columnID).FirstOrDefault();
            if (existingFilter == null)
            {
                return;
            }

            if (e.GridCell.GridColumn == operatorColumn)
            {
                existingFilter.oper = ParseOperator(e.GridCell.Value.ToString());
            }
            else if (e.GridCell.GridColumn == valueColumn)
            {
                existingFilter.value = e.GridCell.Value.ConvertToDouble();
            }

            // The column cases cannot overlap, so this separate check only handles the absolute
            // flag; a non-bool cell value is logged and ignored.
            if (e.GridCell.GridColumn == absoluteColumn)
            {
                try
                {
                    existingFilter.absoluteValue = (bool)e.GridCell.Value;
                }
                catch (Exception exception)
                {
                    Logger.Overspread.Error(exception);
                }
            }
        }

        /// <summary>
        /// Disposes designer-owned components before the base form cleans up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires all controls. Layout is suspended at the start and resumed at the end
        /// so the adds and property changes cause no intermediate layout passes. The value-changed
        /// handler subscribed here is the one LoadFilterRows detaches and re-attaches.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CointegrationResultForm));
            tableLayoutPanel = new beeTableLayoutPanel();
            closeButton = new ButtonX();
            calculateButton = new ButtonX();
            resetButton = new ButtonX();
            saveButton = new ButtonX();
            statusLabel = new Label();
            progressBar = new ProgressBarX();
            filterGrid = new beeSuperGrid();
            nameColumn = new GridColumn();
            operatorColumn = new GridColumn();
            valueColumn = new GridColumn();
            absoluteColumn = new GridColumn();
            activeColumn = new GridColumn();
            basePanel = new PanelEx();
            SpreadChartControl2.SuspendLayoutAndHide<Control>(tableLayoutPanel, 797, 856);
            SpreadChartControl2.SuspendLayoutAndHide<Control>(basePanel, 380, 313);
            CointegrationMonitorView.SuspendLayoutOf<Control>(this, 45, 'X');

            // tableLayoutPanel
            Resources.Forms.MainForm.Common_it.SetBackColor<Control>(tableLayoutPanel, MarketOrderGrid.GetStatusColor(816, 814), 770, 876);
            Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(resources, tableLayoutPanel, SpreadUtilities.GetCachedString(null, 4, 1529762867), 'α', 934);
            JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel, 'ƃ', 408), closeButton, 5, 3, 180, 221);
            JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel, 'ϋ', 976), calculateButton, 2, 3, 591, 550);
            JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel, 'ǜ', 455), resetButton, 3, 3, 919, 1022);
            JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel, 'c', 120), saveButton, 4, 3, 683, 706);
            JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel, 'Ư', 436), statusLabel, 1, 2, 863, 822);
            JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel, 'Ƙ', 387), progressBar, 1, 3, 172, 197);
            JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel, '\u008A', 145), filterGrid, 1, 1, 464, 441);
            lorriTix.SerializationSupport.SetControlName<string, Control>(tableLayoutPanel, SpreadUtilities.GetCachedString(null, 5, 1529762866), 556, 517);

            // closeButton
            Resources.Forms.frmSpreadSymbols_it.ApplyAccessibleRole<Control>(closeButton, AccessibleRole.PushButton, 952, 975);
            Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(resources, closeButton, PairChartControl.DecodeString(1, 34843448, 4, typeof(Resources.Forms.FrmRealMarketSettingsHeaders_it)), 'ϰ', 999);
            lorriTix.SerializationSupport.SetControlName<string, Control>(closeButton, PairChartControl.DecodeString(7, 34843454, 14, typeof(SpreadHost)), 182, 159);
            SpreadSettingsForm.AddClickHandler<Control, EventHandler>(closeButton, new EventHandler(OnCloseClick), 594, 'Ⱥ');

            // calculateButton
            Resources.Forms.frmSpreadSymbols_it.ApplyAccessibleRole<Control>(calculateButton, AccessibleRole.PushButton, 588, 571);
            Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(resources, calculateButton, Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415712, 5), '¥', 178);
            lorriTix.SerializationSupport.SetControlName<string, Control>(calculateButton, Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415719, 2), 772, 813);
            SpreadSettingsForm.AddClickHandler<Control, EventHandler>(calculateButton, new EventHandler(OnCalculateClick), 637, 'ȕ');

            // resetButton
            Resources.Forms.frmSpreadSymbols_it.ApplyAccessibleRole<Control>(resetButton, AccessibleRole.PushButton, 268, 379);
            Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(resources, resetButton, Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(ctlSpreadViewTechnical.RedrawClosure), 54064444, null, 5), '̺', 813);
            lorriTix.SerializationSupport.SetControlName<string, Control>(resetButton, Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(Resources.Classes.CointegrationPair), 54064445, null, 4), 943, 902);
            SpreadSettingsForm.AddClickHandler<Control, EventHandler>(resetButton, new EventHandler(OnResetClick), 5, 'm');

            // saveButton
            Resources.Forms.frmSpreadSymbols_it.ApplyAccessibleRole<Control>(saveButton, AccessibleRole.PushButton, 587, 572);
            Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(resources, saveButton, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 3, null, 542937159), 'Ǵ', 483);
            lorriTix.SerializationSupport.SetControlName<string, Control>(saveButton, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 6, null, 542937154), 732, 757);
            SpreadSettingsForm.AddClickHandler<Control, EventHandler>(saveButton, new EventHandler(OnSaveClick), 80, '8');

            // statusLabel
            Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(resources, statusLabel, Resources.Classes.Filters.DecodeCachedString(8, 17, null, 1323793193), 'Ʀ', 433);
            ZScoreBacktestResult.SetColumnSpan<Control, TableLayoutPanel>(tableLayoutPanel, statusLabel, 5, 'ɘ', 'ȭ');
            lorriTix.SerializationSupport.SetControlName<string, Control>(statusLabel, Resources.Classes.Filters.DecodeCachedString(4, 28, null, 1323793189), 545, 520);

            // progressBar
            Resources.Controls.ctlSpreadViewControl.SetCornerType<ElementStyle>(Resources.Classes.CointegrationPair.GetBackgroundStyle<BaseItemControl>(progressBar, 'Ξ', 'ϱ'), eCornerType.Square, 'Z', 118);
            Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(resources, progressBar, Resources.Classes.Filters.DecodeString(3, 's', 1780460905, 10), '̦', 817);
            lorriTix.SerializationSupport.SetControlName<string, Control>(progressBar, Resources.Classes.Filters.DecodeString(4, '\u0004', 1780460910, 0), 988, 1013);
            Resources.Forms.MainForm.Common.SetItemStyle<BaseItemControl>(progressBar, eDotNetBarStyle.StyleManagerControlled, 363, 320);
            Resources.Classes.Filters.SetTextVisible<ProgressBarX>(progressBar, true, 834, 845);

            // filterGrid
            ZScoreBacktestResult.SetColumnSpan<Control, TableLayoutPanel>(tableLayoutPanel, filterGrid, 5, 'ƕ', 'Ǡ');
            Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(resources, filterGrid, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 0, null, 542937136), 'ζ', 929);
            Resources.Forms.FrmRealMarketSettingsHeaders.SetExpandButtonType<SuperGridControl>(filterGrid, ExpandButtonType.NotSet, 'Ý', 246);
            Resources.Forms.frmNotifyOutOfMemory.SetLicenseKey<string, SuperGridControl>(filterGrid, PairChartControl.DecodeString(1, 34843292, 9, typeof(CointegrationPair)), 304, 368);
            lorriTix.SerializationSupport.SetControlName<string, Control>(filterGrid, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542937138), 756, 733);
            frmOverspreadNotification.ConfigureGridPanel<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 637, 'ɾ'), false, '˷', 711);
            ctlSpreadViewTechnical.SetGridPanelOption<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 595, 'ɐ'), true, 728, 761);
            Resources.Forms.frmManualPair_it.ApplyGridPanelOptions<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 558, 'ȭ'), true, 915, 913);
            Resources.Controls.Columns.SetColumnAutoSizeMode<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 548, 'ȧ'), ColumnAutoSizeMode.Fill, 188, 223);
            TradeOrder.SetRowHeight<GridColumnHeader>(Resources.Forms.FrmRealMarketSettings_it.GetColumnHeader<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 720, '˓'), 699, 765), 40, 999, 997);
            Resources.Forms.FrmRealMarketSettingsHeaders_it.AddColumn<GridColumnCollection, GridColumn>(Resources.Forms.frmManualPair.GetColumns<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 622, 'ɭ'), 616, 556), nameColumn, 'ǈ', 'ǟ');
            Resources.Forms.FrmRealMarketSettingsHeaders_it.AddColumn<GridColumnCollection, GridColumn>(Resources.Forms.frmManualPair.GetColumns<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 466, 'Ǒ'), 158, 218), operatorColumn, '\u000B', '\u001C');
            Resources.Forms.FrmRealMarketSettingsHeaders_it.AddColumn<GridColumnCollection, GridColumn>(Resources.Forms.frmManualPair.GetColumns<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 840, '͋'), 348, 280), valueColumn, 'ˤ', '˳');
            Resources.Forms.FrmRealMarketSettingsHeaders_it.AddColumn<GridColumnCollection, GridColumn>(Resources.Forms.frmManualPair.GetColumns<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 48, '3'), 926, 986), absoluteColumn, '͝', '͊');
            Resources.Forms.FrmRealMarketSettingsHeaders_it.AddColumn<GridColumnCollection, GridColumn>(Resources.Forms.frmManualPair.GetColumns<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 171, '¨'), 705, 645), activeColumn, 'ƣ', 'ƴ');
            Resources.Forms.frmInvalidData_it.ApplyExpandButtonType<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 914, 'Α'), ExpandButtonType.Circle, 963, 'ϭ');
            Resources.Controls.Common_it.SetFilterLevel<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 662, 'ʕ'), FilterLevel.None, 'Ň', 342);
            Resources.Forms.frmInvalidData_it.SetWatermarkText<GridGroupByRow, string>(Resources.Controls.CtlPairsPortfolio.GetGroupByRow<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 149, '\u0096'), 187, 245), PairChartControl.DecodeString(8, 34843260, 13, typeof(Resources.Classes.AssetInternalPosition)), 295, 259);
            Resources.Forms.FrmRealMarketSettingsHeaders_it.ApplyGridPanelSettings<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 814, '̭'), false, 312, 'Ų');
            SpreadChartControl2.ConfigureGrid<GridContainer>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 401, 'ƒ'), true, 202, 225);
            Resources.Forms.frmInvalidData_it.SetRowHeaderIndexOffset<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 224, 'ã'), 1, 829, 'ͧ');
            TALNOTIXResult.SetRowHeaderWidth<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 335, 'Ō'), 40, 270, 303);
            CointegrationGridPanel.ConfigureContainer<GridContainer>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 924, 'Ο'), false, 147, 188);
            Resources.Forms.frmManualPair_it.ApplyGridPanelOptions<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 953, 'κ'), false, 232, 235);
            ctlSpreadViewTechnical.SetGridPanelOption<GridPanel>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 509, 'Ǿ'), true, 896, 930);
            SpreadChartControl2.ConfigureGrid<GridContainer>(Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(filterGrid, 784, '̓'), false, 81, 125);
            filterGrid.CellValidated += new EventHandler<GridCellValidatedEventArgs>(OnGridCellValidated);
            filterGrid.CellValueChanged += new EventHandler<GridCellValueChangedEventArgs>(OnGridCellValueChanged);
            filterGrid.BeginEdit += new EventHandler<GridEditEventArgs>(OnGridBeginEdit);
            filterGrid.EndEdit += new EventHandler<GridEditEventArgs>(OnGridEndEdit);

            // nameColumn
            Resources.Forms.FrmRealMarketSettings.SetAllowEdit<GridColumn>(nameColumn, false, 424, 418);
            SpreadChartControl2.SetColumnAutoSize<GridColumn>(nameColumn, ColumnAutoSizeMode.Fill, 325, 325);
            Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(resources, nameColumn, Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(CointegrationMonitorView), 54064454, null, 5), '̬', 827);
            CointegrationParams.SetColumnName<string, GridColumn>(nameColumn, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 6, null, 542937944), 180, 'Ã');
            SpreadChartControl4.SetReadOnly<GridColumn>(nameColumn, true, 581, 552);
            SpreadChartView2.SetSortCycle<GridColumn>(nameColumn, SortCycle.AscDesc, 'ǩ', 447);

            // operatorColumn
            SpreadChartControl2.SetColumnAutoSize<GridColumn>(operatorColumn, ColumnAutoSizeMode.Fill, 185, 185);
            operatorColumn.ColumnSortMode = ColumnSortMode.None;
            operatorColumn.EditorType = typeof(GridComboBoxExEditControl);
            resources.ApplyResources(operatorColumn, Resources.Classes.AssetInternalPosition.DecodeString(4, null, 567993576));
            operatorColumn.Name = Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 1, null, 868756164);
            operatorColumn.SortIndicator = SortIndicator.None;

            // valueColumn
            valueColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            valueColumn.ColumnSortMode = ColumnSortMode.None;
            valueColumn.EditorType = null;
            resources.ApplyResources(valueColumn, Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 0, null, 542937141));
            valueColumn.Name = Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 7, null, 542937967);
            valueColumn.SortIndicator = SortIndicator.None;

            // absoluteColumn
            absoluteColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            absoluteColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            absoluteColumn.ColumnSortMode = ColumnSortMode.None;
            absoluteColumn.EditorType = typeof(GridCheckBoxXEditControl);
            absoluteColumn.EnableHeaderMarkup = true;
            resources.ApplyResources(absoluteColumn, Resources.Classes.Filters.DecodeString(0, '}', 1780460610, 7));
            absoluteColumn.Name = Resources.Classes.AssetInternalPosition.DecodeString(1, null, 567994293);
            absoluteColumn.SortIndicator = SortIndicator.None;

            // activeColumn
            activeColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            activeColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            activeColumn.ColumnSortMode = ColumnSortMode.None;
            activeColumn.EditorType = typeof(GridCheckBoxXEditControl);
            resources.ApplyResources(activeColumn, Resources.Classes.Filters.DecodeCachedString(0, 12, null, 1323792909));
            activeColumn.Name = SpreadUtilities.GetCachedString(null, 4, 1529763293);
            activeColumn.SortIndicator = SortIndicator.None;

            // basePanel
            basePanel.CanvasColor = SystemColors.Control;
            basePanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            basePanel.Controls.Add(tableLayoutPanel);
            basePanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(basePanel, Resources.Classes.Filters.DecodeCachedString(8, 29, null, 1323793210));
            basePanel.Name = Resources.Classes.Filters.DecodeCachedString(3, 29, null, 1323793201);
            basePanel.Style.Alignment = StringAlignment.Center;
            basePanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            basePanel.Style.Border = eBorderType.SingleLine;
            basePanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            basePanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            basePanel.Style.GradientAngle = 90;

            // CointegrationResultForm
            resources.ApplyResources(this, Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(SymbolHost), 54064186, null, 5));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(basePanel);
            this.DoubleBuffered = true;
            base.Name = Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 0, null, 542937979);
            base.FormClosing += new FormClosingEventHandler(OnFormClosing);
            base.Shown += new EventHandler(OnFormShown);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            basePanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The static constructor runs before the first instance is created or any static member is
        /// used, so the resolver is set up before any of this type's code runs.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static CointegrationResultForm()
        {
            Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
        }

        /// <summary>
        /// Each helper below forwards to a single property or call and ignores its key parameters.
        /// </summary>
        internal static void SetControlLocation<T0>(T0 control, Point location, short keyA, int keyB) where T0 : Control
        {
            control.Location = location;
        }

        internal static SuperGridControl GetGridControl<T0>(T0 element, short keyA, short keyB) where T0 : GridElement
        {
            return element.SuperGrid;
        }

        /// <summary>
        /// Reads the selection through the DataFeed038 extern alias declared at the top of the
        /// file.
        /// </summary>
        internal static DataFeed.SymbolSelection ReadSelection<T0>(T0 reader, bool flag, short keyA, char keyB) where T0 : System.IO.BinaryReader
        {
            return DataFeed038::DataFeed.SerializationSupport.ReadSymbolSelection(reader, flag);
        }

        internal static void SetTabItem<T0, T1>(T0 panel, T1 item, short keyA, char keyB) where T0 : SuperTabControlPanel where T1 : SuperTabItem
        {
            panel.TabItem = item;
        }

        /// <summary>
        /// Each argument is cast with as string, so a non-string argument reaches SaveDialog as
        /// null.
        /// </summary>
        internal static string ShowSaveDialog<T0, T1, T2>(T1 first, T0 second, T2 third, int keyA, short keyB) where T0 : class where T1 : class where T2 : class
        {
            return Globals.SaveDialog(first as string, second as string, third as string);
        }

        internal static void SetGlobalItem<T0>(T0 item, bool value, int keyA, short keyB) where T0 : BaseItem
        {
            item.GlobalItem = value;
        }

        internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, short keyA, char keyB) where T0 : ComboBox
        {
            comboBox.DropDownStyle = style;
        }

        internal static void SetSelectionGranularity<T0>(T0 panel, SelectionGranularity granularity, short keyA, short keyB) where T0 : GridPanel
        {
            panel.SelectionGranularity = granularity;
        }

        internal static double GetBarClose<T0>(T0 bar, int keyA, short keyB) where T0 : DataFeed.BarInterface
        {
            return bar.Close;
        }

        /// <summary>
        /// Chooses which check to return from selector XOR key minus 3. A result of 0 returns
        /// Visible, 1 returns Disposing, 2 returns IsDisposed, and any other result returns true.
        /// </summary>
        internal static bool IsUsable<T0>(T0 control, short key, char selector) where T0 : Control
        {
            switch ((selector ^ key) - 3)
            {
                case 0:
                    return control.Visible;
                case 1:
                    return control.Disposing;
                case 2:
                    return control.IsDisposed;
                default:
                    return true;
            }
        }

        internal static void SetVirtualMode<T0>(T0 panel, bool value, int keyA, short keyB) where T0 : GridPanel
        {
            panel.VirtualMode = value;
        }

        internal static DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetCellStyles<T0>(T0 cell, char keyA, char keyB) where T0 : GridCell
        {
            return cell.CellStyles;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.SeriesChartType GetChartType<T0>(T0 series, int keyA, int keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            return series.ChartType;
        }

        internal static int GetFrozenColumnCount<T0>(T0 panel, int keyA, int keyB) where T0 : GridPanel
        {
            return panel.FrozenColumnCount;
        }
        #endregion
    }
}
