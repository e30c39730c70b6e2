/*
 * Panel that owns the chart series, strip line, title, last-value markers and layout labels for a
 * volatility chart, and exposes three properties hidden from the designer. ShowMarkers and
 * VolatilityReference pass their values through to chartControls, which holds their state.
 * RedrawPending keeps its own flag in isReady and drives two row heights of layoutPanel.
 * Assignments that change what is shown end in RefreshChart, with FullRedrawRequired set to true
 * first by RedrawPending.
 */
using System.Runtime.InteropServices;
using beeUI;
using calneVo;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using IxroLio.Volatility.Controls;

namespace ImpliedVolatilityCharts
{
	internal sealed partial class VolatilityChartPanel : IxroLio.UI.AbstractPartControl
	{
		private readonly ThreadSafeObject<ChartSettings> chartData;
		private readonly ThreadSafeObject<List<VolatilityPoint>> pointsGuard;
		private Control hostControl;
		private List<VolatilityPoint> dataPoints;
		private Series historicalSeries;
		private Series impliedSeries;
		private Series historicalSeries2;
		private Series coneSeries;
		private Series skewSeries;
		private Series seriesHistorical;
		private Series bandSeries;
		private Series centerSeries;
		private StripLine expiryStripLine;
		private Title captionLabel;
		private Color bidColor;
		private Color askColor;
		private int lineWidth;
		private LastValueMarker impliedMarker;
		private LastValueMarker lastAskMarker;
		private LastValueMarker lastMidMarker;
		private LastValueMarker lastHighMarker;
		private LastValueMarker historicalMarker;
		private LastValueMarker lastSpreadMarker;
		private LastValueMarker lastIvMarker;
		private LastValueMarker forwardMarker;
		private LastValueMarker lastForecastMarker;
		private LastValueMarker lastExpiryMarker;
		private bool isReady;
		private IContainer components;
		private beeTableLayoutPanel layoutPanel;
		private System.Windows.Forms.Label labelBidValue;
		private System.Windows.Forms.Label labelAskValue;
		private System.Windows.Forms.Label hv100Label;
		private System.Windows.Forms.Label hv50LabelCaption;
		private System.Windows.Forms.Label headerLabel;
		private System.Windows.Forms.Label footerLabel2;
		private System.Windows.Forms.Label labelIvValue;
		private System.Windows.Forms.Label axisLabel;
		private System.Windows.Forms.Label footerLabel;
		private System.Windows.Forms.Label indexValueLabel;
		private System.Windows.Forms.Label hv75LabelValue;
		private System.Windows.Forms.Label hv30LabelValue;
		private System.Windows.Forms.Label valueLabel;
		private System.Windows.Forms.Label dateLabel2;
		private System.Windows.Forms.Label hv75Label;
		private System.Windows.Forms.Label hv150Label;
		private System.Windows.Forms.Label dateLabel;
		private System.Windows.Forms.Label labelHistoricalCaption;
		private System.Windows.Forms.Label hv75Chart;
		private System.Windows.Forms.Label hv150Chart;
		private DevComponents.DotNetBar.PanelEx footerPanel;
		private ChartStyleHelpers.ChartControls chartControls;

		/// <summary>
		/// Win32 GetFocus returns the handle of the window with keyboard focus on the calling
		/// thread's message queue, or zero if there is none.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern nint GetFocus();

		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public bool ShowMarkers
		{
			get
			{
				// The value is read straight from chartControls, so this property keeps no backing
				// field of its own.
				return chartControls.IsRunning;
			}
			set
			{
				SkewnessSettingsForm.SetControlVisibility(layoutPanel, value, 473, 502);
				chartControls.IsRunning = value;
				// Only switching off calls ResetChartState; switching on keeps whatever chart
				// state already exists.
				if (!value)
				{
					ResetChartState();
				}
			}
		}

		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IxroLio.Volatility.Controls.StockVolatilityReference VolatilityReference
		{
			get
			{
				return chartControls.StockReference;
			}
			set
			{
				// Assigning the reference already held returns early, so no redraw or refresh
				// happens.
				if (value == chartControls.StockReference)
				{
					return;
				}
				chartControls.StockReference = value;
				// The new reference is stored before the redraw request and refresh, so
				// RefreshChart runs with the new value.
				SkewnessSettingsForm.SetFullRedraw(this, true, 438, 425);
				RefreshChart();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public bool RedrawPending
		{
			get
			{
				return isReady;
			}
			set
			{
				// Row heights are set on every assignment, even an unchanged one: true gives row 1
				// a height of 22 and row 2 a height of 0, and false does the reverse.
				if (value)
				{
					((TableLayoutPanel)layoutPanel).RowStyles[1].Height = 22f;
					((TableLayoutPanel)layoutPanel).RowStyles[2].Height = 0f;
				}
				else
				{
					((TableLayoutPanel)layoutPanel).RowStyles[1].Height = 0f;
					((TableLayoutPanel)layoutPanel).RowStyles[2].Height = 22f;
				}
				// The flag, FullRedrawRequired and RefreshChart are touched only when the value
				// actually changes, and FullRedrawRequired is set before RefreshChart is called.
				if (value != isReady)
				{
					isReady = value;
					FullRedrawRequired = true;
					RefreshChart();
				}
			}
		}
	}
}
