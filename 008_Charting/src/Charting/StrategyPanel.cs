/*
 * A WinForms control that lets the user pick a strategy script, edit its parameters in a grid,
 * choose quantity mode, quantity and order type, and run the script through the OrderSignalHandler
 * held in Engine. The constructor builds the engine, fills the combos from stored settings and
 * subscribes to engine events that show and remove a progress panel and react to completion.
 * PopulateParameters fills the script list and restores a selection, RebuildGrid turns the chosen
 * script's Params into grid rows, and RunStrategy writes the combo and grid values into the engine
 * before validating. SetEditable switches the controls between the editing state and the running
 * state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using beeChart;
using beeUI;
using beeScripts;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;

namespace Charting
{
    internal sealed partial class StrategyPanel : UserControl
    {
        /// <summary>
        /// Each panel adds itself here in its constructor and removes itself in Dispose(true), so
        /// RefreshAll reaches every panel built and not yet disposed.
        /// </summary>
        public static List<StrategyPanel> Instances = new List<StrategyPanel>();

        /// <summary>
        /// Created in the constructor and set to null in Dispose; the forwarding methods below read
        /// it with no null check.
        /// </summary>
        public OrderSignalHandler Engine;

        public jallaLix.frmSignalNotification Notification;

        /// <summary>
        /// Managed id of the thread that ran the constructor and created the window handle;
        /// PopulateParameters compares the current thread against it to decide whether to marshal
        /// through Invoke.
        /// </summary>
        private int workerThreadId;

        /// <summary>
        /// Holds applyButton, okButton, label and a components container, which Dispose releases.
        /// </summary>
        private ChartExtensions.OptionsPanelControls ui;

        public double GetTotalProfit()
        {
            return Engine.NetProfit;
        }

        public double GetOpenProfit()
        {
            return Engine.OpenPositionPl;
        }

        /// <summary>
        /// Returns the engine's strategy name, the same value GetStrategyName returns.
        /// </summary>
        public string GetSymbolText()
        {
            return Engine.strategyName.Value;
        }

        public beeChart.ctlChart2 GetChart()
        {
            return Engine.Chart;
        }

        public void SetChart(beeChart.ctlChart2 chart)
        {
            Engine.Chart = chart;
        }

        public jallaLix.frmSignalNotification GetNotification()
        {
            return Notification;
        }

        #region Constructor
        public StrategyPanel()
        {
            ui = new ChartExtensions.OptionsPanelControls();
            InitializeComponent();
            beeDialogs.AdjustFormControlsToFontSize(this);
            // The handle is forced into existence here so that Invoke in PopulateParameters works
            // even before the control is shown, on the same thread whose id is recorded next.
            if (!IsHandleCreated)
                CreateHandle();

            IntPtr handle = Handle;
            this.workerThreadId = Thread.CurrentThread.ManagedThreadId;

            Instances.Add(this);
            this.Notification = new jallaLix.frmSignalNotification();

            // The engine gets the same notification form that GetNotification returns; Dispose
            // disposes that form.
            Engine = new OrderSignalHandler(GetNotification());
            signalCombo.Items.Clear();
            signalCombo.Items.Add(beeChart.Resources.chartSignal.GetPromptText());
            signalCombo.Items.Add(beeChart.Resources.chartSignal.GetCaptionText());

            // Index 1 is a default that the stored setting replaces on the next line; the combo
            // has only two items, so the stored value must be 0 or 1 or the assignment throws.
            signalCombo.SelectedIndex = 1;
            signalCombo.SelectedIndex = beeChart.Resources.DataManager.GetQuantityAmountSetting(910, 930);
            quantityInput.Value = beeChart.Resources.DataManager.GetQuantitySetting(581, 616);
            neverAskCheck.Checked = beeSettings.brameDor.AutoOrders.NeverAskConfirm;

            orderTypeCombo.Items.Clear();
            // Two order types: index 0 runs directly, index 1 makes RunStrategy set
            // Engine.IsDeferred, and LoadTemplate maps a RealMarket template to index 1.
            orderTypeCombo.Items.Add(beeChart.Resources.frmEditData.DecodeString(typeof(ControllerSelectionForm), 1554628953, 7));
            orderTypeCombo.Items.Add(beeChart.Resources.frmOrderCancelOrder.DecodeString(771365021, 7, 31));
            orderTypeCombo.SelectedIndex = 0;
            // Called directly so the mode label color and the never-ask controls match index 0
            // before the user changes anything.
            OnOrderTypeChanged(null, null);

            parameterGrid.Font = Font;
            parameterGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
            beeChart.frmSelectChartGroup.ApplyGridPanelFlags(parameterGrid.PrimaryGrid, true, 26, 91);
            parameterGrid.PrimaryGrid.ReadOnly = false;
            parameterGrid.PrimaryGrid.ShowRowHeaders = false;
            beeChart.frmSelectChartGroup.ApplyGridPanelFlags(parameterGrid.PrimaryGrid, false, 344, 283);
            parameterGrid.PrimaryGrid.MultiSelect = false;
            parameterGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;

            // When the canvas luminance is above 127 the apply button gets dark maroon with white
            // text, otherwise the brighter red (204, 0, 0) with black text; OnOrderTypeChanged
            // uses the same threshold.
            if (calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
            {
                ui.applyButton.BackColor = System.Drawing.Color.Maroon;
                ui.applyButton.TextColor = System.Drawing.Color.White;
            }
            else
            {
                ui.applyButton.BackColor = System.Drawing.Color.FromArgb(204, 0, 0);
                ui.applyButton.TextColor = System.Drawing.Color.Black;
            }

            // Finished goes through the stop handler, Starting and Started add and remove the
            // progress panel, and Progress moves its bar.
            Engine.Finished += new EventHandler<EventArgs>(OnEngineFinished);
            Engine.Starting += new EventHandler<EventArgs>(OnEngineStarting);
            Engine.Started += new EventHandler<EventArgs>(OnEngineStarted);
            Engine.Progress += new EventHandler<CodeEventArgs>(OnEngineProgress);

            // Puts the panel in the editing state: inputs and OK enabled, stop, report and
            // backtest disabled.
            SetEditable(true);
            quantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.MouseDown;
            // Subscribed only after quantityInput.Value was set from settings, so the initial load
            // does not run the handler.
            quantityInput.ValueChanged += new EventHandler(OnQuantityValueChanged);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the panel first keeps RefreshAll from calling PopulateParameters on a
                // panel being torn down.
                Instances.Remove(this);
                if (Notification != null)
                {
                    Notification.Dispose();
                    // Fields are nulled after disposal so a second Dispose(true) skips them;
                    // Engine itself is only dropped, not disposed, here.
                    Notification = null;
                }
                if (ui.components != null)
                {
                    ui.components.Dispose();
                    ui.components = null;
                }
                Engine = null;
            }
            base.Dispose(disposing);
        }

        public static void RefreshAll()
        {
            // PopulateParameters marshals to each panel's creating thread when needed, so this
            // loop can be called from any thread.
            foreach (StrategyPanel panel in Instances)
            {
                panel.PopulateParameters();
            }
        }

        /// <summary>
        /// Finds the first combo item whose text equals name exactly (case-sensitive) and selects
        /// it; returns false for a null or empty name or when nothing matches.
        /// </summary>
        private bool SelectScript(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            int index = -1;
            int position = 0;
            foreach (TextWrapper item in sourceCombo.Items)
            {
                if (item.ToString() == name)
                {
                    index = position;
                    break;
                }
                position++;
            }

            if (index < 0)
                return false;

            // RebuildGrid is detached during the assignment so selecting the item does not rebuild
            // the grid and wipe parameter values; callers that need fresh rows call RebuildGrid
            // themselves, as LoadTemplate does.
            sourceCombo.SelectedIndexChanged -= new EventHandler(RebuildGrid);
            sourceCombo.SelectedIndex = index;
            sourceCombo.SelectedIndexChanged += new EventHandler(RebuildGrid);
            return true;
        }

        public void PopulateParameters()
        {
            // Guards against callers such as RefreshAll reaching a panel that is closing.
            if (IsDisposed || Disposing)
                return;

            if (Thread.CurrentThread.ManagedThreadId != workerThreadId)
            {
                // Invoke blocks until the creating thread runs InvokePopulateParameters, which
                // re-enters this method on the right thread.
                Invoke(new MethodInvoker(InvokePopulateParameters));
                return;
            }

            Graphics graphics = Graphics.FromHwnd(sourceCombo.Handle);
            int width = 0;
            // Saved before Clear so the earlier selection can be restored by name afterwards.
            string previousText = sourceCombo.Text;
            sourceCombo.Items.Clear();

            foreach (KeyValuePair<string, StrategyScript> signal in jallaLix.EditorFileList.signals)
            {
                TextWrapper item = new TextWrapper(signal.Key);
                sourceCombo.Items.Add(item);
                SizeF size = graphics.MeasureString(item.ToString(), sourceCombo.Font);
                if (size.Width > width)
                    width = (int)size.Width;
            }

            // Adds 32 pixels to the widest measured item, then never goes below the combo's own
            // width: widest text 150 gives 182, but a combo 200 wide keeps 200; an empty list also
            // ends at the combo width.
            if (width > 0)
                width += 32;

            if (width < sourceCombo.Width)
                width = sourceCombo.Width;

            sourceCombo.DropDownWidth = width;

            // The name the engine last ran takes precedence over the previous text, and the grid
            // is not rebuilt, so parameters shown for a running strategy stay as they are.
            if (!string.IsNullOrEmpty(Engine.strategyName.Value))
            {
                SelectScript(Engine.strategyName.Value);
                return;
            }

            if (!SelectScript(previousText))
                RebuildGrid(null, null);
        }

        /// <summary>
        /// Index 0 is fixed quantity (see RunStrategy) and resets the value to 1; any other index
        /// is amount and resets it to 100000.
        /// </summary>
        private void OnQuantityModeChanged(object sender, EventArgs e)
        {
            if (signalCombo.SelectedIndex != 0)
                quantityInput.Value = 100000;
            else
                quantityInput.Value = 1;

            ui.label.Text = signalCombo.Text;
        }

#region Trade
        /// <summary>
        /// Returns the engine's CanRun result and returns to the editing state only when it
        /// succeeds; with showMessages false this is used to quietly unlock the panel after a
        /// failed run.
        /// </summary>
        public bool TrySave(bool showMessages = true)
        {
            bool r = Engine.CanRun(showMessages);
            if (r)
                SetEditable(true);
            return r;
        }

        public void OnSaveClicked(object sender, EventArgs e)
        {
            TrySave(true);
        }

        /// <summary>
        /// Quantity mode and amount are written into Engine.settings, and IsDeferred is set, before
        /// ValidateTrades is called; trades is null for a fresh run and the template's orders when
        /// resuming.
        /// </summary>
        bool RunStrategy(bool applyLayoutSettings, List<PrinoTec.EasyScript.Trade> trades)
        {
            beeChart.frmSelectChartGroup.SetStrategyQuantityMode(Engine.settings,
                signalCombo.SelectedIndex == 0 ? QuantityAmountMode.FixedQuantity : QuantityAmountMode.Amount,
                '\u0361', 887);
            ChartSelectionForm.SetQuantityAmount(Engine.settings, quantityInput.Value, '\u01DE', 408);

            Engine.IsDeferred = orderTypeCombo.SelectedIndex == 1;

            bool ret = Engine.ValidateTrades(
                applyLayoutSettings,
                sourceCombo.Text,
                parameterGrid,
                trades);

            // After a deferred run that reports changes, the order type combo goes back to index
            // 0; IsDeferred, already set above, is not touched here.
            if (Engine.hasChanges)
            {
                if (Engine.IsDeferred)
                {
                    orderTypeCombo.SelectedIndex = 0;
                }
            }

            return ret;
        }

        public void OnRunClicked(object sender, EventArgs e)
        {
            // A set ErrorRaised flag (set by OnStopClicked) makes this click only clear it,
            // disable OK and enable stop, without starting a run.
            if (Engine.ErrorRaised.Value)
            {
                Engine.ErrorRaised.Value = false;
                ui.okButton.Enabled = false;
                stopButton.Enabled = true;
                return;
            }

            if (string.IsNullOrEmpty(sourceCombo.Text))
                return;

            // Inputs are locked before running; if the run fails, TrySave(false) unlocks them when
            // CanRun allows.
            SetEditable(false);
            if (!RunStrategy(false, null))
                TrySave(false);
        }

        public void LoadTemplate(beeChart.ChartTemplate template)
        {
            TrySave(false);
            PopulateParameters();

            beeChart.ChartStrategySettings backtestSettings = template.StrategySettings;
            // The template's settings are copied into a new StrategySettings before the combos are
            // set from them.
            Engine.settings = new StrategySettings(backtestSettings.Settings);
            signalCombo.SelectedIndex = ProgressPanel2.GetQuantityMode(backtestSettings.Settings, 265, 348) == QuantityAmountMode.Amount ? 1 : 0;
            // The stored amount is rounded with Math.Round's default to-even rule, so 2.5 becomes
            // 2 and 3.5 becomes 4.
            quantityInput.Value = (int)Math.Round(beeChart.Resources.frmSelectChart.ReadQuantityAmount(backtestSettings.Settings, '\u0237', 604));

            string scriptName = beeChart.Resources.frmSelectChart.GetChartName(backtestSettings, '\u00A8', '\u00DD');
            // With no script name, or one not in the list, the method ends here: settings and
            // quantity are applied but the grid and order type are left as they were.
            if (string.IsNullOrEmpty(scriptName) || !SelectScript(scriptName))
                return;

            // Needed because SelectScript suppresses RebuildGrid; this fills the grid with the
            // script's defaults before template values overwrite them.
            RebuildGrid(null, null);

            foreach (GridElement element in parameterGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                    continue;

                string name = row.Cells[nameColumn].Value.ToString();
                string value;
                // Parameters missing from the template, or stored as empty, keep the script's
                // default value.
                if (!backtestSettings.Parameters.TryGetValue(name, out value))
                    continue;
                if (string.IsNullOrEmpty(value))
                    continue;

                row.Cells[valueColumn].Value = value;
            }

            orderTypeCombo.SelectedIndex = backtestSettings.RealMarket ? 1 : 0;
            SetEditable(false);

            // With an open backtest position the run starts without the template's orders;
            // otherwise those orders are passed in. Both runs apply layout settings.
            if (backtestSettings.HasBacktestOpenPosition)
            {
                if (!RunStrategy(true, null))
                    TrySave(false);
                return;
            }

            if (!RunStrategy(true, backtestSettings.Orders))
                TrySave(false);
        }

        public void StartEngine()
        {
            Engine.RedrawSignals(true);
        }

        public string ReadSignal(bool force, ref int count)
        {
            return Engine.GetTitleText(force, ref count);
        }

        public void BindChart(ctlChart2 chart, string indyName, int indyCount)
        {
            Engine.Execute(chart, indyName, indyCount);
        }

        public void UpdatePosition(Guid id, double val, double val2)
        {
            Engine.ApplyOrderChange(id, val, val2);
        }

        public void RemovePosition(Guid id)
        {
            Engine.ResetOrderState(id);
        }

        /// <summary>
        /// Always returns true after the engine assigns profit and loss to the chart.
        /// </summary>
        public bool Stop()
        {
            Engine.AssignPlToChart();
            return true;
        }

        /// <summary>
        /// Opens the engine's full report dialog.
        /// </summary>
        public void OnStartClicked(object sender, EventArgs e)
        {
            Engine.ShowReportDialog(ReportOption.Full);
        }

        private void OnSettingsClicked(object sender, EventArgs e)
        {
            beeChart.ctlChart2.RaiseSettingsChanged(GetChart());
        }
#endregion

#region Strategy
        public void RebuildGrid(object sender, EventArgs e)
        {
            // Three guards leave the grid unchanged: no selection, empty text, or an item that is
            // not a TextWrapper.
            if (sourceCombo.SelectedIndex < 0)
                return;

            if (string.IsNullOrEmpty(sourceCombo.Text))
                return;

            TextWrapper item = sourceCombo.SelectedItem as TextWrapper;
            if (item == null)
                return;

            Engine.script = ChartGroupForm.GetStrategyScript(item.Value(), 521, '\u0233');
            // A script that cannot be found leaves Engine.script null and the old rows in place.
            if (Engine.script == null)
                return;

            parameterGrid.PrimaryGrid.BeginDataUpdate();
            parameterGrid.PrimaryGrid.Rows.Clear();

            foreach (Param param in Engine.script.Params)
            {
                GridRow row = new GridRow();
                parameterGrid.PrimaryGrid.Rows.Add(row);

                // Each row gets one cell per column so indexing by nameColumn and valueColumn
                // works wherever those columns sit.
                for (int i = 0; i < parameterGrid.PrimaryGrid.Columns.Count; i++)
                    row.Cells.Add(new GridCell());

                row.Cells[nameColumn].Value = param.DeclarationName;
                row.Cells[valueColumn].Value = param.Value;
            }

            parameterGrid.PrimaryGrid.EndDataUpdate();
        }

        private void OnEditScriptClicked(object sender, EventArgs e)
        {
            // With no script selected the editor opens on a new strategy; otherwise it opens the
            // selected one.
            TextWrapper item = sourceCombo.SelectedItem as TextWrapper;
            if (item == null)
            {
                jallaLix.frmEditor.Instance.BringToFront();
                jallaLix.frmEditor.Instance.Show();
                jallaLix.frmEditor.Instance.BtnNewStrategy_Click(null, null);
                return;
            }

            jallaLix.frmEditor.Instance.BringToFront();
            jallaLix.frmEditor.Instance.Show();
            jallaLix.frmEditor.Instance.OpenSignal(item.Value());
        }

        private void OnOptionsClicked(object sender, EventArgs e)
        {
        }

        private void OnEngineFinished(object sender, EventArgs e)
        {
            // Finishing takes the same path as pressing stop, so the button states and ErrorRaised
            // end up identical.
            OnStopClicked(this, EventArgs.Empty);
        }

        private void SetEditable(bool editable)
        {
            sourceCombo.Enabled = editable;
            orderTypeCombo.Enabled = editable;
            parameterGrid.PrimaryGrid.ReadOnly = !editable;
            signalCombo.Enabled = editable;
            quantityInput.Enabled = editable;
            ui.okButton.Enabled = editable;
            // Stop is enabled only while running and no error flag is set.
            stopButton.Enabled = !editable && !Engine.ErrorRaised.Value;
            reportButton.Enabled = !editable;
            backtestButton.Enabled = !editable;
            // The never-ask controls depend only on the order type being index 1, not on the
            // editable state.
            neverAskLabel.Enabled = orderTypeCombo.SelectedIndex == 1;
            neverAskCheck.Enabled = orderTypeCombo.SelectedIndex == 1;
        }

        private void OnStopClicked(object sender, EventArgs e)
        {
            stopButton.Enabled = false;
            ui.okButton.Enabled = true;
            // Stopping sets ErrorRaised; the next Run click consumes it in OnRunClicked instead of
            // starting a run.
            Engine.ErrorRaised.Value = true;
        }

        private void OnOrderTypeChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
            {
                // On a light canvas the colors come from ChartOrder.PickColor for index 0 and
                // GetAlertColor otherwise; a dark canvas uses PaleGreen and Coral.
                modeLabel.ForeColor = orderTypeCombo.SelectedIndex == 0
                    ? ChartOrder.PickColor(342, '\u0127')
                    : beeChart.Resources.frmStrategySettings.GetAlertColor(358, 311);
            }
            else
            {
                modeLabel.ForeColor = orderTypeCombo.SelectedIndex == 0 ? Color.PaleGreen : Color.Coral;
            }

            neverAskLabel.Enabled = orderTypeCombo.SelectedIndex == 1;
            neverAskCheck.Enabled = orderTypeCombo.SelectedIndex == 1;
        }

        private void OnAddSignalClicked(object sender, EventArgs e)
        {
            string message = string.Empty;
            // Any current run is put into the stopped state before a trade is added.
            OnStopClicked(null, null);

            ctlChart2 chart = GetChart();
            DataFeed.OpenPosition position = null;
            if (chart != null)
            {
                DataFeed.IChartSource source = chart.Source;
                if (source != null)
                    position = ChartOrder.FindOpenPosition(source, '\u02C4', 724);
            }

            // Shows a message and stops when there is no chart, source or position, or the
            // position quantity is zero; chart?.Title covers the missing chart.
            if (position == null || Math.Abs(position.Quantity) < double.Epsilon)
            {
                message = string.Format(beeChart.Resources.ctlSidebarStrategy.LookupStringTwo(), GetSymbolText(), chart?.Title);
                beeDialogs.ShowTaskMessage(beeChart.Resources.ctlSidebarStrategy.LookupStringThree(), message, true, null);
                return;
            }

            DataFeed.BarInterface bar = SeriesStyle.GetLastBar(Engine.barSeries, 572, 624);
            if (bar == null)
                return;

            PrinoTec.EasyScript.Trade newTrade = new PrinoTec.EasyScript.Trade();
            newTrade.Date = bar.Date;
            newTrade.Price = bar.Close;
            newTrade.Quantity = 0d;
            // The trade sits on the last bar at its close price: with 250 bars the record is 249.
            newTrade.Record = Engine.barSeries.Count - 1;
            newTrade.Signal = PrinoTec.EasyScript.SignalType.EasyTeller;

            message = ExportHelpers.FormatTradeRecord(newTrade, Engine.barSeries);
            // The formatted trade record goes to Execute in place of an indicator name, with the
            // bar index as the count.
            Engine.Execute(GetChart(), message, newTrade.Record);

            // The chart is known to be non-null here because a position was found through it.
            message = string.Format(beeChart.Resources.ctlSidebarStrategy.LookupStringOne(), GetSymbolText(), GetChart().Title);
            beeDialogs.ShowTaskMessage(beeChart.Resources.ctlSidebarStrategy.LookupStringFour(), message, true, null);
        }

        private void OnNeverAskChanged(object sender, EventArgs e)
        {
            // The checkbox writes straight into the engine's isStopRequested flag.
            Engine.isStopRequested = neverAskCheck.Checked;
        }
#endregion

#region Progress
        void OnEngineStarting(object sender, EventArgs e)
        {
            // A fill-docked progress panel covers the controls; Invalidate and Update repaint it
            // at once so it shows before the engine continues.
            Engine.Context = new ProgressPanel();
            Engine.Context.Dock = DockStyle.Fill;
            Controls.Add(Engine.Context);
            Engine.Context.BringToFront();
            this.Invalidate();
            this.Update();
        }

        void OnEngineStarted(object sender, EventArgs e)
        {
            // Removes the progress panel and clears Context, after which OnEngineProgress ignores
            // further updates.
            Controls.Remove(Engine.Context);
            Engine.Context = null;
            beeChart.Resources.frmEditData.RedrawControl(this, '\u0081', 136);
            this.Update();
        }

        void OnEngineProgress(object sender, CodeEventArgs e)
        {
            if (e == null)
                return;

            // Progress that arrives before Starting or after Started has no panel to update and is
            // dropped.
            if (Engine.Context == null)
                return;

            Engine.Context.ProgressBar.Value = e.GetCode();
            this.Update();
        }
#endregion

        private void OnQuantityValueChanged(object sender, EventArgs e)
        {
            beeChart.Resources.frmSelectChart.ResetVisualInput(quantityInput, 744, 698);
        }

        /// <summary>
        /// Parameterless wrapper so PopulateParameters can be passed as a MethodInvoker.
        /// </summary>
        private void InvokePopulateParameters()
        {
            PopulateParameters();
        }

        /// <summary>
        /// The strategy selected in the panel's list (empty until the list is loaded and one is chosen).
        /// </summary>
        public string GetCurrentName()
        {
            return sourceCombo.Text;
        }

        /// <summary>
        /// The strategy the engine last ran.
        /// </summary>
        public string GetStrategyName()
        {
            return Engine.strategyName.Value;
        }
    }
}
