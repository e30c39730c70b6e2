// ControllerSelectionForm stands in App.ChartSettings (ChartDialogs holds another version of it).
using ControllerSelectionForm = App.ChartSettings.ControllerSelectionForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

using calneVo;
using miraFen;
using jallaLix;
using beeScripts;
using beeUI;

namespace App.Charting
{
	/// <summary>
	/// User control for choosing a strategy script, editing its parameters and trade quantity, and
	/// starting a backtest or optimization through its BacktestController. Controller events are
	/// turned into private window messages sent or posted to this control's own handle. WndProc
	/// then runs the matching panel change on the thread that owns that handle.
	/// </summary>
	internal sealed class StrategyEditorPanel : UserControl
	{
		/// <summary>
		/// Private message ids, one per case in WndProc. 1025 is WM_USER (1024) plus one, so these
		/// ids stay above the range the system defines.
		/// </summary>
		private const uint MessageShowChartOptions = 1025;
		private const uint MessageRemoveChartOptions = 1026;
		private const uint MessageChartOptionsProgress = 1027;
		private const uint MessageShowProgress = 1028;
		private const uint MessageHideProgress = 1029;
		private const uint MessageResetProgress = 1030;
		private const uint MessageUpdateProgress = 1031;
		private const uint MessageReloadSignals = 1032;
		private const uint MessageApplyTemplate = 1033;

		/// <summary>
		/// Built once in the constructor from the forced handle and used for every SendMessage and
		/// PostMessage. HandleRef keeps this control reachable while the native call runs.
		/// </summary>
		private readonly HandleRef handleRef;
		/// <summary>
		/// Each live panel is added here by the constructor and removed by Dispose(true).
		/// NotifyInstancesRefresh walks this list, so the list must not change while that loop
		/// runs, or the enumeration throws.
		/// </summary>
		public static List<StrategyEditorPanel> Instances;
		public BacktestController Strategy;
		/// <summary>
		/// Parameters the user has edited or reset, keyed by parameter name. ReloadSignals
		/// snapshots this to restore ranges and values, and OnSignalChanged clears it because the
		/// entries belong to the previous script.
		/// </summary>
		private Dictionary<string, Param> parameters;
		private IContainer components;
		private ButtonX btnSettings;
		private DataGridViewTextBoxColumn colName;
		private DataGridViewTextBoxColumn colValue;
		private DataGridViewButtonColumn colButton;
		private beeTableLayoutPanel tlpMain;
		private beeTableLayoutPanel tlpSignal;
		private beeTableLayoutPanel tlpQuantity;
		private Label lblQuantity;
		// The optimization time estimate: the control the tree holds as App.ChartSettings.OptimizationTimeControl
		// (BindSource / TryStartEstimation are the BindStrategy / TryStartOptimization this file calls).
		private App.ChartSettings.OptimizationTimeControl optimizationEstimate;
		private System.Windows.Forms.Timer timer;
		private ToolTip toolTip;
		private beeSuperGrid dgParams;
		private GridColumn gcValue;
		private GroupPanel grpQuantity;
		internal ComboBoxEx signalCombo;
		internal ComboBoxEx chartCombo;
		private ButtonX btnRefreshCharts;
		private beeDoubleInput quantityInput;

		/// <summary>
		/// Hand-off slot between SetTemplate and the MessageApplyTemplate case. WndProc empties it
		/// with Set(null) and applies the result, so a stored template is applied at most once.
		/// </summary>
		private ThreadSafeObject<ChartTemplate> chartTemplate;
		/// <summary>
		/// Managed id of the thread that ran the constructor.
		/// </summary>
		private int ownerThreadId;
		/// <summary>
		/// Created by ShowProgressPanel and disposed and set to null by HideProgressPanel. It is
		/// null whenever no run progress is shown.
		/// </summary>
		private OptimizationProgressPanel progressPanel;
		private ButtonX btnEditSignal;
		private ButtonX btnStart;
		private ButtonX btnAnalyzer;
		private Label lblQuantityMode;
		private ButtonX btnStop;
		private ButtonX btnApplyToStrategy;
		private GroupPanel grpSignal;
		private GroupPanel grpParameters;
		private GridColumn gcDeclName;
		private GridColumn gcButton;
		private PanelEx pnlMain;

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Registers the resource resolver and creates the shared instance list before any panel is
		/// built.
		/// </summary>
		static StrategyEditorPanel()
		{
			miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
			Instances = new List<StrategyEditorPanel>();
		}

		/// <summary>
		/// Returns the value held in the controller's NetProfit, read through the shared
		/// thread-safe helper.
		/// </summary>
		public double ReadMinimumPrice()
		{
			return EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(Strategy.NetProfit, 'Ņ', 'Ă');
		}

		/// <summary>
		/// Returns the value held in the controller's OpenProfitLoss, read the same way.
		/// </summary>
		public double ReadMaximumPrice()
		{
			return EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(Strategy.OpenProfitLoss, '˘', 'ʟ');
		}

		public CancellationTokenSource GetCancellationSource()
		{
			return Strategy.cancellation;
		}

		public string GetStrategyName()
		{
			return Strategy.GetStrategyName();
		}

		public ctlChart GetSelectedChart()
		{
			return Strategy.GetChart();
		}

		public void SetSelectedChart(ctlChart chart)
		{
			Strategy.SetChart(chart);
		}

		/// <summary>
		/// Index 0 of chartCombo is the first entry added in the constructor and means
		/// FixedQuantity. Any other index, including -1 with nothing selected, gives Amount.
		/// </summary>
		public QuantityAmountMode GetQuantityMode()
		{
			if (chartCombo.SelectedIndex != 0)
				return QuantityAmountMode.Amount;
			return QuantityAmountMode.FixedQuantity;
		}

		public double GetQuantityInput()
		{
			return quantityInput.Value;
		}

		/// <summary>
		/// The order of steps matters here. InitializeComponent builds and wires the child
		/// controls, and the handle is forced before handleRef, which is readonly and can only be
		/// set in the constructor. Only then are controller events hooked, so their messages always
		/// have a window to reach.
		/// </summary>
		public StrategyEditorPanel()
		{
			chartTemplate = new ThreadSafeObject<ChartTemplate>(null);
			Strategy = new BacktestController();
			parameters = new Dictionary<string, Param>();

			InitializeComponent();
			ResumeLayout();

			// Forcing the handle means messages posted by controller events before the panel is
			// first shown still have a target window.
			if (!IsHandleCreated)
				CreateHandle();
			handleRef = new HandleRef(this, Handle);

			ownerThreadId = Thread.CurrentThread.ManagedThreadId;

			Instances.Add(this);

			// The two entries are added in this fixed order: index 0 means FixedQuantity and index
			// 1 means Amount in every mode check. Setting SelectedIndex raises
			// OnQuantityModeChanged when the index changes, which resets the quantity to 1 or
			// 100000. For that reason the stored amount is written afterwards.
			chartCombo.Items.Add(miraFen.Resources.chartSignal.GetStrategyLabel());
			chartCombo.Items.Add(miraFen.Resources.chartSignal.GetOptimizationLabel());
			chartCombo.SelectedIndex = KagiStyleForm.GetChartMode(136, 167);

			quantityInput.Value = miraFen.Resources.frmStrategySettings.GetQuantityAmount('ś', 305);
			quantityInput.AllowEmptyState = false;
			quantityInput.ValueChangedTrigger = eTriggerType.OnIdle;
			quantityInput.ValueChanged += new EventHandler(OnQuantityValueChanged);

			// Completed's handler returns a bool. OnBeforeStart returns false when the panel is
			// disposed or the script has too many parameter combinations.
			Strategy.Completed += OnBeforeStart;
			Strategy.StatusChanged += new EventHandler<EventArgs>(OnStatusChanged);
			Strategy.ResultsRefreshed += new EventHandler<EventArgs>(OnResultsRefreshed);
			Strategy.OptimizationProgress += new EventHandler<IndexRangeEventArgs>(OnOptimizationProgress);
			Strategy.CalculationFinished += new EventHandler<EventArgs>(OnCalculationFinished);
			Strategy.CalculationStarted += new EventHandler<EventArgs>(OnCalculationStarted);
			Strategy.ProgressChanged += new EventHandler<ValueEventArgs>(OnProgressChanged);

			// These grid settings run after InitializeComponent and override its choices there:
			// AllowEdit false, ReadOnly true and a 40 px header.
			dgParams.Font = Font;
			dgParams.PrimaryGrid.ColumnHeader.RowHeight = 22;
			dgParams.PrimaryGrid.AllowEdit = true;
			dgParams.PrimaryGrid.ReadOnly = false;
			dgParams.PrimaryGrid.ShowRowHeaders = false;
			dgParams.PrimaryGrid.ShowRowDirtyMarker = false;
			dgParams.PrimaryGrid.MultiSelect = false;
			dgParams.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;

			// The button column both draws and edits with ParamEditControl. A click on it calls
			// ResetParameter for that row.
			gcButton.RenderType = typeof(ParamEditControl);
			gcButton.EditorType = typeof(ParamEditControl);
			gcButton.AllowEdit = true;
			gcButton.ReadOnly = false;
			gcButton.DefaultNewRowCellValue = miraFen.Resources.ctlSidebarBacktest.GetThirdString();

			// The estimate row starts collapsed. OnGridEndEdit opens it to 36 px only when an
			// estimation starts.
			TableLayoutPanelCellPosition position = tlpMain.GetPositionFromControl(optimizationEstimate);
			tlpMain.RowStyles[position.Row].Height = 0f;

			quantityInput.ValueChangedTrigger = eTriggerType.OnIdle;
			quantityInput.ValueChanged += new EventHandler(OnQuantityInputValueChanged);
		}

