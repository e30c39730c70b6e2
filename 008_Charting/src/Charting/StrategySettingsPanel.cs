/*
 * A WinForms user control for choosing a strategy script, editing its parameters in a grid,
 * setting a quantity mode and amount, and picking backtest or real-market mode, all driving a
 * StrategyRunner the panel owns. The constructor forces a window handle and records the UI thread
 * id, so RefreshSignalList can marshal calls from other threads through Invoke. RunStrategy copies
 * the control values into the engine before each run. Engine events either pause the panel or
 * show, update and remove a progress overlay. Each panel joins a static registry when built and
 * leaves it in Dispose, which lets RefreshAll repopulate every live panel's signal list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using beeChart;
using beeChart.Resources;
using jallaLix;
using beeScripts;
using beeUI;

namespace Charting
{
	internal sealed class StrategySettingsPanel : UserControl
	{
		/// <summary>
		/// Registry of live panels: the constructor adds to it, Dispose removes from it, and
		/// RefreshAll walks it.
		/// </summary>
		public static List<StrategySettingsPanel> Instances;
		public StrategyRunner Engine;
		public frmSignalNotification SignalNotifier;

		/// <summary>
		/// Managed id of the thread that built the control. RefreshSignalList compares against it
		/// to decide whether it must marshal through Invoke.
		/// </summary>
		private int uiThreadId;

		static StrategySettingsPanel()
		{
			Instances = new List<StrategySettingsPanel>();
		}

		public StrategySettingsPanel()
		{
			InitializeComponent();
			// Forces the window handle to exist now, because Invoke needs a handle and
			// RefreshSignalList may be called from another thread before the panel is ever shown.
			CreateControl();
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			_ = Handle;
			uiThreadId = Thread.CurrentThread.ManagedThreadId;
			Instances.Add(this);
			// The notifier has to exist before the engine is built, since the Notifier property
			// just returns this field.
			SignalNotifier = new frmSignalNotification();
			Engine = new StrategyRunner(Notifier);

			StrategyCombo.Items.Clear();
			StrategyCombo.Items.Add(chartSignal.QuantityUnits);
			StrategyCombo.Items.Add(chartSignal.QuantityAmount);
			// Each index change raises OnQuantityModeChanged, which resets QuantityInput to 1 or
			// 100000. The saved quantity is therefore assigned after the saved mode.
			StrategyCombo.SelectedIndex = 1;
			StrategyCombo.SelectedIndex = (int)beeSettings.brameDor.AutoOrders.QuantityMode;
			QuantityInput.Value = (int)beeSettings.brameDor.AutoOrders.Quantity;
			checkBoxX1.Checked = beeSettings.brameDor.AutoOrders.NeverAskConfirm;

			ModeCombo.Items.Clear();
			ModeCombo.Items.Add("Backtest");
			ModeCombo.Items.Add("Real market");
			ModeCombo.SelectedIndex = 0;
			// Applies the Backtest label colour and disables the real-market-only controls even if
			// the index change raised no event.
			OnModeChanged(null, null);

			ParameterGrid.Font = Font;
			ParameterGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
			// Overrides the designer's read-only grid so parameter values can be typed in.
			// SetControlsEnabled then toggles ReadOnly while a run is active.
			ParameterGrid.PrimaryGrid.AllowEdit = true;
			ParameterGrid.PrimaryGrid.ReadOnly = false;
			ParameterGrid.PrimaryGrid.ShowRowDirtyMarker = false;
			ParameterGrid.PrimaryGrid.ShowEditingImage = false;
			ParameterGrid.PrimaryGrid.MultiSelect = false;
			ParameterGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;

			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			// A canvas luminance above 127 counts as a light theme and gets a dark maroon button
			// with white text. Darker themes get a brighter red with black text.
			if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
			{
				btnClosePosition.BackColor = Color.Maroon;
				btnClosePosition.TextColor = Color.White;
			}
			else
			{
				btnClosePosition.BackColor = Color.FromArgb(204, 0, 0);
				btnClosePosition.TextColor = Color.Black;
			}

			// A status change from the engine puts the panel in the same state as pressing Pause.
			// The progress events manage the overlay panel.
			Engine.StatusChanged += OnStatusChanged;
			((ChartStrategyBase)Engine).ProgressStarted += OnProgressStarted;
			Engine.ProgressFinished += OnProgressFinished;
			((ChartStrategyBase)Engine).ProgressChanged += OnProgressChanged;
			// Starts idle: the inputs and Run are enabled, while Pause, Report and Stop are
			// disabled.
			SetControlsEnabled(true);
			QuantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
			QuantityInput.ValueChanged += new EventHandler(OnQuantityChanged);
		}

		public double CurrentProfit
		{
			get { return Engine.GetCurrentProfit(); }
		}

		public double CurrentDrawdown
		{
			get { return Engine.GetCurrentDrawdown(); }
		}

		public string StrategyName
		{
			get { return Engine.SignalName.Value; }
		}

		public ctlChart2 Chart
		{
			get { return Engine.GetChart(); }
			// The getter reads from the engine but the setter goes through the ChartStrategyBase
			// view of it.
			set { ((ChartStrategyBase)Engine).SetChart(value); }
		}

		public frmSignalNotification Notifier
		{
			get { return SignalNotifier; }
		}

		/// <summary>
		/// The panel leaves the registry before anything else so RefreshAll stops reaching it. The
		/// Engine reference is only cleared.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Instances.Remove(this);
				if (SignalNotifier != null)
				{
					SignalNotifier.Dispose();
					SignalNotifier = null;
				}
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				Engine = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each panel marshals to its own UI thread inside RefreshSignalList, so this may be called
		/// from any thread.
		/// </summary>
		public static void RefreshAll()
		{
			foreach (StrategySettingsPanel panel in Instances)
			{
				panel.RefreshSignalList();
			}
		}

		/// <summary>
		/// Finds the entry whose text equals name and selects it. Returns false on a null or empty
		/// name or when nothing matches. The rebuild handler is detached around the index change,
		/// so parameter values already in the grid are kept; callers rebuild the grid themselves
		/// when they need to.
		/// </summary>
		private bool SelectSignal(string name)
		{
			if (string.IsNullOrEmpty(name))
				return false;

			int index = -1;
			int position = 0;
			foreach (SignalItem item in SignalCombo.Items)
			{
				if (!(item is SignalItem))
					continue;
				if (item.ToString() == name)
				{
					index = position;
					break;
				}
				position++;
			}

			if (index < 0)
				return false;

			SignalCombo.SelectedIndexChanged -= new EventHandler(RebuildParameterGrid);
			SignalCombo.SelectedIndex = index;
			SignalCombo.SelectedIndexChanged += new EventHandler(RebuildParameterGrid);
			return true;
		}

		/// <summary>
		/// Reloads the combo from EditorFileList.signals and sizes the drop-down to the widest name
		/// plus 32 pixels, but never narrower than the combo. For example, a longest name of 150 px
		/// gives 182, and a combo 200 px wide keeps 200. If the engine already holds a signal name
		/// it is reselected without a rebuild. Otherwise the previous text is reselected and the
		/// grid is rebuilt.
		/// </summary>
		public void RefreshSignalList()
		{
			if (IsDisposed || Disposing)
				return;

			if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
			{
				// Invoke blocks until the UI thread has run the refresh.
				Invoke(new MethodInvoker(InvokeRefresh));
				return;
			}

			Graphics graphics = Graphics.FromHwnd(SignalCombo.Handle);
			int width = 0;
			// Clearing the items drops the selection, so the current text is kept for reselection.
			string selectedText = SignalCombo.Text;
			SignalCombo.Items.Clear();
			foreach (KeyValuePair<string, StrategyScript> pair in EditorFileList.signals)
			{
				SignalItem item = new SignalItem(pair.Key);
				SignalCombo.Items.Add(item);
				if (graphics != null)
				{
					SizeF size = graphics.MeasureString(item.ToString(), SignalCombo.Font);
					if (size.Width > width)
						width = (int)size.Width;
				}
			}

			if (width > 0)
				width += 32;
			if (width < SignalCombo.Width)
				width = SignalCombo.Width;
			SignalCombo.DropDownWidth = width;

			if (!string.IsNullOrEmpty(Engine.SignalName.Value))
			{
				SelectSignal(Engine.SignalName.Value);
				return;
			}

			if (SelectSignal(selectedText))
				RebuildParameterGrid(null, null);
		}

		/// <summary>
		/// Index 0 is units with a default of 1, and index 1 is amount with a default of 100000.
		/// label1 repeats the chosen mode text.
		/// </summary>
		private void OnQuantityModeChanged(object sender, EventArgs e)
		{
			if (StrategyCombo.SelectedIndex == 0)
				QuantityInput.Value = 1;
			else
				QuantityInput.Value = 100000;
			label1.Text = StrategyCombo.Text;
		}

		/// <summary>
		/// Calls Engine.StartBacktest and re-enables the editing controls only when that call
		/// returns true. The Stop button reaches this method through OnSaveClicked.
		/// </summary>
		public bool SaveSettings(bool c = true)
		{
			bool result = Engine.StartBacktest(c);
			if (result)
				SetControlsEnabled(true);
			return result;
		}

		public void OnSaveClicked(object sender, EventArgs e)
		{
			SaveSettings(true);
		}

		/// <summary>
		/// Index 0 maps to Quantity mode and anything else to Amount. IsRunning is true only when
		/// "Real market" is chosen. The engine receives the signal text, the parameter grid and
		/// optional orders to replay. If the engine reports changes during a real-market run, the
		/// mode falls back to Backtest, which raises OnModeChanged.
		/// </summary>
		private bool RunStrategy(bool c, List<PrinoTec.EasyScript.Trade> orders)
		{
			Engine.Settings.QuantityMode = StrategyCombo.SelectedIndex == 0 ? calneVo.QuantityAmountMode.Quantity : calneVo.QuantityAmountMode.Amount;
			Engine.Settings.Quantity = QuantityInput.Value;
			Engine.IsRunning = ModeCombo.SelectedIndex == 1;
			bool result = Engine.Run(c, SignalCombo.Text, ParameterGrid, orders);
			if (Engine.HasChanges && Engine.IsRunning)
				ModeCombo.SelectedIndex = 0;
			return result;
		}

		/// <summary>
		/// The Run button handler. If the IsBacktesting flag set by OnPauseClick is on, this clears
		/// it, disables Run, enables Pause and returns without starting anything. Otherwise it
		/// needs a selected signal, locks the inputs and runs; if the run fails, SaveSettings may
		/// unlock them again.
		/// </summary>
		public void UpdateRunState(object sender, EventArgs e)
		{
			if (Engine.IsBacktesting.Value)
			{
				Engine.IsBacktesting.Value = false;
				btnRun.Enabled = false;
				btnPause.Enabled = true;
				return;
			}

			if (string.IsNullOrEmpty(SignalCombo.Text))
				return;

			SetControlsEnabled(false);
			if (!RunStrategy(false, null))
				SaveSettings(false);
		}

		/// <summary>
		/// Casts StrategySettings to ChartBacktestSettings, so any other settings type throws. The
		/// order matters: changing the mode index resets the quantity, so the rounded quantity
		/// comes after it. Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4.
		/// </summary>
		public void LoadTemplate(ChartTemplate template)
		{
			ChartBacktestSettings backtestSettings = (ChartBacktestSettings)template.StrategySettings;

			SaveSettings(false);
			RefreshSignalList();
			Engine.Settings = new calneVo.StrategySettings(backtestSettings.Settings);
			StrategyCombo.SelectedIndex = backtestSettings.Settings.QuantityMode == calneVo.QuantityAmountMode.Amount ? 1 : 0;
			QuantityInput.Value = (int)Math.Round(backtestSettings.Settings.Quantity);

			if (string.IsNullOrEmpty(backtestSettings.SignalName))
				return;
			if (!SelectSignal(backtestSettings.SignalName))
				return;

			// Loads the script defaults first, then overwrites every row whose name has a
			// non-empty template value. Names with no value in the template keep their defaults.
			RebuildParameterGrid(null, null);
			foreach (GridElement element in ParameterGrid.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;
				if (row == null)
					continue;
				string name = row.Cells[gridColumn1].Value.ToString();
				string value = string.Empty;
				if (!backtestSettings.Parameters.TryGetValue(name, out value))
					continue;
				if (string.IsNullOrEmpty(value))
					continue;
				row.Cells[gridColumn2].Value = value;
			}

			// The mode is set before SetControlsEnabled so that label4 and checkBoxX1 follow the
			// template's mode.
			ModeCombo.SelectedIndex = template.StrategySettings.RealMarket ? 1 : 0;
			SetControlsEnabled(false);

			// With an open backtest position the strategy runs without replaying orders. Otherwise
			// the template's orders are passed in.
			if (template.StrategySettings.HasBacktestOpenPosition)
			{
				if (!RunStrategy(true, null))
					SaveSettings(false);
				return;
			}

			if (!RunStrategy(true, template.StrategySettings.Orders))
				SaveSettings(false);
		}

		public void Reload()
		{
			Engine.Reload(true);
		}

		public string ReadSignalText(bool c, ref int e)
		{
			return Engine.GetStatusText(c, ref e);
		}

		public void RecordOrder(ctlChart2 chart, string text, int record)
		{
			Engine.ApplySettings(chart, text, record);
		}

		public void UpdatePrice(Guid id, double price, double quantity)
		{
			Engine.ProcessOrder(id, price, quantity);
		}

		public void CancelOrder(Guid id)
		{
			Engine.ClearSignal(id);
		}

		/// <summary>
		/// Hides Control.Validate. It starts a backtest and always returns true.
		/// </summary>
		public new bool Validate()
		{
			Engine.StartBacktest();
			return true;
		}

		public void OnEngineStatus(object sender, EventArgs e)
		{
			((ChartStrategyBase)Engine).ShowReport(ResourceMarkerTwo.Report);
		}

		private void OnChartButtonClick(object sender, EventArgs e)
		{
			ctlChart2.FocusChart(this.Chart);
		}

		/// <summary>
		/// Handler for the signal combo. Resolving the selected item also sets Engine.Script, so a
		/// selection alone changes the engine's script. Each row gets one cell per column so
		/// indexing by gridColumn1 and gridColumn2 works, and BeginDataUpdate and EndDataUpdate
		/// bracket the rebuild.
		/// </summary>
		public void RebuildParameterGrid(object sender, EventArgs e)
		{
			if (SignalCombo.SelectedIndex < 0)
				return;
			if (string.IsNullOrEmpty(SignalCombo.Text))
				return;

			SignalItem item = SignalCombo.SelectedItem as SignalItem;
			if (item == null)
				return;

			Engine.Script = EditorFileList.GetSignal(item.Name);
			if (Engine.Script == null)
				return;

			ParameterGrid.PrimaryGrid.BeginDataUpdate();
			ParameterGrid.PrimaryGrid.Rows.Clear();
			foreach (Param param in ((ScriptBase)Engine.Script).Params)
			{
				GridRow row = new GridRow();
				ParameterGrid.PrimaryGrid.Rows.Add(row);
				foreach (GridColumn column in ParameterGrid.PrimaryGrid.Columns)
				{
					row.Cells.Add(new GridCell());
				}
				row.Cells[gridColumn1].Value = param.DeclarationName;
				row.Cells[gridColumn2].Value = param.Value;
			}
			ParameterGrid.PrimaryGrid.EndDataUpdate();
		}

		/// <summary>
		/// Opens the selected signal in the editor. With nothing selected it starts a new strategy
		/// there instead.
		/// </summary>
		private void OnOpenEditorClick(object sender, EventArgs e)
		{
			SignalItem item = SignalCombo.SelectedItem as SignalItem;
			if (item is SignalItem)
			{
				frmEditor.Instance.BringToFront();
				frmEditor.Instance.Show();
				frmEditor.Instance.OpenSignal(item.Name);
				return;
			}

			frmEditor.Instance.Show();
			frmEditor.Instance.BringToFront();
			frmEditor.Instance.BtnNewStrategy_Click(null, null);
		}

		private void OnOptimizeClick(object sender, EventArgs e)
		{
		}

		private void OnStatusChanged(object sender, EventArgs e)
		{
			OnPauseClick(this, EventArgs.Empty);
		}

		/// <summary>
		/// Passing true means idle and editable, while false means a run is active. Pause is
		/// enabled only during a run that is not already paused. The real-market-only controls
		/// follow the mode, not the flag.
		/// </summary>
		private void SetControlsEnabled(bool enabled)
		{
			SignalCombo.Enabled = enabled;
			ModeCombo.Enabled = enabled;
			ParameterGrid.PrimaryGrid.ReadOnly = !enabled;
			StrategyCombo.Enabled = enabled;
			QuantityInput.Enabled = enabled;
			btnRun.Enabled = enabled;
			btnPause.Enabled = !enabled && !Engine.IsBacktesting.Value;
			btnReport.Enabled = !enabled;
			btnStop.Enabled = !enabled;
			label4.Enabled = ModeCombo.SelectedIndex == 1;
			checkBoxX1.Enabled = ModeCombo.SelectedIndex == 1;
		}

		private void OnPauseClick(object sender, EventArgs e)
		{
			btnPause.Enabled = false;
			btnRun.Enabled = true;
			// UpdateRunState checks this flag on the next Run click.
			Engine.IsBacktesting.Value = true;
		}

		private void OnModeChanged(object sender, EventArgs e)
		{
			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			// Light themes show Backtest in Green and real market in Red. Dark themes use
			// PaleGreen and Coral.
			if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
				label3.ForeColor = ModeCombo.SelectedIndex == 0 ? Color.Green : Color.Red;
			else
				label3.ForeColor = ModeCombo.SelectedIndex == 0 ? Color.PaleGreen : Color.Coral;
			label4.Enabled = ModeCombo.SelectedIndex == 1;
			checkBoxX1.Enabled = ModeCombo.SelectedIndex == 1;
		}

		/// <summary>
		/// Pauses first. A missing chart, source or position, or a quantity whose absolute value is
		/// below double.Epsilon, counts as no position and only shows a message. Otherwise an
		/// ExitAll trade at the last bar's close is serialized and applied like a recorded order.
		/// With 500 bars, Record is 499.
		/// </summary>
		private void OnClosePositionClick(object sender, EventArgs e)
		{
			string message = string.Empty;
			OnPauseClick(null, null);
			ctlChart2 chart = this.Chart;
			DataFeed.OpenPosition position = null;
			if (chart != null && chart.Source != null)
				position = chart.Source.OpenPosition;

			if (position == null || Math.Abs(position.Quantity) < double.Epsilon)
			{
				message = string.Format(ctlSidebarStrategy.NoOpenPosition, StrategyName, chart != null ? chart.Title : string.Empty);
				beeDialogs.ShowTaskMessage(ctlSidebarStrategy.ClosePositionTitle, message, true, null);
				return;
			}

			DataFeed.BarInterface lastBar = Engine.Bars.LastBar;
			if (lastBar == null)
				return;

			PrinoTec.EasyScript.Trade trade = new PrinoTec.EasyScript.Trade
			{
				Date = lastBar.Date,
				Price = lastBar.Close,
				Quantity = 0d,
				Record = Engine.Bars.Count - 1,
				Signal = PrinoTec.EasyScript.SignalType.ExitAll
			};
			message = TradeHelper.ToCsv(trade, Engine.Bars);
			Engine.ApplySettings(this.Chart, message, trade.Record);

			// The chart is non-null here, because a null chart returned early above.
			message = string.Format(ctlSidebarStrategy.PositionClosed, StrategyName, this.Chart.Title);
			beeDialogs.ShowTaskMessage(ctlSidebarStrategy.PositionClosedTitle, message, true, null);
		}

		private void OnConfirmCheckedChanged(object sender, EventArgs e)
		{
			// The checkbox is first set from NeverAskConfirm and writes straight through to
			// IsStopRequested.
			Engine.IsStopRequested = checkBoxX1.Checked;
		}

		/// <summary>
		/// Docks a fresh overlay over the whole panel. Invalidate followed by Update paints it
		/// immediately instead of waiting for the message loop.
		/// </summary>
		private void OnProgressStarted(object sender, EventArgs e)
		{
			Engine.ProgressPanel = new StatusProgressPanel();
			Engine.ProgressPanel.Dock = DockStyle.Fill;
			Controls.Add(Engine.ProgressPanel);
			Engine.ProgressPanel.BringToFront();
			base.Invalidate();
			base.Update();
		}

		private void OnProgressFinished(object sender, EventArgs e)
		{
			Controls.Remove(Engine.ProgressPanel);
			Engine.ProgressPanel = null;
			Refresh();
			base.Update();
		}

		/// <summary>
		/// Progress arriving before the overlay exists or after it is removed is ignored.
		/// </summary>
		private void OnProgressChanged(object sender, CompletionEventArgs e)
		{
			if (e == null)
				return;
			if (Engine.ProgressPanel == null)
				return;

			Engine.ProgressPanel.ProgressBar.Value = e.Progress;
			Refresh();
			base.Update();
		}

		private void OnQuantityChanged(object sender, EventArgs e)
		{
			QuantityInput.Refresh();
		}

		/// <summary>
		/// Delegate target for the Invoke call in RefreshSignalList.
		/// </summary>
		private void InvokeRefresh()
		{
			RefreshSignalList();
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(StrategySettingsPanel));
			this.ui_TableLayoutPanel_Content = new beeTableLayoutPanel();
			this.btnOpenEditor = new DevComponents.DotNetBar.ButtonX();
			this.label3 = new System.Windows.Forms.Label();
			this.SignalCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.ModeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.ui_TableLayoutPanel_Settings = new beeTableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.StrategyCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.QuantityInput = new DevComponents.Editors.IntegerInput();
			this.btnRun = new DevComponents.DotNetBar.ButtonX();
			this.btnReport = new DevComponents.DotNetBar.ButtonX();
			this.btnStop = new DevComponents.DotNetBar.ButtonX();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnOptimize = new DevComponents.DotNetBar.ButtonX();
			this.ui_TableLayoutPanel_Details = new beeTableLayoutPanel();
			this.gpnStrategy = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.gpnStrategyParameters = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.ParameterGrid = new beeSuperGrid();
			this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
			this.gpnQuantity = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.ui_TableLayoutPanel_Buttons = new beeTableLayoutPanel();
			this.btnClosePosition = new DevComponents.DotNetBar.ButtonX();
			this.btnPause = new DevComponents.DotNetBar.ButtonX();
			this.btnChart = new DevComponents.DotNetBar.ButtonX();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.ui_TableLayoutPanel_Content.SuspendLayout();
			this.ui_TableLayoutPanel_Settings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.QuantityInput)).BeginInit();
			this.ui_TableLayoutPanel_Details.SuspendLayout();
			this.gpnStrategy.SuspendLayout();
			this.gpnStrategyParameters.SuspendLayout();
			this.gpnQuantity.SuspendLayout();
			this.ui_TableLayoutPanel_Buttons.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ui_TableLayoutPanel_Content
			// 
			this.ui_TableLayoutPanel_Content.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ui_TableLayoutPanel_Content, "ui_TableLayoutPanel_Content");
			this.ui_TableLayoutPanel_Content.Controls.Add(this.btnOpenEditor, 2, 2);
			this.ui_TableLayoutPanel_Content.Controls.Add(this.label3, 1, 3);
			this.ui_TableLayoutPanel_Content.Controls.Add(this.SignalCombo, 1, 1);
			this.ui_TableLayoutPanel_Content.Controls.Add(this.ModeCombo, 2, 3);
			this.ui_TableLayoutPanel_Content.Controls.Add(this.label4, 1, 4);
			this.ui_TableLayoutPanel_Content.Controls.Add(this.checkBoxX1, 2, 4);
			this.ui_TableLayoutPanel_Content.Name = "ui_TableLayoutPanel_Content";
			// 
			// btnOpenEditor
			// 
			this.btnOpenEditor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOpenEditor, "btnOpenEditor");
			this.btnOpenEditor.Name = "btnOpenEditor";
			this.btnOpenEditor.Click += new System.EventHandler(this.OnOpenEditorClick);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// SignalCombo
			// 
			this.ui_TableLayoutPanel_Content.SetColumnSpan(this.SignalCombo, 2);
			this.SignalCombo.DisplayMember = "Text";
			resources.ApplyResources(this.SignalCombo, "cmbSelectedStrategy");
			this.SignalCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.SignalCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SignalCombo.FormattingEnabled = true;
			this.SignalCombo.Name = "cmbSelectedStrategy";
			this.SignalCombo.Sorted = true;
			this.SignalCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.SignalCombo.SelectedIndexChanged += new System.EventHandler(this.RebuildParameterGrid);
			// 
			// ModeCombo
			// 
			this.ModeCombo.DisplayMember = "Text";
			resources.ApplyResources(this.ModeCombo, "cmbMarketMode");
			this.ModeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ModeCombo.FormattingEnabled = true;
			this.ModeCombo.Name = "cmbMarketMode";
			this.ModeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ModeCombo.SelectedIndexChanged += new System.EventHandler(this.OnModeChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// checkBoxX1
			// 
			this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
			this.checkBoxX1.Name = "checkBoxX1";
			this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.checkBoxX1.CheckedChanged += new System.EventHandler(this.OnConfirmCheckedChanged);
			// 
			// ui_TableLayoutPanel_Settings
			// 
			resources.ApplyResources(this.ui_TableLayoutPanel_Settings, "ui_TableLayoutPanel_Settings");
			this.ui_TableLayoutPanel_Settings.Controls.Add(this.label1, 1, 2);
			this.ui_TableLayoutPanel_Settings.Controls.Add(this.label2, 1, 1);
			this.ui_TableLayoutPanel_Settings.Controls.Add(this.StrategyCombo, 2, 1);
			this.ui_TableLayoutPanel_Settings.Controls.Add(this.QuantityInput, 2, 2);
			this.ui_TableLayoutPanel_Settings.Name = "ui_TableLayoutPanel_Settings";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// StrategyCombo
			// 
			this.StrategyCombo.DisplayMember = "Text";
			resources.ApplyResources(this.StrategyCombo, "cmbQuantityMode");
			this.StrategyCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.StrategyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StrategyCombo.FormattingEnabled = true;
			this.StrategyCombo.Name = "cmbQuantityMode";
			this.StrategyCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.StrategyCombo.SelectedIndexChanged += new System.EventHandler(this.OnQuantityModeChanged);
			// 
			// QuantityInput
			// 
			this.QuantityInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.QuantityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.QuantityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.QuantityInput, "numQuantity");
			this.QuantityInput.MinValue = 1;
			this.QuantityInput.Name = "numQuantity";
			this.QuantityInput.ShowUpDown = true;
			this.QuantityInput.Value = 1;
			// 
			// btnRun
			// 
			this.btnRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnRun, "btnRun");
			this.btnRun.Name = "btnRun";
			this.btnRun.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnRun.Click += new System.EventHandler(this.UpdateRunState);
			// 
			// btnReport
			// 
			this.btnReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnReport, "btnReport");
			this.btnReport.Name = "btnReport";
			this.btnReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnReport.Click += new System.EventHandler(this.OnEngineStatus);
			// 
			// btnStop
			// 
			this.btnStop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnStop, "btnStop");
			this.btnStop.Name = "btnStop";
			this.btnStop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnStop.Click += new System.EventHandler(this.OnSaveClicked);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Image-6.png");
			this.imageList1.Images.SetKeyName(1, "Image-7.png");
			this.imageList1.Images.SetKeyName(2, "Copy8.png");
			// 
			// btnOptimize
			// 
			this.btnOptimize.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOptimize, "btnOptimize");
			this.btnOptimize.Name = "btnOptimize";
			this.btnOptimize.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnOptimize.Click += new System.EventHandler(this.OnOptimizeClick);
			// 
			// ui_TableLayoutPanel_Details
			// 
			this.ui_TableLayoutPanel_Details.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ui_TableLayoutPanel_Details, "ui_TableLayoutPanel_Details");
			this.ui_TableLayoutPanel_Details.Controls.Add(this.gpnStrategy, 0, 1);
			this.ui_TableLayoutPanel_Details.Controls.Add(this.gpnStrategyParameters, 0, 2);
			this.ui_TableLayoutPanel_Details.Controls.Add(this.gpnQuantity, 0, 3);
			this.ui_TableLayoutPanel_Details.Controls.Add(this.ui_TableLayoutPanel_Buttons, 0, 4);
			this.ui_TableLayoutPanel_Details.Name = "ui_TableLayoutPanel_Details";
			// 
			// gpnStrategy
			// 
			this.gpnStrategy.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpnStrategy.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ui_TableLayoutPanel_Details.SetColumnSpan(this.gpnStrategy, 4);
			this.gpnStrategy.Controls.Add(this.ui_TableLayoutPanel_Content);
			this.gpnStrategy.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.gpnStrategy, "gpnStrategy");
			this.gpnStrategy.Name = "gpnStrategy";
			// 
			// 
			// 
			this.gpnStrategy.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpnStrategy.Style.BackColorGradientAngle = 90;
			this.gpnStrategy.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpnStrategy.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnStrategy.Style.BorderBottomWidth = 1;
			this.gpnStrategy.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpnStrategy.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnStrategy.Style.BorderLeftWidth = 1;
			this.gpnStrategy.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnStrategy.Style.BorderRightWidth = 1;
			this.gpnStrategy.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnStrategy.Style.BorderTopWidth = 1;
			this.gpnStrategy.Style.CornerDiameter = 4;
			this.gpnStrategy.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpnStrategy.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpnStrategy.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpnStrategy.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpnStrategy.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpnStrategy.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// gpnStrategyParameters
			// 
			this.gpnStrategyParameters.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpnStrategyParameters.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ui_TableLayoutPanel_Details.SetColumnSpan(this.gpnStrategyParameters, 4);
			this.gpnStrategyParameters.Controls.Add(this.ParameterGrid);
			this.gpnStrategyParameters.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.gpnStrategyParameters, "gpnStrategyParameters");
			this.gpnStrategyParameters.Name = "gpnStrategyParameters";
			// 
			// 
			// 
			this.gpnStrategyParameters.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpnStrategyParameters.Style.BackColorGradientAngle = 90;
			this.gpnStrategyParameters.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpnStrategyParameters.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnStrategyParameters.Style.BorderBottomWidth = 1;
			this.gpnStrategyParameters.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpnStrategyParameters.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnStrategyParameters.Style.BorderLeftWidth = 1;
			this.gpnStrategyParameters.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnStrategyParameters.Style.BorderRightWidth = 1;
			this.gpnStrategyParameters.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnStrategyParameters.Style.BorderTopWidth = 1;
			this.gpnStrategyParameters.Style.CornerDiameter = 4;
			this.gpnStrategyParameters.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpnStrategyParameters.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpnStrategyParameters.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpnStrategyParameters.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpnStrategyParameters.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpnStrategyParameters.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// ParameterGrid
			// 
			resources.ApplyResources(this.ParameterGrid, "ui_SuperGrid");
			this.ParameterGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
			this.ParameterGrid.Text = "super1";
			this.ParameterGrid.Name = "ui_SuperGrid";
			// 
			// 
			// 
			this.ParameterGrid.PrimaryGrid.AllowEdit = false;
			this.ParameterGrid.PrimaryGrid.AllowRowHeaderResize = true;
			this.ParameterGrid.PrimaryGrid.AllowRowResize = true;
			this.ParameterGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
			this.ParameterGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.ParameterGrid.PrimaryGrid.Columns.Add(this.gridColumn1);
			this.ParameterGrid.PrimaryGrid.Columns.Add(this.gridColumn2);
			this.ParameterGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Triangle;
			this.ParameterGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
			this.ParameterGrid.PrimaryGrid.GroupByRow.WatermarkText = "Drag a column header here to group by that column";
			this.ParameterGrid.PrimaryGrid.MultiSelect = false;
			this.ParameterGrid.PrimaryGrid.ReadOnly = true;
			this.ParameterGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.ParameterGrid.PrimaryGrid.RowHeaderWidth = 40;
			this.ParameterGrid.PrimaryGrid.ShowCheckBox = false;
			this.ParameterGrid.PrimaryGrid.ShowDropShadow = false;
			this.ParameterGrid.PrimaryGrid.ShowRowGridIndex = true;
			this.ParameterGrid.PrimaryGrid.ShowTreeButton = false;
			// 
			// gridColumn1
			// 
			this.gridColumn1.AllowEdit = false;
			this.gridColumn1.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
			this.gridColumn1.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
			resources.ApplyResources(this.gridColumn1, "gridColumn1");
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.ReadOnly = true;
			this.gridColumn1.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
			this.gridColumn1.Width = 64;
			// 
			// gridColumn2
			// 
			this.gridColumn2.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.gridColumn2.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
			resources.ApplyResources(this.gridColumn2, "gridColumn2");
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
			this.gridColumn2.Width = 66;
			// 
			// gpnQuantity
			// 
			this.gpnQuantity.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpnQuantity.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ui_TableLayoutPanel_Details.SetColumnSpan(this.gpnQuantity, 4);
			this.gpnQuantity.Controls.Add(this.ui_TableLayoutPanel_Settings);
			this.gpnQuantity.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.gpnQuantity, "gpnQuantity");
			this.gpnQuantity.Name = "gpnQuantity";
			// 
			// 
			// 
			this.gpnQuantity.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpnQuantity.Style.BackColorGradientAngle = 90;
			this.gpnQuantity.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpnQuantity.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnQuantity.Style.BorderBottomWidth = 1;
			this.gpnQuantity.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpnQuantity.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnQuantity.Style.BorderLeftWidth = 1;
			this.gpnQuantity.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnQuantity.Style.BorderRightWidth = 1;
			this.gpnQuantity.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnQuantity.Style.BorderTopWidth = 1;
			this.gpnQuantity.Style.CornerDiameter = 4;
			this.gpnQuantity.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpnQuantity.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpnQuantity.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpnQuantity.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpnQuantity.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpnQuantity.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// ui_TableLayoutPanel_Buttons
			// 
			resources.ApplyResources(this.ui_TableLayoutPanel_Buttons, "ui_TableLayoutPanel_Buttons");
			this.ui_TableLayoutPanel_Details.SetColumnSpan(this.ui_TableLayoutPanel_Buttons, 4);
			this.ui_TableLayoutPanel_Buttons.Controls.Add(this.btnClosePosition, 0, 2);
			this.ui_TableLayoutPanel_Buttons.Controls.Add(this.btnStop, 2, 0);
			this.ui_TableLayoutPanel_Buttons.Controls.Add(this.btnPause, 1, 0);
			this.ui_TableLayoutPanel_Buttons.Controls.Add(this.btnRun, 0, 0);
			this.ui_TableLayoutPanel_Buttons.Controls.Add(this.btnReport, 0, 1);
			this.ui_TableLayoutPanel_Buttons.Controls.Add(this.btnOptimize, 2, 1);
			this.ui_TableLayoutPanel_Buttons.Controls.Add(this.btnChart, 1, 1);
			this.ui_TableLayoutPanel_Buttons.Name = "ui_TableLayoutPanel_Buttons";
			this.ui_TableLayoutPanel_Details.SetRowSpan(this.ui_TableLayoutPanel_Buttons, 3);
			// 
			// btnClosePosition
			// 
			this.btnClosePosition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnClosePosition.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.ui_TableLayoutPanel_Buttons.SetColumnSpan(this.btnClosePosition, 3);
			resources.ApplyResources(this.btnClosePosition, "btnClosePosition");
			this.btnClosePosition.Name = "btnClosePosition";
			this.btnClosePosition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnClosePosition.Click += new System.EventHandler(this.OnClosePositionClick);
			// 
			// btnPause
			// 
			this.btnPause.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnPause, "btnPause");
			this.btnPause.Name = "btnPause";
			this.btnPause.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnPause.Click += new System.EventHandler(this.OnPauseClick);
			// 
			// btnChart
			// 
			this.btnChart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnChart, "btnChart");
			this.btnChart.Name = "btnChart";
			this.btnChart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnChart.Click += new System.EventHandler(this.OnChartButtonClick);
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.ui_TableLayoutPanel_Details);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// StrategySettingsPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.Name = "ctlSidebarExpert";
			this.ui_TableLayoutPanel_Content.ResumeLayout(false);
			this.ui_TableLayoutPanel_Content.PerformLayout();
			this.ui_TableLayoutPanel_Settings.ResumeLayout(false);
			this.ui_TableLayoutPanel_Settings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.QuantityInput)).EndInit();
			this.ui_TableLayoutPanel_Details.ResumeLayout(false);
			this.gpnStrategy.ResumeLayout(false);
			this.gpnStrategyParameters.ResumeLayout(false);
			this.gpnQuantity.ResumeLayout(false);
			this.ui_TableLayoutPanel_Buttons.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Owns imageList1 and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private beeTableLayoutPanel ui_TableLayoutPanel_Content;
		private DevComponents.DotNetBar.ButtonX btnOpenEditor;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Sorted is on, so item indices follow sorted order, and SelectSignal's position count
		/// uses that same order.
		/// </summary>
		internal DevComponents.DotNetBar.Controls.ComboBoxEx SignalCombo;
		internal DevComponents.DotNetBar.Controls.ComboBoxEx ModeCombo;
		private System.Windows.Forms.Label label4;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;

		private beeTableLayoutPanel ui_TableLayoutPanel_Settings;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		internal DevComponents.DotNetBar.Controls.ComboBoxEx StrategyCombo;
		internal DevComponents.Editors.IntegerInput QuantityInput;

		private DevComponents.DotNetBar.ButtonX btnRun;
		private DevComponents.DotNetBar.ButtonX btnReport;
		private DevComponents.DotNetBar.ButtonX btnStop;
		private System.Windows.Forms.ImageList imageList1;
		private DevComponents.DotNetBar.ButtonX btnOptimize;

		private beeTableLayoutPanel ui_TableLayoutPanel_Details;
		private DevComponents.DotNetBar.Controls.GroupPanel gpnStrategy;
		private DevComponents.DotNetBar.Controls.GroupPanel gpnStrategyParameters;
		/// <summary>
		/// Column 1 holds parameter names and column 2 their values. The whole grid is passed to
		/// Engine.Run.
		/// </summary>
		internal beeSuperGrid ParameterGrid;
		private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
		private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2;
		private DevComponents.DotNetBar.Controls.GroupPanel gpnQuantity;

		private beeTableLayoutPanel ui_TableLayoutPanel_Buttons;
		private DevComponents.DotNetBar.ButtonX btnClosePosition;
		private DevComponents.DotNetBar.ButtonX btnPause;
		private DevComponents.DotNetBar.ButtonX btnChart;
		private DevComponents.DotNetBar.PanelEx panelEx1;
	}
}
