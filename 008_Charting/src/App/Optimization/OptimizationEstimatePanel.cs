/*
 * Shows how many backtests an optimization would run and how long the whole run is estimated to
 * take. AttachChart must be called first to supply the chart, strategy and settings.
 * TryStartOptimization then counts the parameter combinations, builds a brute-force optimizer from
 * the chart's data, stops any earlier estimator and starts a new one with this control as its
 * display target. The estimator reports through ShowEstimateTime, which packs the values into an
 * EstimateTimeMessage and sends it to the UI context captured at construction, where
 * UpdateEstimateLabel writes the time into the second label. The static helpers each set or read
 * one member of the object passed in.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using fenviLin;
using calneVo;
using beeChart;
using beeOptimizer;
using beeScripts;
using beeUserFunctionManager;

#endregion

namespace App.Optimization
{
	/// <summary>
	/// Sidebar control that shows the number of backtests and the estimated run time of an optimization.
	/// </summary>
	internal sealed partial class OptimizationEstimatePanel : UserControl, IEstimateTimeShower
	{
		/// <summary>
		/// Current strategy being optimized (set by AttachChart).
		/// </summary>
		StrategyScript _StrategyScript;

		/// <summary>
		/// Active backtest settings (set by AttachChart).
		/// </summary>
		StrategySettings _StrategySettings;

		/// <summary>
		/// Synchronization context captured on the UI thread for marshalling callbacks.
		/// </summary>
		SynchronizationContext _SynchronizationContext;

		/// <summary>
		/// Holds the layout panel, both labels, the chart, the estimator and the components
		/// container. InitializeComponent creates the controls stored here, so they are null until
		/// the constructor has called it.
		/// </summary>
		beeChart.Resources.ctlSidebarBacktest.BacktestSidebarPanel _ctlSidebarBacktestData = new beeChart.Resources.ctlSidebarBacktest.BacktestSidebarPanel();

		public OptimizationEstimatePanel()
		{
			// Captured on the thread that constructs the control, so the control should be created
			// on the UI thread. ShowEstimateTime marshals every update through this context.
			_SynchronizationContext = AsyncOperationManager.SynchronizationContext;

			InitializeComponent();

			// Both formats get an empty string, so the labels show their captions with no value
			// until an estimate starts.
			_ctlSidebarBacktestData.labelBacktestTimeAmount.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.labelBacktestTimeAmount, string.Empty);
			_ctlSidebarBacktestData.labelAllTimeAmount.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.labelAllTimeAmount, string.Empty);

		}

		/// <summary>
		/// Attaches chart, strategy, and settings references before the optimization starts.
		/// </summary>
		/// <param name="c"></param>
		/// <param name="e"></param>
		/// <param name="p"></param>
		public void AttachChart(ctlChart2 c, StrategyScript e, StrategySettings p)
		{
			// The references are only stored here; TryStartOptimization checks them for null
			// before use.
			_ctlSidebarBacktestData.chart = (ctlChart2)c;

			_StrategyScript = e;
			_StrategySettings = p;
		}

		#region Public Methods

		/// <summary>
		/// Starts the run-time estimation - True if started Otherwise - False
		/// </summary>
		/// <returns></returns>
		public bool TryStartOptimization()
		{
			// Returns false without touching the labels when AttachChart has not supplied a
			// script, chart or settings.
			if (_StrategyScript == null)
				return false;

			if (_ctlSidebarBacktestData.chart == null || _StrategySettings == null)
				return false;

			var n = ExpertSummary.GetCombinationCount<ScriptBase>(_StrategyScript, 'ř', 353);
			// With zero or one combination there is nothing to optimize, so no estimate starts and
			// the labels keep their earlier text.
			if (n <= 1)
				return false;

			// Writes the combination count, for example 48, into the first label and clears the
			// time label until the estimator reports.
			_ctlSidebarBacktestData.labelBacktestTimeAmount.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.labelBacktestTimeAmount, n);
			_ctlSidebarBacktestData.labelAllTimeAmount.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.labelAllTimeAmount, string.Empty);

			// -1 marks the sizing value that is not used. In Shares mode Amount is truncated into
			// q (100.7 becomes 100) and a stays -1; otherwise a takes Amount and q stays -1.
			var q = -1;
			var a = -1d;
			if (_StrategySettings.QuantityMode == QuantityAmountMode.Shares)
				q = (int)_StrategySettings.Amount;
			else
				a = _StrategySettings.Amount;

			var m = new List<Serie>();

			// Only one series is passed to the optimizer, built from the chart's current data and
			// its source.
			m.Add(SeriesExtensions.ToSerieFromSource(_ctlSidebarBacktestData.chart.GetDataFromChart(), _ctlSidebarBacktestData.chart.Source));

			var h = SeriesExtensions.ToTimeFrame(ParameterDialog.GetPeriodicity(_ctlSidebarBacktestData.chart.Source, 120, 39));

			var c = new beeOptimizerBruteForce(_StrategyScript, m, q, a, 1, _ctlSidebarBacktestData.chart.Multiplier, ParameterDialog.LookupString(815286229, 3, 12L), h, _ctlSidebarBacktestData.chart.GetSymbol(), 1, default, default, _StrategySettings.Indicators);

			// An estimator left from an earlier call is stopped before it is replaced, so two
			// estimators do not report to this control at once.
			if (_ctlSidebarBacktestData.TimeEstimator != null)
				ChartSettingsControl.StopEstimation(_ctlSidebarBacktestData.TimeEstimator, 'ņ', 332);

			_ctlSidebarBacktestData.TimeEstimator = new beeOptimizerTimeEstimator(c, this);

			// Passes a three-second span to the estimator; its results arrive later through
			// ShowEstimateTime.
			_ctlSidebarBacktestData.TimeEstimator.EstimateTime(TimeSpan.FromSeconds(3), UserFunctionManager.Instance, _ctlSidebarBacktestData.chart.Source, _StrategySettings);

			return true;

		}

		#endregion

		#region IEstimateTimeShower

		/// <summary>
		/// Returns the context captured in the constructor, so the estimator can marshal to the UI
		/// thread.
		/// </summary>
		public SynchronizationContext GetSincronizationContext()
		{
			return _SynchronizationContext;
		}

		public void ShowEstimateTime(TimeSpan e, TimeSpan u, string r, bool p, bool x)
		{
			var c = new EstimateTimeMessage
			{
				elapsed = e,
				remaining = u,
				statusText = r,
				isRunning = p,
				isEstimated = x
			};

			// Send blocks the estimator's thread until UpdateEstimateLabel has run on the UI
			// thread, so updates are shown one at a time and in order.
			_SynchronizationContext.Send(UpdateEstimateLabel, c);
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Main-thread handler that updates the estimate time display.
		/// </summary>
		/// <param name="c"></param>
		void UpdateEstimateLabel(object c)
		{
			// Any state object other than an EstimateTimeMessage is ignored.
			var @event = c as EstimateTimeMessage;
			if (@event == null) return;

			_ctlSidebarBacktestData.labelAllTimeAmount.Text = string.Format(beeChart.Resources.ctlOptimizationEstimate.labelAllTimeAmount, @event.ToDisplayText());
		}

		/// <summary>
		/// Builds a one-column, two-row table in which each row takes half the height, with the
		/// count label on top and the time label below; both labels fill their cells.
		/// </summary>
		void InitializeComponent()
		{
			_ctlSidebarBacktestData.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			_ctlSidebarBacktestData.labelBacktestTimeAmount = new System.Windows.Forms.Label();
			_ctlSidebarBacktestData.labelAllTimeAmount = new System.Windows.Forms.Label();
			_ctlSidebarBacktestData.tableLayoutPanel.SuspendLayout();
			SuspendLayout();

			_ctlSidebarBacktestData.tableLayoutPanel.ColumnCount = 1;
			_ctlSidebarBacktestData.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_ctlSidebarBacktestData.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			_ctlSidebarBacktestData.tableLayoutPanel.Controls.Add(_ctlSidebarBacktestData.labelBacktestTimeAmount, 0, 0);
			_ctlSidebarBacktestData.tableLayoutPanel.Controls.Add(_ctlSidebarBacktestData.labelAllTimeAmount, 0, 1);
			_ctlSidebarBacktestData.tableLayoutPanel.Dock = DockStyle.Fill;
			_ctlSidebarBacktestData.tableLayoutPanel.Location = new Point(0, 0);
			_ctlSidebarBacktestData.tableLayoutPanel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(null, 1, 14, 1494713920);
			_ctlSidebarBacktestData.tableLayoutPanel.RowCount = 2;
			_ctlSidebarBacktestData.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			_ctlSidebarBacktestData.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			_ctlSidebarBacktestData.tableLayoutPanel.Size = new Size(352, 49);
			_ctlSidebarBacktestData.tableLayoutPanel.TabIndex = 0;

			_ctlSidebarBacktestData.labelBacktestTimeAmount.AutoSize = true;
			_ctlSidebarBacktestData.labelBacktestTimeAmount.Dock = DockStyle.Fill;
			_ctlSidebarBacktestData.labelBacktestTimeAmount.Location = new Point(3, 0);
			_ctlSidebarBacktestData.labelBacktestTimeAmount.Name = BarDataEditor.DecodeString(5, 477952082, null, null);
			_ctlSidebarBacktestData.labelBacktestTimeAmount.Size = new Size(346, 24);
			_ctlSidebarBacktestData.labelBacktestTimeAmount.TabIndex = 0;
			_ctlSidebarBacktestData.labelBacktestTimeAmount.Text = KeyLookup.GetString(0, 1875831249, null, null);

			_ctlSidebarBacktestData.labelAllTimeAmount.AutoSize = true;
			_ctlSidebarBacktestData.labelAllTimeAmount.Dock = DockStyle.Fill;
			_ctlSidebarBacktestData.labelAllTimeAmount.Location = new Point(3, 24);
			_ctlSidebarBacktestData.labelAllTimeAmount.Name = beeChart.Resources.frmOptimizeParameter.GetString(1097304648, 5, 2);
			_ctlSidebarBacktestData.labelAllTimeAmount.Size = new Size(346, 25);
			_ctlSidebarBacktestData.labelAllTimeAmount.TabIndex = 1;
			_ctlSidebarBacktestData.labelAllTimeAmount.Text = BarDataEditor.DecodeString(8, 477952468, null, null);

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			Controls.Add(_ctlSidebarBacktestData.tableLayoutPanel);
			Name = BarDataEditor.DecodeString(1, 477952999, null, null);
			Size = new Size(352, 49);
			_ctlSidebarBacktestData.tableLayoutPanel.ResumeLayout(false);
			_ctlSidebarBacktestData.tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}

		#endregion

		#region Helpers

		internal static void SetDock<T0>(T0 control, DockStyle dock, char key, int check) where T0 : Control
		{
			control.Dock = dock;
		}

		internal static void SetAllowEdit<T0>(T0 panel, bool allowEdit, short key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.AllowEdit = allowEdit;
		}

		internal static int AddColumn<T0, T1>(T1 columns, T0 column, int key, int check) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection
		{
			return columns.Add(column);
		}

		internal static void SetImage<T0, T1>(T0 button, T1 image, char key, int check) where T0 : DevComponents.DotNetBar.ButtonX where T1 : Image
		{
			button.Image = image;
		}

		internal static void SetDialogResult<T0>(T0 button, DialogResult result, char key, short check) where T0 : DevComponents.DotNetBar.ButtonX
		{
			button.DialogResult = result;
		}

		internal static void SetTabStyle<T0>(T0 tabControl, DevComponents.DotNetBar.eSuperTabStyle style, char key, char check) where T0 : DevComponents.DotNetBar.SuperTabControl
		{
			tabControl.TabStyle = style;
		}

		internal static void SetGlobalItem<T0>(T0 item, bool globalItem, short key, int check) where T0 : DevComponents.DotNetBar.BaseItem
		{
			item.GlobalItem = globalItem;
		}

		internal static void SetMaxValue<T0>(T0 input, double maxValue, int key, short check) where T0 : DevComponents.Editors.DoubleInput
		{
			input.MaxValue = maxValue;
		}

		/// <summary>
		/// The constraint only requires a Component, so the cast throws InvalidCastException when
		/// the object is not an ImageList.
		/// </summary>
		internal static void SetTransparentColor<T0>(T0 imageList, Color color, short key, char check) where T0 : System.ComponentModel.Component
		{
			((ImageList)(object)imageList).TransparentColor = color;
		}

		internal static void SetDate<T0>(T0 bar, DateTime date, int key, short check) where T0 : DataFeed.BarInterface
		{
			bar.Date = date;
		}

		internal static Control GetParentControl<T0>(T0 control, int key, short check) where T0 : Control
		{
			return control.Parent;
		}

		/// <summary>
		/// The name is cast to string, and the result is null when the lookup does not return an
		/// IndicatorScript.
		/// </summary>
		internal static IndicatorScript GetIndicatorScript<T0>(T0 name, ref string error, char key, int check) where T0 : class
		{
			return jallaLix.EditorFileList.GetIndicator((string)(object)name, ref error) as IndicatorScript;
		}

		internal static double GetPortfolioQty<T0>(T0 status, char key, char check) where T0 : PrinoTec.EasyScript.StrategyStatus
		{
			return status.PortfolioQty;
		}

		internal static int IndexOfText<T0, T1>(T1 text, T0 value, short key, char check) where T0 : class where T1 : class
		{
			// Both arguments are cast to string; the result is -1 when value does not occur in
			// text.
			return ((string)(object)text).IndexOf((string)(object)value);
		}

		internal static void SetTabStripColor<T0, T1>(T1 tabControl, T0 colorTable, int key, char check) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable where T1 : DevComponents.DotNetBar.SuperTabControl
		{
			tabControl.TabStripColor = colorTable;
		}

		internal static void SetFirstVisibleRecord<T0>(T0 chart, int record, char key, int check) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			chart.FirstVisibleRecord = record;
		}

		/// <summary>
		/// The constraint allows any CommonDialog, but the cast throws InvalidCastException unless
		/// the dialog is a FolderBrowserDialog.
		/// </summary>
		internal static void SetShowNewFolderButton<T0>(T0 dialog, bool show, short key, int check) where T0 : CommonDialog
		{
			((FolderBrowserDialog)(object)dialog).ShowNewFolderButton = show;
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; base.Dispose disposes the child
			// controls.
			if (disposing)
			{
				if (_ctlSidebarBacktestData.components != null)
					_ctlSidebarBacktestData.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region EstimateTimeMessage

		/// <summary>
		/// Carries one estimator report from the background thread to the UI thread.
		/// </summary>
		sealed class EstimateTimeMessage
		{
			public TimeSpan elapsed;

			public TimeSpan remaining;

			public string statusText;

			public bool isRunning;

			public bool isEstimated;

			/// <summary>
			/// When isEstimated is set, remaining is shown, so 1:05:30 displays as "1:05:30". When
			/// only isRunning is set, the smaller of elapsed and remaining is shown: elapsed
			/// 0:02:10 with remaining 0:40:00 gives "0:02:10". In every other case remaining is
			/// shown.
			/// </summary>
			public string ToDisplayText()
			{
				if (isEstimated)
					return remaining.ToString(@"h\:mm\:ss");

				if (isRunning)
				{
					if (elapsed.TotalSeconds < remaining.TotalSeconds)
						return elapsed.ToString(@"h\:mm\:ss");
					else
						return remaining.ToString(@"h\:mm\:ss");
				}

				return remaining.ToString(@"h\:mm\:ss");

			}
		}

		#endregion
	}
}
