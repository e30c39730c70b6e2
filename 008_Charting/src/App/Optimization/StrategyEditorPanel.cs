/*
 * A sidebar control for choosing a strategy script, editing its parameters in a grid, setting a
 * quantity or amount, and running a backtest or an optimization through a BacktestController.
 * Choosing a strategy fills the grid from the script's Params. Grid edits pass through
 * OnGridEndEdit into changedParams and then either start an optimization estimate, when any row
 * holds the optimize marker, or arm applyTimer, whose tick calls Apply to run the backtest.
 * Controller events add overlay panels that show progress and remove them when the run ends. A
 * static Instances list holds live panels so RefreshAll can rebuild each panel's strategy list,
 * with RefreshGrid marshalling onto the creating thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeChart;
using jallaLix;
using beeScripts;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace App.Optimization
{
    internal sealed partial class StrategyEditorPanel : UserControl
    {
        /// <summary>
        /// Holds the script, settings and chart for this panel; every run, stop and progress event
        /// goes through it. Dispose sets it to null.
        /// </summary>
        public BacktestController Controller;

        /// <summary>
        /// The constructor adds each panel here and Dispose removes it, so RefreshAll reaches only
        /// panels that have not been disposed.
        /// </summary>
        public static List<StrategyEditorPanel> Instances;

        /// <summary>
        /// Overlay that exists only between the controller's Started and Finished events; it is
        /// null at other times, which OnBacktestProgress checks.
        /// </summary>
        private StrategyPanel progressPanel;

        private IContainer components;

        private ButtonX runButton;

        private ButtonX editButton;

        private ButtonX chartButton;

        private DataGridViewTextBoxColumn nameTextColumn;

        private DataGridViewButtonColumn editButtonColumn;

        private beeTableLayoutPanel layoutPanel;

        private System.Windows.Forms.Label quantityModeLabel;

        private System.Windows.Forms.Label statusLabel;

        private System.Windows.Forms.Timer applyTimer;

        private System.Windows.Forms.ToolTip toolTip;

        private GroupPanel parametersGroup;

        private beeSuperGrid parametersGrid;

        private GridColumn nameColumn;

        private GridColumn buttonColumn;

        private GroupPanel settingsGroup;

        internal ComboBoxEx strategyComboBox;

        internal ComboBoxEx signalComboBox;

        internal IntegerInput quantityInput;

        private PanelEx buttonPanel;

        /// <summary>
        /// The latest edited Param for each DeclarationName. OnStrategySelected clears it, and
        /// RefreshGrid reads a copy of it to restore ranges and values.
        /// </summary>
        private Dictionary<string, Param> changedParams;

        /// <summary>
        /// Id of the thread that created the window handle; RefreshGrid compares against it to
        /// decide whether to Invoke.
        /// </summary>
        private int ownerThreadId;

        private TableLayoutPanel settingsLayout;

        /// <summary>
        /// Its row in settingsLayout has height 0 to hide it and 36 when an optimization estimate
        /// has started.
        /// </summary>
        private OptimizationEstimatePanel estimatePanel;

        private GridColumn valueColumn;

        static StrategyEditorPanel()
        {
            Instances = new List<StrategyEditorPanel>();
        }

        /// <summary>
        /// Creates the handle early and records the current thread, so a later Invoke from another
        /// thread has a handle to marshal through.
        /// </summary>
        public StrategyEditorPanel()
        {
            Controller = new BacktestController();
            changedParams = new Dictionary<string, Param>();
            InitializeComponent();
            CreateControl();
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            // Reading Handle also forces the handle to exist, so Invoke can be used right after
            // construction.
            IntPtr handle = Handle;
            ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            Instances.Add(this);
            // Item order matters: index 0 is quantity mode and index 1 is amount mode, and Apply,
            // OnGridEndEdit and LoadTemplate map the mode by index. Amount mode is the default.
            signalComboBox.Items.Add(beeChart.Resources.chartSignal.GetQuantityModeText());
            signalComboBox.Items.Add(beeChart.Resources.chartSignal.GetAmountModeText());
            signalComboBox.SelectedIndex = 1;
            Controller.Started += new EventHandler<EventArgs>(OnBacktestStarted);
            Controller.Finished += new EventHandler<EventArgs>(OnBacktestFinished);
            Controller.StateChanged += new EventHandler<EventArgs>(OnBacktestStateChanged);
            Controller.Progress += new EventHandler<PanelResizeArgs>(OnBacktestProgress);
            Controller.OptimizationStarted += new EventHandler<EventArgs>(OnOptimizationStarted);
            Controller.OptimizationFinished += new EventHandler<EventArgs>(OnOptimizationFinished);
            Controller.OptimizationProgress += new EventHandler<ProgressEventArgs>(OnOptimizationProgress);
            parametersGrid.Font = Font;
            parametersGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
            parametersGrid.PrimaryGrid.AllowEdit = true;
            parametersGrid.PrimaryGrid.ReadOnly = false;
            parametersGrid.PrimaryGrid.ShowRowHeaders = false;
            parametersGrid.PrimaryGrid.ShowRowDirtyMarker = false;
            parametersGrid.PrimaryGrid.MultiSelect = false;
            parametersGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
            // The grid builds ParamButtonEditor from these types, so every cell in this column
            // shows a button labelled with the cell value.
            buttonColumn.RenderType = typeof(ParamButtonEditor);
            buttonColumn.EditorType = typeof(ParamButtonEditor);
            buttonColumn.AllowEdit = true;
            buttonColumn.ReadOnly = false;
            buttonColumn.DefaultNewRowCellValue = beeChart.Resources.ctlSidebarBacktest.GetEditButtonText();
            // The estimate row starts collapsed until OnGridEndEdit finds a parameter marked for
            // optimization.
            TableLayoutPanelCellPosition position = settingsLayout.GetPositionFromControl(estimatePanel);
            settingsLayout.RowStyles[position.Row].Height = 0f;
            // With this trigger the value is committed on focus loss; pressing Enter is handled
            // separately by OnQuantityKeyDown, which applies the change.
            quantityInput.ValueChangedTrigger = eTriggerType.LostFocus;
            quantityInput.ValueChanged += new EventHandler(OnQuantityValueChanged);
        }

        public double GetWidth()
        {
            return Controller.GetWidth();
        }

        public double GetHeight()
        {
            return Controller.GetHeight();
        }

        public CancellationTokenSource CancellationSource()
        {
            return Controller.CancellationSource;
        }

        public string GetStrategyName()
        {
            return Controller.SignalName.Value;
        }

        public ctlChart2 GetChart()
        {
            return Controller.GetChart();
        }

        public void SetChart(ctlChart2 chart)
        {
            Controller.SetChart(chart);
        }

        /// <summary>
        /// Removing the panel from Instances here keeps RefreshAll from reaching a disposed panel.
        /// Controller and changedParams are dropped with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Instances.Remove(this);
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                Controller = null;
                changedParams = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Calls RefreshGrid on each live panel; each call does its own thread marshalling.
        /// </summary>
        public static void RefreshAll()
        {
            foreach (StrategyEditorPanel panel in Instances)
            {
                panel.RefreshGrid();
            }
        }

        /// <summary>
        /// Selects the first combo item whose ToString equals name. For example, with items "A" and
        /// "B", passing "B" selects index 1. Returns false for a null or empty name or when nothing
        /// matches, and leaves the selection unchanged in that case.
        /// </summary>
        private bool SelectSignal(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            int found = -1;
            int index = 0;
            foreach (object item in strategyComboBox.Items)
            {
                ScriptListItem listItem = (ScriptListItem)item;
                if (listItem == null)
                {
                    continue;
                }
                if (listItem.ToString() == name)
                {
                    found = index;
                    break;
                }
                index++;
            }
            if (found < 0)
            {
                return false;
            }
            strategyComboBox.SelectedIndex = found;
            return true;
        }

        /// <summary>
        /// Rebuilds the strategy list from EditorFileList.signals, widens the drop-down to fit,
        /// reselects the loaded strategy, puts back saved parameter ranges and values, and then
        /// applies if nothing is set to optimize.
        /// </summary>
        public void RefreshGrid()
        {
            if (IsDisposed)
            {
                return;
            }
            // On a foreign thread the work is sent to the owner thread and this call returns at
            // once, without waiting for the result.
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                Invoke(new MethodInvoker(RefreshGridCallback));
                return;
            }
            // Taken before the combo is repopulated, so that clearing changedParams, as
            // OnStrategySelected does, cannot lose the values restored below.
            Dictionary<string, Param> savedParams = new Dictionary<string, Param>(changedParams);
            Graphics graphics = Graphics.FromHwnd(strategyComboBox.Handle);
            int maxWidth = 0;
            string previousText = strategyComboBox.Text;
            strategyComboBox.Items.Clear();
            foreach (KeyValuePair<string, StrategyScript> signal in EditorFileList.signals)
            {
                ScriptListItem item = new ScriptListItem(signal.Key);
                strategyComboBox.Items.Add(item);
                if (graphics != null)
                {
                    SizeF size = graphics.MeasureString(item.ToString(), strategyComboBox.Font);
                    if (size.Width > maxWidth)
                    {
                        maxWidth = (int)size.Width;
                    }
                }
            }
            // Adds padding to the widest measured name, but the width never drops below the
            // combo's own width. For example, a longest name of 120 px gives 152, and a 200 px
            // combo keeps 200.
            if (maxWidth > 0)
            {
                maxWidth += 32;
            }
            if (maxWidth < strategyComboBox.Width)
            {
                maxWidth = strategyComboBox.Width;
            }
            strategyComboBox.DropDownWidth = maxWidth;
            // With no strategy loaded, the previous combo text is reselected and no parameters are
            // restored.
            if (string.IsNullOrEmpty(GetStrategyName()))
            {
                SelectSignal(previousText);
                return;
            }
            if (!SelectSignal(GetStrategyName()))
            {
                return;
            }
            // For each row that has a saved entry, copies start, end and step onto the script
            // Param with the same name and puts the value or optimize marker back in the cell.
            foreach (GridElement element in parametersGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }
                string name = row.Cells[nameColumn].Value as string;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                Param saved;
                if (!savedParams.TryGetValue(name, out saved) || saved == null)
                {
                    continue;
                }
                foreach (Param param in Controller.Script.Params)
                {
                    if (param.DeclarationName == name)
                    {
                        param.StartValue = saved.StartValue;
                        param.EndValue = saved.EndValue;
                        param.ParamStep = saved.ParamStep;
                        break;
                    }
                }
                // An empty saved Value means the parameter was given a range, because
                // EditParameter clears Value, so the optimize marker is shown instead.
                if (string.IsNullOrEmpty(saved.Value))
                {
                    row.Cells[valueColumn].Value = beeChart.Resources.chartBacktest.GetOptimizeMarker();
                }
                else
                {
                    row.Cells[valueColumn].Value = saved.Value;
                }
                continue;
            }
            ApplyIfChanged();
        }

        /// <summary>
        /// RefreshGrid runs first so the template's strategy name can be found in the rebuilt list.
        /// The quantity is rounded with Math.Round, so 2.5 becomes 2 under banker's rounding.
        /// </summary>
        public void LoadTemplate(ChartTemplate template)
        {
            SetBusy(false);
            RefreshGrid();
            Controller.Settings = new StrategySettings(template.BacktestSettings.Settings);
            signalComboBox.SelectedIndex = Controller.Settings.QuantityAmountMode == QuantityAmountMode.Amount ? 1 : 0;
            quantityInput.Value = (int)Math.Round(Controller.Settings.QuantityAmount);
            if (string.IsNullOrEmpty(template.BacktestSettings.Name))
            {
                return;
            }
            if (!SelectSignal(template.BacktestSettings.Name))
            {
                return;
            }
            // Only non-empty template values overwrite cells; names missing from the template keep
            // the script's values.
            foreach (GridElement element in parametersGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }
                string name = row.Cells[nameColumn].Value as string;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                string value = string.Empty;
                if (!template.BacktestSettings.Parameters.TryGetValue(name, out value))
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(value))
                {
                    row.Cells[valueColumn].Value = value;
                }
            }
            // Forces a run with the restored settings and parameter values.
            Apply(true);
        }

        /// <summary>
        /// Switching mode resets the quantity to 1 for index 0 and to 100000 otherwise, copies the
        /// mode text to the label, and reapplies.
        /// </summary>
        private void OnQuantityModeChanged(object sender, EventArgs e)
        {
            if (signalComboBox.SelectedIndex == 0)
            {
                quantityInput.Value = 1;
            }
            else
            {
                quantityInput.Value = 100000;
            }
            quantityModeLabel.Text = signalComboBox.Text;
            ApplyIfChanged();
        }

        private void OnQuantityKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ApplyIfChanged();
            }
        }

        /// <summary>
        /// Loads the chosen script and rebuilds the grid with one row per Param. changedParams is
        /// cleared because earlier edits belonged to the previous script.
        /// </summary>
        private void OnStrategySelected(object sender, EventArgs e)
        {
            if (strategyComboBox.SelectedIndex < 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(strategyComboBox.Text))
            {
                return;
            }
            ScriptListItem item = strategyComboBox.SelectedItem as ScriptListItem;
            if (item == null)
            {
                return;
            }
            Controller.Script = EditorUtils.GetSignalByName(item.GetName());
            if (Controller.Script == null)
            {
                return;
            }
            // The row rebuild is bracketed by BeginDataUpdate and EndDataUpdate so the grid
            // handles it as one batch update.
            parametersGrid.PrimaryGrid.BeginDataUpdate();
            parametersGrid.PrimaryGrid.Rows.Clear();
            foreach (Param param in Controller.Script.Params)
            {
                GridRow row = new GridRow();
                parametersGrid.PrimaryGrid.Rows.Add(row);
                // A cell is added for every column before the cells are indexed by column, so
                // row.Cells[nameColumn] and the others exist.
                foreach (GridColumn column in parametersGrid.PrimaryGrid.Columns)
                {
                    row.Cells.Add(new GridCell());
                }
                row.Cells[nameColumn].Value = param.DeclarationName;
                row.Cells[valueColumn].Value = param.Value;
                row.Cells[buttonColumn].Value = beeChart.Resources.ctlSidebarBacktest.GetEditButtonText();
            }
            parametersGrid.PrimaryGrid.EndDataUpdate();
            changedParams.Clear();
        }

        /// <summary>
        /// With nothing selected, opens the editor and starts a new strategy; otherwise opens the
        /// selected strategy in the editor.
        /// </summary>
        private void OnEditStrategyClicked(object sender, EventArgs e)
        {
            ScriptListItem item = strategyComboBox.SelectedItem as ScriptListItem;
            if (item == null)
            {
                frmEditor.Instance.Show();
                frmEditor.Instance.BringToFront();
                frmEditor.Instance.BtnNewStrategy_Click(null, null);
                return;
            }
            frmEditor.Instance.BringToFront();
            frmEditor.Instance.Show();
            string name = item.GetName();
            frmEditor.Instance.OpenSignal(name);
        }

        /// <summary>
        /// Restores the parameter's min and max from the controller's original copy, then shows the
        /// range dialog. If the dialog is cancelled, nothing changes. On confirm, the row shows the
        /// optimize marker, Value is cleared, the Param is recorded, and OnGridEndEdit is reused to
        /// refresh the estimate and the run button text.
        /// </summary>
        private void EditParameter(GridRow row)
        {
            if (row == null)
            {
                return;
            }
            string name = row.Cells[nameColumn].Value as string;
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            foreach (Param param in Controller.Script.Params)
            {
                if (param == null || param.DeclarationName != name)
                {
                    continue;
                }
                Param original = Controller.FindOriginalParam(name) as Param;
                if (original != null)
                {
                    param.MinValue = original.MinValue;
                    param.MaxValue = original.MaxValue;
                }
                if (!OptimizeParameterForm.ReadParamValues(param))
                {
                    return;
                }
                row.Cells[valueColumn].Value = beeChart.Resources.chartBacktest.GetOptimizeMarker();
                param.Value = string.Empty;
                // Removing before Add gives upsert behaviour; Dictionary.Add on its own throws on
                // a duplicate key.
                if (changedParams.ContainsKey(param.DeclarationName))
                {
                    changedParams.Remove(param.DeclarationName);
                }
                changedParams.Add(param.DeclarationName, param);
                GridEditEventArgs args = new GridEditEventArgs(parametersGrid.PrimaryGrid, row.Cells[valueColumn], null);
                OnGridEndEdit(null, args);
                return;
            }
        }

        /// <summary>
        /// Edits are cancelled by default. Only value-column cells of a named parameter that is
        /// found and whose ISAutoOttimizzante is false can be edited; an unknown name stays
        /// cancelled.
        /// </summary>
        private void OnGridBeginEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            e.Cancel = true;
            if (e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
            {
                return;
            }
            if (e.GridCell.GridColumn != valueColumn)
            {
                return;
            }
            string name = e.GridCell.GridRow.Cells[nameColumn].Value as string;
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            Param param = EditorUtils.GetParamByName(Controller.Script, name) as Param;
            if (param != null)
            {
                e.Cancel = param.ISAutoOttimizzante;
            }
        }

        /// <summary>
        /// Scans every row, not just the edited one. Ordinary values are written into their Params
        /// and every named row is recorded. Any optimize marker switches to estimate mode;
        /// otherwise the apply timer is armed.
        /// </summary>
        private void OnGridEndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }
            if (e.GridCell.GridColumn != valueColumn)
            {
                return;
            }
            bool optimize = false;
            foreach (GridElement element in parametersGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }
                string name = row.Cells[nameColumn].Value as string;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                Param param = EditorUtils.GetParamByName(Controller.Script, name) as Param;
                if (param == null)
                {
                    continue;
                }
                string value = row.Cells[valueColumn].Value as string;
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }
                // A marker row leaves param.Value as it is, which EditParameter has already
                // emptied.
                if (value == beeChart.Resources.chartBacktest.GetOptimizeMarker())
                {
                    optimize = true;
                }
                else
                {
                    param.Value = value;
                }
                if (changedParams.ContainsKey(param.DeclarationName))
                {
                    changedParams.Remove(param.DeclarationName);
                }
                changedParams.Add(param.DeclarationName, param);
            }
            TableLayoutPanelCellPosition position = settingsLayout.GetPositionFromControl(estimatePanel);
            if (optimize)
            {
                // A copy carrying the current UI mode and quantity, so the estimate uses inputs
                // that have not been applied yet and Controller.Settings is left unchanged.
                StrategySettings settings = new StrategySettings(Controller.Settings);
                settings.QuantityAmountMode = signalComboBox.SelectedIndex == 0 ? QuantityAmountMode.Quantity : QuantityAmountMode.Amount;
                settings.QuantityAmount = quantityInput.Value;
                estimatePanel.AttachChart(GetChart(), Controller.Script, settings);
                if (estimatePanel.TryStartOptimization())
                {
                    settingsLayout.RowStyles[position.Row].Height = 36f;
                }
                else
                {
                    settingsLayout.RowStyles[position.Row].Height = 0f;
                }
                runButton.Text = beeChart.Resources.ctlSidebarBacktest.GetOptimizeText();
                return;
            }
            runButton.Text = beeChart.Resources.ctlSidebarBacktest.GetBacktestText();
            settingsLayout.RowStyles[position.Row].Height = 0f;
            // Arms the timer only when the loaded strategy matches the combo text, so the run
            // happens on the next tick rather than inside the edit event.
            if (GetStrategyName() == strategyComboBox.Text && !string.IsNullOrEmpty(strategyComboBox.Text))
            {
                applyTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Copies this panel's strategy, mode, quantity, settings and parameter values into the
        /// chart's results panel. It stops early when that panel already has a strategy name.
        /// </summary>
        private void OnApplyToChartClicked(object sender, EventArgs e)
        {
            if (strategyComboBox.SelectedIndex < 0)
            {
                return;
            }
            var results = Controller.GetChart().AnalysisTabs.ResultsPanel;
            if (!string.IsNullOrEmpty(results.GetStrategyName()))
            {
                return;
            }
            ScriptListItem item = strategyComboBox.SelectedItem as ScriptListItem;
            if (item == null)
            {
                return;
            }
            string name = item.ToString();
            results.SuspendLayout();
            Controller.GetChart().SelectStrategy();
            results.QuantityModeCombo.SelectedIndex = signalComboBox.SelectedIndex;
            results.QuantityInput.Text = quantityInput.Text;
            results.Controller.Settings = new StrategySettings(Controller.Settings);
            // Parameter values are copied by row position into column 1 of the target grid, and
            // only when both grids have the same number of rows.
            for (int i = 0; i < results.StrategyCombo.Items.Count; i++)
            {
                if (results.StrategyCombo.Items[i].ToString() != name)
                {
                    continue;
                }
                results.StrategyCombo.SelectedIndex = i;
                if (results.ParametersGrid.PrimaryGrid.Rows.Count != parametersGrid.PrimaryGrid.Rows.Count)
                {
                    continue;
                }
                int index = 0;
                foreach (GridElement element in parametersGrid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                    {
                        continue;
                    }
                    GridRow target = results.ParametersGrid.PrimaryGrid.Rows[index] as GridRow;
                    if (target != null)
                    {
                        target.Cells[1].Value = row.Cells[valueColumn].Value;
                    }
                    index++;
                }
            }
            results.ResumeLayout();
        }

        private void OnParametersGridClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disables the timer first so each arming leads to exactly one forced Apply.
        /// </summary>
        private void OnApplyTimerTick(object sender, EventArgs e)
        {
            applyTimer.Enabled = false;
            Apply(true);
        }

        /// <summary>
        /// Runs a forced Apply only when the loaded strategy equals the non-empty combo text and no
        /// row holds the optimize marker. Marked rows wait for an explicit run instead.
        /// </summary>
        private void ApplyIfChanged()
        {
            if (GetStrategyName() != strategyComboBox.Text)
            {
                return;
            }
            if (string.IsNullOrEmpty(strategyComboBox.Text))
            {
                return;
            }
            bool optimize = false;
            foreach (GridElement element in parametersGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }
                string name = row.Cells[nameColumn].Value as string;
                string value = row.Cells[valueColumn].Value as string;
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(value))
                {
                    continue;
                }
                if (value == beeChart.Resources.chartBacktest.GetOptimizeMarker())
                {
                    optimize = true;
                }
            }
            if (!optimize)
            {
                Apply(true);
            }
        }

        /// <summary>
        /// Writes the mode, mapped from the combo index, and the quantity into Controller.Settings,
        /// then hands force and the grid to RunBacktest and returns its result.
        /// </summary>
        private bool Apply(bool force)
        {
            Controller.Settings.QuantityAmountMode = signalComboBox.SelectedIndex == 0 ? QuantityAmountMode.Quantity : QuantityAmountMode.Amount;
            Controller.Settings.QuantityAmount = quantityInput.Value;
            return Controller.RunBacktest(force, strategyComboBox.Text, parametersGrid, null);
        }

        /// <summary>
        /// Tries a non-forced Apply. Only when it succeeds does it hide the estimate row and lock
        /// the strategy combo; OnRunClicked unlocks the combo again.
        /// </summary>
        public void ResetRows(object sender, EventArgs e)
        {
            if (!Apply(false))
            {
                return;
            }
            TableLayoutPanelCellPosition position = settingsLayout.GetPositionFromControl(estimatePanel);
            settingsLayout.RowStyles[position.Row].Height = 0f;
            strategyComboBox.Enabled = false;
        }

        public void EnableRun()
        {
            Controller.EnableRun(true);
        }

        /// <summary>
        /// Adds a full-size progress overlay in front of the panel's controls; its StateChanged
        /// event cancels the run. Invalidate followed by Update repaints at once.
        /// </summary>
        private void OnBacktestStarted(object sender, EventArgs e)
        {
            StrategyPanel panel = new StrategyPanel();
            panel.Dock = DockStyle.Fill;
            progressPanel = panel;
            progressPanel.StateChanged += new EventHandler(OnCancelRequested);
            Controls.Add(progressPanel);
            progressPanel.BringToFront();
            Invalidate();
            Update();
        }

        /// <summary>
        /// Removes and disposes the overlay, and sets the run button back to its backtest text.
        /// </summary>
        private void OnBacktestFinished(object sender, EventArgs e)
        {
            Controls.Remove(progressPanel);
            progressPanel.Dispose();
            progressPanel = null;
            runButton.Text = beeChart.Resources.ctlSidebarBacktest.GetBacktestText();
        }

        /// <summary>
        /// Updates the overlay's visibility and resets the chart cursor to the default.
        /// </summary>
        private void OnBacktestStateChanged(object sender, EventArgs e)
        {
            progressPanel.UpdateVisibility();
            GetChart().Cursor = Cursors.Default;
            Invalidate();
            Update();
        }

        /// <summary>
        /// Progress that arrives while no overlay exists is ignored.
        /// </summary>
        private void OnBacktestProgress(object sender, PanelResizeArgs e)
        {
            if (progressPanel == null)
            {
                return;
            }
            progressPanel.UpdateProgress(e.Value, e.Maximum);
            Invalidate();
            Update();
        }

        private void OnCancelRequested(object sender, EventArgs e)
        {
            Controller.CancellationSource.Cancel();
        }

        /// <summary>
        /// The overlay is stored on Controller.HostPanel so OnOptimizationProgress and
        /// OnOptimizationFinished can reach it.
        /// </summary>
        private void OnOptimizationStarted(object sender, EventArgs e)
        {
            Controller.HostPanel = new ChartHostPanel();
            Controller.HostPanel.Dock = DockStyle.Fill;
            Controls.Add(Controller.HostPanel);
            Controller.HostPanel.BringToFront();
            Invalidate();
            Update();
        }

        private void OnOptimizationFinished(object sender, EventArgs e)
        {
            Controls.Remove(Controller.HostPanel);
            Controller.HostPanel = null;
            Invalidate();
            Update();
        }

        /// <summary>
        /// Progress is dropped when the event has no args or no host panel exists.
        /// </summary>
        private void OnOptimizationProgress(object sender, ProgressEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (Controller.HostPanel == null)
            {
                return;
            }
            Controller.HostPanel.ProgressBar.Value = e.GetProgress();
            Invalidate();
            Update();
        }

        public void SetBusy(bool busy)
        {
            Controller.SetBusy(busy);
        }

        /// <summary>
        /// Marks the controller busy and unlocks the strategy combo that ResetRows locked.
        /// </summary>
        public void OnRunClicked(object sender, EventArgs e)
        {
            SetBusy(true);
            strategyComboBox.Enabled = true;
        }

        public void OnStopClicked(object sender, EventArgs e)
        {
            Controller.Stop(StopReason.User);
        }

        private void OnShowChartClicked(object sender, EventArgs e)
        {
            ctlChart2.ShowBacktestReport(GetChart());
        }

        /// <summary>
        /// Only restyles the input; applying the value is handled elsewhere.
        /// </summary>
        private void OnQuantityValueChanged(object sender, EventArgs e)
        {
            PanelStyler.RefreshInput(quantityInput);
        }

        /// <summary>
        /// Passed to Invoke by RefreshGrid so the rebuild runs on the owner thread.
        /// </summary>
        private void RefreshGridCallback()
        {
            RefreshGrid();
        }

        /// <summary>
        /// The grid creates this editor from its type, so it has no direct reference to the panel.
        /// On click it walks up the parent chain from the grid to the owning StrategyEditorPanel
        /// and asks that panel to edit the clicked row.
        /// </summary>
        private sealed class ParamButtonEditor : GridButtonXEditControl
        {
            public ParamButtonEditor()
            {
                UseCellValueAsButtonText = true;
                base.Click += new EventHandler(OnButtonClick);
            }

            private void OnButtonClick(object sender, EventArgs e)
            {
                if (EditorCell == null)
                {
                    return;
                }
                if (EditorCell.GridRow == null)
                {
                    return;
                }
                StrategyEditorPanel panel = FindOwner(EditorCell.SuperGrid);
                if (panel == null)
                {
                    return;
                }
                panel.EditParameter(EditorCell.GridRow);
            }

            /// <summary>
            /// Walks up through Parent recursively; returns null if no ancestor is a
            /// StrategyEditorPanel.
            /// </summary>
            private StrategyEditorPanel FindOwner(Control control)
            {
                if (control == null)
                {
                    return null;
                }
                StrategyEditorPanel panel = control as StrategyEditorPanel;
                if (panel != null)
                {
                    return panel;
                }
                if (control.Parent == null)
                {
                    return null;
                }
                return FindOwner(control.Parent);
            }
        }
    }
}
