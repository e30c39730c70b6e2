/*
 * Hosts a price chart with a crosshair marker beside a mixed-legs view, a trades snapshot and a
 * properties panel, all reached through one ChartState object. Setting Snapshot pushes the same
 * snapshot into each child view and then posts a message to the control's own window. The
 * constructor wires the chart's mouse and paint events and the Resize handler. The auto-size and
 * redraw overrides keep the child panels' heights in proportion to the control.
 */
namespace IxroLio.StrategyEvolution
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	using galdaLio.Strategies;
	using beeUI;
	using Resources;
	using UI;
	using UI.Controls.Parts;
	using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;
	using Series = System.Windows.Forms.DataVisualization.Charting.Series;
	using StripLine = System.Windows.Forms.DataVisualization.Charting.StripLine;

	public partial class ctlStrategyEvolutionSegment : AbstractPartControl
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public StrategyContextSnapshot Snapshot 
		{
			get { return state.ContextSnapshot; }
			set
			{
				state.ContextSnapshot = value;
				mixedLegsView.Snapshot = value;
				state.TradesSnapshot.Snapshot = value;
				state.PropertiesPanel.Snapshot = value;
				UIExtensions.PostMessage(HWND, 0x2B11, IntPtr.Zero, IntPtr.Zero);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ShowDetailsOnPayoff 
		{
			// Reads and writes state.IsCollapsed directly, with no conversion.
			get { return state.IsCollapsed; }
			set { state.IsCollapsed = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime? TradesHighlightDateTime 
		{
			get
			{
				var snap = state.TradesSnapshot;
				// Gives null when there is no trades snapshot; the setter drops the value in that
				// case.
				return snap == null ? null : snap.TradesHighlightDateTime;
			}
			set
			{
				if (state.TradesSnapshot != null)
					state.TradesSnapshot.TradesHighlightDateTime = value;
			}
		}

		private Series FirstSeries, SecondSeries, ThirdSeries;

		/// <summary>
		/// -1 marks that no crosshair position is held yet.
		/// </summary>
		private int crosshairIndex;
		bool isCrosshairActive;

		private EventHandler<double> crosshairHandler;

		private IContainer components;
		private CtlStrategyMixedLegsSnapshot mixedLegsView;
		private System.Windows.Forms.Panel bottomPanel;
		private System.Windows.Forms.Timer refreshTimer;
		private System.Windows.Forms.Label firstLabel;
		private System.Windows.Forms.Label secondLabel;
		private DevComponents.DotNetBar.ExpandableSplitter splitter;
		private DevComponents.DotNetBar.PanelEx detailsPanel;
		private System.Windows.Forms.Label captionLabel;
		private System.Windows.Forms.Label axisLabel;
		private ChartState state;

		public event EventHandler<double> OnCrosshairChanged
		{
			add { crosshairHandler += value; }
			remove { crosshairHandler -= value; }
		}

		public ctlStrategyEvolutionSegment()
		{
			// state must exist before the lines after InitializeComponent, which read
			// state.PriceChart and its panels.
			state = new ChartState();
			crosshairIndex = -1;
			// NaN stands for no last value yet.
			state.LastValue = double.NaN;
			InitializeComponent();
			ChartHelper.PrepareChart(state.PriceChart);
			
			m_autoSizeAfterFullRedraw = true;

			// Series and the strip line are taken by index, so the chart needs at least three
			// series and one Y-axis strip line, or the indexers throw.
			FirstSeries = state.PriceChart.Series[0];
			SecondSeries = state.PriceChart.Series[1];
			ThirdSeries = state.PriceChart.Series[2];

			var crosshairStrips = state.PriceChart.ChartAreas[0].AxisY.StripLines;
			state.MarkerStripLine = (StripLine) crosshairStrips[0];

			if (!DesignMode)
				state.MarkerStripLine.IntervalOffset = double.NegativeInfinity;
			
			// Actions
			state.PriceChart.MouseLeave += OnChartMouseLeave;
			state.PriceChart.MouseMove += OnChartMouseDown;
			state.PriceChart.PrePaint += OnChartPaint;

			// Adds room for a horizontal scroll bar; INT_AutoSize and INT_Redraw later set the
			// panel back to its bare ideal height.
			state.PropertiesPanel.Height = state.PropertiesPanel.GetIdealHeight() + SystemInformation.HorizontalScrollBarHeight;
			Resize += RaiseWindowCommand;
		}

		protected override void INT_AutoSize()
		{
			int idealHeight;
			Size csize;
			m_autoSize = false;
			idealHeight = state.PropertiesPanel.GetIdealHeight();
			state.PropertiesPanel.Height = idealHeight;
			csize = ClientSize;
			// The details panel gets 60% of the height left after the splitter. For example,
			// client height 500 and splitter 10 give 294 before ApplyRounding.
			detailsPanel.Height = (int)ResourceHelpers.ApplyRounding((csize.Height - splitter.Height)*0.6, 59, 95);
			csize = state.BottomPanel.ClientSize;
			// The trades view gets 40% of the bottom panel. For example, 301 gives 120.4, which
			// rounds to 120.
			csize.Height = (int)Math.Round(csize.Height*0.4);
			state.TradesSnapshot.Height = csize.Height;
		}

		protected override void INT_FullRedraw()
		{
			// The data is refreshed before the template is applied to it.
			RefreshChartData();
			ApplyTemplate();
		}

		protected override void INT_Redraw()
		{
			// Height is assigned only when it differs from the ideal height.
			int idealHeight = state.PropertiesPanel.GetIdealHeight();
			if (state.PropertiesPanel.Height != idealHeight)
				state.PropertiesPanel.Height = idealHeight;
		}
	}
}
