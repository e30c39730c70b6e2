/*
 * A WinForms control draws a 3D triangulated surface of one portfolio measure over two chosen
 * inputs: price, time, volatility or interest rate. Setting IsRendering to true calls
 * StartCalculation, which checks the inputs, builds four PayoffRange grids, styles the axes and
 * shows the overlay, then starts SimulationWorker.RunSimulation on a task. The worker builds a
 * base grid from a template strategy, computes a grid for each strategy and sums each into the
 * base point by point. The worker thread posts custom window messages to the saved handle, and the
 * finished ChartState passes through pendingResult. WndProc gives it to RenderResult, which fills
 * the series and builds the palette, while isBusy blocks overlapping runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.Windows;
using Nevron.Dom;
using Nevron.GraphicsCore;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	internal sealed partial class PayoffAnalysisControl : UserControl
	{
		#region Constants

		/// <summary>
		/// Private message ids just above the Win32 WM_USER value of 1024. WmProgress advances the
		/// progress bar and WmResult delivers the finished ChartState; both are posted from worker
		/// threads and handled in WndProc.
		/// </summary>
		private const uint WmProgress = 1025u;
		private const uint WmResult = 1026u;
		/// <summary>
		/// 5776 equals (RangeSteps + 1) squared, or 76 × 76. The worker treats any grid of another
		/// size as a failed calculation, both for the base grid and for each strategy.
		/// </summary>
		private const int GridPointCount = 5776;
		/// <summary>
		/// Step count given to each of the two varied ranges; the other two ranges stay at a single
		/// step.
		/// </summary>
		private const int RangeSteps = 75;

		#endregion

		#region Private Fields

		/// <summary>
		/// Hand-off slot between threads. SimulationWorker.OnCompleted stores the state here before
		/// posting WmResult, and WndProc reads it back with Set(null) before rendering.
		/// </summary>
		private readonly ThreadSafeObject<ChartState> pendingResult = new ThreadSafeObject<ChartState>(null);
		private PortfolioData portfolio;
		private bool plotChart;
		private bool isDragging;
		private Point lastMousePoint;
		private Chart3DTool chartTool;
		private List<AnalysisPointData> lastAnalysisPoints;
		/// <summary>
		/// StartCalculation rebuilds these four ranges on every run, and the worker reads them
		/// through Owner on its own thread.
		/// </summary>
		private PayoffRange priceRange;
		private PayoffRange timeRange;
		private PayoffRange volatilityRange;
		private PayoffRange rateRange;
		private OptionEvaluatorInput primaryInput;
		private OptionEvaluatorInput secondaryInput;
		private AnalysisMeasureType measureType;
		private FontData fontSettings;
		/// <summary>
		/// Set by StartCalculation through CompareAndSet. It is cleared in StartCalculation's
		/// finally block only while AutoRefresh is still true, and otherwise at the end of
		/// RenderResult.
		/// </summary>
		private ThreadSafeBool isBusy;
		/// <summary>
		/// Created for each run and passed into GetParametricPayoff; the worker polls it between
		/// strategies, and RenderResult disposes it and sets it to null.
		/// </summary>
		private CancellationTokenSource cancelSource;
		/// <summary>
		/// Saved once in the constructor, so background threads can post messages without reading
		/// the control's Handle property.
		/// </summary>
		private HandleRef windowHandle;

		private IContainer components;
		private PanelEx chartHostPanel;
		private NChartControl chartControl;
		private System.Windows.Forms.Panel headerPanel;
		private System.Windows.Forms.Label titleLabel;
		private PanelEx overlayPanel;
		private beeTableLayoutPanel overlayLayout;
		private System.Windows.Forms.Label messageLabel;
		private ProgressBarX progressBar;
		private ButtonX cancelButton;
		private System.Windows.Forms.Timer refreshTimer;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// The idle state is BreakEven with no mouse position. The handle is created here, so
		/// PostMessage has a target before any calculation can run.
		/// </summary>
		public PayoffAnalysisControl()
		{
			measureType = AnalysisMeasureType.BreakEven;
			lastMousePoint = new Point(-1, -1);
			isBusy = new ThreadSafeBool(false);

			InitializeComponent();

			PerformLayout();
			if (!Disposing)
			{
				CreateHandle();
			}
			// The handle must exist at this point; CreateHandle above makes sure of that unless
			// the control is disposing.
			windowHandle = new HandleRef(this, Handle);

			ApplyFontSettings();

			chartControl.AutoRefresh = true;
			chartControl.Controller.Selection.SelectedObjects.Add(chartControl.Charts[0]);

			chartControl.MouseWheel += OnChartMouseWheel;
			chartControl.MouseDown += OnChartMouseDown;
			chartControl.MouseUp += OnChartMouseUp;
			chartControl.MouseMove += OnChartMouseMove;
			chartControl.MouseLeave += OnChartMouseLeave;

			// The view starts as a tilted perspective at 100% zoom, and the trackball is the
			// active drag tool.
			ConfigureChartProjection();
			UseTrackballTool();

			overlayLayout.BackColor = Color.Transparent;
			messageLabel.Text = CtlAnalysis.GetIdleMessage();
			progressBar.Visible = false;
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// The cancellation source is disposed here in case a run is still pending; RenderResult
		/// normally disposes it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
					components = null;
				}

				if (cancelSource != null)
				{
					cancelSource.Dispose();
					cancelSource = null;
				}

				portfolio = null;
			}

			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			uint message = (uint)m.Msg;

			if (message == WmProgress)
			{
				// Each message adds one step, clamped to Maximum. Extra posts after the bar is
				// full change nothing.
				progressBar.Value = Math.Min(progressBar.Value + 1, progressBar.Maximum);
				return;
			}

			if (message == WmResult)
			{
				// A null state means no result is waiting, and the message is ignored.
				ChartState state = pendingResult.Set(null) as ChartState;
				if (state != null)
				{
					RenderResult(state);
				}
				return;
			}

			base.WndProc(ref m);
		}

		#endregion

		#region Public Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public PortfolioData Portfolio
		{
			get { return portfolio; }
			set { portfolio = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public OptionEvaluatorInput PrimaryOptionInput
		{
			get { return primaryInput; }
			set { primaryInput = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public OptionEvaluatorInput SecondaryOptionInput
		{
			get { return secondaryInput; }
			set { secondaryInput = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public AnalysisMeasureType MeasureType
		{
			get { return measureType; }
			set { measureType = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Chart3DTool ChartTool
		{
			get { return chartTool; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool IsRendering
		{
			get { return plotChart; }
			// Only true starts a run. Setting false stops later runs but does not cancel one
			// already in progress.
			set
			{
				plotChart = value;
				if (plotChart)
				{
					StartCalculation();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public FontData FontSettings
		{
			get { return fontSettings; }
			set
			{
				fontSettings = value;
				ApplyFontSettings();
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Applies the tilted perspective, resets zoom to 100 and places the chart at 10% of its
		/// parent on both axes.
		/// </summary>
		public void ConfigureChartProjection()
		{
			SetPredefinedProjection2(PredefinedProjection.PerspectiveTilted);
			chartControl.Charts[0].Projection.Zoom = 100f;

			NLength x = new NLength(10f, NRelativeUnit.ParentPercentage);
			NLength y = new NLength(10f, NRelativeUnit.ParentPercentage);
			chartControl.Charts[0].Location = new NPointL(x, y);
		}

		/// <summary>
		/// Any exception from the projection change is swallowed, so a failed change leaves the
		/// current view as it is.
		/// </summary>
		public void SetPredefinedProjection2(PredefinedProjection projection)
		{
			try
			{
				NProjection chartProjection = chartControl.Charts[0].Projection;
				if (chartProjection == null)
				{
					return;
				}

				chartProjection.SetPredefinedProjection(projection);
				chartControl.Refresh();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Removes every controller tool but records Move as the current mode.
		/// </summary>
		public void ClearChartTool()
		{
			SetDragTool(null);
			chartTool = Chart3DTool.Move;
		}

		/// <summary>
		/// The controller keeps at most one tool: existing tools are cleared first, and a null tool
		/// leaves none. Errors are logged rather than thrown.
		/// </summary>
		public void SetDragTool(NDragTool tool)
		{
			try
			{
				if (chartControl.Controller.Tools.Count > 0)
				{
					chartControl.Controller.Tools.Clear();
				}

				if (tool != null)
				{
					chartControl.Controller.Tools.Add(tool);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		public void UseTrackballTool()
		{
			NDragTool tool = new NTrackballTool();
			SetDragTool(tool);
			chartTool = Chart3DTool.Trackball;
		}

		public void UseZoomTool()
		{
			NDragTool tool = new NZoomTool();
			SetDragTool(tool);
			chartTool = Chart3DTool.Zoom;
		}

		public void UseOffsetTool()
		{
			NTool tool = new NOffsetTool();
			// NOffsetTool is passed through an NDragTool cast; a null result would only clear the
			// tools.
			SetDragTool(tool as NDragTool);
			chartTool = Chart3DTool.Offset;
		}

		/// <summary>
		/// The default file name is a fixed prefix plus the current time. A portfolio with a
		/// non-blank name replaces it with that name plus a suffix.
		/// </summary>
		public void SaveChartImage()
		{
			DateTime now = DateTime.Now;
			string fileName = string.Concat(
				BloombergRateRow.DecodeString(1526011232, null, 5, typeof(AlertsPartControl.AlertGridPanel.ItemHolder3)),
				now.ToString(BloombergRateRow.DecodeString(1526011342, null, 6, typeof(ctlIxroLioPortfolio.Helper))));

			if (portfolio != null && !string.IsNullOrWhiteSpace(portfolio.Name))
			{
				fileName = string.Concat(portfolio.Name, ResourceLookup.DecodeText('ù', 4, typeof(ChartDashboardControl.PayoffCalculator), 1188598899));
			}

			string path = Globals.SaveDialog(ColorReader.DecodeLabel(512694685, 10L, 12, 8), IxroLio.UI.Global.imagesFolder, fileName);
			// An empty path means the dialog was cancelled, and nothing is written.
			if (string.IsNullOrEmpty(path))
			{
				return;
			}

			// Exports the current chart as PNG.
			chartControl.ImageExporter.SaveToFile(path, new NPngImageFormat());
		}

		#endregion

		#region Calculation

		/// <summary>
		/// The button is disabled at once so a second click cannot repeat the request. The worker
		/// sees the cancelled token at its next check.
		/// </summary>
		private void OnCancelClick(object sender, EventArgs e)
		{
			cancelButton.Enabled = false;
			cancelButton.Text = SecurityBuilder.BuildLookupText(998338542, 8, 14);
			cancelButton.SuspendLayout();
			cancelButton.SuspendLayout();

			if (cancelSource != null)
			{
				cancelSource.Cancel();
			}
		}

		/// <summary>
		/// Runs on the UI thread. Every return before AutoRefresh is turned off below leaves
		/// AutoRefresh true, so the finally block releases isBusy. Once the task has started, only
		/// RenderResult releases it.
		/// </summary>
		private void StartCalculation()
		{
			if (!plotChart)
			{
				return;
			}

			// Only one run at a time. A call while busy returns without queuing another run.
			if (!isBusy.CompareAndSet(false, true))
			{
				return;
			}

			try
			{
				SimulationWorker worker = new SimulationWorker();
				worker.Owner = this;
				worker.State = new ChartState { Chart = chartControl.Charts[0] };

				if (worker.State.Chart == null)
				{
					return;
				}

				worker.State.Surface = worker.State.Chart.Series[0] as NTriangulatedSurfaceSeries;
				if (worker.State.Surface == null)
				{
					return;
				}

				worker.State.Surface.SyncPaletteWithAxisScale = true;
				worker.State.Surface.ValueFormatter.FormatSpecifier = ColorReader.DecodeText(typeof(PortfolioHistogramControl), 13, 4, 1164518883);
				// The series is cleared before the inputs are checked, so missing or invalid
				// inputs leave an empty chart.
				worker.State.Surface.Values.Clear();
				worker.State.Surface.XValues.Clear();
				worker.State.Surface.ZValues.Clear();

				Refresh();
				SuspendLayout();
				ResumeLayout();

				if (portfolio == null || primaryInput == null || secondaryInput == null)
				{
					return;
				}

				worker.State.FirstInputType = primaryInput.ParameterType;
				worker.State.SecondInputType = secondaryInput.ParameterType;
				worker.State.MeasureType = measureType;

				// The same parameter on both axes cannot form a surface.
				if (worker.State.FirstInputType == worker.State.SecondInputType)
				{
					return;
				}

				double firstMin, firstMax, secondMin, secondMax;
				if (!TryGetPrimaryRange(out firstMin, out firstMax))
				{
					return;
				}

				if (!TryGetSecondaryRange(out secondMin, out secondMax))
				{
					return;
				}

				// Each range starts as one step at its default value; the time default is today's
				// date as an OLE Automation date. The two switches below then widen only the
				// chosen ranges.
				priceRange = new PayoffRange { DefaultValue = 0d, NumSteps = 1 };
				timeRange = new PayoffRange { DefaultValue = DateTime.Now.Date.ToOADate(), NumSteps = 1 };
				volatilityRange = new PayoffRange { DefaultValue = 0d, NumSteps = 1 };
				rateRange = new PayoffRange { DefaultValue = 0d, NumSteps = 1 };

				// Example: primary Price and secondary Volatility give priceRange and
				// volatilityRange 75 steps each, while time and rate stay at one step.
				switch (worker.State.FirstInputType)
				{
					case InputParameterType.Price:
						priceRange.MinValue = firstMin;
						priceRange.MaxValue = firstMax;
						priceRange.NumSteps = RangeSteps;
						priceRange.IsPercentage = true;
						break;
					case InputParameterType.Time:
						timeRange.MinValue = firstMin;
						timeRange.MaxValue = firstMax;
						timeRange.NumSteps = RangeSteps;
						break;
					case InputParameterType.Volatility:
						volatilityRange.MinValue = firstMin;
						volatilityRange.MaxValue = firstMax;
						volatilityRange.NumSteps = RangeSteps;
						break;
					case InputParameterType.InterestRate:
						rateRange.MinValue = firstMin;
						rateRange.MaxValue = firstMax;
						rateRange.NumSteps = RangeSteps;
						break;
				}

				switch (worker.State.SecondInputType)
				{
					case InputParameterType.Price:
						priceRange.MinValue = secondMin;
						priceRange.MaxValue = secondMax;
						priceRange.NumSteps = RangeSteps;
						priceRange.IsPercentage = true;
						break;
					case InputParameterType.Time:
						timeRange.MinValue = secondMin;
						timeRange.MaxValue = secondMax;
						timeRange.NumSteps = RangeSteps;
						break;
					case InputParameterType.Volatility:
						volatilityRange.MinValue = secondMin;
						volatilityRange.MaxValue = secondMax;
						volatilityRange.NumSteps = RangeSteps;
						break;
					case InputParameterType.InterestRate:
						rateRange.MinValue = secondMin;
						rateRange.MaxValue = secondMax;
						rateRange.NumSteps = RangeSteps;
						break;
				}

				worker.OnComplete = ReportProgress;
				// The worker iterates a copy of the dictionary, so later changes to
				// portfolio.Strategies do not affect this run. The StrategyContext objects
				// themselves are shared.
				worker.Strategies = new Dictionary<string, StrategyContext>(portfolio.Strategies);

				cancelButton.Text = PortfolioView2.DecodeString(8, 11, 14, 499294070);
				cancelButton.Enabled = true;
				cancelButton.Visible = true;
				cancelSource = new CancellationTokenSource();

				// AutoRefresh stays false while the run is in progress; the finally block below
				// uses that state to know the task now owns isBusy.
				chartControl.AutoRefresh = false;
				ConfigurePrimaryAxis();
				ConfigureSecondaryAxis();
				ConfigureMeasureAxis();

				progressBar.Value = 0;
				// ReportProgress fires once for each strategy that yields a usable copy. With 4
				// strategies the maximum is 5, so the bar cannot reach its end from strategy
				// messages alone.
				progressBar.Maximum = worker.Strategies.Count + 1;
				progressBar.Visible = true;
				messageLabel.Text = CtlAnalysis.GetCalculatingMessage();
				overlayPanel.Visible = true;

				worker.State.AnalysisPoints = null;
				// ContinueWith runs OnCompleted however RunSimulation ends, so RenderResult always
				// gets a message and isBusy is always released.
				Task.Factory.StartNew(worker.RunSimulation).ContinueWith(worker.OnCompleted);
			}
			catch (Exception ex)
			{
				// Setup failure: the overlay is hidden and AutoRefresh restored, which lets the
				// finally block clear isBusy.
				Logger.Iceberg.Error(ex);
				overlayPanel.Visible = false;
				chartControl.AutoRefresh = true;
			}
			finally
			{
				if (chartControl.AutoRefresh)
				{
					isBusy.Value = false;
				}
			}
		}

		/// <summary>
		/// Called from WndProc on the UI thread. The first input fills X, the second fills Z (the
		/// depth axis) and the chosen measure fills Values.
		/// </summary>
		private void RenderResult(ChartState state)
		{
			try
			{
				if (state == null || state.AnalysisPoints == null || state.Surface == null)
				{
					return;
				}

				// A cancelled run leaves the series empty from StartCalculation, but the finally
				// block still tidies up.
				if (cancelSource.IsCancellationRequested)
				{
					return;
				}

				double max = double.NegativeInfinity;
				double min = double.PositiveInfinity;
				int count = 0;

				// This is the same key order the worker uses, so points are added in a stable grid
				// order.
				var orderedPoints = state.AnalysisPoints
					.OrderBy(p => p.UnderlyingPrice)
					.ThenBy(p => p.Time)
					.ThenBy(p => p.Volatility)
					.ThenBy(p => p.RiskFreeRate);

				foreach (AnalysisPointData point in orderedPoints)
				{
					double value = point.GetMeasure(state.MeasureType);

					switch (state.FirstInputType)
					{
						case InputParameterType.Price:
							state.Surface.XValues.Add(point.UnderlyingPrice);
							break;
						case InputParameterType.Time:
							state.Surface.XValues.Add(point.Time);
							break;
						case InputParameterType.Volatility:
							state.Surface.XValues.Add(point.Volatility);
							break;
						case InputParameterType.InterestRate:
							state.Surface.XValues.Add(point.RiskFreeRate);
							break;
					}

					switch (state.SecondInputType)
					{
						case InputParameterType.Price:
							state.Surface.ZValues.Add(point.UnderlyingPrice);
							break;
						case InputParameterType.Time:
							state.Surface.ZValues.Add(point.Time);
							break;
						case InputParameterType.Volatility:
							state.Surface.ZValues.Add(point.Volatility);
							break;
						case InputParameterType.InterestRate:
							state.Surface.ZValues.Add(point.RiskFreeRate);
							break;
					}

					state.Surface.Values.Add(value);

					max = Math.Max(value, max);
					min = Math.Min(value, min);

					count++;
					// Repaints every 100 points, about 57 times for a full 5776-point grid.
					if (count % 100 == 0)
					{
						Refresh();
						SuspendLayout();
						ResumeLayout();
					}
				}

				state.Surface.AutomaticPalette = false;
				state.Surface.Palette.Clear();

				// A flat surface is widened so the palette has a range. Example: all values 10
				// gives max 10.5 and min 9.5.
				if (Math.Abs(max - min) < double.Epsilon)
				{
					max *= 1.05;
					min *= 0.95;
				}

				// Seven colour stops from min to max in sixths, all with alpha 192. Example: min 0
				// and max 60 put stops at 0, 10, 20, 30, 40, 50 and 60.
				double step = (max - min) / 6d;
				double level = min;

				state.Surface.Palette.Add(level, Color.FromArgb(192, Color.Red));
				level += step;
				state.Surface.Palette.Add(level, Color.FromArgb(192, Color.Orange));
				level += step;
				state.Surface.Palette.Add(level, Color.FromArgb(192, Color.Yellow));
				level += step;
				state.Surface.Palette.Add(level, Color.FromArgb(192, Color.Green));
				level += step;
				state.Surface.Palette.Add(level, Color.FromArgb(192, Color.Blue));
				level += step;
				state.Surface.Palette.Add(level, Color.FromArgb(192, Color.Indigo));
				state.Surface.Palette.Add(max, Color.FromArgb(192, Color.Purple));
				state.Surface.SmoothPalette = true;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Runs after every early return as well. It disposes the run's cancellation
				// source, hides the overlay, keeps the points and releases isBusy so a new run can
				// start.
				if (cancelSource != null)
				{
					cancelSource.Dispose();
				}
				cancelSource = null;

				overlayPanel.Visible = false;
				lastAnalysisPoints = state.AnalysisPoints;
				chartControl.AutoRefresh = true;

				chartControl.Refresh();
				if (state.Chart != null)
				{
					state.Chart.Refresh();
				}

				isBusy.Value = false;
			}
		}

		/// <summary>
		/// Called on the worker thread once per processed strategy. It posts instead of touching
		/// the progress bar directly.
		/// </summary>
		private void ReportProgress()
		{
			if (IsDisposed)
			{
				return;
			}

			UIExtensions.PostMessage(windowHandle, WmProgress, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Rejects NaN and infinite bounds. Reversed bounds are swapped and written back to the
		/// input, so 120..80 becomes 80..120 both here and in primaryInput.
		/// </summary>
		private bool TryGetPrimaryRange(out double min, out double max)
		{
			min = max = 0d;

			if (primaryInput == null)
			{
				return false;
			}

			min = primaryInput.Minimum;
			max = primaryInput.Maximum;

			if (double.IsNaN(min) || double.IsNaN(max))
			{
				return false;
			}

			if (double.IsInfinity(min) || double.IsInfinity(max))
			{
				return false;
			}

			if (max < min)
			{
				double swap = max;
				max = min;
				min = swap;

				primaryInput.Minimum = min;
				primaryInput.Maximum = max;
			}

			return true;
		}

		/// <summary>
		/// Same checks as TryGetPrimaryRange, applied to secondaryInput.
		/// </summary>
		private bool TryGetSecondaryRange(out double min, out double max)
		{
			min = max = 0d;

			if (secondaryInput == null)
			{
				return false;
			}

			min = secondaryInput.Minimum;
			max = secondaryInput.Maximum;

			if (double.IsNaN(min) || double.IsNaN(max))
			{
				return false;
			}

			if (double.IsInfinity(min) || double.IsInfinity(max))
			{
				return false;
			}

			if (max < min)
			{
				double swap = max;
				max = min;
				min = swap;

				secondaryInput.Minimum = min;
				secondaryInput.Maximum = max;
			}

			return true;
		}

		/// <summary>
		/// Returns a new range with both bounds multiplied by the factor, leaving the original
		/// unchanged. Example: factor 2 on 80..120 gives 160..240; a null range gives null.
		/// </summary>
		private static PayoffRange ScaleRange(double factor, PayoffRange range)
		{
			if (range == null)
			{
				return null;
			}

			double min = range.MinValue * factor;
			double max = range.MaxValue * factor;

			PayoffRange scaled = new PayoffRange();
			scaled.DefaultValue = range.DefaultValue;
			scaled.IsPercentage = range.IsPercentage;
			scaled.MaxValue = max;
			scaled.MinValue = min;
			scaled.NumSteps = range.NumSteps;
			scaled.RoundedValues = range.RoundedValues;
			return scaled;
		}

		#endregion

		#region Axes

		/// <summary>
		/// Styles the X axis to match the first input: a date-time scale for Time and linear scales
		/// otherwise. Text is black with silver grid lines when the Metro canvas luminance is above
		/// 127, and white with dim gray grid lines otherwise.
		/// </summary>
		private void ConfigurePrimaryAxis()
		{
			if (primaryInput == null || portfolio == null)
			{
				return;
			}

			NChart chart = chartControl.Charts[0] as NChart;
			if (chart == null)
			{
				return;
			}

			NAxis axis = chart.Axis(StandardAxis.PrimaryX);
			if (axis == null)
			{
				return;
			}

			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			int luminance = calneVo.Extensions.Luminance(parameters.CanvasColor);
			Color foreColor = luminance > 127 ? Color.Black : Color.White;
			Color gridColor = luminance > 127 ? Color.Silver : Color.DimGray;

			switch (primaryInput.ParameterType)
			{
				case InputParameterType.Price:
					axis.ScaleConfigurator = new NLinearScaleConfigurator();
					ApplyScaleStyle(axis.ScaleConfigurator, foreColor, gridColor, fontSettings);
					axis.ScaleConfigurator.Title.Text = AlignmentHelper.DecodeText(typeof(AttributeReader.MarkerType), 3L, 2, 785071079);
					axis.ScaleConfigurator.Invert = false;
					break;
				case InputParameterType.Time:
					axis.ScaleConfigurator = new NDateTimeScaleConfigurator();
					ApplyScaleStyle(axis.ScaleConfigurator, foreColor, gridColor, fontSettings);
					axis.ScaleConfigurator.Title.Text = ColorReader.DecodeLabel(512694698, 3L, 5, 8);
					axis.ScaleConfigurator.Invert = false;
					break;
				case InputParameterType.Volatility:
					axis.ScaleConfigurator = new NLinearScaleConfigurator();
					ApplyScaleStyle(axis.ScaleConfigurator, foreColor, gridColor, fontSettings);
					axis.ScaleConfigurator.Title.Text = ResourceLookup.DecodeText('\u0090', 0, typeof(AlertsPartControl.ColumnLayoutCache), 1188598825);
					axis.ScaleConfigurator.Invert = false;
					break;
				case InputParameterType.InterestRate:
					axis.ScaleConfigurator = new NLinearScaleConfigurator();
					ApplyScaleStyle(axis.ScaleConfigurator, foreColor, gridColor, fontSettings);
					axis.ScaleConfigurator.Title.Text = ColorReader.DecodeText(typeof(ChartPanel), 6, 7, 1164518813);
					axis.ScaleConfigurator.Invert = false;
					break;
			}
		}

		/// <summary>
		/// Same as ConfigurePrimaryAxis but for the Depth axis, which shows the Z values from the
		/// second input.
		/// </summary>
		private void ConfigureSecondaryAxis()
		{
			if (secondaryInput == null || portfolio == null)
			{
				return;
			}

			NChart chart = chartControl.Charts[0] as NChart;
			if (chart == null)
			{
				return;
			}

			NAxis axis = chart.Axis(StandardAxis.Depth);
			if (axis == null)
			{
				return;
			}

			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			int luminance = calneVo.Extensions.Luminance(parameters.CanvasColor);
			Color foreColor = luminance > 127 ? Color.Black : Color.White;
			Color gridColor = luminance > 127 ? Color.Silver : Color.DimGray;

			switch (secondaryInput.ParameterType)
			{
				case InputParameterType.Price:
					axis.ScaleConfigurator = new NLinearScaleConfigurator();
					ApplyScaleStyle(axis.ScaleConfigurator, foreColor, gridColor, fontSettings);
					axis.ScaleConfigurator.Title.Text = AlignmentHelper.DecodeText(typeof(CsvImport.ImportRow), 15L, 4, 785071073);
					axis.ScaleConfigurator.Invert = false;
					break;
				case InputParameterType.Time:
					axis.ScaleConfigurator = new NDateTimeScaleConfigurator();
					ApplyScaleStyle(axis.ScaleConfigurator, foreColor, gridColor, fontSettings);
					axis.ScaleConfigurator.Title.Text = ColorReader.DecodeLabel(512694693, 7L, 13, 7);
					axis.ScaleConfigurator.Invert = false;
					break;
				case InputParameterType.Volatility:
					axis.ScaleConfigurator = new NLinearScaleConfigurator();
					ApplyScaleStyle(axis.ScaleConfigurator, foreColor, gridColor, fontSettings);
					axis.ScaleConfigurator.Title.Text = ResourceLookup.DecodeText(':', 7, typeof(AxisFinderTwo), 1188598830);
					axis.ScaleConfigurator.Invert = false;
					break;
				case InputParameterType.InterestRate:
					axis.ScaleConfigurator = new NLinearScaleConfigurator();
					ApplyScaleStyle(axis.ScaleConfigurator, foreColor, gridColor, fontSettings);
					axis.ScaleConfigurator.Title.Text = ColorReader.DecodeText(typeof(AxisFinderTwo), 0, 1, 1164518811);
					axis.ScaleConfigurator.Invert = false;
					break;
			}
		}

		/// <summary>
		/// The Y axis keeps its existing scale configurator; only the title and styling change.
		/// </summary>
		private void ConfigureMeasureAxis()
		{
			NChart chart = chartControl.Charts[0] as NChart;
			if (chart == null)
			{
				return;
			}

			NAxis axis = chart.Axis(StandardAxis.PrimaryY);
			if (axis == null)
			{
				return;
			}

			axis.ScaleConfigurator.Title.Text = OptionsDialog.DescribeMeasure(measureType);

			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			int luminance = calneVo.Extensions.Luminance(parameters.CanvasColor);
			Color foreColor = luminance > 127 ? Color.Black : Color.White;
			Color gridColor = luminance > 127 ? Color.Silver : Color.DimGray;

			ApplyScaleStyle(axis.ScaleConfigurator, foreColor, gridColor, fontSettings);
		}

		/// <summary>
		/// A null font falls back to a new FontData. Major ticks and the ruler use foreColor; the
		/// major grid is hidden but given gridColor.
		/// </summary>
		private static void ApplyScaleStyle(NScaleConfigurator scaleConfigurator, Color foreColor, Color gridColor, FontData font)
		{
			if (scaleConfigurator == null)
			{
				return;
			}

			if (font == null)
			{
				font = new FontData();
			}

			scaleConfigurator.InnerMajorTickStyle.Length = new NLength(3f);
			scaleConfigurator.InnerMajorTickStyle.Visible = true;
			scaleConfigurator.InnerMajorTickStyle.LineStyle.Color = foreColor;

			scaleConfigurator.OuterMajorTickStyle.Length = new NLength(3f);
			scaleConfigurator.OuterMajorTickStyle.Visible = true;
			scaleConfigurator.OuterMajorTickStyle.LineStyle.Color = foreColor;

			scaleConfigurator.RulerStyle.BeginCapStyle.Style = CapStyle.NoCap;
			scaleConfigurator.RulerStyle.EndCapStyle.Style = CapStyle.NoCap;
			scaleConfigurator.RulerStyle.BorderStyle.Color = foreColor;
			scaleConfigurator.RulerStyle.FillStyle = new NColorFillStyle(foreColor);

			scaleConfigurator.MajorGridStyle.Visible = false;
			scaleConfigurator.MajorGridStyle.LineStyle.Color = gridColor;

			// The title is bold and larger than the label font. Example: 9 pt regular becomes 11
			// pt bold, while 9 pt bold becomes 13 pt bold.
			float extraSize = 2f;
			if (font.Style.HasFlag(FontStyle.Bold))
			{
				extraSize = 4f;
			}

			scaleConfigurator.Title.TextStyle = new NTextStyle(new Font(font.FontFamily, font.Size + extraSize, font.Style | FontStyle.Bold), foreColor);

			NLinearScaleConfigurator linear = scaleConfigurator as NLinearScaleConfigurator;
			if (linear != null)
			{
				linear.LabelStyle.TextStyle = new NTextStyle(font.GetFont(), foreColor);
				linear.InnerMinorTickStyle.Visible = false;
				linear.OuterMinorTickStyle.Visible = false;
				linear.MinorGridStyle.ShowAtWalls = new ChartWallType[0];
			}

			NDateTimeScaleConfigurator dateTime = scaleConfigurator as NDateTimeScaleConfigurator;
			if (dateTime != null)
			{
				dateTime.LabelValueFormatter = new NDateTimeValueFormatter(BloombergRateRow.DecodeString(1526011328, null, 8, typeof(SecurityBuilder.VolatilityJob)));
				dateTime.LabelStyle.TextStyle = new NTextStyle(font.GetFont(), foreColor);
				dateTime.InnerMinorTickStyle.Visible = false;
				dateTime.OuterMinorTickStyle.Visible = false;
				dateTime.MinorGridStyle.ShowAtWalls = new ChartWallType[0];
			}
		}

		#endregion

		#region Mouse Handlers

		private void OnChartMouseWheel(object sender, MouseEventArgs e)
		{
			if (chartControl.Charts.Count < 1)
			{
				return;
			}

			NChart chart = chartControl.Charts[0] as NChart;
			if (chart == null)
			{
				return;
			}

			try
			{
				isDragging = true;

				// e.Delta / 120 is integer division, so a delta below 120 adds nothing. One notch
				// at zoom 100 gives 110, and at zoom 150 gives 165.
				float zoom = chart.Projection.Zoom + e.Delta / 120 * (chart.Projection.Zoom / 100f) * 10f;

				// Zoom is clamped to 50..200; an error while zooming resets it to 100.
				if (zoom < 50f)
				{
					zoom = 50f;
				}

				if (zoom > 200f)
				{
					zoom = 200f;
				}

				if (Math.Abs(zoom - chart.Projection.Zoom) > float.Epsilon)
				{
					chart.Projection.Zoom = zoom;
				}
			}
			catch
			{
				chart.Projection.Zoom = 100f;
			}
			finally
			{
				isDragging = false;
			}
		}

		private void OnChartMouseMove(object sender, MouseEventArgs e)
		{
			// The position is recorded only while a button is held; leaving the chart resets it to
			// (-1, -1).
			if (isDragging)
			{
				lastMousePoint = new Point(e.X, e.Y);
			}
		}

		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			isDragging = true;
		}

		private void OnChartMouseUp(object sender, MouseEventArgs e)
		{
			isDragging = false;
		}

		private void OnChartMouseLeave(object sender, EventArgs e)
		{
			lastMousePoint = new Point(-1, -1);
		}

		#endregion

		#region Designer

		/// <summary>
		/// Layout: overlayPanel is added before chartHostPanel, so it sits in front of the chart.
		/// Its 3×7 grid centres a 250-pixel column, with the message spanning the top three rows,
		/// the progress bar in row 4 and the cancel button in row 5.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffAnalysisControl));
			this.chartHostPanel = new DevComponents.DotNetBar.PanelEx();
			this.chartControl = new Nevron.Chart.WinForm.NChartControl();
			this.headerPanel = new System.Windows.Forms.Panel();
			this.titleLabel = new System.Windows.Forms.Label();
			this.overlayPanel = new DevComponents.DotNetBar.PanelEx();
			this.overlayLayout = new beeUI.beeTableLayoutPanel();
			this.messageLabel = new System.Windows.Forms.Label();
			this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.chartHostPanel.SuspendLayout();
			this.headerPanel.SuspendLayout();
			this.overlayPanel.SuspendLayout();
			this.overlayLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// chartHostPanel
			// 
			this.chartHostPanel.CanvasColor = System.Drawing.Color.Empty;
			this.chartHostPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chartHostPanel.Controls.Add(this.chartControl);
			this.chartHostPanel.Controls.Add(this.headerPanel);
			this.chartHostPanel.DisabledBackColor = System.Drawing.Color.Empty;
			this.chartHostPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartHostPanel.Location = new System.Drawing.Point(0, 0);
			this.chartHostPanel.Name = BloombergRateRow.DecodeString(1526011240, null, 3, typeof(GallalorImport.ImportEntry));
			this.chartHostPanel.Size = new System.Drawing.Size(808, 470);
			this.chartHostPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.chartHostPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.chartHostPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.chartHostPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.chartHostPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.chartHostPanel.Style.GradientAngle = 90;
			this.chartHostPanel.TabIndex = 0;
			// 
			// chartControl
			// 
			this.chartControl.AutoRefresh = false;
			this.chartControl.BackColor = System.Drawing.Color.White;
			this.chartControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartControl.InputKeys = new System.Windows.Forms.Keys[0];
			this.chartControl.Location = new System.Drawing.Point(0, 24);
			this.chartControl.Name = ColorReader.DecodeText(typeof(ChartState), 2, 4, 1164518823);
			this.chartControl.Size = new System.Drawing.Size(808, 446);
			this.chartControl.State = ((Nevron.Chart.WinForm.NState)(resources.GetObject(AlignmentHelper.DecodeText(typeof(GallalorImport), 0L, 0, 785070985))));
			this.chartControl.TabIndex = 7;
			this.chartControl.Text = ColorReader.DecodeText(typeof(PortfolioChartControl4.DelegateCache), 0, 8, 1164518832);
			// 
			// headerPanel
			// 
			this.headerPanel.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
			this.headerPanel.Controls.Add(this.titleLabel);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = ctlPortfolio.DecodeString(1494300023, null, 'ó', 4);
			this.headerPanel.Size = new System.Drawing.Size(808, 24);
			this.headerPanel.TabIndex = 6;
			// 
			// titleLabel
			// 
			this.titleLabel.BackColor = System.Drawing.Color.Transparent;
			this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.titleLabel.Location = new System.Drawing.Point(0, 0);
			this.titleLabel.Name = ctlPortfolio.DecodeString(1494300020, null, 'O', 2);
			this.titleLabel.Size = new System.Drawing.Size(808, 24);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// overlayPanel
			// 
			this.overlayPanel.CanvasColor = System.Drawing.Color.Empty;
			this.overlayPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.overlayPanel.Controls.Add(this.overlayLayout);
			this.overlayPanel.DisabledBackColor = System.Drawing.Color.Empty;
			this.overlayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.overlayPanel.Location = new System.Drawing.Point(0, 0);
			this.overlayPanel.Name = ColorReader.DecodeLabel(512694662, 3L, 26, 0);
			this.overlayPanel.Size = new System.Drawing.Size(808, 470);
			this.overlayPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.overlayPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.overlayPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.overlayPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.overlayPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.overlayPanel.Style.GradientAngle = 90;
			this.overlayPanel.TabIndex = 7;
			// 
			// overlayLayout
			// 
			this.overlayLayout.BackColor = System.Drawing.Color.Transparent;
			this.overlayLayout.ColumnCount = 3;
			this.overlayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.overlayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
			this.overlayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.overlayLayout.Controls.Add(this.messageLabel, 0, 0);
			this.overlayLayout.Controls.Add(this.progressBar, 1, 4);
			this.overlayLayout.Controls.Add(this.cancelButton, 1, 5);
			this.overlayLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.overlayLayout.Location = new System.Drawing.Point(0, 0);
			this.overlayLayout.Name = ctlPortfolio.DecodeString(1494300017, null, '0', 8);
			this.overlayLayout.RowCount = 7;
			this.overlayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.overlayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.overlayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.overlayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.overlayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.overlayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.overlayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.overlayLayout.Size = new System.Drawing.Size(808, 470);
			this.overlayLayout.TabIndex = 0;
			// 
			// messageLabel
			// 
			this.messageLabel.AutoSize = true;
			this.messageLabel.BackColor = System.Drawing.Color.Transparent;
			this.overlayLayout.SetColumnSpan(this.messageLabel, 3);
			this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.messageLabel.Font = new System.Drawing.Font(PortfolioChartControl2.DecodeString(1773931816, 0, 'ó', null), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.messageLabel.ForeColor = System.Drawing.Color.DimGray;
			this.messageLabel.Location = new System.Drawing.Point(3, 0);
			this.messageLabel.Name = PortfolioChartControl2.DecodeString(1773931808, 1, '3', null);
			this.overlayLayout.SetRowSpan(this.messageLabel, 3);
			this.messageLabel.Size = new System.Drawing.Size(802, 231);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.Text = PortfolioView2.DecodeString(3, 9, 4, 499293753);
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// progressBar
			// 
			this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar.Location = new System.Drawing.Point(282, 242);
			this.progressBar.Name = ColorReader.DecodeText(typeof(GreeksSettingsControl), 5, 0, 1164518492);
			this.progressBar.Size = new System.Drawing.Size(244, 20);
			this.progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.progressBar.TabIndex = 1;
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cancelButton.Location = new System.Drawing.Point(282, 268);
			this.cancelButton.Name = HistogramSettingsControl.DecryptString(2, 5, 388007045);
			this.cancelButton.Size = new System.Drawing.Size(244, 22);
			this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = PortfolioView2.DecodeString(3, 4, 1, 499294077);
			this.cancelButton.Visible = false;
			this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// refreshTimer
			// 
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
			// 
			// PayoffAnalysisControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.overlayPanel);
			this.Controls.Add(this.chartHostPanel);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font(PortfolioChartControl2.DecodeString(1773931817, 1, 'à', null), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = ResourceLookup.DecodeText('G', 3, typeof(SimulationWorker), 1188598907);
			this.Size = new System.Drawing.Size(808, 470);
			this.chartHostPanel.ResumeLayout(false);
			this.headerPanel.ResumeLayout(false);
			this.overlayPanel.ResumeLayout(false);
			this.overlayLayout.ResumeLayout(false);
			this.overlayLayout.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Internal Classes

		/// <summary>
		/// Per-run data created on the UI thread, filled by the worker and read back by
		/// RenderResult.
		/// </summary>
		private sealed class ChartState
		{
			public List<AnalysisPointData> AnalysisPoints;
			public InputParameterType FirstInputType;
			public InputParameterType SecondInputType;
			public AnalysisMeasureType MeasureType;
			public NChart Chart;
			public NTriangulatedSurfaceSeries Surface;
		}

		/// <summary>
		/// Runs the simulation off the UI thread. It reads Owner's ranges, portfolio and
		/// cancelSource directly, and reports through OnComplete and OnCompleted.
		/// </summary>
		private sealed class SimulationWorker
		{
			public Dictionary<string, StrategyContext> Strategies;
			public ChartState State;
			public Action OnComplete;
			public PayoffAnalysisControl Owner;

			/// <summary>
			/// AnalysisPoints ends up null, or sized differently from GridPointCount, on any
			/// failure. RenderResult then draws nothing.
			/// </summary>
			internal void RunSimulation()
			{
				bool failed = false;

				// The fifth range passed to GetParametricPayoff, fixed at a single step of zero.
				PayoffRange emptyRange = new PayoffRange();
				emptyRange.DefaultValue = 0d;
				emptyRange.MaxValue = 0d;
				emptyRange.MinValue = 0d;
				emptyRange.NumSteps = 1;

				try
				{
					// The template is suspended, temporary and holds a clone of the first
					// strategy's underlying. Its grid fixes the point coordinates and order that
					// every strategy's results are summed into.
					StrategyContext template = new StrategyContext();
					template.Suspended = true;
					template.Settings.IsTemporary = true;

					if (Strategies.Count > 0)
					{
						StrategyContext first = Strategies.Select(pair => pair.Value).FirstOrDefault();
						Underlying underlying = first != null ? first.Underlying : null;

						if (underlying != null)
						{
							Underlying clone = underlying.Clone(true, true, true);
							if (clone != null)
							{
								template.AddSecurity(clone);
								template.Calculate(DateTime.Now, StrategyCalculationMode.Normal);

								List<AnalysisPointData> points = template.GetParametricPayoff(Owner.priceRange, Owner.timeRange, Owner.volatilityRange, Owner.rateRange, emptyRange, Owner.cancelSource, null, true);
								if (points != null && points.Count == GridPointCount)
								{
									// Points are reset in parallel before they serve as running
									// totals.
									Parallel.ForEach(points, point => point.Reset());
									State.AnalysisPoints = points
										.OrderBy(p => p.UnderlyingPrice)
										.ThenBy(p => p.Time)
										.ThenBy(p => p.Volatility)
										.ThenBy(p => p.RiskFreeRate)
										.ThenBy(p => p.ForeignRiskFreeRate)
										.ToList();
								}
							}
						}
					}

					template.Dispose();
				}
				catch
				{
				}

				// Any exception above is swallowed, so the base grid's size is the only failure
				// check here.
				if (State.AnalysisPoints == null || State.AnalysisPoints.Count != GridPointCount)
				{
					failed = true;
				}

				if (failed || Owner.cancelSource.IsCancellationRequested)
				{
					return;
				}

				List<List<AnalysisPointData>> results = new List<List<AnalysisPointData>>();

				foreach (KeyValuePair<string, StrategyContext> pair in Strategies)
				{
					if (pair.Value == null)
					{
						continue;
					}

					if (Owner.cancelSource.IsCancellationRequested)
					{
						break;
					}

					StrategyContext copy = null;
					try
					{
						// Each strategy is computed on its own copy, which the finally block
						// disposes.
						copy = pair.Value.CreateAnalysisCopy(Owner.cancelSource, -1);
						if (copy == null || copy.MainUnderlying == null)
						{
							continue;
						}

						// Both scalings start from Owner.priceRange. When both options apply and
						// the correlation is non-zero, the correlation-scaled range is used.
						PayoffRange range = Owner.priceRange;

						if (Owner.portfolio.UseBondsDeltaRatio)
						{
							double ratio = copy.MainUnderlying.BondsDeltaRatio;
							if (ratio > double.Epsilon)
							{
								range = ScaleRange(ratio, Owner.priceRange);
							}
						}

						if (Owner.portfolio.UseCorrelation)
						{
							double correlation = Owner.portfolio.GetUnderlyingCorrelation(copy.MainUnderlying.Name);
							if (Math.Abs(correlation) > double.Epsilon)
							{
								range = ScaleRange(correlation, Owner.priceRange);
							}
						}

						List<AnalysisPointData> points = copy.GetParametricPayoff(range, Owner.timeRange, Owner.volatilityRange, Owner.rateRange, emptyRange, Owner.cancelSource, null, true);
						if (points != null && points.Count == GridPointCount)
						{
							if (Owner.portfolio.UseBondsDeltaRatio)
							{
								double ratio = copy.MainUnderlying.BondsDeltaRatio;
								if (ratio > double.Epsilon)
								{
									AnalysisPointData.ApplyBondRatio(points, ratio);
								}
							}

							// Sorted with the same keys as the base grid, so index i in this list
							// matches index i in State.AnalysisPoints.
							points = points
								.OrderBy(p => p.UnderlyingPrice)
								.ThenBy(p => p.Time)
								.ThenBy(p => p.Volatility)
								.ThenBy(p => p.RiskFreeRate)
								.ThenBy(p => p.ForeignRiskFreeRate)
								.ToList();
							results.Add(points);
						}

						// Progress is reported for every strategy that got a valid copy, even if
						// its grid was rejected.
						OnComplete();
					}
					catch (Exception ex)
					{
						Logger.Iceberg.Error(ex);
						failed = true;
						// One failing strategy fails the whole run, and dropping the points makes
						// RenderResult draw nothing.
						State.AnalysisPoints = null;
					}
					finally
					{
						if (copy != null)
						{
							copy.Dispose();
						}
						copy = null;
					}
				}

				if (failed || Owner.cancelSource.IsCancellationRequested)
				{
					return;
				}

				// Adds each strategy's grid into the base grid point by point. Grids of a
				// different length are skipped.
				for (int resultIndex = 0; resultIndex < results.Count; resultIndex++)
				{
					List<AnalysisPointData> points = results[resultIndex];
					if (points == null || points.Count != State.AnalysisPoints.Count)
					{
						continue;
					}

					if (Owner.cancelSource.IsCancellationRequested)
					{
						return;
					}

					for (int pointIndex = 0; pointIndex < State.AnalysisPoints.Count; pointIndex++)
					{
						AnalysisPointData total = State.AnalysisPoints[pointIndex];
						AnalysisPointData item = points[pointIndex];

						if (total != null && item != null)
						{
							total.SumResultsWith(item);
						}
					}
				}
			}

			/// <summary>
			/// Runs as the task continuation on a pool thread. If the control is already disposed,
			/// nothing is stored or posted.
			/// </summary>
			internal void OnCompleted(Task task)
			{
				if (Owner.IsDisposed || Owner.Disposing)
				{
					return;
				}

				Owner.pendingResult.Set(State);
				UIExtensions.PostMessage(Owner.windowHandle, WmResult, IntPtr.Zero, IntPtr.Zero);
			}
		}

		#endregion
	}
}
