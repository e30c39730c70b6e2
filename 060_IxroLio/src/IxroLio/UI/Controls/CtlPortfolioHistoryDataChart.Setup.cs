/*
 * Builds the portfolio history chart control. The constructor sets default chart settings and
 * binds thirteen chart series, by position, to named fields. It then groups those series, attaches
 * a value marker to twelve of them, wires chart mouse and paint events, and tags the periodicity
 * menu items. The series order set up by InitializeChartComponents and PrepareChart must match the
 * fixed indices used here. Dispose releases the redraw wait handle and the component container,
 * then drops the series, markers and lists. INT_FullRedraw syncs the info panel with the overlay
 * flag before the base redraw and INT_Redraw run.
 */
using DataFeed;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.UI.Controls;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Portfolio;
using App.OptionStrategyEditors;

namespace IxroLio.UI.Controls {
	public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl {
		public  CtlPortfolioHistoryDataChart() {
			this.settings = new DividendsForm.ChartSeriesState();
			// The default periodicity of one month matches the tag of ArrowMenuItem, which is the
			// item checked at the end of the constructor.
			this.settings.periodicity = new PeriodicityPair(Periodicity.Monthly, 1);
			System.Collections.Generic.IEnumerable<char> buffer = CtlDailyRealizedGeneric.DecodeString(7, null, null, 823595944);
			this.settings.seriesName = (string)(object)buffer;
			// -1 stands for no hovered data point.
			this.hoverIndex = -1;
			// The event starts unsignaled, and this control owns it: it is closed and cleared in
			// Dispose.
			this.redrawEvent = new System.Threading.ManualResetEvent(false);
			this.allSeries = new System.Collections.Generic.List<System.Windows.Forms.DataVisualization.Charting.Series>();
			this.greekSeries = new System.Collections.Generic.List<Series>();
			this.equityColor = AbstractPartControl.Ⴅ(546, 601);
			this.axisColor = DividendsEditor.ChooseColor('\u0087', 201);
			System.Drawing.Color newColor = UnderlyingEditorControl.GetStatusColor(720, 649);
			this.settings.seriesColor = newColor;
			this.cashColor = DividendsEditor.ChooseColor('ό', 899);
			this.autoRefresh = true;
			// The defaults are a rolling window of 21, a line width of 21 and one standard
			// deviation.
			this.rollingWindow = 21;
			int lineWidth = 21;
			this.settings.lineWidth = lineWidth;
			this.numStdDev = 1;
			bool showLabels = true;
			this.settings.showLabels = showLabels;
			// This must run before the series lookups below, because Series[0] through Series[12]
			// only exist once the chart components are built and prepared.
			this.InitializeChartComponents();
			AbstractPartControl.PrepareChart(this.chart, '[', 'o');
			// The indices are fixed. If the chart's series are reordered or removed, each field
			// below gets a different series or the indexer throws.
			this.settings.askSeries = this.chart.Series[0];
			this.settings.volumeSeries = this.chart.Series[1];
			this.settings.bidSeries = this.chart.Series[2];
			this.QuaternarySeries = this.chart.Series[3];
			this.tertiarySeries = this.chart.Series[4];
			this.secondarySeries = this.chart.Series[5];
			this.primarySeries = this.chart.Series[6];
			this.settings.priceSeries = this.chart.Series[7];
			this.rhoSeries = this.chart.Series[8];
			this.vegaSeries = this.chart.Series[9];
			this.PositionSeriesB = this.chart.Series[10];
			this.PositionSeriesA = this.chart.Series[11];
			this.deltaSeries = this.chart.Series[12];
			// Every series is passed false here except secondarySeries, which is the only one
			// passed true.
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.settings.askSeries, false, 'Ǆ', 501);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.settings.volumeSeries, false, 'Ȩ', 537);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.settings.bidSeries, false, 'Ů', 351);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.QuaternarySeries, false, 'ş', 366);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.tertiarySeries, false, 'i', 88);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.primarySeries, false, 'ĸ', 265);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.settings.priceSeries, false, 'Ε', 932);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.secondarySeries, true, 'Ǫ', 475);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.rhoSeries, false, '\u009B', 170);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.vegaSeries, false, 'ƶ', 391);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.PositionSeriesB, false, 'Ή', 952);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.PositionSeriesA, false, 'ϲ', 963);
			IxroLio.UI.Resources.frmEditDividends.SetSeriesEnabled(this.deltaSeries, false, 'ϫ', 986);
			// allSeries gets seven series in this order and greekSeries gets five. priceSeries is
			// in neither list, so code that walks these lists skips it.
			this.allSeries.Add(this.primarySeries);
			this.allSeries.Add(this.secondarySeries);
			this.allSeries.Add(this.tertiarySeries);
			this.allSeries.Add(this.QuaternarySeries);
			this.allSeries.Add(this.settings.bidSeries);
			this.allSeries.Add(this.settings.volumeSeries);
			this.allSeries.Add(this.settings.askSeries);
			this.greekSeries.Add(this.deltaSeries);
			this.greekSeries.Add(this.PositionSeriesA);
			this.greekSeries.Add(this.PositionSeriesB);
			this.greekSeries.Add(this.vegaSeries);
			this.greekSeries.Add(this.rhoSeries);
			var axis = CtlStrategyPropertiesHorizontal.GetChartAxis(this.chart.ChartAreas[0], 472, 415);
			// The first strip line of the axis returned by GetChartAxis serves as the crosshair.
			// Its offset is set to negative infinity only when that strip line is not null.
			this.crosshairStripLine = axis.StripLines[0];
			if (this.crosshairStripLine != null) {
				IxroLio.UI.Forms.Security_Editors.frmEditDividends.SetStripLineOffset(this.crosshairStripLine, double.NegativeInfinity, 77, '}');
			}
			// Each marker is bound to chart area 0 and to exactly one series. priceSeries gets no
			// marker, and several markers share the same label arguments.
			this.settings.lastValueMarker = new LastValueMarker(this.chart.ChartAreas[0], this.primarySeries, UnderlyingEditor.LookupText(null, 351886831, 7, null));
			this.secondaryMarker = new LastValueMarker(this.chart.ChartAreas[0], this.secondarySeries, UnderlyingEditor.LookupText(null, 351886816, 8, null));
			this.tertiaryMarker = new LastValueMarker(this.chart.ChartAreas[0], this.tertiarySeries, UnderlyingEditor.LookupText(null, 351886830, 6, null));
			this.quaternaryMarker = new LastValueMarker(this.chart.ChartAreas[0], this.QuaternarySeries, UnderlyingEditor.LookupText(null, 351886827, 3, null));
			this.settings.firstValueMarker = new LastValueMarker(this.chart.ChartAreas[0], this.settings.volumeSeries, UnderlyingEditor.LookupText(null, 351886825, 1, null));
			this.bidMarker = new LastValueMarker(this.chart.ChartAreas[0], this.settings.bidSeries, UnderlyingEditor.LookupText(null, 351886830, 6, null));
			this.askMarker = new LastValueMarker(this.chart.ChartAreas[0], this.settings.askSeries, UnderlyingEditor.LookupText(null, 351886827, 3, null));
			this.closeMarker = new LastValueMarker(this.chart.ChartAreas[0], this.deltaSeries, UnderlyingEditor.LookupText(null, 351886827, 3, null));
			this.drawdownMarker = new LastValueMarker(this.chart.ChartAreas[0], this.PositionSeriesA, UnderlyingEditor.LookupText(null, 351886827, 3, null));
			this.averageMarker = new LastValueMarker(this.chart.ChartAreas[0], this.PositionSeriesB, UnderlyingEditor.LookupText(null, 351886824, 0, null));
			this.settings.rangeMarker = new LastValueMarker(this.chart.ChartAreas[0], this.vegaSeries, UnderlyingEditor.LookupText(null, 351886826, 2, null));
			this.lastValueMarker = new LastValueMarker(this.chart.ChartAreas[0], this.rhoSeries, UnderlyingEditor.LookupText(null, 351886824, 0, null));
			// MouseUp is handled by OnChartMouseDown and MouseMove by OnMouseUpSignal. Trace
			// handlers through this wiring rather than by their names.
			this.chart.CustomizeLegend += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs>(this.CustomizeLegend);
			this.chart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown);
			this.chart.MouseEnter += new System.EventHandler(this.RestoreFocus);
			this.chart.MouseLeave += new System.EventHandler(this.ResetCursorLine);
			this.chart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseUpSignal);
			this.chart.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseWheel);
			this.chart.PrePaint += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs>(this.OnChartPaint);
			this.chart.Paint += new System.Windows.Forms.PaintEventHandler(this.Chart_Paint);
			// Each menu item carries its periodicity in Tag: 1, 5, 10, 15 and 30 days, then 1, 2
			// and 4 weeks, one month, and one year.
			this.mnuItemMain.Tag = new PeriodicityPair(Periodicity.Daily, 1);
			this.mnuSignalsAddAll.Tag = new PeriodicityPair(Periodicity.Daily, 5);
			this.openSettingsMenuItem.Tag = new PeriodicityPair(Periodicity.Daily, 10);
			this.settings.LineChartMenuItem.Tag = new PeriodicityPair(Periodicity.Daily, 15);
			this.settings.SplineChartMenuItem.Tag = new PeriodicityPair(Periodicity.Daily, 30);
			this.mnuItemStileLineChart.Tag = new PeriodicityPair(Periodicity.Weekly, 1);
			this.mnuItemOther.Tag = new PeriodicityPair(Periodicity.Weekly, 2);
			this.settings.AreaMenuItem.Tag = new PeriodicityPair(Periodicity.Weekly, 4);
			this.settings.ArrowMenuItem.Tag = new PeriodicityPair(Periodicity.Monthly, 1);
			this.chartMenuItem.Tag = new PeriodicityPair(Periodicity.Year, 1);
			// This checked item matches the Monthly, 1 default set at the start of the
			// constructor.
			this.settings.ArrowMenuItem.Checked = true;
			UIStyler.SetMetroStyle(this.rangeSlider);
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Nulling the handle after Close means a second Dispose call skips it.
				if (this.redrawEvent != null) {
					this.redrawEvent.Close();
					this.redrawEvent = null;
				}
				if (this.components != null) {
					this.components.Dispose();
					this.components = null;
				}
				// References to the data, series and markers are dropped, so they are not kept
				// reachable through this control. The settings object itself stays; only its
				// fields are cleared.
				this.portfolioData = null;
				this.settings.periodicity = null;
				this.primarySeries = null;
				this.secondarySeries = null;
				this.tertiarySeries = null;
				this.QuaternarySeries = null;
				this.settings.volumeSeries = null;
				this.settings.bidSeries = null;
				this.settings.askSeries = null;
				this.deltaSeries = null;
				this.PositionSeriesA = null;
				this.PositionSeriesB = null;
				this.vegaSeries = null;
				this.rhoSeries = null;
				this.crosshairStripLine = null;
				// Each list is cleared before it is nulled, and the null checks let a repeated
				// Dispose pass over lists that are already gone.
				if (this.allSeries != null) {
					this.allSeries.Clear();
					this.allSeries = null;
				}
				if (this.greekSeries != null) {
					this.greekSeries.Clear();
					this.greekSeries = null;
				}
				this.settings.lastValueMarker = null;
				this.secondaryMarker = null;
				this.tertiaryMarker = null;
				this.quaternaryMarker = null;
				this.settings.firstValueMarker = null;
				this.bidMarker = null;
				this.askMarker = null;
				this.closeMarker = null;
				this.drawdownMarker = null;
				this.averageMarker = null;
				this.settings.rangeMarker = null;
				this.lastValueMarker = null;
			}
			// The base Dispose runs on every call, including when disposing is false and nothing
			// above was released.
			base.Dispose(disposing);
		}
		protected override void INT_FullRedraw() {
			// The info panel is shown only while overlayHidden is false. Its visibility is set
			// before the base full redraw runs, and INT_Redraw runs after the base redraw.
			this.infoPanel.Visible = !this.overlayHidden;
			base.INT_FullRedraw();
			this.INT_Redraw();
		}
	}
}
