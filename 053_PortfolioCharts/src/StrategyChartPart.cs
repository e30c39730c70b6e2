/*
 * Hosts a WinForms chart for a portfolio, binding eight chart series by fixed index and switching
 * between view modes. Setting Portfolio or CurrentViewMode reapplies the Greeks settings, and a
 * new portfolio also raises the base class's m_fullRedrawRequired flag. INT_FullRedraw and
 * INT_Redraw dispatch on the mode held in lastRedrawKind. The mouse enter and leave handlers move
 * keyboard focus to the chart and back, so the chart can take wheel input.
 */
using IxroLio.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
	internal sealed partial class StrategyChartPart : AbstractPartControl
	{
		/// <summary>
		/// Static, so every instance shares one value; ScaleFactor exposes it, and disposing any
		/// instance resets it to zero.
		/// </summary>
		private static double averageElapsedMs;

		private galdaLio.Portfolio.PortfolioData portfolio;

		private Series PrimarySeries;

		private Series ResultSeries;

		private Series TotalSeries;

		private Series MarginSeries;

		private ChartViewMode lastRedrawKind;

		private bool canRedraw;

		private Color primaryColor;

		private Color secondaryColor;

		private Control lastFocusedControl;

		private IContainer components;

		private ToolTip hoverTooltip;

		private Nevron.UI.WinForm.Controls.NHRangeSlider rangeSlider;

		private DevComponents.DotNetBar.PanelEx chartPanel;

		private ChartData chartHost;

		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public galdaLio.Portfolio.PortfolioData Portfolio
		{
			get
			{
				return portfolio;
			}
			set
			{
				// This is a reference comparison, so assigning the same object again skips the
				// settings refresh and leaves the redraw flag as it was.
				if (value != portfolio)
				{
					portfolio = value;
					ApplyGreeksSettings();
					m_fullRedrawRequired = true;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override galdaLio.Strategies.StrategyContext Strategy
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ChartViewMode CurrentViewMode
		{
			get
			{
				return lastRedrawKind;
			}
			// The getter reads lastRedrawKind, so what it returns depends on ApplyRedrawKind
			// updating that field.
			set
			{
				ApplyRedrawKind(value);
				ApplyGreeksSettings();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static double ScaleFactor
		{
			get
			{
				return averageElapsedMs;
			}
		}

		public StrategyChartPart()
		{
			canRedraw = true;
			Color color = ChartPartControl3.ResolveColor('P', 'i');
			chartHost.SkinColor = color;
			primaryColor = VarSettingsControl.ColorFromIndex(82, 36);
			Color color2 = ChartPartControl3.ResolveColor('¬', '\u0095');
			chartHost.AccentColor = color2;
			secondaryColor = VarSettingsControl.ColorFromIndex(806, 849);
			InitializeComponent();
			CurrencyRateControl.InitChart(chartHost.Chart, '>', 'Z');
			SecurityPricer.ApplyMetroStyle(rangeSlider, '\n', 38);
			// Series are taken by position, so the chart must hold at least eight series after
			// InitializeComponent and InitChart, or indexing throws. Indices 3 and 7 start
			// disabled.
			chartHost.FirstSeries = chartHost.Chart.Series[0];
			PrimarySeries = chartHost.Chart.Series[1];
			ResultSeries = chartHost.Chart.Series[2];
			chartHost.FourthSeries = chartHost.Chart.Series[3];
			TotalSeries = chartHost.Chart.Series[4];
			chartHost.SixthSeries = chartHost.Chart.Series[5];
			chartHost.SeventhSeries = chartHost.Chart.Series[6];
			MarginSeries = chartHost.Chart.Series[7];
			chartHost.FourthSeries.Enabled = false;
			MarginSeries.Enabled = false;
			chartHost.Chart.CustomizeLegend += CustomizeLegend;
			chartHost.Chart.MouseUp += HandleChartClick;
			chartHost.Chart.MouseEnter += OnChartMouseEnter;
			chartHost.Chart.MouseLeave += OnChartMouseLeave;
			// A WinForms chart gets wheel events only while it has focus, which OnChartMouseEnter
			// arranges.
			chartHost.Chart.MouseWheel += OnRangeSliderMouseMove;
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
				portfolio = null;
				chartHost.FirstSeries = null;
				PrimarySeries = null;
				ResultSeries = null;
				chartHost.FourthSeries = null;
				TotalSeries = null;
				chartHost.SixthSeries = null;
				chartHost.SeventhSeries = null;
				MarginSeries = null;
				lastFocusedControl = null;
				// This clears the shared static, which changes ScaleFactor for every other live
				// instance too.
				averageElapsedMs = 0d;
			}
			base.Dispose(disposing);
		}

		private void OnChartMouseEnter(object sender, EventArgs e)
		{
			lastFocusedControl = null;
			// Focus is taken only when this control's form is the active one, so hovering over a
			// chart in a background window does not pull focus.
			if (Form.ActiveForm == FindForm())
			{
				// Win32 GetFocus returns the focused window handle for the calling thread.
				// FromHandle yields null when that handle is not a WinForms control, and then
				// nothing is restored later.
				IntPtr focused = GetFocus();
				if (focused != IntPtr.Zero)
				{
					lastFocusedControl = Control.FromHandle(focused);
				}
				chartHost.Chart.Focus();
			}
		}

		private void OnChartMouseLeave(object sender, EventArgs e)
		{
			// Returns focus to the control that held it before the pointer entered. Nothing
			// happens when no control was recorded.
			if (lastFocusedControl != null)
			{
				lastFocusedControl.Focus();
			}
		}

		protected override void INT_AutoSize()
		{
			// Auto-sizing is switched off instead of being computed.
			m_autoSize = false;
		}

		protected override void INT_FullRedraw()
		{
			// Greeks mode has its own refresh path because INT_Redraw has no case for it.
			if (lastRedrawKind == ChartViewMode.Greeks)
			{
				RefreshCharts2();
			}
			else
			{
				INT_Redraw();
			}
		}

		protected override void INT_Redraw()
		{
			// Only PayoffChart and SpreadsRisk redraw here. Any other mode, Greeks included,
			// leaves the chart unchanged.
			switch (lastRedrawKind)
			{
				case ChartViewMode.PayoffChart:
					UpdateChartData();
					break;
				case ChartViewMode.SpreadsRisk:
					RefreshCharts();
					break;
			}
		}
	}
}
