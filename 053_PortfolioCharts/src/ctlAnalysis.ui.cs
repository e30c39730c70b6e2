/*
 * A Windows Forms control that shows a portfolio analysis chart and keeps its public data
 * properties on a view-model object instead of in its own fields. Results reach the chart through
 * a shared slot, which WndProc empties and renders when a custom message arrives. A second custom
 * message advances a progress bar. Setting IsActive to true starts a payoff update, and the cancel
 * button signals the current cancellation source.
 */
namespace PortfolioCharts
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using galdaLio;
	using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;
	using PayoffRange = galdaLio.Analysis.PayoffRange;
	using AnalysisMeasureType = galdaLio.Analysis.AnalysisMeasureType;
	using calneVo;
	using beeUI;
	using DevComponents.DotNetBar;
	using IxroLio.Portfolio.Simulation.Views;
	using galdaLio.Portfolio;
	using IxroLio.Portfolio.Resources;
	using IxroLio.Portfolio.Resources.Controls;

	internal sealed partial class PortfolioAnalysisControl : UserControl
	{
		/// <summary>
		/// Holds the chart state waiting to be drawn. WndProc swaps it for null, so each stored
		/// state is rendered at most once, and an empty slot means there is nothing to draw.
		/// </summary>
		private readonly ThreadSafeObject<ChartState> sharedState =
			new ThreadSafeObject<ChartState>(value: null);

		private AnalysisMeasureType
			measureType =
				AnalysisMeasureType
					.AtNow;

		private bool isActive;
		private bool isDragging;
		private Point dragOrigin = new Point(-1, -1);
		private readonly ThreadSafeBool isBusy = new ThreadSafeBool(value: false);
		private PayoffRange payoffRange2;

		private PayoffRange
			payoffRange;

		/// <summary>
		/// Cancelled by OnCancelClick and disposed and cleared in Dispose. It may be null when no
		/// run has created it, which both places allow for.
		/// </summary>
		private CancellationTokenSource cancellationSource;

		private IContainer components;
		private PanelEx chartPanel;
		private PanelEx headerPanel;
		private beeTableLayoutPanel layoutPanel;
		private System.Windows.Forms.Timer refreshTimer;
		private Panel chartPanel2;
		private Label statusLabel;
		private PortfolioTabView.AnalysisState viewModel = new PortfolioTabView.AnalysisState();

		[DesignerSerializationVisibility(visibility: DesignerSerializationVisibility.
			Hidden)]
		[Browsable(browsable: false)]
		public PortfolioData PortfolioData
		{
			// These properties only forward to viewModel, so the view model is the single holder
			// of the portfolio and evaluator inputs.
			get => viewModel.PortfolioData;
			set => viewModel.PortfolioData = value;
		}

		[Browsable(browsable: false)]
		[DesignerSerializationVisibility(visibility: DesignerSerializationVisibility.
			Hidden)]
		public OptionEvaluatorInput OptionInput
		{
			get => viewModel.EvaluatorInput;
			set => viewModel.EvaluatorInput = value;
		}

		[DesignerSerializationVisibility(visibility: DesignerSerializationVisibility.
			Hidden)]
		[Browsable(browsable: false)]
		public OptionEvaluatorInput ReferenceOptionInput
		{
			get => viewModel.HistoryEvaluatorInput;
			set => viewModel.HistoryEvaluatorInput =
				       value;
		}

		[Browsable(browsable: false)]
		[DesignerSerializationVisibility(visibility: DesignerSerializationVisibility.
			Hidden)]
		public AnalysisMeasureType MeasureType
		{
			get => measureType;
			set => measureType = value;
		}

		[DesignerSerializationVisibility(visibility: DesignerSerializationVisibility.
			Hidden)]
		[Browsable(browsable: false)]
		public Chart3DTool Chart3D => viewModel.Chart3DTool;

		[Browsable(browsable: false)]
		[DesignerSerializationVisibility(visibility: DesignerSerializationVisibility.
			Hidden)]
		public bool IsActive
		{
			get => isActive;
			set
			{
				// The flag is stored first. Every assignment of true then starts RunPayoffUpdate,
				// even if the control was already active, while false only stores the flag.
				isActive = value;
				if (isActive)
					RunPayoffUpdate();
			}
		}

		private FontData axisFont;

		[Browsable(browsable: false)]
		[DesignerSerializationVisibility(visibility: DesignerSerializationVisibility.
			Hidden)]
		public FontData ChartFont
		{
			get => axisFont;
			set
			{
				// ApplyChartFont runs on each assignment, including one that repeats the current
				// value.
				axisFont = value;
				ApplyChartFont();
			}
		}

		public PortfolioAnalysisControl()
		{
			InitializeComponent();
			PortfolioMarginsSettingsControl.EnsureCreated(this, 685, 705);

			if (!OptionPanelState.IsControlFocusable(this, 'Ĺ', 'Œ'))
				CreateHandle();
			// The window handle must exist before this line, because the view model keeps it
			// wrapped in a HandleRef tied to this control.
			var handleRef = new HandleRef(this, Handle);
			viewModel.WindowHandle = handleRef;
			ApplyChartFont();
			ctlSimulationSummary.SetChartFlag(viewModel.Chart, true, 35, ':');
			viewModel.Chart.Controller.Selection.SelectedObjects.Add(viewModel.Chart.Charts[0]);
			ControlHelper2.AddMouseWheelHandler(viewModel.Chart, new MouseEventHandler(OnChartMouseWheel), 315, 329);
			RenameDialog.AddMouseHandlers(viewModel.Chart, new MouseEventHandler(OnChartMouseDown), 943, '\u038B');
			RenameDialog.AddMouseHandlers(viewModel.Chart, new MouseEventHandler(OnChartMouseUp), 942, '\u038B');
			viewModel.Chart.MouseMove += OnChartMouseMove;
			viewModel.Chart.MouseLeave += OnChartMouseLeave;
			ResetChartLayout();
			UseTrackballTool();
			layoutPanel.BackColor = Color.Transparent;
			viewModel.StartButton.Text = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetCaption();
			viewModel.ProgressBar.Visible = false;
		}

		protected override void Dispose(bool m)
		{
			// Each owned object is disposed and then set to null, so a second Dispose call skips
			// it. PortfolioData is cleared through the view model.
			if (m)
			{
				if (components != null)
				{
					components.Dispose();
					components = null;
				}

				if (cancellationSource != null)
				{
					cancellationSource.Dispose();
					cancellationSource = null;
				}

				PortfolioData = null;
			}

			base.Dispose(m);
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case 1025:
				{
					// Math.Min caps the increment. With Maximum 10 and Value 10, another message
					// leaves the value at 10, because a ProgressBar throws if Value goes past
					// Maximum.
					viewModel.ProgressBar.Value = Math.Min(viewModel.ProgressBar.Value + 1,
						viewModel.ProgressBar.Maximum);
					return;
				}
				case 1026:
				{
					// Set(null) empties the slot and returns its previous content. A null result,
					// meaning no pending state, skips rendering.
					var state = sharedState.Set(null);
					if (state != null)
						RenderSurface(state);
					return;
				}
			}

			// Only the two handled messages return early; every other message goes to the default
			// window handling.
			base.WndProc(m: ref m);
		}

		private void OnCancelClick(object m, EventArgs n)
		{
			viewModel.CancelButton.Enabled = false;
			viewModel.CancelButton.Text = Import.DateFormatPattern(null, 6, 375084160, null);
			HedgeHistoryChartPart.RefreshControl(viewModel.CancelButton, 'ʝ', 'ˌ');
			// Update repaints the disabled button at once, so its new text shows before
			// cancellation is requested.
			viewModel.CancelButton.Update();
			cancellationSource?.Cancel();
		}
	}
}
