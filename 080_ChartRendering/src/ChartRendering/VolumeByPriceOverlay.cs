/*
 * Draws a volume-by-price profile beside the chart. The visible bars' volumes are grouped into
 * price bins sized from the average range, and each bin becomes horizontal buy and sell bars whose
 * length is proportional to volume. Render rebuilds the bins on every call, draws them, and then
 * publishes them with their pixel bounds into a shared dictionary under a lock. HitTest reads that
 * dictionary to find the bin under the pointer, remembers it and sets the anchor. Draw and
 * TryReadState then report that bin's volumes and price bounds, so they show nothing until a
 * HitTest has succeeded after a Render.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
	internal sealed class VolumeByPriceOverlay : ChartOverlayBase
	{
		/// <summary>
		/// Bins from the last Render that got past all its early returns, keyed by close divided by
		/// bin size and rounded. The dictionary is replaced whole under syncObj, never changed in
		/// place, so HitTest copies a complete set.
		/// </summary>
		private ConcurrentDictionary<int, VolumeBucket> chart_Infos;

		/// <summary>
		/// Bin found by the latest HitTest; a miss resets it to null, which makes Draw and
		/// TryReadState report nothing.
		/// </summary>
		private VolumeBucket clickedChartInfo;

		/// <summary>
		/// Times of the first and last visible bars, built by treating the stored bar time values
		/// as tick counts.
		/// </summary>
		private DateTime firstBarTime=DateTime.MinValue, lastBarTime=DateTime.MinValue;

		private readonly object syncObj = new object();

		public VolumeByPriceOverlay(ChartDataLoader host) : base(host) { }

		public override void Render(D2DGraphics g)
		{
			if (g == null) return;
			if (Host == null || ((DrawingObject2)Host).ChartId()?.Chart == null) return;
			if (Host?.GetLineStyle() == null) return;

			VolumeByPriceParameters volumeByPriceParameters = GetVolumeOverlayParameters();
			if (volumeByPriceParameters == null) return;

			ChartBackgroundRenderer renderer = ((DrawingObject2)Host).ChartId();
			StockChartControl chart = renderer.Chart;
			// The bars may use 15% of the width left after the renderer's bounds, so a 1000 px
			// width lets the largest bin span 150 px.
			float totalW = chart.ChartWidth - renderer.Bounds.Width,
				chartInfo_RectWidth=totalW*0.15f;

			double[] barTimes = null, barOpens = null, barHighs = null, barLows = null, barCloses = null, barVolumes = null;
			FibonacciTimeZonesDrawing.LoadBarArrays<BarSerieInterface>(Host.GetLineStyle(), -1, ref barTimes, ref barOpens, ref barHighs, ref barLows, ref barCloses, ref barVolumes, 508, 423);
			if (barTimes == null || barCloses == null || barVolumes == null) return;
			// The loop reads times, closes and volumes with one index, so these three arrays must
			// be non-empty and the same length.
			if (barTimes.Length != barCloses.Length || barTimes.Length != barVolumes.Length || barTimes.Length < 1) return;

			double priceRangeCompare = Normalize(Host.ComputeAverageRange(14) / volumeByPriceParameters.PriceRangeATRFactor);
			// The bin size divides each close below, so a zero, NaN or infinite size stops drawing
			// before any key is made.
			if (double.IsNaN(priceRangeCompare) || double.IsInfinity(priceRangeCompare) || Math.Abs(priceRangeCompare) < double.Epsilon) return;

			ConcurrentDictionary<int, VolumeBucket> dic_Drawings = new ConcurrentDictionary<int, VolumeBucket>();
			int iBegin, iEnd;
			iBegin = chart.FirstVisibleIndex;
			iEnd = chart.LastVisibleIndex;
			if (iBegin < 0) iBegin = 0;
			if (iEnd >= barTimes.Length) iEnd = barTimes.Length - 1;
			// The visible index range is clamped to the arrays; an empty range after clamping
			// draws nothing.
			if (iEnd < iBegin) return;

			double maxVL = double.NegativeInfinity;
			for (int i = iBegin; i <= iEnd; i++)
			{
				double barOpen = barOpens[i], barClose = barCloses[i], barVolume = barVolumes[i];
				// Bars are binned by close price only: close 101.3 with a bin size of 0.5 gives
				// key 203, covering 101.25 to 101.75.
				int barPriceRounded = (int)Math.Round(barClose / priceRangeCompare);

				// Returns the bucket already stored for this key, or stores and returns a new one,
				// so bars with equal keys accumulate together.
				VolumeBucket chartInfo = dic_Drawings.AddOrUpdate(barPriceRounded, new VolumeBucket(), (key, existing) => existing);
				if (chartInfo == null) continue;

				// A bar whose close equals its open counts as sell volume.
				if (barClose > barOpen) chartInfo.BuyVolume += barVolume;
				else chartInfo.SellVolume += barVolume;

				chartInfo.TotalVolume += barVolume;
				chartInfo.LowerPrice = (barPriceRounded - 0.5) * priceRangeCompare;
				chartInfo.UpperPrice = chartInfo.LowerPrice + priceRangeCompare;
				// The largest bin total is the scale for every bar width below.
				maxVL = Math.Max(chartInfo.TotalVolume, maxVL);
			}

			firstBarTime = new DateTime((long)barTimes[iBegin]);
			lastBarTime = new DateTime((long)barTimes[iEnd]);

			// When every visible volume is zero, this returns before the swap at the end, so
			// chart_Infos keeps the previous frame's bins for HitTest.
			if (double.IsNaN(maxVL) || double.IsInfinity(maxVL) || Math.Abs(maxVL) < double.Epsilon) return;

			// With BuySell colouring, buy and sell bars get their own colours; otherwise both use
			// the uniform colour.
			D2DColor bullishColor = volumeByPriceParameters.BarColoring == VolumeByPriceParameters.BarColoringEnum.BuySell ? volumeByPriceParameters.BuyColor : volumeByPriceParameters.UniformColor;
			D2DColor bearishColor = volumeByPriceParameters.BarColoring == VolumeByPriceParameters.BarColoringEnum.BuySell ? volumeByPriceParameters.SellColor : volumeByPriceParameters.UniformColor;
			D2DColor mixedColor = EllipseDrawingObject.CombineColors(ColorLerp.Scale(bullishColor, 0.5f, 'ͪ', 833), ColorLerp.Scale(bearishColor, 0.5f, 'Ŭ', 327), 985, 1016);
			// Text colour contrasts with an even blend of the two bar colours and is forced
			// opaque, so labels read on either fill.
			D2DColor _textColor = HeikinAshiParameters.GetContrastColor(ref mixedColor, 1016, 939);
			_textColor.a = 1f;
			D2DColor _lightBullishAlpha = new D2DColor(0.6f, bullishColor);
			D2DColor _lightBearishAlpha = new D2DColor(0.6f, bearishColor);

			bool drawLeft = volumeByPriceParameters.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left;
			// Left-side bars grow rightward from x = 1, and right-side bars grow leftward from
			// totalW. The factor gives the direction in which xStart advances, and the alignment
			// puts each label at the bar's inner end.
			DWriteTextAlignment alignment = drawLeft ? DWriteTextAlignment.Trailing : DWriteTextAlignment.Leading;
			float rectangleDrawFactor = drawLeft ? 1f : -1f;
			// Caches price-to-pixel conversions within this one Render call.
			Dictionary<double, float> yCache = new Dictionary<double, float>();

			foreach (KeyValuePair<int, VolumeBucket> kvp in dic_Drawings.OrderBy(d=>d.Key))
			{
				if (kvp.Value == null) continue;

				float xStart = drawLeft ? 1f : totalW;
				double chartValue_Start = kvp.Key * priceRangeCompare,
					chartValue_End = chartValue_Start + priceRangeCompare;
				float y1 = toY(chartValue_Start, ref yCache),
					y2 = toY(chartValue_End, ref yCache),
					yHeight = Math.Max(y1 - y2, 2f);
				// y1 - y2 is one bin's pixel height, at least 2 px. Moving y1 up by half of it
				// centres the rectangle on key × bin size, the bin's middle price, which matches
				// LowerPrice and UpperPrice.
				y1 -= yHeight * 0.5f;

				//buy volume rectangle
				double barBiValue = kvp.Value.BuyVolume;
				if (barBiValue > double.Epsilon)
				{
					// Width is volume over the largest total times the allowed width. With 300 buy
					// volume, a 600 maximum and 150 px, the buy bar is 75 px.
					float curWidth = (float)(barBiValue / maxVL * chartInfo_RectWidth);
					D2DRect chartInfoBiVRect = new D2DRect(drawLeft ? xStart : xStart - curWidth, y1, curWidth, yHeight - 1f);
					g.FillRectangle(chartInfoBiVRect, _lightBullishAlpha);
					RectangleDrawing.DrawRectangle(g, chartInfoBiVRect, bullishColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '+', '%');

					if (volumeByPriceParameters.DisplayValues)
					{
						string text = HeikinAshiParameters.FormatVolume(barBiValue, 369, 353);
						D2DSize biV_size = chart.MeasureText(g, text, chart.Font);
						// A label is drawn only when its measured text fits inside the rectangle,
						// so narrow bars stay unlabelled.
						if (biV_size.width <= chartInfoBiVRect.Width && biV_size.height <= chartInfoBiVRect.Height)
							D2DWinFormExtensions.DrawText(g, text, _textColor, chart.Font, chartInfoBiVRect, alignment, DWriteParagraphAlignment.Center, chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Regular, chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Medium, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
					}

					// The sell bar starts where the buy bar ended, so the two stack end to end.
					xStart += curWidth * rectangleDrawFactor;
				}
				//end buy volume rectangle

				//sell volume rectangle
				barBiValue = kvp.Value.SellVolume;
				if (barBiValue > double.Epsilon)
				{
					float curWidth = (float)(barBiValue / maxVL * chartInfo_RectWidth);
					D2DRect chartInfoBidonRect = new D2DRect(drawLeft ? xStart : xStart - curWidth, y1, curWidth, yHeight - 1f);
					g.FillRectangle(chartInfoBidonRect, _lightBearishAlpha);
					RectangleDrawing.DrawRectangle(g, chartInfoBidonRect, bearishColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ȣ', 'Ȭ');

					if (volumeByPriceParameters.DisplayValues)
					{
						string text = HeikinAshiParameters.FormatVolume(barBiValue, 391, 407);
						D2DSize bid_size = chart.MeasureText(g, text, chart.Font);
						if (bid_size.width <= chartInfoBidonRect.Width && bid_size.height <= chartInfoBidonRect.Height)
							D2DWinFormExtensions.DrawText(g, text, _textColor, chart.Font, chartInfoBidonRect, alignment, DWriteParagraphAlignment.Center, chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Regular, chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Medium, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
					}
					xStart += curWidth * rectangleDrawFactor;
				}
				//end sell volume rectangle
				kvp.Value.Left = xStart; kvp.Value.Top = y1; kvp.Value.Bottom = y1 + yHeight - 1f;
			} // end foreach
			// Publishing happens only after the loop has set every bucket's Left, Top and Bottom,
			// so HitTest never sees a bucket without bounds. Left is the outer end of the stacked
			// buy and sell bars.
			lock (syncObj) chart_Infos = dic_Drawings;
		}

		public override bool HitTest(D2DPoint p)
		{
			if (((DrawingObject2)Host)?.ChartId()?.Chart == null) return false;
			VolumeByPriceParameters volumeByPriceParameters = GetVolumeOverlayParameters();
			if (volumeByPriceParameters == null) return false;

			ChartBackgroundRenderer renderer = ((DrawingObject2)Host).ChartId();
			float totalW = renderer.Chart.ChartWidth - renderer.Bounds.Width;

			List<VolumeBucket> tmpChartInfos = new List<VolumeBucket>();
			// Copies the bins under the lock, so the scan below is unaffected if Render swaps in a
			// new dictionary meanwhile.
			lock (syncObj) if (chart_Infos != null) tmpChartInfos.AddRange(chart_Infos.Values);

			clickedChartInfo = null;
			foreach (VolumeBucket chartInfo in tmpChartInfos)
			{
				// Top and Bottom bound the bin's rectangle vertically; Bottom leaves out the 1 px
				// gap between bins.
				if (p.y < chartInfo.Top || p.y > chartInfo.Bottom)
					continue;
				// On the left side, a hit spans x = 1 to Left. On the right side, it spans Left to
				// totalW. With any other DrawSide, no bin can be hit.
				if (volumeByPriceParameters.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left)
				{
					if (p.x < 1f || p.x > chartInfo.Left)
						continue;
				}
				else if (volumeByPriceParameters.DrawSide != VolumeByPriceParameters.DrawSideEnum.Right || p.x < chartInfo.Left || p.x > totalW)
					continue;

				// The first matching bin in enumeration order wins, and its point becomes the
				// anchor that Draw reads.
				clickedChartInfo = chartInfo;
				SetAnchor(p);
				return true;
			}
			return false;
		}

		public override void Draw(D2DGraphics g)
		{
			D2DPoint mousePoint = Anchor();
			if (g == null) return;
			if (clickedChartInfo == null) return;
			if (((DrawingObject2)Host)?.ChartId()?.Chart == null) return;

			// Five label-value pairs: buy volume, sell volume, one fixed pair, then the bin's
			// lower and upper price, formatted by the host.
			Dictionary<string, string> parameterDescriptions =  new Dictionary<string, string>();
			parameterDescriptions.Add(VolumeOverlayParameters.ResolveString(6, 1113829867, null), HeikinAshiParameters.FormatVolume(clickedChartInfo.BuyVolume, 302, 318));
			parameterDescriptions.Add(ElementState.ResolveString(1699189190, 8, 0, '['), HeikinAshiParameters.FormatVolume(clickedChartInfo.SellVolume, 869, 885));
			parameterDescriptions.Add(FootprintRenderer2.LookupString(1060762883, 0, 10L, '÷'), FootprintRenderer2.LookupString(1060762885, 6, 11L, '²'));
			parameterDescriptions.Add(TpoProfile.ResolveString(775986080, typeof(PanelSplitter.DragTarget), 6, null), Host.FormatValue(clickedChartInfo.LowerPrice));
			parameterDescriptions.Add(OnIndicatorPropertiesClickedEventArgs.ResolveString(7, 16, 31, 397789229), Host.FormatValue(clickedChartInfo.UpperPrice));

			// The panel is placed at the anchor recorded by the last successful HitTest.
			DrawValuePanel(g, mousePoint, parameterDescriptions);
		}

		private VolumeByPriceParameters GetVolumeOverlayParameters()
		{
			DrawingObject2 host = (DrawingObject2)Host;
			if (host == null) return null;
			ChartBackgroundRenderer renderer = host.ChartId();
			if (renderer == null) return null;
			if (renderer.Chart?.VolumeOverlayParameters == null) return null;
			// Returns null when the host, renderer, chart or parameter map is missing, or when the
			// stored entry is not a VolumeByPriceParameters.
			if (((DrawingObject2)Host).ChartId().Chart.VolumeOverlayParameters.TryGetValue(VolumeOverlay.VolumeByPrice, out VolumeOverlayParameters volumeOverlayParameters)) return volumeOverlayParameters as VolumeByPriceParameters;
			return null;
		}

		private float toY(double price, ref Dictionary<double, float> cache)
		{
			float y = float.NaN;
			// Without a cache, every call converts afresh through the renderer.
			if (cache == null) return (float)((DrawingObject2)Host).ChartId().PriceToPixel(price);
			if (!cache.TryGetValue(price, out y))
			{
				y = (float)((DrawingObject2)Host).ChartId().PriceToPixel(price);
				cache.Add(price, y);
			}
			return y;
		}

		internal override bool TryReadState(out string triggeredEventMarker, out Dictionary<string, string> parameterDescriptions, out double triggeredEventMarkerValue)
		{
			triggeredEventMarker = null;
			parameterDescriptions = null;
			triggeredEventMarkerValue = double.NaN;

			// Nothing is reported until HitTest has selected a bin.
			if (clickedChartInfo == null) return false;

			triggeredEventMarker = VolumeOverlay.VolumeByPrice.AsText();

			parameterDescriptions = new Dictionary<string, string>();
			parameterDescriptions.Add(VolumeOverlayParameters.ResolveString(4, 1113829865, null), HeikinAshiParameters.FormatVolume(clickedChartInfo.BuyVolume, 937, 953));
			parameterDescriptions.Add(ElementState.ResolveString(1699189198, 25, 8, 'i'), HeikinAshiParameters.FormatVolume(clickedChartInfo.SellVolume, 228, 244));
			parameterDescriptions.Add(FootprintRenderer2.LookupString(1060762885, 6, 0L, '\u008F'), FootprintRenderer2.LookupString(1060762881, 2, 4L, '¼'));
			parameterDescriptions.Add(TpoProfile.ResolveString(775986081, typeof(OpenPositionSettings), 7, null), Host.FormatValue(clickedChartInfo.LowerPrice));
			parameterDescriptions.Add(OnIndicatorPropertiesClickedEventArgs.ResolveString(4, 16, 6, 397789230), Host.FormatValue(clickedChartInfo.UpperPrice));

			// The marker value is the bin's middle price: a bin from 101.25 to 101.75 gives 101.5.
			triggeredEventMarkerValue = (clickedChartInfo.UpperPrice+clickedChartInfo.LowerPrice)*0.5;

			return true;
		}

		/// <summary>
		/// Both arguments are cast to string and compared by value; any argument that is not a
		/// string throws InvalidCastException, and c and d are not used.
		/// </summary>
		internal static bool CompareValues<T0, T1>(T0 a, T1 b, char c, int d) where T0 : class where T1 : class
		{
			return (string)(object)a != (string)(object)b;
		}

		/// <summary>
		/// Returns the result of Control.Focus; c and d are not used.
		/// </summary>
		internal static bool TryFocus<T0>(T0 control, char c, int d) where T0 : Control
		{
			return control.Focus();
		}

		/// <summary>
		/// Returns the control's Direct2D device; c and d are not used.
		/// </summary>
		internal static D2DDevice GetD2DDevice<T0>(T0 control, int c, int d) where T0 : D2DControl
		{
			return control.Device;
		}

		/// <summary>
		/// Casts the argument to string and returns its length, so a null argument throws
		/// NullReferenceException.
		/// </summary>
		internal static int GetStringLength<T0>(T0 a, char c, short d) where T0 : class
		{
			return ((string)(object)a).Length;
		}

		/// <summary>
		/// One price bin. The volumes and price bounds are filled while the bars are accumulated,
		/// and Left, Top and Bottom hold the pixel bounds that Render stores for HitTest.
		/// </summary>
		private sealed class VolumeBucket
		{
			public double BuyVolume;
			public double UpperPrice;
			public float Left;
			public float Bottom;
			public double LowerPrice;
			public float Top;
			public double SellVolume;
			/// <summary>
			/// Sum of BuyVolume and SellVolume; only this total is compared to pick the width
			/// scale.
			/// </summary>
			public double TotalVolume;
		}
	}
}
