/*
 * Nested helpers for a tooltip series indicator that draws price-level bands and labels with
 * Direct2D and filters pages by index and depth. In `InitialBalanceContext.DrawLevel`, prices
 * become pixel rows through `GetOrCacheValue` and a per-draw dictionary, a band is filled, and two
 * edge lines are drawn beside it. `DrawLevel` then hands each price label to a `LabelPainter` that
 * points back to the same context for graphics, bounds and owner. `ComputeMinPriceStep` picks the
 * price step from either manual parameters or the series' average true range.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;

namespace Charting;

internal sealed partial class ChartTooltipProvider : SeriesIndicator
{
	[Serializable]
	internal sealed class DelegateCache
	{
		public static readonly ChartTooltipProvider.DelegateCache Instance = new ChartTooltipProvider.DelegateCache();

		public static Func<PageCache2, int> FirstKeySelector;

		public static Func<PageCache2, int> SecondKeySelector;

		public static Func<KeyValuePair<int, ConcurrentDictionary<int, PlotBox>>, int> OuterEntrySelector;

		public static Func<KeyValuePair<int, PlotBox>, int> InnerEntrySelector;

		public static Func<int, int, int> IndexIncrement;

		public static Func<KeyValuePair<int, PlotSettings>, double> ValueSelector;

		public static Func<int, ConcurrentDictionary<int, PlotBox>, ConcurrentDictionary<int, PlotBox>> DictionaryPassThrough;

		public static Func<int, PlotBox, PlotBox> VolumeLevelPassThrough;

		public static Func<int, PlotSettings, PlotSettings> LevelValuePassThrough;

		public static Func<int, int> IntPassThrough;

		public static Func<KeyValuePair<int, PlotBox>, double> MaxSelector;

		public static Func<KeyValuePair<int, PlotBox>, double> MinSelector;

		public static Func<int, int> IntIdentity;

		public static Func<KeyValuePair<int, PlotBox>, double> TotalSelector;

		public static Func<KeyValuePair<int, PlotBox>, double> AverageSelector;

		internal int GetFirstKey(PageCache2 page)
		{
			return page.PageIndex;
		}

		internal int GetSecondKey(PageCache2 page)
		{
			return page.Depth;
		}

		internal int GetOuterKey(KeyValuePair<int, ConcurrentDictionary<int, PlotBox>> entry)
		{
			return entry.Key;
		}

		internal int GetInnerKey(KeyValuePair<int, PlotBox> entry)
		{
			return entry.Key;
		}

		/// <summary>
		/// Ignores the index and returns the running value plus one, so a seed of 0 yields 1, 2, 3
		/// over successive calls.
		/// </summary>
		internal int Increment(int index, int value)
		{
			return value + 1;
		}

		internal double GetValue(KeyValuePair<int, PlotSettings> entry)
		{
			// Reads the spacing from the settings half of the pair; the key is not used.
			return entry.Value.Spacing();
		}

		internal ConcurrentDictionary<int, PlotBox> PassDictionary(int index, ConcurrentDictionary<int, PlotBox> dictionary)
		{
			return dictionary;
		}

		internal PlotBox PassVolumeLevel(int index, PlotBox level)
		{
			return level;
		}

		internal PlotSettings PassLevelValue(int index, PlotSettings value)
		{
			return value;
		}

		internal int PassInt(int value)
		{
			return value;
		}

		internal double GetMax(KeyValuePair<int, PlotBox> entry)
		{
			return entry.Value.Maximum();
		}

		internal double GetMin(KeyValuePair<int, PlotBox> entry)
		{
			return entry.Value.Minimum();
		}

		internal int IdentityInt(int value)
		{
			return value;
		}

		internal double GetTotal(KeyValuePair<int, PlotBox> entry)
		{
			return entry.Value.Maximum();
		}

		internal double GetAverage(KeyValuePair<int, PlotBox> entry)
		{
			return entry.Value.Minimum();
		}
	}

	/// <summary>
	/// Keeps a start and offset in plain fields, while lower, upper and anchor live in a shared
	/// `IndexRange` as `StartIndex`, `EndIndex` and `Level`.
	/// </summary>
	private sealed class ProfileSummary
	{
		private int start;

		private int offset;

		private PriceLevelGroup.IndexRange range = new PriceLevelGroup.IndexRange();

		public int Start()
		{
			return start;
		}

		public void SetStart(int value)
		{
			start = value;
		}

		public int Lower()
		{
			return range.StartIndex;
		}

		public void SetLower(int value)
		{
			range.StartIndex = value;
		}

		public int Offset()
		{
			return offset;
		}

		public void SetOffset(int value)
		{
			offset = value;
		}

		public int Upper()
		{
			return range.EndIndex;
		}

		public void SetUpper(int value)
		{
			range.EndIndex = value;
		}

		public int Anchor()
		{
			return range.Level;
		}

		public void SetAnchor(int value)
		{
			range.Level = value;
		}

		/// <summary>
		/// Measured from the range end up to the anchor level: anchor 10 with upper 7 gives 3, and
		/// an anchor below the end gives a negative span.
		/// </summary>
		public int Span()
		{
			return Anchor() - Upper();
		}
	}

	private sealed class RangeFilter
	{
		public int Minimum;

		public int Maximum;

		public Func<PageCache2, bool> Predicate;

		/// <summary>
		/// A page passes only when both bounds hold: with Minimum 5 and Maximum 2, a page at index
		/// 6 and depth 3 fails, and one at index 4 fails before depth is checked.
		/// </summary>
		internal bool Matches(PageCache2 page)
		{
			if (page.PageIndex >= Minimum)
			{
				return page.Depth <= Maximum;
			}
			return false;
		}
	}

	private sealed class LimitFilter
	{
		public ChartTooltipProvider Owner;

		public int Limit;

		/// <summary>
		/// Works like `RangeFilter` but reads the lower index bound live from the chart's first
		/// visible index on each call, so the result changes as the chart scrolls.
		/// </summary>
		internal bool IsWithinLimit(PageCache2 page)
		{
			if (page.PageIndex >= Owner.Chart.FirstVisibleIndex)
			{
				return page.Depth <= Limit;
			}
			return false;
		}
	}

	/// <summary>
	/// State that `DrawLevel` and its `LabelPainter` share for one drawing pass: the owner, an
	/// optional price-to-pixel cache, the horizontal bounds, the graphics target and the label
	/// offset.
	/// </summary>
	private sealed class InitialBalanceContext
	{
		public ChartTooltipProvider Owner;

		public Dictionary<double, float> PriceCache;

		public float Left;

		public float Width;

		public D2DGraphics Graphics;

		public float Right;

		public float Offset;

		internal void DrawLevel(double lowPrice, double highPrice, D2DColor color, bool showLabels)
		{
			// The painter is created first and given this context so labels drawn later can reach
			// the same graphics, bounds and chart.
			LabelPainter painter = new LabelPainter();
			painter.Context = this;
			painter.Color = color;
			// The high price is converted first; if its pixel row fails either the infinite or the
			// invalid check, nothing at all is drawn for this level.
			float highY = Owner.GetOrCacheValue(highPrice, PriceCache);
			if (StockChartDX.Resources.Cursors.IsInfiniteValue(highY, 340, 323))
			{
				return;
			}
			if (ChartUtilities.IsInvalidValue(highY, 'Β', 931))
			{
				return;
			}
			float lowY = Owner.GetOrCacheValue(lowPrice, PriceCache);
			if (StockChartDX.Resources.Cursors.IsInfiniteValue(lowY, 743, 752))
			{
				return;
			}
			if (ChartUtilities.IsInvalidValue(lowY, 'Ò', 227))
			{
				return;
			}
			// Lower prices map to larger y values, so the height comes from lowY minus highY
			// passed through the magnitude helper, and the rectangle grows downward from highY.
			float height = ChartStateRecord.ComputeMagnitude(lowY - highY, 'ʘ', '˒');
			D2DRect top = new D2DRect(Left, highY, Width, height);
			VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(Graphics, top, painter.Color, 'k', 48);
			// Both edge lines start at the band's right edge and run one band width further right,
			// one at the high row and one at the low row.
			ChartUtilities.DrawStyledLine(Graphics, top.right, highY, top.right + Width, highY, painter.Color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 349, 305);
			ChartUtilities.DrawStyledLine(Graphics, top.right, lowY, top.right + Width, lowY, painter.Color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 899, 1007);
			if (!showLabels)
			{
				return;
			}
			// Labels need both the caller's flag and an owner that is an
			// `AverageTrueRangeIndicator` with a symbol selection; the symbol selection is what
			// formats and rounds the prices.
			if (!(Owner.Owner is AverageTrueRangeIndicator indicator))
			{
				return;
			}
			DataFeed.SymbolSelection symbolSelection = indicator.GetSecondaryColor()?.SymbolSelection;
			if (symbolSelection == null)
			{
				return;
			}
			object lowText = PriceHelpers.FormatPrice(indicator.GetSecondaryColor().SymbolSelection, ChartUtilities.GetRoundedPrice(indicator.GetSecondaryColor().SymbolSelection, lowPrice, 563, 518), 910, 968);
			object highText = PriceHelpers.FormatPrice(indicator.GetSecondaryColor().SymbolSelection, ChartUtilities.GetRoundedPrice(indicator.GetSecondaryColor().SymbolSelection, highPrice, 548, 529), 968, 910);
			D2DColor backGradientTop = Owner.Chart.BackGradientTop;
			int topLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref backGradientTop, 201, '½');
			backGradientTop = Owner.Chart.BackGradientBottom;
			// Background luminance is the integer mean of the top and bottom gradient colours.
			int backgroundLuminance = (topLuminance + OnChangeChartStyleParametersEventArgs.GetLuminance(ref backGradientTop, 880, '̄')) / 2;
			int colorLuminance = painter.Color.Luminance();
			painter.TextColor = painter.Color;
			painter.Highlighted = false;
			// When the band colour and background are both above 127 or both below 127 the text
			// would blend in, so the label gets a filled box and inverted text; background 200
			// with colour 180 triggers this, while exactly 127 on either side never does.
			if ((backgroundLuminance > 127 && colorLuminance > 127) || (backgroundLuminance < 127 && colorLuminance < 127))
			{
				painter.Highlighted = true;
				painter.TextColor = painter.Color.InverseBW();
			}
			Action<string, float> drawLabel = painter.DrawLabel;
			drawLabel((string)lowText, lowY);
			drawLabel(highText as string, highY);
		}
	}

	/// <summary>
	/// Draws one price label for an `InitialBalanceContext` using the colour and highlight choice
	/// that `DrawLevel` set before calling it.
	/// </summary>
	private sealed class LabelPainter
	{
		public D2DColor Color;

		public bool Highlighted;

		public D2DColor TextColor;

		public ChartTooltipProvider.InitialBalanceContext Context;

		internal void DrawLabel(string text, float y)
		{
			D2DSize d2DSize = Context.Owner.Chart.MeasureText(Context.Graphics, text, AlertLine.GetControlFont<Control>(Context.Owner.Chart, 738, 'ˬ'));
			// The label is right-aligned so its right edge sits 4 pixels inside Right plus Offset,
			// and it is centred vertically on the price row.
			D2DRect d2DRect = new D2DRect(Context.Right + Context.Offset - d2DSize.width - 4f, y - d2DSize.height * 0.5f, d2DSize.width, d2DSize.height);
			if (Highlighted)
			{
				VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(Context.Graphics, d2DRect, Color, 'ș', 578);
			}
			HeikinAshiSeriesRenderer.DrawText<D2DGraphics, string, Font>(Context.Graphics, text, TextColor, AlertLine.GetControlFont<Control>(Context.Owner.Chart, 752, '˾'), d2DRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, ChartPageState.IsBold<Font>(AlertLine.GetControlFont<Control>(Context.Owner.Chart, 284, 'Ē'), 759, 'ʮ') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, LocalizedStrings.IsItalic<Font>(AlertLine.GetControlFont<Control>(Context.Owner.Chart, 854, '͘'), 323, 348) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 763, 'ʿ');
			// A leader line runs from the left bound to the label's left edge at the label's row.
			Context.Graphics.DrawLine(Context.Left, y, d2DRect.left, y, Color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
		}
	}

	private sealed partial class BarDrawer
	{
		public ChartTooltipProvider Chart;

		public Dictionary<double, float> Cache;

		public float BarLeft;

		public float BarWidth;

		public D2DGraphics Graphics;
	}

	/// <summary>
	/// Returns NaN when the indicator has no bar series or no parameters are given, and returns the
	/// manual step when automatic stepping is off.
	/// </summary>
	private static double ComputeMinPriceStep(AverageTrueRangeIndicator indicator, TPOParameters parameters)
	{
		DataFeed.BarSerie barSerie = indicator?.GetLineWidth();
		if (barSerie == null)
		{
			return double.NaN;
		}
		if (parameters == null)
		{
			return double.NaN;
		}
		if (!parameters.AutomaticPriceStep)
		{
			return parameters.MinPriceStep;
		}
		// Automatic mode takes three quarters of the 21-period average true range, so an ATR of
		// 2.0 gives 1.5 before rounding to a pretty value.
		double result = indicator.AverageTrueRange(21) * 0.75;
		result = StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyleExtensions.RoundPrettyValue(result, false, 681, 'ː');
		// The computed step is written back into the parameters, so the call changes them as well
		// as returning the value.
		parameters.MinPriceStep = result;
		return result;
	}

	/// <summary>
	/// Converts a price to a pixel coordinate through the owner; with a null cache every call
	/// converts again, otherwise each exact price is converted once and reused.
	/// </summary>
	private float GetOrCacheValue(double price, Dictionary<double, float> cache)
	{
		float result = float.NaN;
		if (cache == null)
		{
			result = (float)Owner.ConvertToPixel(price);
			return result;
		}
		if (cache.TryGetValue(price, out result))
		{
			return result;
		}
		result = (float)Owner.ConvertToPixel(price);
		cache.Add(price, result);
		return result;
	}

	/// <summary>
	/// Rectangles start as NaN and the layout weight as negative infinity so that nothing counts as
	/// laid out or hit-testable before the first real layout.
	/// </summary>
	public ChartTooltipProvider()
	{
		Layout = new LineSegment.StyleState();
		ValueRect = D2DRect.NaN;
		base.title = string.Empty;
		TitleRect = D2DRect.NaN;
		label = string.Empty;
		Layout.Weight = float.NegativeInfinity;
		HitRect = D2DRect.NaN;
	}
}
