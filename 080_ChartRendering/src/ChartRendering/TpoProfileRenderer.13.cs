/*
 * Draws a price-level label and computes a price span for a profile. DrawLabel maps a price to a y
 * coordinate through Owner's cache, builds the label text and adds a caption if one is given. It
 * draws a connector line and a filled, centred text box only when the label fits within Top.
 * ProfileContext.BuildRange combines levels, taken in key order, into one DoubleRange.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
	internal sealed partial class TpoProfileRenderer : ChartElement
	{
		private sealed partial class LevelLayout
		{
			internal void DrawLabel(double price, string caption, D2DColor color)
			{
				// y is read before price is reassigned below, so the line and box sit at the price
				// as passed in.
				float y = Owner.LookupCachedValue(price, PriceCache);
				price = StockChartDX.OnExceptionEventArgs.Ⴈ<SymbolSelection>(Series.Selection().SymbolSelection, price, 459, 478);
				IComparable<string> label = MathHelpers.Ⴃ<SymbolSelection>(Series.Selection().SymbolSelection, price, '\u0315', '\u035E');
				if (!ValueHelpers.IsEmptyValue<string>(caption, 355, 264))
				{
					label = StockChartDX.VolumeByPriceParameters.Ⴓ<object, object, string>(StockChartDX.OnItemMouseEventArgs.Ⴃ(7, 4, 174896435), caption, (object)label as string, 578, 524);
				}
				D2DSize size = Owner.Chart.ႷႰႨ(Graphics, (object)label as string, BarSeriesView.GetControlFont<Control>(Owner.Chart, 84, 80));
				// A label whose measured width is not smaller than Top is skipped entirely,
				// including its connector line.
				if (!(size.width < Top))
				{
					return;
				}
				float halfHeight = size.height * 0.5f;
				D2DColor textColor = AreaIndicator.GetInverseColor(ref color, 530, 553);
				// The box's right edge sits 4 units left of Offset + Top, and the box is centred
				// vertically on y.
				D2DRect rect = new D2DRect(Offset + Top - size.width - 4f, y - halfHeight, size.width, size.height);
				ChartStateSerializer.DrawStyledLine<D2DGraphics>(Graphics, Offset, y, rect.left, y, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 683, '\u02EB');
				StockChartDX.VolumeByPriceParameters.BarColoringEnumExtensions.Ⴈ<D2DGraphics>(Graphics, rect, color, '\u0305', 882);
				// The control font's bold and italic flags carry over to the DirectWrite weight
				// and style.
				Font font = ((Control)Owner.Chart).Font;
				D2DWinFormExtensions.DrawText(Graphics, (object)label as string, textColor, BarSeriesView.GetControlFont<Control>(Owner.Chart, 60, 56), rect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
			}
		}

		private sealed class ProfileContext
		{
			public SeriesCache levels;

			public int percent;

			internal DoubleRange BuildRange(double share)
			{
				// The range starts inverted so the first contributing level sets both ends. If no
				// level contributes, it comes back as +infinity to -infinity.
				DoubleRange range = new DoubleRange(double.PositiveInfinity, double.NegativeInfinity);
				// For example, percent 70 and share 50 give 35, so the 35 smallest keys are used.
				int count = (int)FibonacciRetracementTool.RoundValue(percent * share / 100d, 0, MidpointRounding.AwayFromZero, 714, 659);
				foreach (int key in levels.EntriesByKey.Keys.OrderBy(value => value).Take(count))
				{
					ConcurrentDictionary<int, BarSeriesView> bars;
					levels.EntriesByKey.TryGetValue(key, out bars);
					// A missing or empty level adds nothing to the range.
					if (bars == null || bars.Count <= 0)
					{
						continue;
					}
					double high = bars.Select<KeyValuePair<int, BarSeriesView>, double>(Selectors.Instance.ReadEntryC).Max();
					double low = bars.Select<KeyValuePair<int, BarSeriesView>, double>(Selectors.Instance.ReadEntryD).Min();
					range.Start = ChartRenderer.MinimumOf(range.Start, low, 313, '\u016E');
					range.End = StockChartDX.HeikinAshiParameters.ႳႳ(range.End, high, 440, 473);
				}
				return range;
			}
		}
	}
}
