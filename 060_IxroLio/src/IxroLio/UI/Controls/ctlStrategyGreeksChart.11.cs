/*
 * A Windows Forms chart control that plots the option Greeks (delta, theta, vega, rho) of a
 * strategy, with one set of series per Greek and one set for totals. The constructor builds the
 * chart, binds eight series by index and hides both rho series. Assigning a new Strategy flags a
 * full redraw and applies the template. The redraw overrides then choose the rebuild path from the
 * chart type. Mouse enter and leave briefly move keyboard focus to the chart so it gets wheel
 * events, then give focus back to the control that had it.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.Collections.Generic;

using DevComponents.DotNetBar;

using bSecOpt = elbeRen;
using elbeRen;
using beeUI;
using System.Runtime.InteropServices;

namespace IxroLio.UI.Controls
{
	public partial class ctlStrategyGreeksChart : AbstractPartControl
	{
		private Color LabelColor = Color.FromArgb(0x4B, 0x4B, 0x4B);
		private Color AccentColor = Color.FromArgb(0xf7, 0x59, 0x53);
		protected bool m_fullSetScrollbar = true;

		protected Series serieDelta,serieTheta,serieVega,serieRho;
		protected Series serieTotalDelta, serieTotalTheta, serieTotalVega, serieTotalRho;

		protected ChartType m_chartType;
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();
		protected Control m_lastFocusedControl = null;

		private Chart GreeksChart;
		private System.Windows.Forms.ToolTip ChartToolTip;
		private ToolStripMenuItem contextMenuItem;
		private ToolStripSeparator menuSeparator;
		private PanelEx chartPanel;
		private ctlPortfolioHistoryDataChart.ChartStatus.ChartViewState chartState;

		/// <summary>
		/// Defines a chart type
		/// </summary>
		public ChartType DisplayType
		{
			get { return m_chartType; }
			set { SetChartType(value); }
		}

		public override galdaLio.Strategies.StrategyContext Strategy
		{
			get
			{
				return strategy;
			}
			set
			{
				// Assigning the same context again does nothing. A null context is stored and
				// flags a redraw, but no template is applied.
				if (value != strategy)
				{
					strategy = value;
					m_fullRedrawRequired = true;

					if (value != null)
					{
						ApplyTemplate();
					}
				}
			}
		}

		public event EventHandler<EventArgs> OnOpenSettings
		{
			add
			{
				EventHandler<EventArgs> tmp;	
				EventHandler<EventArgs> origin = chartState.ChangedHandler as EventHandler<EventArgs>;

				// Lock-free subscribe: the combined delegate is written only if
				// chartState.ChangedHandler still holds the snapshot. If another thread changed it
				// in between, CompareExchange returns the newer value and the loop retries with
				// it.
				do
				{
						tmp = origin;					
						EventHandler<EventArgs> combine = Delegate.Combine(tmp, value) as EventHandler<EventArgs>;
						origin = System.Threading.Interlocked.CompareExchange(ref chartState.ChangedHandler, combine, tmp);

				} while (tmp != origin);
			}
			remove
			{
				EventHandler<EventArgs> tmp;	
				EventHandler<EventArgs> origin = chartState.ChangedHandler as EventHandler<EventArgs>;

				do
				{
					tmp = origin;					
					EventHandler<EventArgs> combine = Delegate.Remove(tmp, value) as EventHandler<EventArgs>;
					origin = System.Threading.Interlocked.CompareExchange(ref chartState.ChangedHandler, combine, tmp);

				} while (tmp != origin);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The per-Greek series references are cleared only when the container exists. The
				// totals references and the remembered focus control are cleared on every
				// disposing call.
				if (chartState.Container != null)
				{
					chartState.Container.Dispose();
					chartState.Container = null;
					serieDelta = null;
					serieTheta = null;
					serieVega = null;
					serieRho = null;
				}

				serieTotalDelta = null;
				serieTotalTheta = null;
				serieTotalVega = null;
				serieTotalRho = null;
				m_lastFocusedControl = null;
			}
			base.Dispose(disposing);
		}

		public ctlStrategyGreeksChart()
		{
			chartState.LineColor = Color.FromArgb(0x33, 0x33, 0x33);
			InitializeChart();

			// The series are assumed to come from InitializeChart in a fixed order: indexes 0–3
			// are the per-Greek series and 4–7 the totals. Fewer than eight series makes this
			// indexing throw.
			serieDelta = GreeksChart.Series[0];
			serieTheta = GreeksChart.Series[1];
			serieVega = GreeksChart.Series[2];
			serieRho = GreeksChart.Series[3];
			serieTotalDelta = GreeksChart.Series[4];
			serieTotalTheta = GreeksChart.Series[5];
			serieTotalVega = GreeksChart.Series[6];
			serieTotalRho = GreeksChart.Series[7];
			serieRho.Enabled = false;
			serieTotalRho.Enabled = false;

			GreeksChart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(CustomizeLegend);
			GreeksChart.MouseUp += new MouseEventHandler(HandleChartMouseUp);
			GreeksChart.MouseWheel += new MouseEventHandler(OnRangeSliderMouseMove);
			GreeksChart.MouseEnter += new EventHandler(OnChartMouseEnter);
			GreeksChart.MouseLeave += new EventHandler(OnChartMouseLeave);
			UIStyler.SetMetroStyle(chartState.RangeSlider);
		}

		void OnChartMouseEnter(object sender, EventArgs e)
		{
			m_lastFocusedControl = null;

			// Focus is taken only while this control's form is the active one, so hovering over an
			// inactive window leaves focus alone. Control.FromHandle returns null for a handle
			// that no control here owns, and then nothing is restored on leave.
			if (Form.ActiveForm == FindForm())
			{
				IntPtr focusedHandle = GetFocus();

				if (focusedHandle != IntPtr.Zero)
				{
					m_lastFocusedControl = Control.FromHandle(focusedHandle);
				}

				this.GreeksChart.Focus();
			}
		}
		void OnChartMouseLeave(object sender, EventArgs e)
		{
			if (m_lastFocusedControl != null)
			{
				m_lastFocusedControl.Focus();
			}
		}

		protected override void INT_AutoSize()
		{
			// Auto-sizing is always switched off for this chart.
			m_autoSize = false;
		}

		/// <summary>
		/// Full redraw - initial drawing of chart
		/// </summary>
		protected override void INT_FullRedraw()
		{
			// For ATNOW and TOTALS, a full redraw is the same as a normal redraw. Every other
			// type, REALIZED included, refreshes the Greek series instead.
			switch (m_chartType)
			{
				case ChartType.ATNOW:
				case ChartType.TOTALS:
					INT_Redraw();
					break;
				default:
					RefreshGreeksSeries();
					break;
			}
		}

		/// <summary>
		/// Normal redraw - function called when redrawing values in chart
		/// </summary>
		protected override void INT_Redraw()
		{
			// REALIZED, and any type not listed here, does nothing on a normal redraw. Its data
			// changes only through the full-redraw path.
			switch (m_chartType)
			{
				case ChartType.ATNOW:
					RebuildGreeksChart();
					break;
				case ChartType.REALIZED:
					break;
				case ChartType.TOTALS:
					RebuildChartData();
					break;
			}            
		}
	}
}
