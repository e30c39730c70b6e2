/*
 * Shows portfolio exposure in a WinForms chart with a range slider and redraws it when the
 * portfolio changes. The constructor takes eight series from the chart by position and pairs four
 * primary series with four companion series in seriesMap. Setting Portfolio applies the chart
 * settings and flags a full redraw. INT_FullRedraw, guarded by isBusy, starts a background task
 * with a fresh CalculationState. WndProc, on one message result, takes the pending request from
 * pendingRequest and draws it on the UI thread.
 */
namespace PortfolioCharts
{
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.Portfolio.Properties;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;

	internal sealed partial class ExposureChartControl : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Holds at most one CalculationState waiting to be drawn, and WndProc empties it as it
		/// takes it, so each stored request is drawn once.
		/// </summary>
		private readonly calneVo.ThreadSafeObject<CalculationState> pendingRequest;
		private galdaLio.Portfolio.PortfolioData portfolioData;
		private System.Windows.Forms.DataVisualization.Charting.Series callSeries;
		private System.Windows.Forms.DataVisualization.Charting.Series lowerBandSeries;
		private System.Windows.Forms.DataVisualization.Charting.Series secondarySeries;
		/// <summary>
		/// Maps a primary series to its companion series. Dictionary.Add throws on a duplicate key,
		/// so each primary series can be paired only once.
		/// </summary>
		private System.Collections.Generic.Dictionary<System.Windows.Forms.DataVisualization.Charting.Series, System.Windows.Forms.DataVisualization.Charting.Series> seriesMap;
		private calneVo.ThreadSafeObject<System.Collections.Generic.List<string>> pendingLabels;
		/// <summary>
		/// Gates INT_FullRedraw, which returns without starting a task when AcquireFlag on this
		/// flag reports false.
		/// </summary>
		private readonly calneVo.ThreadSafeBool isBusy;
		private System.Drawing.Color positiveColor = CashFlowSettingsPanel.MakeColor('Ö', '©');
		private System.Drawing.Color negativeColor = PortfolioCharts.SuspendedStrategyPair.PickHighlightColor(213, 185);
		private System.Windows.Forms.Control hostControl;
		/// <summary>
		/// Static, so every instance shares this value: CurrentThreshold reads it, and both Dispose
		/// and INT_Redraw change it through TestAndSet.
		/// </summary>
		private static readonly calneVo.ThreadSafeObject<System.Double> cachedRatio = default(calneVo.ThreadSafeObject<System.Double>);
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Default tooltip.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip = null;
		private CorrelationSettingsControl.ChartControls chartHost;
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern System.IntPtr GetFocus();
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)][System.ComponentModel.BrowsableAttribute(false)]
		public galdaLio.Portfolio.PortfolioData Portfolio
		{
			get
			{
				return portfolioData;
			}
			set
			{
				// Assigning the same object again does nothing, so repeated sets neither reapply
				// the settings nor request a redraw.
				if (object.ReferenceEquals(value, portfolioData)) return;
				portfolioData = value;
				UpdateChartFromSettings();
				m_fullRedrawRequired = true;
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)][System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public override galdaLio.Strategies.StrategyContext Strategy
		{
			get
			{
				// Always returns null and ignores assignments, so the control takes its data only
				// from Portfolio.
				return (null);
			}
			set
			{
			}
		}
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)][System.ComponentModel.BrowsableAttribute(false)]
		public static double CurrentThreshold
		{
			get
			{
				return cachedRatio.Value;
			}
		}
		public ExposureChartControl()
		{
			chartHost = new CorrelationSettingsControl.ChartControls();
			pendingRequest = new calneVo.ThreadSafeObject<ExposureChartControl.CalculationState>(null);
			seriesMap = new System.Collections.Generic.Dictionary<System.Windows.Forms.DataVisualization.Charting.Series, System.Windows.Forms.DataVisualization.Charting.Series>();
			pendingLabels = new calneVo.ThreadSafeObject<System.Collections.Generic.List<string>>(null);
			isBusy = new calneVo.ThreadSafeBool(false);
			// This call is required by the Windows Form Designer.
			InitializeChartControls();
			CashFlowSettingsPanel.InitializeChart<Chart>(chartHost.chart, 259, 'Ľ');
			HedgeHistoryPanel.ApplyMetroStyle<NHRangeSlider>(chartHost.rangeSlider, 34, 32);
			// Series are read by position 0 to 7. The chart must hold at least eight series in
			// this order, or the Collection indexer throws ArgumentOutOfRangeException.
			chartHost.correlationSeries = (Series)((Collection<Series>)CashFlowSettingsPanel.GetChartSeries<Chart>(chartHost.chart, 'ϳ', 949))[0];
			callSeries = (Series)((Collection<Series>)CashFlowSettingsPanel.GetChartSeries<Chart>(chartHost.chart, 'ò', 180))[1];
			chartHost.varianceSeries = (Series)((Collection<Series>)CashFlowSettingsPanel.GetChartSeries<Chart>(chartHost.chart, '\u0329', 879))[2];
			chartHost.spreadSeries = (Series)((Collection<Series>)CashFlowSettingsPanel.GetChartSeries<Chart>(chartHost.chart, 'Ś', 284))[3];
			chartHost.trendSeries = (Series)((Collection<Series>)CashFlowSettingsPanel.GetChartSeries<Chart>(chartHost.chart, 'ϼ', 954))[4];
			chartHost.signalSeries = (Series)((Collection<Series>)CashFlowSettingsPanel.GetChartSeries<Chart>(chartHost.chart, '=', 123))[5];
			lowerBandSeries = (Series)((Collection<Series>)CashFlowSettingsPanel.GetChartSeries<Chart>(chartHost.chart, '\u0082', 196))[6];
			secondarySeries = (Series)((Collection<Series>)CashFlowSettingsPanel.GetChartSeries<Chart>(chartHost.chart, 'Ŧ', 288))[7];
			// Pairs correlation with trend, call with signal, variance with lower band, and spread
			// with secondary.
			seriesMap.Add(chartHost.correlationSeries, chartHost.trendSeries);
			seriesMap.Add(callSeries, chartHost.signalSeries);
			seriesMap.Add(chartHost.varianceSeries, lowerBandSeries);
			seriesMap.Add(chartHost.spreadSeries, secondarySeries);
			PortfolioExposureSettingsControl.AttachResizeHandler<Control, EventHandler>(this, new System.EventHandler(OnAutoSizeRequested), 763, 655);
			PortfolioChartControl.AttachMouseHandlers<MouseEventHandler, Control>(chartHost.chart, new System.Windows.Forms.MouseEventHandler(OnRangeSliderDrag), 'Ϝ', 930);
			((Control)chartHost.chart).MouseEnter += new System.EventHandler(UpdateFocusedControl);
			((Control)chartHost.chart).MouseLeave += new System.EventHandler(RefreshFocusedControl);
			((Control)chartHost.chart).MouseUp += new System.Windows.Forms.MouseEventHandler(OnChartHitTestClick);
			// The chart raises CustomizeLegend before drawing its legend, so the legend can be
			// changed there.
			chartHost.chart.CustomizeLegend += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs>(OnCustomizeLegend);
			((NRangeSlider)chartHost.rangeSlider).RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(OnRangeSliderChanged);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				// Drops the references to the portfolio and series so this control no longer keeps
				// them alive after disposal.
				portfolioData = null;
				chartHost.correlationSeries = null;
				callSeries = null;
				chartHost.varianceSeries = null;
				chartHost.spreadSeries = null;
				chartHost.trendSeries = null;
				chartHost.signalSeries = null;
				lowerBandSeries = null;
				secondarySeries = null;
				// pendingLabels starts out holding null, so its list is cleared only if one was
				// ever stored.
				if (pendingLabels.Value != null) pendingLabels.Value.Clear();
				hostControl = null;
				// This changes the shared static value, so disposing any instance also affects
				// CurrentThreshold as seen by every other instance.
				cachedRatio.TestAndSet(new Func<double, bool>(DelegateCache.Instance.IsAlwaysTrue), new Func<double, double>(DelegateCache.Instance.ZeroValue));
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Intercept windows message.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Only that one result from HandleMessage consumes the message. Every other message
			// falls through to base.WndProc.
			if (ItemPickerForm.HandleMessage(ref m, 334, 'Ī') == 1025)
			{
				// The pending request is replaced with null and the returned value is drawn. If
				// nothing was pending, nothing is drawn, but the message is still consumed.
				var request = pendingRequest.Set(null);
				if (request != null) PopulateCharts(request);
				return;
			}
			base.WndProc(ref m);
		}
		/// <summary>
		/// Turns auto-size off instead of computing a size.
		/// </summary>
		protected override void INT_AutoSize() => this.m_autoSize = false;
		protected override void INT_Redraw()
		{
			// Only updates the shared cachedRatio and does not touch the chart series.
			cachedRatio.TestAndSet(new Func<double, bool>(DelegateCache.Instance.IsAboveEpsilon), new Func<double, double>(DelegateCache.Instance.ClampToRange));
		}
		protected override void INT_FullRedraw()
		{
			// The scope carries the owner and the snapshot into the Refresh and OnTaskCompleted
			// callbacks.
			var scope = new ExposureChartControl.ClosureScope();
			scope.Owner = this;
			// Returns before touching isBusy, so a missing portfolio or strategy list leaves the
			// flag unchanged.
			if (portfolioData == null || portfolioData.Strategies == null) return;
			if (!StateCodeAttribute.AcquireFlag<ThreadSafeBool>(isBusy, false, true, '\u0336', 804)) return;
			// Each run gets its own snapshot, so a new run does not share state with an earlier
			// one.
			scope.Snapshot = new CalculationState();
			// ContinueWith with no options runs OnTaskCompleted after Refresh finishes, whether
			// the task completed, faulted or was cancelled.
			IxroLio.Portfolio.Properties.Resources.StartTask<Action>(new Action(scope.Refresh), 'ɬ', 517).ContinueWith(new Action<Task>(scope.OnTaskCompleted));
		}
	}
}