		/// <summary>
		/// Strategy is disposed and set to null only when disposing is true. OnBeforeStart and
		/// OnProgressChanged check IsDisposed or Disposing before using the panel.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Instances.Remove(this);

				if (Strategy != null)
				{
					Strategy.Dispose();
					Strategy = null;
				}
			}

			if (components != null)
			{
				components.Dispose();
				components = null;
			}

			parameters = null;

			base.Dispose(disposing);
		}

		/// <summary>
		/// Each custom id runs one UI method on the handle's thread. For the template case, the
		/// stored template is taken out first, so a message with nothing stored does nothing. All
		/// other messages go to the base control.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch ((uint)m.Msg)
			{
				case MessageShowChartOptions:
					ShowChartOptions();
					break;
				case MessageRemoveChartOptions:
					RemoveChartOptions();
					break;
				case MessageChartOptionsProgress:
					// LParam carries the progress value packed by OnProgressChanged.
					SetChartOptionsProgress(m.LParam);
					break;
				case MessageShowProgress:
					ShowProgressPanel();
					break;
				case MessageHideProgress:
					HideProgressPanel();
					break;
				case MessageResetProgress:
					ResetProgressPanel();
					break;
				case MessageUpdateProgress:
					// WParam and LParam carry the start and end index from OnOptimizationProgress.
					UpdateProgress(m.WParam, m.LParam);
					break;
				case MessageReloadSignals:
					ReloadSignals();
					break;
				case MessageApplyTemplate:
					ChartTemplate template = chartTemplate.Set(null);
					if (template != null)
						ApplyTemplate(template);
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

		/// <summary>
		/// SendMessage blocks until the panel's WndProc has handled the message. Because of that,
		/// every panel has rebuilt its signal list by the time this returns.
		/// </summary>
		public static void NotifyInstancesRefresh()
		{
			foreach (StrategyEditorPanel instance in Instances)
				SendMessage(instance.handleRef, MessageReloadSignals, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Matches combo items by display text, skipping items that are not TextWrapper. It returns
		/// false for a null or empty name or when nothing matches. Setting SelectedIndex raises
		/// OnSignalChanged when the index changes, which rebuilds the parameter grid and clears
		/// parameters.
		/// </summary>
		private bool SelectSignal(string signalName)
		{
			if (string.IsNullOrEmpty(signalName))
				return false;

			int selectedIndex = -1;
			int index = 0;
			foreach (object item in signalCombo.Items)
			{
				TextWrapper wrapper = item as TextWrapper;
				if (wrapper == null)
					continue;

				if (wrapper.ToString() == signalName)
				{
					selectedIndex = index;
					break;
				}
				index++;
			}

			if (selectedIndex < 0)
				return false;

			signalCombo.SelectedIndex = selectedIndex;
			return true;
		}

		/// <summary>
		/// When synchronous is true, SendMessage returns only after ReloadSignals has run.
		/// Otherwise PostMessage queues the reload and returns at once.
		/// </summary>
		public void RefreshChart(bool synchronous = false)
		{
			if (synchronous)
				SendMessage(handleRef, MessageReloadSignals, IntPtr.Zero, IntPtr.Zero);
			else
				UIExtensions.PostMessage(handleRef, MessageReloadSignals, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Rebuilds the signal list, re-selects a signal, puts back the ranges and values the user
		/// had edited, then reruns the backtest. The snapshot must be taken first: re-selecting the
		/// signal raises OnSignalChanged, which clears parameters.
		/// </summary>
		private void ReloadSignals()
		{
			Dictionary<string, Param> previousParameters = new Dictionary<string, Param>(parameters);
			int dropDownWidth = 0;
			string previousText;

			using (Graphics graphics = Graphics.FromHwnd(signalCombo.Handle))
			{
				previousText = signalCombo.Text;
				signalCombo.Items.Clear();

				foreach (KeyValuePair<string, StrategyScript> signal in EditorFileList.signals)
				{
					TextWrapper item = new TextWrapper(signal.Key);
					signalCombo.Items.Add(item);

					SizeF size = graphics.MeasureString(item.ToString(), signalCombo.Font);
					if (size.Width > dropDownWidth)
						dropDownWidth = (int)size.Width;
				}
			}

			// Example: if the widest name measures 150 px, the width becomes 182. If the combo
			// itself is 200 px wide, the drop-down uses 200. With no signals the width stays 0 and
			// then takes the combo's width.
			if (dropDownWidth > 0)
				dropDownWidth += 32;
			if (dropDownWidth < signalCombo.Width)
				dropDownWidth = signalCombo.Width;
			signalCombo.DropDownWidth = dropDownWidth;

			// When no strategy is chosen yet, it only tries to keep the previously shown text
			// selected. There are no parameters to restore.
			if (string.IsNullOrEmpty(Strategy.GetStrategyName()))
			{
				SelectSignal(previousText);
				return;
			}

			// If the strategy's signal is no longer listed, the grid rows cannot be matched to it,
			// so nothing is restored.
			if (!SelectSignal(Strategy.GetStrategyName()))
				return;

			foreach (GridElement element in dgParams.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;
				if (row == null)
					continue;

				string declarationName = row.Cells[gcDeclName].Value as string;
				if (string.IsNullOrEmpty(declarationName))
					continue;

				Param previous;
				// Only rows the user had edited or reset, found in the snapshot, get their earlier
				// range and value back.
				if (!previousParameters.TryGetValue(declarationName, out previous) || previous == null)
					continue;

				foreach (Param param in Strategy.Script.Params)
				{
					if (param.Name == declarationName)
					{
						param.StartValue = previous.StartValue;
						param.EndValue = previous.EndValue;
						param.ParamStep = previous.ParamStep;
						break;
					}
				}

				// An empty saved Value marks an optimized parameter. ResetParameter pairs an empty
				// Value with the LookupString10 marker in the cell, so the marker is shown again.
				if (string.IsNullOrEmpty(previous.Value))
					row.Cells[gcValue].Value = miraFen.Resources.chartBacktest.LookupString10;
				else
					row.Cells[gcValue].Value = previous.Value;
			}

			RefreshBacktest();
		}

		/// <summary>
		/// Stops the current state with SetRunning(false) and reloads the signal list
		/// synchronously, so the template's signal can be found. It copies the template's settings
		/// into the controller's settings, as the next lines read them back from the controller,
		/// and then mirrors mode and amount into the inputs.
		/// </summary>
		private void ApplyTemplate(ChartTemplate template)
		{
			SetRunning(false);
			RefreshChart(true);

			TpoPriceStyleEditor.CopyStrategySettings<StrategySettings, StrategySettings>(Strategy.GetSettings(), template.BacktestSettings.Settings, 126, 72);

			// Changing the mode index can raise OnQuantityModeChanged and reset the quantity, so
			// the amount is written after it.
			chartCombo.SelectedIndex = Strategy.GetSettings().QuantityAmountMode == QuantityAmountMode.Amount ? 1 : 0;
			quantityInput.Value = Strategy.GetSettings().QuantityAmount;

			if (string.IsNullOrEmpty(template.BacktestSettings.Name))
				return;
			if (!SelectSignal(template.BacktestSettings.Name))
				return;

			// Only rows whose name appears in the template with a non-empty value are overwritten.
			// Other rows keep the values the newly selected script put there.
			foreach (GridElement element in dgParams.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;
				if (row == null)
					continue;

				string declarationName = row.Cells[gcDeclName].Value as string;
				if (string.IsNullOrEmpty(declarationName))
					continue;

				string value = string.Empty;
				if (!template.BacktestSettings.Parameters.TryGetValue(declarationName, out value))
					continue;
				if (string.IsNullOrEmpty(value))
					continue;

				row.Cells[gcValue].Value = value;
			}

			ApplySettings(true);
		}

		/// <summary>
		/// A null template is ignored. The template is stored before SendMessage, so the WndProc
		/// case finds it, and the call returns only after the template has been applied.
		/// </summary>
		public void SetTemplate(ChartTemplate template)
		{
			if (template == null)
				return;

			chartTemplate.Set(template);
			SendMessage(handleRef, MessageApplyTemplate, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// When the chart's symbol uses amount as quantity, the mode is forced to Amount (index 1)
		/// and the combo is locked. Otherwise the combo is unlocked and keeps its selection.
		/// </summary>
		internal void OnSymbolChanged(object sender, EventArgs e)
		{
			if (GetSelectedChart() == null)
				return;
			if (GetSelectedChart().SymbolSelection == null)
				return;

			if (GetSelectedChart().SymbolSelection.UseAmountAsQuantity)
			{
				chartCombo.SelectedIndex = 1;
				chartCombo.Enabled = false;
				return;
			}

			chartCombo.Enabled = true;
		}

		/// <summary>
		/// Resets the quantity to the mode's default, 100000 for Amount or 1 for FixedQuantity.
		/// With a valid block size, it rounds the quantity against the block and keeps it at one
		/// block or more. For example, with a block of 1000 and a default of 1, any rounded result
		/// below 1000 becomes 1000. Min and step then follow the block.
		/// </summary>
		private void OnQuantityModeChanged(object sender, EventArgs e)
		{
			if (chartCombo.SelectedIndex != 0)
				quantityInput.Value = 100000d;
			else
				quantityInput.Value = 1d;

			ctlChart chart = GetSelectedChart();
			if (chart != null && chart.SymbolSelection != null && IntrabarsVolumeEditor.IsPriceValid(chart.SymbolSelection.OrdersQuantityBlockSize, 625, 'ȶ'))
			{
				double blockSize = chart.SymbolSelection.OrdersQuantityBlockSize;

				double value = quantityInput.Value;
				value = ObjectSettings.RoundToTick(value, blockSize, 'ö', 'é');
				value = Math.Max(value, blockSize);
				quantityInput.Value = value;
				quantityInput.MinValue = blockSize;
				quantityInput.Increment = blockSize;
				quantityInput.AutoSetIncrement = false;
				quantityInput.AutoSetDisplayFormat = false;

				// The fixed display format gets one '0' per decimal digit counted in the block
				// size. A block with no decimals uses a separate format.
				int digits = RenkoStyleEditor.CountDecimalDigits(blockSize, 625, 'Ƞ');
				quantityInput.DisplayFormat = digits > 0
					? string.Concat(OptimizeParameterForm.DecodeText(6, 733481406, typeof(ctlChart.MarketOrderContext)), new string('0', digits))
					: OptimizeParameterForm.DecodeText(6, 733481394, typeof(miraFen.Resources.frmSelectChart));
			}
			else
			{
				// Without a valid block size, the input goes back to automatic step and format.
				// double.Epsilon as the minimum keeps the quantity above zero.
				quantityInput.MinValue = double.Epsilon;
				quantityInput.Increment = 1d;
				quantityInput.DisplayFormat = OptimizeParameterForm.DecodeText(1, 733481096, typeof(ChartSettingsPanel3.ClickHandler));
				quantityInput.AutoSetIncrement = true;
				quantityInput.AutoSetDisplayFormat = true;
			}

			// The label mirrors the chosen mode. RefreshBacktest reruns only when no parameter is
			// marked as optimized.
			lblQuantityMode.Text = chartCombo.Text;
			RefreshBacktest();
		}

		/// <summary>
		/// Loads the script for the selected name and rebuilds the grid with one row per Param and
		/// one cell per column, inside a data-update block so the grid redraws once. If no script
		/// is found, it returns before the grid is touched, leaving the old rows in place.
		/// </summary>
		private void OnSignalChanged(object sender, EventArgs e)
		{
			if (signalCombo.SelectedIndex < 0)
				return;
			if (string.IsNullOrEmpty(signalCombo.Text))
				return;

			TextWrapper item = signalCombo.SelectedItem as TextWrapper;
			if (item == null)
				return;

			Strategy.Script = VolumeOverlayPanel.GetStrategyScript<string>(item.Text(), 148, 152);
			if (Strategy.Script == null)
				return;

			dgParams.PrimaryGrid.BeginDataUpdate();
			dgParams.PrimaryGrid.Rows.Clear();

			foreach (Param param in Strategy.Script.Params)
			{
				GridRow row = new GridRow();
				dgParams.PrimaryGrid.Rows.Add(row);

				foreach (GridColumn column in dgParams.PrimaryGrid.Columns)
					row.Cells.Add(new GridCell());

				row.Cells[gcDeclName].Value = param.Name;
				row.Cells[gcValue].Value = param.Value;
				row.Cells[gcButton].Value = miraFen.Resources.ctlSidebarBacktest.GetThirdString();
			}

			dgParams.PrimaryGrid.EndDataUpdate();
			parameters.Clear();
		}

		/// <summary>
		/// Opens the editor on the selected signal. If no signal is selected, it starts a new
		/// strategy instead.
		/// </summary>
		private void OnEditSignalClick(object sender, EventArgs e)
		{
			TextWrapper item = signalCombo.SelectedItem as TextWrapper;
			if (item != null)
			{
				frmEditor.Instance.BringToFront();
				frmEditor.Instance.Show();
				frmEditor.Instance.OpenSignal(item.Text());
				return;
			}

			frmEditor.Instance.BringToFront();
			frmEditor.Instance.Show();
			frmEditor.Instance.BtnNewStrategy_Click(null, null);
		}

		/// <summary>
		/// Runs when a row's button is clicked. It restores the parameter's range from the object
		/// returned by CheckUserPermission, then asks for a range. If that succeeds, the row is
		/// marked optimized (marker text, empty Value) and recorded in parameters. OnGridEndEdit is
		/// then called on the value cell, so the estimate and start button text are updated. Only
		/// the first parameter with a matching name is handled.
		/// </summary>
		private void ResetParameter(GridRow row)
		{
			if (row == null)
				return;

			string declarationName = row.Cells[gcDeclName].Value as string;
			if (string.IsNullOrEmpty(declarationName))
				return;

			foreach (Param param in Strategy.Script.Params)
			{
				if (param.Name != declarationName)
					continue;

				Param original = Strategy.CheckUserPermission(declarationName);
				if (original == null)
					break;

				param.StartValue = original.StartValue;
				param.EndValue = original.EndValue;
				param.ParamStep = original.ParamStep;

				if (!App.ChartSettings.OptimizeParameterForm.TryReadRange(param)) // TryReadParameter: the dialog that reads a parameter's range is App.ChartSettings.OptimizeParameterForm.TryReadRange
					break;

				row.Cells[gcValue].Value = miraFen.Resources.chartBacktest.LookupString10;
				param.Value = string.Empty;

				// Remove before Add keeps exactly one entry per name. A second Add with the same
				// key would throw.
				if (parameters.ContainsKey(param.Name))
					parameters.Remove(param.Name);
				parameters.Add(param.Name, param);

				GridEditEventArgs args = new GridEditEventArgs(dgParams.PrimaryGrid, row.Cells[gcValue], null);
				OnGridEndEdit(null, args);
				break;
			}
		}

		/// <summary>
		/// Edits are cancelled by default. Only value-column cells of a known parameter can be
		/// edited, and only while that parameter is not marked for optimization.
		/// </summary>
		private void OnGridBeginEdit(object sender, GridEditEventArgs e)
		{
			if (e == null)
				return;

			e.Cancel = true;

			if (e.GridCell == null)
				return;
			if (e.GridCell.GridColumn == null)
				return;
			if (e.GridCell.GridRow == null)
				return;
			if (e.GridCell.GridColumn != gcValue)
				return;

			string declarationName = e.GridCell.GridRow.Cells[gcDeclName].Value as string;
			if (string.IsNullOrEmpty(declarationName))
				return;

			Param param = EditorUtils.GetParamByName(Strategy.Script, declarationName);
			if (param == null)
				return;

			e.Cancel = param.Optimize;
		}

		/// <summary>
		/// Scans every row. A cell holding the marker counts as optimized, and any other value is
		/// written into the parameter's Value. If any row is optimized, the estimate is bound to a
		/// new settings object built from the controller's settings, with the UI's mode and amount,
		/// and the start button shows the optimization label. Otherwise the estimate row stays
		/// collapsed.
		/// </summary>
		private void OnGridEndEdit(object sender, GridEditEventArgs e)
		{
			if (e == null)
				return;
			if (e.GridCell == null)
				return;
			if (e.GridCell.GridRow == null)
				return;
			if (e.GridCell.GridColumn == null)
				return;
			if (e.GridCell.GridColumn != gcValue)
				return;

			bool hasOptimizedParameters = false;
			foreach (GridElement element in dgParams.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;
				if (row == null)
					continue;

				string declarationName = row.Cells[gcDeclName].Value as string;
				if (string.IsNullOrEmpty(declarationName))
					continue;

				Param param = EditorUtils.GetParamByName(Strategy.Script, declarationName);
				if (param == null)
					continue;

				string value = row.Cells[gcValue].Value as string;
				if (!string.IsNullOrEmpty(value) && value == miraFen.Resources.chartBacktest.LookupString10)
					hasOptimizedParameters = true;
				else
					param.Value = value;

				if (parameters.ContainsKey(param.Name))
					parameters.Remove(param.Name);
				parameters.Add(param.Name, param);
			}

			TableLayoutPanelCellPosition position = tlpMain.GetPositionFromControl(optimizationEstimate);
			if (hasOptimizedParameters)
			{
				StrategySettings settings = new StrategySettings(Strategy.GetSettings());
				settings.QuantityAmountMode = chartCombo.SelectedIndex == 0 ? QuantityAmountMode.FixedQuantity : QuantityAmountMode.Amount;
				settings.QuantityAmount = quantityInput.Value;

				optimizationEstimate.BindSource(GetSelectedChart(), Strategy.Script, settings);

				// The row opens to 36 px only when the estimation actually starts. Otherwise it is
				// kept at 0, which hides the estimate.
				if (optimizationEstimate.TryStartEstimation())
					tlpMain.RowStyles[position.Row].Height = 36f;
				else
					tlpMain.RowStyles[position.Row].Height = 0f;

				btnStart.Text = miraFen.Resources.ctlSidebarBacktest.GetFifthString();
				return;
			}

			btnStart.Text = miraFen.Resources.ctlSidebarBacktest.GetFourthString();
			tlpMain.RowStyles[position.Row].Height = 0f;
		}

		/// <summary>
		/// Copies this panel's signal, quantity mode, amount, settings and parameter values onto
		/// the StrategySettingsPanel hosted by the chart. This happens only when that panel has no
		/// strategy name yet. Layout stays suspended until every copy is done.
		/// </summary>
		private void OnApplyToStrategyClick(object sender, EventArgs e)
		{
			if (signalCombo.SelectedIndex < 0)
				return;

			StrategySettingsPanel panel = Strategy.GetChart()?.chartHost.ChartHandle as StrategySettingsPanel;
			if (panel == null)
				return;
			if (!string.IsNullOrEmpty(panel.StrategyName()))
				return;

			TextWrapper item = signalCombo.SelectedItem as TextWrapper;
			if (item == null)
				return;

			string signalName = item.ToString();
			panel.SuspendLayout();

			ctlChart chart = Strategy.GetChart();
			if (chart != null)
				chart.SelectStrategy();

			panel.UpdateQuantityMode(GetQuantityMode());
			panel.ApplyQuantityLimit(GetQuantityInput());

			TpoPriceStyleEditor.CopyStrategySettings<StrategySettings, StrategySettings>(panel.Controller.GetStrategySettings(), Strategy.GetSettings(), 314, 268);

			for (int index = 0; index < panel.SignalCombo.Items.Count; index++)
			{
				if (panel.SignalCombo.Items[index].ToString() != signalName)
					continue;

				panel.SignalCombo.SelectedIndex = index;

				// Rows are paired by position, so values are copied only when both grids have the
				// same number of rows.
				if (panel.ParametersGrid.PrimaryGrid.Rows.Count != dgParams.PrimaryGrid.Rows.Count)
					continue;

				int rowIndex = 0;
				foreach (GridElement element in dgParams.PrimaryGrid.Rows)
				{
					GridRow sourceRow = element as GridRow;
					if (sourceRow == null)
						continue;

					GridRow targetRow = panel.ParametersGrid.PrimaryGrid.Rows[rowIndex] as GridRow;
					if (targetRow == null)
						continue;

					// Column 1 of the target row receives this grid's value cell.
					targetRow.Cells[1].Value = sourceRow.Cells[gcValue].Value;
					rowIndex++;
				}
			}

			panel.ResumeLayout();
		}

		private void OnSettingsClick(object sender, EventArgs e)
		{
			// Only a DialogResult of OK refreshes the controller, reruns the backtest and updates
			// the chart's displayed symbol.
			using (StrategySettingsDialog form = new StrategySettingsDialog(Strategy.GetSettings(), Strategy.GetChart()?.SymbolSelection, true, false))
			{
				if (form.ShowDialog() != DialogResult.OK)
					return;

				Strategy.RefreshAll();
				RefreshBacktest();

				if (GetSelectedChart() != null)
					GetSelectedChart().RefreshDisplaySymbol();
			}
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			timer.Enabled = false;
		}

		/// <summary>
		/// Runs a backtest only when the controller's strategy is the one shown in the combo and
		/// its name is not empty. It also requires that no row holds the optimized marker. For
		/// example, with three rows and one marker, nothing runs here. Optimizations start from the
		/// start button instead.
		/// </summary>
		private void RefreshBacktest()
		{
			if (GetStrategyName() != signalCombo.Text)
				return;
			if (string.IsNullOrEmpty(signalCombo.Text))
				return;

			bool hasOptimizedParameters = false;
			foreach (GridElement element in dgParams.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;
				if (row == null)
					continue;

				string declarationName = row.Cells[gcDeclName].Value as string;
				string value = row.Cells[gcValue].Value as string;

				if (string.IsNullOrEmpty(declarationName))
					continue;
				if (string.IsNullOrEmpty(value))
					continue;

				if (value == miraFen.Resources.chartBacktest.LookupString10)
					hasOptimizedParameters = true;
			}

			if (!hasOptimizedParameters)
				ApplySettings(true);
		}

		/// <summary>
		/// Writes the UI's mode and amount into the controller's settings before ValidateTrades
		/// reads them together with the grid. The result of ValidateTrades is returned as is.
		/// </summary>
		private bool ApplySettings(bool force)
		{
			StrategySettings settings = Strategy.GetSettings();
			settings.QuantityAmountMode = chartCombo.SelectedIndex == 0 ? QuantityAmountMode.FixedQuantity : QuantityAmountMode.Amount;
			Strategy.GetSettings().QuantityAmount = quantityInput.Value;

			return Strategy.ValidateTrades(force, signalCombo.Text, dgParams, null);
		}

		/// <summary>
		/// Handles the start button and needs a chart with a symbol. If the block size is valid and
		/// the rounded quantity falls below one block, it focuses the input and stops. When
		/// validation fails, the chart template's backtest name is cleared. When it succeeds, the
		/// estimate row collapses, the signal combo is locked (OnRefreshClick unlocks it) and the
		/// template records the signal name.
		/// </summary>
		public void OnSettingsChanged(object sender, EventArgs e)
		{
			if (GetSelectedChart() == null)
				return;
			if (GetSelectedChart().SymbolSelection == null)
				return;

			double blockSize = GetSelectedChart().SymbolSelection.OrdersQuantityBlockSize;
			if (IntrabarsVolumeEditor.IsPriceValid(blockSize, 279, 'Ő')
				&& ObjectSettings.RoundToTick(quantityInput.Value, blockSize, 'ƣ', 'Ƽ') < blockSize)
			{
				quantityInput.Focus();
				return;
			}

			if (!ApplySettings(false))
			{
				ChartTemplate emptyTemplate = GetSelectedChart().GetChartTemplate(false);
				if (emptyTemplate == null)
					return;

				if (emptyTemplate.BacktestSettings == null)
					emptyTemplate.BacktestSettings = new ChartBacktestSettings();

				emptyTemplate.BacktestSettings.Name = string.Empty;
				return;
			}

			TableLayoutPanelCellPosition position = tlpMain.GetPositionFromControl(optimizationEstimate);
			tlpMain.RowStyles[position.Row].Height = 0f;

			signalCombo.Enabled = false;

			ChartTemplate template = GetSelectedChart().GetChartTemplate(false);
			if (template == null)
				return;

			if (template.BacktestSettings == null)
				template.BacktestSettings = new ChartBacktestSettings();

			template.BacktestSettings.Name = signalCombo.SelectedItem?.ToString();
		}

		/// <summary>
		/// Hides Control.Refresh with new. A call made through a Control reference still runs the
		/// base method, not this one.
		/// </summary>
		public new void Refresh()
		{
			Strategy.RefreshChart(true);
		}

		/// <summary>
		/// Vetoes the run when the panel is disposed, or when the script has more than 65536
		/// parameter combinations, in which case an error form is shown. Otherwise it posts the
		/// show-progress message without waiting for WndProc and returns true.
		/// </summary>
		private bool OnBeforeStart(object sender, EventArgs e)
		{
			if (IsDisposed || Disposing)
				return false;

			if (OptimizeParameterForm2.GetScriptCombinationCount<ScriptBase>(Strategy.Script, 461, 506) > 65536)
			{
				ChartOptionsPanel.ShowTaskErrorForm<IWin32Window, string, string>(miraFen.Resources.ctlSidebarBacktest.GetSecondString(), miraFen.Resources.ctlSidebarBacktest.GetFirstString(), true, null, 'ǃ', 459);
				return false;
			}

			UIExtensions.PostMessage(handleRef, MessageShowProgress, IntPtr.Zero, IntPtr.Zero);
			return true;
		}

		/// <summary>
		/// SendMessage blocks the thread raising the event until WndProc has handled the message.
		/// </summary>
		private void OnStatusChanged(object sender, EventArgs e)
		{
			SendMessage(handleRef, MessageHideProgress, IntPtr.Zero, IntPtr.Zero);
		}

		private void OnResultsRefreshed(object sender, EventArgs e)
		{
			SendMessage(handleRef, MessageResetProgress, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// The start and end index travel in WParam and LParam. UpdateProgress reads them back with
		/// ToInt32.
		/// </summary>
		private void OnOptimizationProgress(object sender, IndexRangeEventArgs e)
		{
			if (e == null)
				return;

			UIExtensions.PostMessage(handleRef, MessageUpdateProgress, new IntPtr(e.StartIndex), new IntPtr(e.EndIndex));
		}

		/// <summary>
		/// The progress panel's ValueChanged event cancels the run through the controller's token
		/// source.
		/// </summary>
		private void OnProgressCancel(object sender, EventArgs e)
		{
			Strategy.cancellation.Cancel();
		}

		/// <summary>
		/// The new panel fills the control and is brought to the front, covering the editor.
		/// Invalidate followed by Update repaints it at once.
		/// </summary>
		private void ShowProgressPanel()
		{
			OptimizationProgressPanel panel = new OptimizationProgressPanel();
			panel.Dock = DockStyle.Fill;
			progressPanel = panel;

			progressPanel.ValueChanged += new EventHandler(OnProgressCancel);
			Controls.Add(progressPanel);

			progressPanel.BringToFront();
			Invalidate();
			Update();
		}

		/// <summary>
		/// Removes and disposes the progress panel, sets the field back to null and restores the
		/// normal start button text.
		/// </summary>
		private void HideProgressPanel()
		{
			if (progressPanel == null)
				return;

			Controls.Remove(progressPanel);
			progressPanel.Dispose();
			progressPanel = null;

			btnStart.Text = miraFen.Resources.ctlSidebarBacktest.GetFourthString();
		}

		/// <summary>
		/// Needs a progress panel and a selected chart; it makes the panel visible through
		/// ApplyVisibility and shows the wait cursor on the chart.
		/// </summary>
		private void ResetProgressPanel()
		{
			progressPanel.ApplyVisibility();
			GetSelectedChart().Cursor = IntrabarsVolumeEditor.GetWaitCursor(787, 847);

			Invalidate();
			Update();
		}

		/// <summary>
		/// Messages that arrive after the panel was hidden are ignored.
		/// </summary>
		private void UpdateProgress(IntPtr startIndex, IntPtr endIndex)
		{
			if (progressPanel == null)
				return;

			int start = startIndex.ToInt32();
			int end = endIndex.ToInt32();

			progressPanel.UpdateProgress(start, end);
			Invalidate();
			Update();
		}

		private void OnCalculationFinished(object sender, EventArgs e)
		{
			SendMessage(handleRef, MessageShowChartOptions, IntPtr.Zero, IntPtr.Zero);
		}

		private void OnCalculationStarted(object sender, EventArgs e)
		{
			SendMessage(handleRef, MessageRemoveChartOptions, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// The progress value is packed into LParam and read back in SetChartOptionsProgress.
		/// </summary>
		private void OnProgressChanged(object sender, ValueEventArgs e)
		{
			if (IsDisposed || Disposing)
				return;
			if (e == null)
				return;

			UIExtensions.PostMessage(handleRef, MessageChartOptionsProgress, IntPtr.Zero, (IntPtr)e.Value());
		}

		/// <summary>
		/// The options panel is stored in the controller's ChartState, so SetChartOptionsProgress
		/// can reach its progress bar.
		/// </summary>
		private void ShowChartOptions()
		{
			ChartOptionsPanel panel = new ChartOptionsPanel();
			panel.Dock = DockStyle.Fill;
			Strategy.ChartState = panel;

			Controls.Add(Strategy.ChartState);
			Strategy.ChartState.BringToFront();

			Invalidate();
			Update();
		}

		private void RemoveChartOptions()
		{
			Controls.Remove(Strategy.ChartState);
			Strategy.ChartState = null;

			Invalidate();
			Update();
		}

		/// <summary>
		/// Progress messages that arrive while no options panel is shown are ignored.
		/// </summary>
		private void SetChartOptionsProgress(IntPtr value)
		{
			if (Strategy.ChartState == null)
				return;

			Strategy.ChartState.progressBar.Value = value.ToInt32();
		}

		public void SetRunning(bool running)
		{
			Strategy.ValidateState(running);
		}

		/// <summary>
		/// Handles the stop button. It also unlocks the signal combo that OnSettingsChanged locked.
		/// </summary>
		public void OnRefreshClick(object sender, EventArgs e)
		{
			SetRunning(true);
			signalCombo.Enabled = true;
		}

		public void OnOpenSettings(object sender, EventArgs e)
		{
			Strategy.ShowAnalyzer(default(OrderSide2));
		}

		private void OnRefreshChartsClick(object sender, EventArgs e)
		{
			ctlChart.RaiseChartsRefreshed(GetSelectedChart());
		}

		/// <summary>
		/// Both this handler and the next are attached to the quantity input's ValueChanged event.
		/// </summary>
		private void OnQuantityValueChanged(object sender, EventArgs e)
		{
			miraFen.Resources.ctlSidebarBacktest.ResetEditorInputPosition<VisualControlBase>(quantityInput, 614, 'Ɋ');
		}

		private void OnQuantityInputValueChanged(object sender, EventArgs e)
		{
			miraFen.Resources.ctlSidebarBacktest.ResetEditorInputPosition<VisualControlBase>(quantityInput, 482, 'ǎ');
		}

		/// <summary>
		/// Builds the child controls and wires most events, including btnStart to
		/// OnSettingsChanged, btnStop to OnRefreshClick and btnAnalyzer to OnOpenSettings. It must
		/// run before the constructor touches any child control.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategyEditorPanel));
			tlpSignal = new beeTableLayoutPanel();
			btnEditSignal = new ButtonX();
			signalCombo = new ComboBoxEx();
			btnStart = new ButtonX();
			btnAnalyzer = new ButtonX();
			tlpQuantity = new beeTableLayoutPanel();
			lblQuantityMode = new Label();
			lblQuantity = new Label();
			chartCombo = new ComboBoxEx();
			quantityInput = new beeDoubleInput();
			btnStop = new ButtonX();
			btnApplyToStrategy = new ButtonX();
			btnSettings = new ButtonX();
			tlpMain = new beeTableLayoutPanel();
			optimizationEstimate = new App.ChartSettings.OptimizationTimeControl();
			grpSignal = new GroupPanel();
			grpParameters = new GroupPanel();
			dgParams = new beeSuperGrid();
			gcDeclName = new GridColumn();
			gcValue = new GridColumn();
			gcButton = new GridColumn();
			grpQuantity = new GroupPanel();
			btnRefreshCharts = new ButtonX();
			timer = new System.Windows.Forms.Timer(components);
			toolTip = new ToolTip(components);
			pnlMain = new PanelEx();
			colName = new DataGridViewTextBoxColumn();
			colValue = new DataGridViewTextBoxColumn();
			colButton = new DataGridViewButtonColumn();
			tlpSignal.SuspendLayout();
			tlpQuantity.SuspendLayout();
			((ISupportInitialize)quantityInput).BeginInit();
			tlpMain.SuspendLayout();
			grpSignal.SuspendLayout();
			grpParameters.SuspendLayout();
			grpQuantity.SuspendLayout();
			pnlMain.SuspendLayout();
			SuspendLayout();
			// 
			// tlpSignal
			// 
			resources.ApplyResources(tlpSignal, AreaStyleEditor.DecodeString(608904445, 0, 'V'));
			tlpSignal.Controls.Add(btnEditSignal, 2, 2);
			tlpSignal.Controls.Add(signalCombo, 1, 1);
			tlpSignal.Name = AreaStyleEditor.DecodeString(608904440, 5, 'x');
			// 
			// btnEditSignal
			// 
			btnEditSignal.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnEditSignal, miraFen.Resources.ctlChartRibbon.DecodeString(4, 1405175759, typeof(ctlChart.CancelAllOrdersHandler)));
			btnEditSignal.Name = miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175757, typeof(CandlesStyleEditor));
			btnEditSignal.Style = eDotNetBarStyle.StyleManagerControlled;
			btnEditSignal.Click += new EventHandler(OnEditSignalClick);
			// 
			// signalCombo
			// 
			tlpSignal.SetColumnSpan(signalCombo, 2);
			signalCombo.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(14, 403852733, 7);
			resources.ApplyResources(signalCombo, OptimizeParameterForm.DecodeText(8, 733481380, typeof(AlertsPanel)));
			signalCombo.DrawMode = DrawMode.OwnerDrawFixed;
			signalCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			signalCombo.FormattingEnabled = true;
			signalCombo.Name = OptimizeParameterForm.DecodeText(2, 733481390, typeof(ctlChart.PriceStyleProvider));
			signalCombo.Sorted = true;
			signalCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			signalCombo.SelectedIndexChanged += new EventHandler(OnSignalChanged);
			// 
			// btnStart
			// 
			btnStart.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnStart, miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091670, 'z'));
			btnStart.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(1, 132091665, '\u009C');
			btnStart.Style = eDotNetBarStyle.StyleManagerControlled;
			btnStart.Click += new EventHandler(OnSettingsChanged);
			// 
			// btnAnalyzer
			// 
			btnAnalyzer.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnAnalyzer, StrategySettingsDialog.DecodeString(null, 223099302, 2));
			btnAnalyzer.Name = StrategySettingsDialog.DecodeString(null, 223099300, 0);
			btnAnalyzer.Style = eDotNetBarStyle.StyleManagerControlled;
			btnAnalyzer.Click += new EventHandler(OnOpenSettings);
			// 
			// tlpQuantity
			// 
			resources.ApplyResources(tlpQuantity, VolumeOverlayPanel.DecodeString(1340935463, 'å', 5));
			tlpQuantity.Controls.Add(lblQuantityMode, 1, 2);
			tlpQuantity.Controls.Add(lblQuantity, 1, 1);
			tlpQuantity.Controls.Add(chartCombo, 2, 1);
			tlpQuantity.Controls.Add(quantityInput, 2, 2);
			tlpQuantity.Name = VolumeOverlayPanel.DecodeString(1340935457, 'Û', 3);
			// 
			// lblQuantityMode
			// 
			resources.ApplyResources(lblQuantityMode, miraFen.Resources.frmOptimizeParameter.DecodeString(0, 403852691, 5));
			lblQuantityMode.BackColor = TpoPriceStyleEditor.ResolveColor('³', 198);
			lblQuantityMode.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(12, 403852695, 1);
			// 
			// lblQuantity
			// 
			resources.ApplyResources(lblQuantity, ValueEventArgs.DecodeString(0, 1311280826, null, 26));
			lblQuantity.Name = ValueEventArgs.DecodeString(1, 1311280827, null, 21);
			// 
			// chartCombo
			// 
			chartCombo.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(23, 403852728, 2);
			resources.ApplyResources(chartCombo, miraFen.Resources.frmOptimizeParameter.DecodeString(17, 403852681, 8));
			chartCombo.DrawMode = DrawMode.OwnerDrawFixed;
			chartCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			chartCombo.FormattingEnabled = true;
			chartCombo.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(25, 403852675, 2);
			chartCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			chartCombo.SelectedIndexChanged += new EventHandler(OnQuantityModeChanged);
			// 
			// quantityInput
			// 
			quantityInput.AutoSetDisplayFormat = true;
			quantityInput.AutoSetIncrement = false;
			quantityInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904260, 7, '\u0092');
			quantityInput.BackgroundStyle.CornerType = eCornerType.Square;
			quantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
			quantityInput.DisplayFormat = StrategySettingsDialog.DecodeString(null, 223099304, 6);
			resources.ApplyResources(quantityInput, miraFen.Resources.frmOptimizeParameter.DecodeString(18, 403852796, 6));
			quantityInput.Increment = 1d;
			quantityInput.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(16, 403852793, 3);
			quantityInput.ShowUpDown = true;
			quantityInput.ValueChangedTrigger = eTriggerType.OnIdle;
			// 
			// btnStop
			// 
			btnStop.AccessibleRole = AccessibleRole.PushButton;
			tlpMain.SetColumnSpan(btnStop, 2);
			resources.ApplyResources(btnStop, ValueEventArgs.DecodeString(2, 1311280797, null, 15));
			btnStop.Name = ValueEventArgs.DecodeString(5, 1311280794, null, 14);
			btnStop.Style = eDotNetBarStyle.StyleManagerControlled;
			btnStop.Click += new EventHandler(OnRefreshClick);
			// 
			// btnApplyToStrategy
			// 
			btnApplyToStrategy.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnApplyToStrategy, miraFen.Resources.chartSignal.DecodeStringFromTable(1, 132091744, '\u0085'));
			btnApplyToStrategy.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091745, 'è');
			btnApplyToStrategy.Style = eDotNetBarStyle.StyleManagerControlled;
			btnApplyToStrategy.Click += new EventHandler(OnApplyToStrategyClick);
			// 
			// btnSettings
			// 
			btnSettings.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnSettings, StrategySettingsDialog.DecodeString(null, 223099344, 0));
			btnSettings.Name = StrategySettingsDialog.DecodeString(null, 223099350, 6);
			btnSettings.Style = eDotNetBarStyle.StyleManagerControlled;
			btnSettings.Click += new EventHandler(OnSettingsClick);
			// 
			// tlpMain
			// 
			tlpMain.BackColor = TpoPriceStyleEditor.ResolveColor('ǲ', 391);
			resources.ApplyResources(tlpMain, miraFen.Resources.chartSignal.DecodeStringFromTable(1, 132091751, 'þ'));
			tlpMain.Controls.Add(btnStart, 0, 6);
			tlpMain.Controls.Add(btnAnalyzer, 0, 7);
			tlpMain.Controls.Add(btnStop, 1, 6);
			tlpMain.Controls.Add(btnApplyToStrategy, 3, 6);
			tlpMain.Controls.Add(btnSettings, 3, 7);
			tlpMain.Controls.Add(optimizationEstimate, 0, 3);
			tlpMain.Controls.Add(grpSignal, 0, 1);
			tlpMain.Controls.Add(grpParameters, 0, 2);
			tlpMain.Controls.Add(grpQuantity, 0, 5);
			tlpMain.Controls.Add(btnRefreshCharts, 1, 7);
			// the table's row styles (its resx layout settings are not in the source; Mono cannot apply them from a resx): the
			// estimate's row (3) is sized by the panel (36 or 0), the others take their controls' size
			for (int row = 0; row < 8; row++) tlpMain.RowStyles.Add(row == 3 ? new RowStyle(SizeType.Absolute, 0F) : new RowStyle(SizeType.AutoSize));
			tlpMain.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091744, 'Þ');
			// 
			// optimizationEstimate
			// 
			optimizationEstimate.BackColor = TpoPriceStyleEditor.ResolveColor('\u0006', 115);
			tlpMain.SetColumnSpan(optimizationEstimate, 4);
			resources.ApplyResources(optimizationEstimate, AreaStyleEditor.DecodeString(608904235, 4, '\u0016'));
			optimizationEstimate.Name = AreaStyleEditor.DecodeString(608904237, 2, 'È');
			// 
			// grpSignal
			// 
			grpSignal.CanvasColor = TpoPriceStyleEditor.ResolveColor('ʬ', 724);
			grpSignal.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			tlpMain.SetColumnSpan(grpSignal, 4);
			grpSignal.Controls.Add(tlpSignal);
			grpSignal.DisabledBackColor = Color.Empty;
			resources.ApplyResources(grpSignal, VolumeOverlayPanel.DecodeString(1340935552, 'U', 0));
			grpSignal.Name = VolumeOverlayPanel.DecodeString(1340935554, '1', 2);
			grpSignal.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			grpSignal.Style.BackColorGradientAngle = 90;
			grpSignal.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			grpSignal.Style.BorderBottom = eStyleBorderType.Solid;
			grpSignal.Style.BorderBottomWidth = 1;
			grpSignal.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			grpSignal.Style.BorderLeft = eStyleBorderType.Solid;
			grpSignal.Style.BorderLeftWidth = 1;
			grpSignal.Style.BorderRight = eStyleBorderType.Solid;
			grpSignal.Style.BorderRightWidth = 1;
			grpSignal.Style.BorderTop = eStyleBorderType.Solid;
			grpSignal.Style.BorderTopWidth = 1;
			grpSignal.Style.CornerDiameter = 4;
			grpSignal.Style.CornerType = eCornerType.Rounded;
			grpSignal.Style.TextAlignment = eStyleTextAlignment.Center;
			grpSignal.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			grpSignal.Style.TextLineAlignment = eStyleTextAlignment.Near;
			grpSignal.StyleMouseDown.CornerType = eCornerType.Square;
			grpSignal.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// grpParameters
			// 
			grpParameters.CanvasColor = Color.Empty;
			grpParameters.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			tlpMain.SetColumnSpan(grpParameters, 4);
			grpParameters.Controls.Add(dgParams);
			grpParameters.DisabledBackColor = Color.Empty;
			resources.ApplyResources(grpParameters, VolumeOverlayPanel.DecodeString(1340935609, '\u0018', 4));
			grpParameters.Name = VolumeOverlayPanel.DecodeString(1340935612, '/', 1);
			grpParameters.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			grpParameters.Style.BackColorGradientAngle = 90;
			grpParameters.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			grpParameters.Style.BorderBottom = eStyleBorderType.Solid;
			grpParameters.Style.BorderBottomWidth = 1;
			grpParameters.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			grpParameters.Style.BorderLeft = eStyleBorderType.Solid;
			grpParameters.Style.BorderLeftWidth = 1;
			grpParameters.Style.BorderRight = eStyleBorderType.Solid;
			grpParameters.Style.BorderRightWidth = 1;
			grpParameters.Style.BorderTop = eStyleBorderType.Solid;
			grpParameters.Style.BorderTopWidth = 1;
			grpParameters.Style.CornerDiameter = 4;
			grpParameters.Style.CornerType = eCornerType.Rounded;
			grpParameters.Style.TextAlignment = eStyleTextAlignment.Center;
			grpParameters.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			grpParameters.Style.TextLineAlignment = eStyleTextAlignment.Near;
			grpParameters.StyleMouseDown.CornerType = eCornerType.Square;
			grpParameters.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// dgParams
			// 
			dgParams.BackColor = TpoPriceStyleEditor.ResolveColor('Ț', 623);
			resources.ApplyResources(dgParams, AreaStyleEditor.DecodeString(608904225, 3, 'Ò'));
			StrategyRunner.SetGridExpandButton<SuperGridControl>(dgParams, default(ExpandButtonType), 905, 920);
			dgParams.ForeColor = TpoPriceStyleEditor.ResolveColor('V', 33);
			dgParams.LicenseKey = miraFen.Resources.chartSignal.DecodeString('S', 14L, 1604655813, 6);
			dgParams.Name = AreaStyleEditor.DecodeString(608904224, 2, 'é');
			dgParams.PrimaryGrid.AllowEdit = false;
			ObjectSettings.ApplyGridPanelOptions<GridPanel>(dgParams.PrimaryGrid, true, 398, 484);
			dgParams.PrimaryGrid.AllowRowResize = true;
			dgParams.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			dgParams.PrimaryGrid.ColumnHeader.RowHeight = 40;
			dgParams.PrimaryGrid.Columns.Add(gcDeclName);
			dgParams.PrimaryGrid.Columns.Add(gcValue);
			dgParams.PrimaryGrid.Columns.Add(gcButton);
			dgParams.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			dgParams.PrimaryGrid.FilterLevel = FilterLevel.None;
			dgParams.PrimaryGrid.GroupByRow.WatermarkText = AreaStyleEditor.DecodeString(608904299, 3, 'H');
			dgParams.PrimaryGrid.MultiSelect = false;
			dgParams.PrimaryGrid.ReadOnly = true;
			dgParams.PrimaryGrid.RowHeaderIndexOffset = 1;
			dgParams.PrimaryGrid.RowHeaderWidth = 40;
			dgParams.PrimaryGrid.ShowCheckBox = false;
			dgParams.PrimaryGrid.ShowDropShadow = false;
			dgParams.PrimaryGrid.ShowRowGridIndex = true;
			dgParams.PrimaryGrid.ShowTreeButton = false;
			dgParams.BeginEdit += new EventHandler<GridEditEventArgs>(OnGridBeginEdit);
			dgParams.EndEdit += new EventHandler<GridEditEventArgs>(OnGridEndEdit);
			// 
			// gcDeclName
			// 
			gcDeclName.AllowEdit = false;
			gcDeclName.AutoSizeMode = ColumnAutoSizeMode.Fill;
			gcDeclName.ColumnSortMode = ColumnSortMode.None;
			resources.ApplyResources(gcDeclName, miraFen.Resources.ctlChartRibbon.DecodeString(4, 1405175781, typeof(ExpertManagerControl.NotificationCloser)));
			gcDeclName.Name = AreaStyleEditor.DecodeString(608904917, 8, 'Ù');
			gcDeclName.ReadOnly = true;
			gcDeclName.SortIndicator = SortIndicator.None;
			gcDeclName.Width = 64;
			// 
			// gcValue
			// 
			gcValue.AutoSizeMode = ColumnAutoSizeMode.AllCells;
			gcValue.ColumnSortMode = ColumnSortMode.None;
			resources.ApplyResources(gcValue, AreaStyleEditor.DecodeString(608904409, 2, '\t'));
			gcValue.Name = miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175244, typeof(ctlChart.PanelRemovedContext));
			gcValue.SortIndicator = SortIndicator.None;
			gcValue.Width = 66;
			// 
			// gcButton
			// 
			gcButton.AutoSizeMode = ColumnAutoSizeMode.Fill;
			gcButton.ColumnSortMode = ColumnSortMode.None;
			resources.ApplyResources(gcButton, OptimizeParameterForm.DecodeText(0, 733481385, typeof(CandlesFootprintEditor)));
			gcButton.Name = StrategySettingsDialog.DecodeString(null, 223098932, 4);
			gcButton.SortIndicator = SortIndicator.None;
			// 
			// grpQuantity
			// 
			grpQuantity.CanvasColor = Color.Empty;
			grpQuantity.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			tlpMain.SetColumnSpan(grpQuantity, 4);
			grpQuantity.Controls.Add(tlpQuantity);
			grpQuantity.DisabledBackColor = Color.Empty;
			resources.ApplyResources(grpQuantity, OptimizeParameterForm.DecodeText(5, 733481383, typeof(VolumeOverlayPanel)));
			grpQuantity.Name = OptimizeParameterForm.DecodeText(2, 733481376, typeof(ExpertManagerControl.GaugeUpdateAction));
			grpQuantity.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			grpQuantity.Style.BackColorGradientAngle = 90;
			grpQuantity.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			grpQuantity.Style.BorderBottom = eStyleBorderType.Solid;
			grpQuantity.Style.BorderBottomWidth = 1;
			grpQuantity.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			grpQuantity.Style.BorderLeft = eStyleBorderType.Solid;
			grpQuantity.Style.BorderLeftWidth = 1;
			grpQuantity.Style.BorderRight = eStyleBorderType.Solid;
			grpQuantity.Style.BorderRightWidth = 1;
			grpQuantity.Style.BorderTop = eStyleBorderType.Solid;
			grpQuantity.Style.BorderTopWidth = 1;
			grpQuantity.Style.CornerDiameter = 4;
			grpQuantity.Style.CornerType = eCornerType.Rounded;
			grpQuantity.Style.TextAlignment = eStyleTextAlignment.Center;
			grpQuantity.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			grpQuantity.Style.TextLineAlignment = eStyleTextAlignment.Near;
			grpQuantity.StyleMouseDown.CornerType = eCornerType.Square;
			grpQuantity.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// btnRefreshCharts
			// 
			btnRefreshCharts.AccessibleRole = AccessibleRole.PushButton;
			tlpMain.SetColumnSpan(btnRefreshCharts, 2);
			resources.ApplyResources(btnRefreshCharts, miraFen.Resources.frmOptimizeParameter.DecodeString(28, 403852680, 4));
			btnRefreshCharts.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(3, 403852680, 4);
			btnRefreshCharts.Style = eDotNetBarStyle.StyleManagerControlled;
			btnRefreshCharts.Click += new EventHandler(OnRefreshChartsClick);
			// 
			// timer
			// 
			timer.Tick += new EventHandler(OnTimerTick);
			// 
			// pnlMain
			// 
			pnlMain.CanvasColor = Color.Empty;
			pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			pnlMain.Controls.Add(tlpMain);
			pnlMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(pnlMain, VolumeOverlayPanel.DecodeString(1340935557, '\u001E', 2));
			pnlMain.Name = VolumeOverlayPanel.DecodeString(1340935567, '\u008E', 8);
			pnlMain.Style.Alignment = StringAlignment.Center;
			pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlMain.Style.Border = eBorderType.SingleLine;
			pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlMain.Style.GradientAngle = 90;
			// 
			// colName
			// 
			colName.Frozen = true;
			resources.ApplyResources(colName, miraFen.Resources.chartSignal.DecodeString('\u0004', 1L, 1604655626, 2));
			colName.Name = miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175271, typeof(ctlChart.ModifyOrderRetryHandler));
			colName.ReadOnly = true;
			// 
			// colValue
			// 
			colValue.Frozen = true;
			resources.ApplyResources(colValue, miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175750, typeof(miraFen.Forms.FormOpenPositionSettings)));
			colValue.Name = VolumeOverlayPanel.DecodeString(1340935835, '\u0014', 7);
			colValue.Resizable = DataGridViewTriState.True;
			// 
			// colButton
			// 
			resources.ApplyResources(colButton, OptimizeParameterForm.DecodeText(3, 733481358, typeof(ControllerSelectionForm)));
			colButton.Name = miraFen.Resources.chartSignal.DecodeString('\u009B', 6L, 1604655885, 8);
			colButton.Text = ChartStyleOptions.DecodeString(1035087787, 8, 'µ');
			colButton.UseColumnTextForButtonValue = true;
			// 
			// StrategyEditorPanel
			// 
			resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175790, typeof(AlertsPanel.AlertListLoader)));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlMain);
			DoubleBuffered = true;
			Name = OptimizeParameterForm.DecodeText(0, 733481970, typeof(ParamEditControl));
			tlpSignal.ResumeLayout(false);
			tlpQuantity.ResumeLayout(false);
			tlpQuantity.PerformLayout();
			((ISupportInitialize)quantityInput).EndInit();
			tlpMain.ResumeLayout(false);
			grpSignal.ResumeLayout(false);
			grpParameters.ResumeLayout(false);
			grpQuantity.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Button editor for the parameter grid that shows the cell's value as its text. Its click
		/// finds the owning panel and calls ResetParameter for the edited row.
		/// </summary>
		internal sealed class ParamEditControl : GridButtonXEditControl
		{
			public ParamEditControl()
			{
				UseCellValueAsButtonText = true;
				Click += new EventHandler(OnButtonClick);
			}

			private void OnButtonClick(object sender, EventArgs e)
			{
				if (EditorCell == null)
					return;
				if (EditorCell.GridRow == null)
					return;

				StrategyEditorPanel owner = FindOwner(EditorCell.SuperGrid);
				if (owner == null)
					return;

				owner.ResetParameter(EditorCell.GridRow);
			}

			/// <summary>
			/// Climbs the Parent chain from the grid and returns the first StrategyEditorPanel
			/// found. It returns null if the chain ends without one.
			/// </summary>
			private StrategyEditorPanel FindOwner(Control control)
			{
				if (control == null)
					return null;

				StrategyEditorPanel owner = control as StrategyEditorPanel;
				if (owner != null)
					return owner;

				if (control.Parent == null)
					return null;

				return FindOwner(control.Parent);
			}
		}
	}
}
