/*
 * Shows a strategy's Greeks (delta, theta, vega, rho) as per-leg and total chart series and
 * redraws them according to the selected chart type. Setting Strategy marks a full redraw and
 * applies the strategy's style template to the series, strip lines and label colors. Full and
 * simple redraws dispatch on the chart type to the routine that fills the series. The chart takes
 * keyboard focus while the mouse is over it and gives focus back to the previously focused control
 * when the mouse leaves.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using App.OptionStrategyEditors;
using galdaLio.Strategies;
using beeUI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.UI.Controls
{
	/// <summary>
	/// Greeks chart of a strategy.
	/// </summary>
	public partial class CtlStrategyGreeksChart : AbstractPartControl
	{
		/// <summary>
		/// Backing delegate for OnOpenSettings; the accessors below are the only code here that
		/// writes it.
		/// </summary>
		private EventHandler<EventArgs> changeHandler;

		public event EventHandler<EventArgs> OnOpenSettings
		{
			// Lock-free subscribe: combines the handler into a snapshot and publishes it with
			// CompareExchange, looping whenever another thread replaced the delegate in between,
			// so no concurrent add or remove is lost.
			add
			{
				EventHandler<EventArgs> eventHandler = changeHandler;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref changeHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			// Same compare-and-swap loop as add, using Delegate.Remove to drop the handler.
			remove
			{
				EventHandler<EventArgs> eventHandler = changeHandler;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref changeHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Series delta.
		/// </summary>
		protected Series serieDelta;

		/// <summary>
		/// Series theta.
		/// </summary>
		protected Series serieTheta;

		/// <summary>
		/// Series vega.
		/// </summary>
		protected Series serieVega;

		/// <summary>
		/// Series rho.
		/// </summary>
		protected Series serieRho;

		/// <summary>
		/// Series Total Delta.
		/// </summary>
		protected Series serieTotalDelta;

		/// <summary>
		/// Series Total Theta.
		/// </summary>
		protected Series serieTotalTheta;

		/// <summary>
		/// Series total vega.
		/// </summary>
		protected Series serieTotalVega;

		/// <summary>
		/// Series total rho.
		/// </summary>
		protected Series serieTotalRho;

		/// <summary>
		/// Chart type.
		/// </summary>
		protected ChartType m_chartType;

		/// <summary>
		/// Last focused control.
		/// </summary>
		protected Control m_lastFocusedControl;

		private Chart chart;

		private ContextMenuStrip chartContextMenu;

		private ToolStripMenuItem contextMenuItem;

		private AbstractPartControl.PartSettings sliderHost;

		/// <summary>
		/// Win32 call returning the handle of the window with keyboard focus in this thread's
		/// message queue, or zero when there is none.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		/// <summary>
		/// Apply current style template to curves and to all background elements
		/// </summary>
		public void ApplyTemplate()
		{
			// Both early exits leave the current colors untouched, so the chart keeps its previous
			// look until a template is present.
			if (strategy == null)
			{
				return;
			}
			if (strategy.PayoffTemplate == null)
			{
				return;
			}
			strategy.PayoffTemplate.ApplyToChart(chart);
			// Series fills use alpha 196 out of 255 so overlapping bars stay partly see-through,
			// while the borders set below stay opaque.
			serieDelta.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksDeltaColor);
			serieTheta.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksThetaColor);
			serieVega.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksVegaColor);
			serieRho.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksThetaColor);
			serieDelta.BorderColor = strategy.PayoffTemplate.GreeksDeltaColor;
			serieTheta.BorderColor = strategy.PayoffTemplate.GreeksThetaColor;
			serieVega.BorderColor = strategy.PayoffTemplate.GreeksVegaColor;
			serieRho.BorderColor = strategy.PayoffTemplate.GreeksThetaColor;
			serieTotalDelta.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksDeltaColor);
			serieTotalTheta.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksThetaColor);
			serieTotalVega.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksVegaColor);
			serieTotalRho.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksRhoColor);
			serieTotalDelta.BorderColor = strategy.PayoffTemplate.GreeksDeltaColor;
			serieTotalTheta.BorderColor = strategy.PayoffTemplate.GreeksThetaColor;
			serieTotalVega.BorderColor = strategy.PayoffTemplate.GreeksVegaColor;
			serieTotalRho.BorderColor = strategy.PayoffTemplate.GreeksRhoColor;
			// These colors are stored for drawing code that runs later, so a template change takes
			// effect on the next redraw.
			labelColor = strategy.PayoffTemplate.ForegroundColor;
			accentColor = strategy.PayoffTemplate.DisabledColor;
			lineColor = strategy.PayoffTemplate.GreeksNegativeNumbersColor;
			// Assumes at least two chart areas, each with a strip line at index 0; otherwise the
			// indexer throws ArgumentOutOfRangeException.
			chart.ChartAreas[0].AxisY.StripLines[0].BackColor = strategy.PayoffTemplate.ForegroundColor;
			chart.ChartAreas[0].AxisY.StripLines[0].BorderColor = strategy.PayoffTemplate.ForegroundColor;
			chart.ChartAreas[1].AxisY2.StripLines[0].BackColor = strategy.PayoffTemplate.ForegroundColor;
			chart.ChartAreas[1].AxisY2.StripLines[0].BorderColor = strategy.PayoffTemplate.ForegroundColor;
		}

		/// <summary>
		/// Reset a view (remove all manual scaling)
		/// </summary>
		public void ResetZoom()
		{
			// NaN returns the axis to automatic scaling, undoing any manual zoom.
			chart.ChartAreas[0].AxisX.Minimum = double.NaN;
			chart.ChartAreas[0].AxisX.Maximum = double.NaN;
			// The slider is set to its full span so it matches the now unzoomed axis.
			sliderHost.RangeSlider.Range = new NRange1DD(sliderHost.RangeSlider.Minimum, sliderHost.RangeSlider.Maximum);
		}

		/// <summary>
		/// Chart type.
		/// </summary>
		public ChartType DisplayType
		{
			get
			{
				return m_chartType;
			}
			set
			{
				SetChartType(value);
			}
		}

		/// <summary>
		/// Strategy to work with
		/// </summary>
		public override StrategyContext Strategy
		{
			get
			{
				return strategy;
			}
			set
			{
				// Assigning the same strategy again does nothing, which avoids a needless full
				// redraw.
				if (value == strategy)
				{
					return;
				}
				strategy = value;
				// Flags the next redraw as full because all data belongs to the new strategy.
				m_fullRedrawRequired = true;
				if (value != null)
				{
					ApplyTemplate();
				}
			}
		}

		protected bool m_fullSetScrollbar = true;

		private Color labelColor = AbstractPartControl.GetDefaultColor(206, 181);

		private Color accentColor = DividendsEditor.ChooseColor('ʉ', 711);

		private Color lineColor = DividendsEditor.ChooseColor('˒', 669);

		/// <summary>
		/// Constructor
		/// </summary>
		public CtlStrategyGreeksChart()
		{
			InitializeChartControls();
			// Series are then taken by position 0 to 7, so the order in which the chart's series
			// are created must match these assignments.
			AbstractPartControl.PrepareChart(chart, 'v', 'B');
			serieDelta = chart.Series[0];
			serieTheta = chart.Series[1];
			serieVega = chart.Series[2];
			serieRho = chart.Series[3];
			serieTotalDelta = chart.Series[4];
			serieTotalTheta = chart.Series[5];
			serieTotalVega = chart.Series[6];
			serieTotalRho = chart.Series[7];
			// Rho series start hidden and stay so until something enables them.
			serieRho.Enabled = false;
			serieTotalRho.Enabled = false;
			chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(CustomizeLegend);
			chart.MouseUp += chart1_MouseClick;
			// Wheel input reaches the chart only while it holds focus, which OnMouseEnter
			// arranges.
			chart.MouseWheel += OnRangeSliderMouseDown;
			chart.MouseEnter += OnMouseEnter;
			chart.MouseLeave += OnMouseLeave;
			UIStyler.SetMetroStyle(sliderHost.RangeSlider);
		}

		/// <summary>
		/// Clean-up
		/// </summary>
		/// <param name="disposing">Managed resources pending</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Components is set to null after disposal so a repeated Dispose call skips it.
				if (sliderHost.Components != null)
				{
					sliderHost.Components.Dispose();
					sliderHost.Components = null;
				}
				serieDelta = null;
				serieTheta = null;
				serieVega = null;
				serieRho = null;
				serieTotalDelta = null;
				serieTotalTheta = null;
				serieTotalVega = null;
				serieTotalRho = null;
				m_lastFocusedControl = null;
			}
			base.Dispose(disposing);
		}

		private void OnMouseEnter(object d, EventArgs e)
		{
			// Cleared first so a control remembered on an earlier visit is not refocused after the
			// mouse leaves.
			m_lastFocusedControl = null;
			// Focus is only taken when this control's form is the active one, so hovering over an
			// inactive window does not steal focus.
			if (Form.ActiveForm != FindForm())
			{
				return;
			}
			IntPtr handle = GetFocus();
			if (handle != IntPtr.Zero)
			{
				// FromHandle returns null for a window that is not a managed control, in which
				// case focus is not restored on leave.
				m_lastFocusedControl = Control.FromHandle(handle);
			}
			chart.Focus();
		}

		private void OnMouseLeave(object d, EventArgs e)
		{
			Control val = m_lastFocusedControl;
			if (val != null)
			{
				val.Focus();
			}
		}

		/// <summary>
		/// Auto size is not supported
		/// </summary>
		protected override void INT_AutoSize()
		{
			// Forces auto size off whenever the base class asks for it.
			m_autoSize = false;
		}

		/// <summary>
		/// Full redraw
		/// </summary>
		protected override void INT_FullRedraw()
		{
			// Type 0 and TOTALS go through the simple redraw; every other type recomputes the
			// Greeks in full with RefreshGreeks.
			if (m_chartType == 0 || m_chartType == ChartType.TOTALS)
			{
				INT_Redraw();
				return;
			}
			RefreshGreeks();
		}

		/// <summary>
		/// Simple redraw
		/// </summary>
		protected override void INT_Redraw()
		{
			switch (m_chartType)
			{
			case ChartType.ATNOW:
				PopulateGreeksSeries();
				break;
			case ChartType.REALIZED:
				// REALIZED has no simple redraw step, so the series keep their current data.
				break;
			case ChartType.TOTALS:
				RebuildChartData();
				break;
			}
		}
	}
}
