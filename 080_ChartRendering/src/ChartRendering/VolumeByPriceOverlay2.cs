/*
 * Draws a volume-by-price profile beside the chart's plot area, and a click on one of its bars
 * shows that price level's figures. RenderLayer rebuilds the levels on every call from the visible
 * bars of the primary series, grouping each bar's tick volume by its close price. It then draws
 * stacked buy and sell bars, records each level's screen span and publishes the new level table
 * under a lock. HitTest searches a snapshot of that table for the level under a point and
 * remembers it. Draw and TryGetLabel turn the remembered level into label text, so they show
 * nothing until a HitTest has succeeded.
 */
using calneVo;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
	internal sealed class VolumeByPriceOverlay2 : AreaSeriesPointLabel
	{
		/// <summary>
		/// Guards only the swap and read of _dictionary between RenderLayer and HitTest; the levels
		/// are fully filled before they are published.
		/// </summary>
		private readonly object			_locker = new object();

		/// <summary>
		/// Last published level table keyed by bucket index; it stays unchanged when RenderLayer
		/// returns early, so HitTest keeps using the previous frame's levels.
		/// </summary>
		private ConcurrentDictionary<int, PriceLevel>	_dictionary;
		/// <summary>
		/// Level found by the latest HitTest, or null after a miss; Draw and TryGetLabel read it
		/// without the lock.
		/// </summary>
		private PriceLevel								_cachedVolumeClick;

		public VolumeByPriceOverlay2(ChartPanelRenderer panel) : base(panel)
		{
			// Both stay at MinValue until a render reaches the visible-bar loop.
			LastUpdated	= DateTime.MinValue;
			Timestamp	= DateTime.MinValue;
		}

		public override void RenderLayer(D2DGraphics graphics)
		{
		  float		plotWidth, width;
		  double[]	arrayOfDateTimeAsDouble, arrayOfOpenAsDouble, arrayOfHighAsDouble, arrayOfLowAsDouble, arrayOfCloseAsDouble, arrayOfTickVolume;
		  int		iBarIndexStart, iBarIndexEnd, IdIndex;
		  D2DColor	buyColor, sellColor, downColor, upColor, lightBuyColor, heavyBuyColor;
		  DWriteTextAlignment	numberTextAlignment;
		  float	directionMultiplier;

		  if (graphics == null || ((DrawingObject2)ChartHost)?.GetContext()?.Chart == null) return;
		  if (ChartHost?.PrimarySeries() == null) return;

		  VolumeByPriceParameters volumeByPrice = VolumeByPrice_Get;
		  if (volumeByPrice == null) return;

		  AxisScaleCalculator context = ((DrawingObject2)ChartHost).GetContext();

		  // The plot width excludes LastBounds.Width, and the longest bar stack is 15 percent of
		  // it.
		  plotWidth = context.Chart.ChartAreaWidth - context.LastBounds.Width;
		  width = plotWidth * 0.15f;

		  // Arrays of bars to calculate the buckets
		  arrayOfDateTimeAsDouble	= null;
		  arrayOfOpenAsDouble		= null;
		  arrayOfHighAsDouble		= null;
		  arrayOfLowAsDouble		= null;
		  arrayOfCloseAsDouble		= null;
		  arrayOfTickVolume			= null;
		  SpeedLinesOverlay.FillBarArrays<BarSerieInterface>(ChartHost.PrimarySeries(), -1, ref arrayOfDateTimeAsDouble, ref arrayOfOpenAsDouble, ref arrayOfHighAsDouble, ref arrayOfLowAsDouble, ref arrayOfCloseAsDouble, ref arrayOfTickVolume, 478, 464);

		  // Rendering stops if a needed array is missing, the array lengths differ or there are no
		  // bars.
		  if (arrayOfDateTimeAsDouble == null || arrayOfCloseAsDouble == null || arrayOfTickVolume == null) return;
		  if (arrayOfDateTimeAsDouble.Length != arrayOfCloseAsDouble.Length || arrayOfDateTimeAsDouble.Length != arrayOfTickVolume.Length) return;
		  if (arrayOfDateTimeAsDouble.Length < 1) return;

		  // The bucket size is SumBarValues(14) divided by PriceRangeATRFactor and passed through
		  // Normalize. A NaN, infinite or zero size stops rendering because every bucket index
		  // divides by it.
		  double buckedSize = Normalize(ChartHost.SumBarValues(14) / volumeByPrice.PriceRangeATRFactor);
		  if (double.IsNaN(buckedSize) || double.IsInfinity(buckedSize) || Math.Abs(buckedSize) < double.Epsilon) return;

		  // Every time we redraw, we want to recalculate all cache
		  ConcurrentDictionary<int, PriceLevel> dictionary = new ConcurrentDictionary<int, PriceLevel>();

		  iBarIndexStart = context.Chart.FirstVisibleBarIndex;
		  iBarIndexEnd = context.Chart.LastVisibleBarIndex;

		  // The visible range is clamped to the array bounds, and an empty or inverted range ends
		  // the render.
		  if (iBarIndexStart < 0) iBarIndexStart = 0;
		  if (iBarIndexEnd > arrayOfDateTimeAsDouble.Length - 1) iBarIndexEnd = arrayOfDateTimeAsDouble.Length - 1;
		  if (iBarIndexEnd < iBarIndexStart) return;

		  double maxVolumeResult = double.NegativeInfinity;

		  for (int iBarIndex = iBarIndexStart; iBarIndex <= iBarIndexEnd; iBarIndex++)
		  {
			  double openPrice	= arrayOfOpenAsDouble[iBarIndex];
			  double closePrice	= arrayOfCloseAsDouble[iBarIndex];
			  double tickVolume	= arrayOfTickVolume[iBarIndex];

			  // A bar goes into the bucket nearest its close, not across its high-low range. With
			  // a bucket size of 0.5, a close of 101.3 gives round(202.6) = 203, a bucket spanning
			  // 101.25 to 101.75.
			  IdIndex = (int) Math.Round(closePrice / buckedSize);

			  // AddOrUpdate returns the level already stored under the index, or the fresh one on
			  // first use, so volumes accumulate across all bars that share a bucket.
			  if (dictionary.AddOrUpdate(IdIndex, new PriceLevel(), (i, value) => value) is PriceLevel IdDictionaryASN)
			  {
				  // A bar closing above its open counts as buy volume; a flat or lower close
				  // counts as sell volume.
				  if (closePrice > openPrice)
					  IdDictionaryASN.BuyVolume += tickVolume;
				  else
					  IdDictionaryASN.SellVolume += tickVolume;
				  IdDictionaryASN.TotalVolume	+= tickVolume;
				  // Every bar in the bucket rewrites these bounds with the same values.
				  IdDictionaryASN.LowPrice		= (IdIndex - 0.5) * buckedSize;
				  IdDictionaryASN.HighPrice		= IdDictionaryASN.LowPrice + buckedSize;
				  // The largest bucket total becomes the full bar width below.
				  maxVolumeResult = Math.Max(IdDictionaryASN.TotalVolume, maxVolumeResult);
			  }
		  }

		  // The date doubles are read as DateTime ticks of the first and last visible bars.
		  Timestamp		= new DateTime((long) arrayOfDateTimeAsDouble[iBarIndexStart]);
		  LastUpdated	= new DateTime((long) arrayOfDateTimeAsDouble[iBarIndexEnd]);

		  // If all visible bars had zero volume, nothing is drawn and _dictionary is not replaced,
		  // though the timestamps above are already updated.
		  if (double.IsNaN(maxVolumeResult) || double.IsInfinity(maxVolumeResult) || Math.Abs(maxVolumeResult) < double.Epsilon) return;

		  // Uniform coloring gives buy and sell bars the same colour.
		  buyColor		= volumeByPrice.BarColoring == VolumeByPriceParameters.BarColoringEnum.Uniform ? volumeByPrice.UniformColor : volumeByPrice.BuyColor;
		  sellColor		= volumeByPrice.BarColoring == VolumeByPriceParameters.BarColoringEnum.Uniform ? volumeByPrice.UniformColor : volumeByPrice.SellColor;
		  downColor		= VolumeByPriceParameters.BarColoringEnumExtensions.GetCorrectColor(buyColor.Lighter(0.5f), sellColor.Lighter(0.5f));
		  // upColor comes from the lightened bar colours, is forced to full opacity and is used
		  // for all value text.
		  upColor		= AreaIndicator.GetInverseColor(ref downColor, 727, 748);
		  upColor.a = 1;
		  // Bar fills use the outline colours at 0.6 alpha.
		  lightBuyColor = new D2DColor(0.6f, buyColor);
		  heavyBuyColor = new D2DColor(0.6f, sellColor);
		  // On the left side the profile grows rightwards from x = 1 and its text sits against the
		  // far edge; on the right side it grows leftwards from plotWidth.
		  numberTextAlignment = (volumeByPrice.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left) ? DWriteTextAlignment.TRAILING : DWriteTextAlignment.LEADING;
		  directionMultiplier	= (volumeByPrice.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left) ? 1f : -1f;

		  // Caches price-to-Y conversions for this render only.
		  Dictionary<double, float> valueCache = new Dictionary<double, float>();
		  // Levels are drawn in ascending bucket order.
		  foreach (KeyValuePair<int, PriceLevel> keyValue in dictionary.OrderBy(kvp => kvp.Key))
		  {
			  if (keyValue.Value == null)
				  continue;

			  float XStart = (volumeByPrice.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left) ? 1f : plotWidth;

			  // Drawing takes the bucket's price as Key times the bucket size, and YTop sits half
			  // of hG above that price's Y, so the bar straddles it.
			  double lowerValue		= keyValue.Key * buckedSize;
			  double upperValue		= lowerValue + buckedSize;

			  float YLower			= ConvertYAxisValue(lowerValue, ref valueCache);
			  float YUpper			= ConvertYAxisValue(upperValue, ref valueCache);
			  // hG is at least 2 pixels so thin buckets stay visible and clickable; each bar is
			  // drawn 1 pixel shorter than hG to leave a gap.
			  float hG				= Math.Max(YLower - YUpper, 2f);
			  float YTop			= YLower - hG * 0.5f;

			  double volumeLongPosition = keyValue.Value.BuyVolume;
			  if (volumeLongPosition > double.Epsilon)
				{
					// With maxVolumeResult 1000 and plotWidth 800, width is 120. A buy volume of
					// 300 draws 36 px, and a sell volume of 200 then adds 24 px. Because buy plus
					// sell equals the bucket total, no stack exceeds width.
					float length = (float) (volumeLongPosition / maxVolumeResult * width);
					var imbalance_Rect = new D2DRect(volumeByPrice.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left ? XStart : XStart - length, YTop, length, hG - 1f);

					graphics.FillRectangle(imbalance_Rect, lightBuyColor);
					graphics.DrawRectangle(imbalance_Rect, buyColor);
					if (volumeByPrice.DisplayValues)
					{
						string volumeText = volumeLongPosition.ToString2();
						D2DSize GetHeight = context.Chart.MeasureString(graphics, volumeText, ((Control)context.Chart).Font);
						// Text is drawn only when its measured size fits inside the bar.
						if (GetHeight.width <= imbalance_Rect.Width && GetHeight.height <= imbalance_Rect.Height) graphics.DrawText(volumeText, upColor, ((Control)context.Chart).Font, imbalance_Rect, numberTextAlignment, DWriteParagraphAlignment.CENTER, ((Control)context.Chart).Font.Bold ? DWriteFontWeight.BOLD : DWriteFontWeight.NORMAL, ((Control)context.Chart).Font.Italic ? DWriteFontStyle.ITALIC : DWriteFontStyle.NORMAL, DWriteFontStretch.NORMAL, DWriteWordWrapping.NO_WRAP, DWriteTextOptions.CLIP);
					}

					// Moves XStart to the far end of the buy bar so the sell bar is stacked after
					// it.
					XStart += length * directionMultiplier;
				}
				double shortPositionTickVolume = keyValue.Value.SellVolume;
				if (shortPositionTickVolume > double.Epsilon)
				{
					float length = (float) (shortPositionTickVolume / maxVolumeResult * width);
					D2DRect imbalance_Rect = new D2DRect(volumeByPrice.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left ? XStart : XStart - length, YTop, length, hG - 1f);

					graphics.FillRectangle(imbalance_Rect, heavyBuyColor);
					graphics.DrawRectangle(imbalance_Rect, sellColor);
					if (volumeByPrice.DisplayValues)
					{
						string volumeText = shortPositionTickVolume.ToString2();
						D2DSize GetHeight = context.Chart.MeasureString(graphics, volumeText, ((Control)context.Chart).Font);
						if (GetHeight.width <= imbalance_Rect.Width && GetHeight.height <= imbalance_Rect.Height) graphics.DrawText(volumeText, upColor, ((Control)context.Chart).Font, imbalance_Rect, numberTextAlignment, DWriteParagraphAlignment.CENTER, ((Control)context.Chart).Font.Bold ? DWriteFontWeight.BOLD : DWriteFontWeight.NORMAL, ((Control)context.Chart).Font.Italic ? DWriteFontStyle.ITALIC : DWriteFontStyle.NORMAL, DWriteFontStretch.NORMAL, DWriteWordWrapping.NO_WRAP, DWriteTextOptions.CLIP);
					}
					XStart += length * directionMultiplier;
				}

				// LeftX holds the far end of the whole stack, and TopY and BottomY hold its
				// vertical span; HitTest relies on these screen values.
				keyValue.Value.LeftX		= XStart;
				keyValue.Value.TopY			= YTop;
				keyValue.Value.BottomY		= YTop + hG - 1f;
			}

			// Publishing replaces the whole table at once, so HitTest never sees a half-built one.
			lock (_locker)
			{
				_dictionary = dictionary;
			}
		}

		public override bool HitTest(D2DPoint pt)
		{
			float				plotWidth;
			List<PriceLevel>	volumeArray;

		  AxisScaleCalculator context = ((DrawingObject2)ChartHost)?.GetContext();
		  if (context?.Chart == null)
			  return false;

		  VolumeByPriceParameters VolumeByPrice = VolumeByPrice_Get;
		  if (VolumeByPrice == null) return false;

		  plotWidth = context.Chart.ChartAreaWidth - context.LastBounds.Width;

			// The level values are copied under the lock so the search runs on a stable snapshot.
			volumeArray = new List<PriceLevel>();
			lock (_locker)
			{
				if (_dictionary != null)
					volumeArray.AddRange(_dictionary.Values);
			}

			// Cleared first so a miss leaves no remembered level for Draw and TryGetLabel.
			_cachedVolumeClick = null;

			foreach (PriceLevel level in volumeArray)
			{
				// A point hits a level when it lies within the level's vertical span and between
				// the stack's starting edge and its recorded far end; any other DrawSide value
				// never hits.
				if (pt.y < level.TopY || pt.y > level.BottomY)
					continue;

				if (VolumeByPrice.DrawSide == VolumeByPriceParameters.DrawSideEnum.Left)
				{
					if (pt.x < 1f || pt.x > level.LeftX)
						continue;
				}
				else if (VolumeByPrice.DrawSide == VolumeByPriceParameters.DrawSideEnum.Right)
				{
					if (pt.x < level.LeftX || pt.x > plotWidth)
						continue;
				}
				else
					continue;

				// The first matching level wins, and the click point becomes the label anchor.
				_cachedVolumeClick = level;
				AnchorPoint = pt;
				return true;
			}

			return false;
		}

		public override void Draw(D2DGraphics graphics)
		{
			// Needs a level remembered by a successful HitTest; the label is drawn at the anchor
			// point set there.
			D2DPoint pt = AnchorPoint;

		  if (graphics == null || _cachedVolumeClick == null)
				return;
		  if (((DrawingObject2)ChartHost)?.GetContext()?.Chart == null)
				return;

			// Range and Upper show the level's stored low and high prices as formatted by the
			// chart host.
			Dictionary<string, string> Dictionary_1 = new Dictionary<string, string>();
			Dictionary_1.Add("Long volume", _cachedVolumeClick.BuyVolume.ToString2());
			Dictionary_1.Add("Short volume", _cachedVolumeClick.SellVolume.ToString2());
			Dictionary_1.Add("Open volume", "Close volume");
			Dictionary_1.Add("Range", ChartHost.FormatValue(_cachedVolumeClick.LowPrice));
			Dictionary_1.Add("Upper", ChartHost.FormatValue(_cachedVolumeClick.HighPrice));

			DrawValueLabel(graphics, pt, Dictionary_1);
		}

		private VolumeByPriceParameters VolumeByPrice_Get
		{
			get
			{
				// Returns null when the chart has no overlay table or no VolumeByPrice entry, or
				// when the entry is not VolumeByPriceParameters.
				if (((DrawingObject2)ChartHost)?.GetContext()?.Chart?.Overlays == null) return null;
				if (((DrawingObject2)ChartHost).GetContext().Chart.Overlays.TryGetValue(VolumeOverlay.VolumeByPrice, out VolumeOverlayParameters VolumeByPriceBase)) return VolumeByPriceBase as VolumeByPriceParameters;
				return null;
			}
		}

		/// <summary>
		/// Without a cache every call converts directly; with one, each distinct price is converted
		/// once and then reused.
		/// </summary>
		private float ConvertYAxisValue(double iValue, ref Dictionary<double, float> dictionaryValueCache)
		{
			float YAxisValue;

			if (dictionaryValueCache == null) return (float) ((DrawingObject2)ChartHost).GetContext().ValueToY(iValue);
			YAxisValue = float.NaN;
			if (!dictionaryValueCache.TryGetValue(iValue, out YAxisValue))
			{
				YAxisValue = (float) ((DrawingObject2)ChartHost).GetContext().ValueToY(iValue);
				dictionaryValueCache.Add(iValue, YAxisValue);
			}

			return YAxisValue;
		}

		/// <summary>
		/// Returns false, with null outputs and NaN, until a level has been hit.
		/// </summary>
		internal override bool TryGetLabel(out string parameterName, out Dictionary<string, string> labelMessage, out double dateTimeValue)
		{
			parameterName = null;
			labelMessage = null;
			dateTimeValue = double.NaN;

			if (_cachedVolumeClick == null) return false;

			parameterName = calneVo.Extensions.EnumToString(VolumeOverlay.VolumeByPrice);
			labelMessage = new Dictionary<string, string>();
			labelMessage.Add("Long volume",	 _cachedVolumeClick.BuyVolume.ToString2());
			labelMessage.Add("Short volume",	 _cachedVolumeClick.SellVolume.ToString2());
			labelMessage.Add("Open volume", "Close volume");
			labelMessage.Add("Range", ChartHost.FormatValue(_cachedVolumeClick.LowPrice));
			labelMessage.Add("Upper", ChartHost.FormatValue(_cachedVolumeClick.HighPrice));

			// dateTimeValue receives the midpoint of the level's low and high prices.
			dateTimeValue = (_cachedVolumeClick.HighPrice + _cachedVolumeClick.LowPrice) * 0.5;

			return true;
		}

		/// <summary>
		/// One price bucket: its accumulated volumes, its price bounds and the screen span recorded
		/// at the last render.
		/// </summary>
		private sealed class PriceLevel
		{
			public double	BuyVolume;
			public double	HighPrice;
			public float	LeftX;
			public float	BottomY;
			public double	LowPrice;
			public float	TopY;
			public double	SellVolume;
			public double	TotalVolume;
		}
	}
}
