/*
 * Renders a TPO profile's volume bars, initial-balance and open-range bands, and value-area lines
 * onto a Direct2D surface. Each method first needs a non-null graphics object, parameters and
 * calculator, and turns prices into vertical pixel positions through the shared priceLevels map.
 * The two band methods pack the surface and geometry into a context object and call its painting
 * method once for each enabled range, skipping any range whose end prices fail IsValidPrice. The
 * profile-cell method also records each computed rectangle on its SeriesBounds through SetBounds
 * before filling and outlining it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed partial class TpoProfileBuilder : ChartPanel
	{
		private void DrawProfileCells(D2DGraphics graphics, StockChartDX.TPOParameters tPOParameters, VolumeProfileCalculator panel, float x, float num, Dictionary<double, float> priceLevels)
		{
			if (graphics != null && tPOParameters != null && panel != null)
			{
				// Horizontal direction sign: bars grow rightward from x by default, and leftward
				// from x + num when the volume is placed on the left.
				float y = 1f;
				switch (tPOParameters.VolumePosition)
				{
				case StockChartDX.TPOParameters.VolumePositionEnum.Off:
					return;
				case StockChartDX.TPOParameters.VolumePositionEnum.Left:
					y = -1f;
					x += num;
					break;
				}
				// Max() throws on an empty Bins collection, so nothing is drawn without a bin; an
				// invalid maximum skips drawing entirely.
				if (!panel.Bins.Any())
				{
					return;
				}
				double maxVolume = (from f in panel.Bins
				select f.Value.Area).Max();
				if (!Extensions.IsValidPrice(maxVolume))
				{
					return;
				}
				Dictionary<int, float> dictionary = new Dictionary<int, float>();
				// Levels from every key are walked, and cells that share a Count() value are laid
				// side by side rather than over each other.
				foreach (KeyValuePair<int, ConcurrentDictionary<int, SeriesBounds>> keyValuePair in panel.LevelsByKey)
				{
					foreach (KeyValuePair<int, SeriesBounds> keyValuePair2 in keyValuePair.Value)
					{
						SeriesBounds bounds;
						if ((object)(bounds = keyValuePair2.Value) == null)
						{
							continue;
						}
						if (bounds.Volume() < double.Epsilon)
						{
							continue;
						}
						// High maps to the top edge and Low to the bottom, so the rectangle height
						// below is num3 - num2.
						float num2 = LookupLevel(bounds.High(), priceLevels);
						if (float.IsInfinity(num2) || float.IsNaN(num2))
						{
							continue;
						}
						float num3 = LookupLevel(bounds.Low(), priceLevels);
						if (float.IsInfinity(num3) || float.IsNaN(num3))
						{
							continue;
						}
						// Despite its name this is the bar's horizontal extent, scaled so the
						// largest bin area spans the full width num; for example, volume 50
						// against a maximum of 200 with num 100 gives 25 pixels.
						float height = (float)(bounds.Volume() / maxVolume * num);
						float value;
						// The running total for this Count() is the offset where this cell starts,
						// so the first cell for a Count() starts at zero.
						if (!dictionary.TryGetValue(bounds.Count(), out value))
						{
							value = 0f;
						}
						if (dictionary.ContainsKey(bounds.Count()))
						{
							dictionary.Remove(bounds.Count());
						}
						// The stored total grows by this cell's width, so the next cell with the
						// same Count() starts where this one ends.
						dictionary.Add(bounds.Count(), value + height);
						float num4 = x + value * y;
						float num5 = num4 + height * y;
						// When y is -1, the end lies left of the start, and taking the minimum
						// keeps the rectangle's left edge at the smaller x with a positive width.
						num4 = Math.Min(num4, num5);
						bounds.SetBounds(new D2DRect(num4, num2, height, num3 - num2));
						graphics.FillRectangle(bounds.ClipBounds(), bounds.FillColor());
						graphics.DrawRectangle(bounds.ClipBounds(), bounds.LineColor(), 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
					}
				}
			}
		}

		private void DrawInitialBalance(D2DGraphics graphics, StockChartDX.TPOParameters tPOParameters, VolumeProfileCalculator panel, float x, float num, float offset, float gap, Dictionary<double, float> priceLevels)
		{
			InitialBalanceContext context = new InitialBalanceContext();
			context.Renderer = this;
			context.PriceLevels = priceLevels;
			context.Left = x;
			context.Width = num;
			context.Graphics = graphics;
			context.Offset = offset;
			context.Gap = gap;
			if (context.Graphics != null && tPOParameters != null && panel != null)
			{
				// Each range below goes through the context's PaintLevels with its price bounds,
				// colour and a flag that is true when labels are not hidden.
				Action<double, double, D2DColor, bool> action = context.PaintLevels;
				// Ranges are painted in a fixed order: Next, Previous, Pending, Envelope, then
				// Upper for the open range.
				if (tPOParameters.IsInitialBalance3Visible)
				{
					if (panel.Next() != null && Extensions.IsValidPrice(panel.Next().PriceFrom()) && Extensions.IsValidPrice(panel.Next().PriceTo()))
					{
						action(panel.Next().PriceFrom(), panel.Next().PriceTo(), TpoProfile.ToD2DColor(tPOParameters.InitialBalance3Color, 750, 681), !tPOParameters.HideIBLabels);
					}
				}
				if (tPOParameters.IsInitialBalance2Visible)
				{
					if (panel.Previous() != null && Extensions.IsValidPrice(panel.Previous().PriceFrom()) && Extensions.IsValidPrice(panel.Previous().PriceTo()))
					{
						action(panel.Previous().PriceFrom(), panel.Previous().PriceTo(), TpoProfile.ToD2DColor(tPOParameters.InitialBalance2Color, 536, 607), !tPOParameters.HideIBLabels);
					}
				}
				if (tPOParameters.IsInitialBalance1Visible)
				{
					if (panel.Pending() != null && Extensions.IsValidPrice(panel.Pending().PriceFrom()) && Extensions.IsValidPrice(panel.Pending().PriceTo()))
					{
						action(panel.Pending().PriceFrom(), panel.Pending().PriceTo(), TpoProfile.ToD2DColor(tPOParameters.InitialBalance1Color, 551, 608), !tPOParameters.HideIBLabels);
					}
				}
				if (tPOParameters.IsInitialBalanceVisible)
				{
					if (panel.Envelope() != null && Extensions.IsValidPrice(panel.Envelope().PriceFrom()) && Extensions.IsValidPrice(panel.Envelope().PriceTo()))
					{
						action(panel.Envelope().PriceFrom(), panel.Envelope().PriceTo(), TpoProfile.ToD2DColor(tPOParameters.InitialBalanceColor, 238, 169), !tPOParameters.HideIBLabels);
					}
				}
				if (tPOParameters.IsOpenRangeLineVisible)
				{
					// The open range is always painted without a label, whatever HideIBLabels
					// says.
					if (panel.Upper() != null && Extensions.IsValidPrice(panel.Upper().PriceFrom()) && Extensions.IsValidPrice(panel.Upper().PriceTo()))
					{
						action(panel.Upper().PriceFrom(), panel.Upper().PriceTo(), D2DColor.FromGDIColor(tPOParameters.OpenRangeColor), false);
					}
				}
			}
		}

		private void DrawValueArea(D2DGraphics graphics, StockChartDX.TPOParameters tPOParameters, VolumeProfileCalculator panel, float x, float num, Dictionary<double, float> priceLevels)
		{
			LineContext context = new LineContext();
			context.Renderer = this;
			context.PriceLevels = priceLevels;
			context.Start = x;
			context.Length = num;
			context.Graphics = graphics;
			if (context.Graphics != null && tPOParameters != null && panel != null)
			{
				// The context holds the start position and length, so each call needs only two
				// prices and a colour.
				Action<double, double, D2DColor> action = context.DrawLevelLine;
				if (tPOParameters.IsValueAreaVisible)
				{
					if (panel.Primary() != null && Extensions.IsValidPrice(panel.Primary().PriceFrom()) && Extensions.IsValidPrice(panel.Primary().PriceTo()))
					{
						action(panel.Primary().PriceFrom(), panel.Primary().PriceTo(), TpoProfile.ToD2DColor(tPOParameters.ValueAreaColor, 353, 294));
					}
				}
				if (tPOParameters.IsValueAreaVolumeVisible)
				{
					// The Lower range is drawn with the value-area-volume colour converted
					// directly, not through TpoProfile.ToD2DColor.
					if (panel.Lower() != null && Extensions.IsValidPrice(panel.Lower().PriceFrom()) && Extensions.IsValidPrice(panel.Lower().PriceTo()))
					{
						action(panel.Lower().PriceFrom(), panel.Lower().PriceTo(), D2DColor.FromGDIColor(tPOParameters.ValueAreaVolumeColor));
					}
				}
			}
		}
	}
}
