/*
 * Sets up and runs a Direct2D stock chart control: the constructor builds the shared chart state,
 * thread-safe flags, series collections and defaults, then creates the window handle, records the
 * owning thread and starts a 50 ms timer that calls DrainActionQueue. A static Instances list
 * tracks live controls, so one-time cursor and bitmap setup runs only for the first instance and
 * teardown only after the last is disposed. NormalizeSeries stacks visible panels along
 * ChartWidth, and WndProc handles custom message codes by taking values left in thread-safe slots.
 * OnRender draws the chart into an offscreen bitmap and copies it to the screen, with a flag that
 * stops renders from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using unvell.D2DLib.WinForm;
using unvell.D2DLib;
using Charting;
using System.Collections.Concurrent;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Data;
using calneVo;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        public StockChartControl()
        {
			// Rectangles and points that start as NaN fail every numeric comparison, so they match
			// no coordinate until real values are assigned.
			chartState = new OnItemMouseEventArgs.ChartMenuState
            {
				PendingTextEdit = new ThreadSafeObject<Tuple<int, int, EmbeddedAssemblyLoader, bool>>(null),
                PendingMouseMove = new ThreadSafeObject<MouseEventArgs>(null),
				IsRendering = new ThreadSafeBool(false),
				IsUpdating = new ThreadSafeBool(false),
				IsLoading = new ThreadSafeBool(false),
				RecalculatePending = new ThreadSafeBool(false),
				RedrawPending = new ThreadSafeBool(false),
				SyncRoot = new object(),
				PositionSettings = new
				OpenPositionSettings(),
				SelectionRect = new D2DRect(float.NaN, float.NaN, float.NaN, float.NaN),
				DragRect = new D2DRect(float.NaN, float.NaN, float.NaN, float.NaN),
				BackgroundColor = D2DColor.Black,
				ForegroundColor = D2DColor.White,
				DefaultLineStyle = LineStyle.Dash,
			};
			priceStyle2 = new ThreadSafeObject<PriceStyleEnum>(PriceStyleEnum.psCandleChart);
            activeScriptName = new ThreadSafeObject<string>(null);
			cultureName = new ThreadSafeObject<string>(string.Empty);

			// The ConcurrentQueue can be filled from any thread; the timer callback started below
			// drains it.
			pendingActions = new ConcurrentQueue<Action>();
			colorPalette = new List<D2DColor>();
			ColoredAreas = new ConcurrentDictionary<Guid, AverageTrueRangeIndicator>();
			VolumeOverlaySettings = new Dictionary<VolumeOverlay, VolumeOverlayParameters>();
			seriesList = new List<ChartObjectStore>();
			priceStyleParameters = new Dictionary<PriceStyleEnum, PriceStyleParameters>();
			panelSeries = new List<PriceRange>();
			overlaySeries = new List<PriceRange>();
			indicatorSeries = new List<PriceRange>();
			Timestamps = new List<DateTime>();
			indexList = new List<int>();
			priceLevels = new SortedDictionary<int, double>();
			Legend = new ChartCursorHandler();
			topMargin = 20;
			bottomMargin = 20;
			ChartSize = D2DSize.NaN;
			Crosshair = new FontSizeFitter();
			origin = new D2DPoint(float.NaN, float.NaN);
			dpiScale = 1;
			renderer = new RenderState();
			lastMousePoint = new D2DPoint(float.NaN, float.NaN);
			objectType = ObjectType.otUndefined;
			primaryColor = D2DColor.White;
			secondaryColor = D2DColor.Red;
			tertiaryColor = OnHLineDeletedEventArgs.GetRgbColor(40, 40, 40, 626, 'Ȋ');
			opacity = 1;
			hoverFill = D2DColor.DodgerBlue;

			// InitializeComponent runs after every collection exists, so nothing it triggers finds
			// a null field.
			InitializeComponent();

			PriceStyles.Settings.HeatmapParameters.InitializeControl(this, 519, 533);

			// A handle must exist before windowHandle is built from Handle and before custom
			// messages can reach WndProc.
			if (!OnOpenColoredAreasSettingsArgs.IsControlHandleReady(this, 610, 'Ⱥ'))
            {
				CreateHandle();
            }

			windowHandle = new HandleRef(this, Handle);

			ownerThreadId = PointAndFigureParameters.GetThreadId(FibonacciRetracementTool.GetCurrentThread('Ǹ', 458), 'ţ', 'Ű');
			// System.Threading.Timer calls DrainActionQueue on a thread-pool thread, first after
			// 50 ms and then every 50 ms, not on the UI thread.
			renderTimer = new System.Threading.Timer(DrainActionQueue, null, 50, 50);

			// Only the first live control does the shared setup, checked before Add; Dispose
			// undoes it once Instances is empty again.
			if (Instances.Count == 0)
			{
				CustomCursors.Initialize();
				SymbolDrawingObject.LoadBitmaps(SpeedLinesTool.GetDevice(this, 'Ŋ', 288));
			}

            Instances.Add(this);

			renderer.flags = 0;
			hasMouse = false;

			AlwaysShowLastTick = true;

            BuildContextMenu();

			// The context menu and chart setup run last, after the handle, timer and registration
			// are in place.
			InitializeChart();
        }

		#region Layout

        /// <summary>
        /// Each panel spans LowerBound to Height. Panels that are visible, not minimized and not in
        /// fixedPanels are scaled so everything fills ChartWidth, then all visible panels are
        /// placed end to end. Example: ChartWidth 600, panels of 100 and 150 and a minimized one of
        /// 50 give fixedSize 50 and scale 550 / 250 = 2.2, so the sizes become 220, 330 and 50,
        /// totalling 600.
        /// </summary>
        internal void NormalizeSeries(List<ChartObjectStore> panels, List<ChartObjectStore> fixedPanels)
        {
            if (panels == null || panels.Count < 1)
                return;

			double scalableSize = 0;

			double fixedSize = 0;
			if (fixedPanels != null)
				foreach (var fixedPanel in fixedPanels)
					if (fixedPanel != null && fixedPanel.IsCrosshairVisible)
						fixedSize += fixedPanel.Height - fixedPanel.LowerBound;

			// Minimized panels are left out of the scalable total and keep their own size like the
			// fixed panels, so they are still placed in the loop below without being scaled.
			foreach (var panel in panels)
				if (panel != null && panel.IsCrosshairVisible)
				{
					if (panel.PanelStatus != ChartPanelStatus.Minimized)
						scalableSize += panel.Height - panel.LowerBound;
					else if (fixedPanels == null || !fixedPanels.Contains(panel))
						fixedSize += panel.Height - panel.LowerBound;
				}

			// With no scalable size there is nothing to share out, and the division below would be
			// by zero, so the layout is left unchanged.
			if (scalableSize < double.Epsilon)
				return;

			double scale = (ChartWidth - fixedSize) / scalableSize;
			double position = 0;

			// Panels are placed in their current order along the axis, with ties broken by Height.
			var ordered = panels.OrderBy(p => p.LowerBound).ThenBy(p => p.Height);

			foreach (var panel in ordered)
			{
				if (panel == null)
					continue;

				if (!panel.IsCrosshairVisible)
					continue;

				double size = panel.Height - panel.LowerBound;
				if ((fixedPanels == null || !fixedPanels.Contains(panel)) && panel.PanelStatus != ChartPanelStatus.Minimized)
					size *= scale;

				panel.LowerBound = position;
				panel.Height = position + size;

				position = panel.Height;
			}
		}

		#endregion
		#region Lifetime and rendering

		protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
				// Removing this control first means the count check at the end sees only the other
				// live controls.
				Instances.Remove(this);

				// The timer is handled before the series are cleared, and the field is set to null
				// so a second Dispose skips it.
				if (renderTimer != null)
				{
					OnSeriesMovedEventArgs.DisposeTimer(renderTimer, 87, 5);
					renderTimer = null;
				}

				chartState.ActivePanel = null;

				foreach (var series in seriesList)
				{
					if (series == null)
						continue;

					series.Dispose();
				}

				seriesList.Clear();

				if (Legend != null)
				{
					Legend.Dispose();
					Legend = null;
				}

				priceStyleParameters.Clear();

				if (chartState.OffscreenRenderer != null)
				{
					chartState.OffscreenRenderer.Dispose();
					chartState.OffscreenRenderer = null;
				}

				if (TextFont != null)
				{
					RenkoParameters.DisposeObject(TextFont, 'Ϩ', 934);
					TextFont = null;
				}

				if (ChartFont != null)
				{
					RenkoParameters.DisposeObject(ChartFont, 'ˉ', 647);
					ChartFont = null;
				}

				if (components != null)
				{
					components.Dispose();
					components = null;
				}

				// The last control to go undoes the shared setup done by the first one in the
				// constructor.
				if (Instances.Count < 1)
				{
					CustomCursors.Terminate();

					SymbolDrawingObject.ToDrawingObject();
				}
			}

            base.Dispose(disposing);
        }

		protected override void WndProc(ref Message m)
		{
			// The value from ProcessMessage is matched against codes above WM_USER (1024);
			// anything else goes to the base handler.
			switch ((uint)ChartPainter2.ProcessMessage(ref m, 231, 129))
			{
				case 1025:
					Update();
					break;

				case 1029:
					// The value returned by Set is the one applied, while the slot is given
					// psCandleChart.
					var priceStyle = priceStyle2.Set(PriceStyleEnum.psCandleChart);
					ApplyPriceStyle(priceStyle);
					break;
					
				case 1030:
					// Set(null) clears the slot, and the value it returns is processed only if it
					// is a MouseEventArgs.
					var mouseArgs = chartState.PendingMouseMove.Set(null);
					if (mouseArgs is MouseEventArgs)
						ProcessMouseMove(mouseArgs);
					break;

				case 1031:
					var seriesName = activeScriptName.Set(null);
					// No series is removed when the returned name is empty.
					if (!RenkoParameters.IsEmptyString(seriesName, 38, 97))
						RemoveSeries(seriesName);
					break;
					
				default:
					base.WndProc(ref m);
					break;
			}
		}

        protected override void OnRender(D2DGraphics g)
        {
			if (g == null)
				return;

			try
            {
				EmbeddedAssemblyLoader.SetAntialias(g, chartState.Antialias, 428, 'Ǘ');
                PriceRange.ApplyTextAntialias(g, D2DTextAntialiasMode.Cleartype, 736, 672);

				if (!DesignMode)
				{
					// The IsRendering flag is switched from false to true; if another render holds
					// it, this frame is skipped rather than drawn twice at once.
					if (VolumeByPriceParameters.BarColoringEnumExtensions.TryAcquire(chartState.IsRendering, false, true, '̔', '͞'))
					{
						try
						{
							// Drawing needs an offscreen target with graphics and a non-zero size;
							// otherwise nothing is copied this frame.
							if (chartState.OffscreenRenderer != null)
							if (chartState.OffscreenRenderer.GetBitmapGraphics() != null)
							if (chartState.OffscreenRenderer.GetSize().width > 0)
							if (chartState.OffscreenRenderer.GetSize().height > 0)
							{
								ChartFontSerializationSupport.StartRendering(chartState.OffscreenRenderer.GetBitmapGraphics(), 'ɪ', 'ɔ');

								DrawChart(chartState.OffscreenRenderer.GetBitmapGraphics());

								MathHelpers.EndRendering(chartState.OffscreenRenderer.GetBitmapGraphics(), 483, 'ƾ');
								PlotSettings.DrawBitmapAt(g, chartState.OffscreenRenderer.GetBitmapGraphics(), new D2DRect(0, 0, chartState.OffscreenRenderer.GetSize().width, chartState.OffscreenRenderer.GetSize().height), 1f, D2DBitmapInterpolationMode.Linear, 305, 346);
							}
						}
						finally
						{
							// Releasing the flag in finally lets the next render run even if
							// drawing throws.
							OnOrderCancelledEventArgs.SetThreadSafeValue(chartState.IsRendering, false, 699, 673);
						}
					}
				}
				else
				{
					// In the designer only a gray placeholder with centered text is drawn, with no
					// chart data.
					D2DRect bounds = new D2DRect(0, 0, plotWidth, ChartWidth);
					VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(g, bounds, D2DColor.DarkGray, '˹', 674);
					g.DrawText(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(CharReaderHelper), 7, 1772198403), D2DColor.White, Font, bounds, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, DWriteFontWeight.Normal, DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.None);
				}
			}
			catch (Exception ex)
            {
				// Exceptions are passed to HandleException so a failed frame does not escape the
				// paint call.
				HandleException(ex);
            }
		}

        #endregion
	}
}
