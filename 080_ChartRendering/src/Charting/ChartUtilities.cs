/*
 * Holds three public counters that PriceLevelGroup.Summarize fills in, plus static helpers that
 * each forward one call: a styled D2D line draw, a NaN test, tick rounding through a symbol, and
 * Math.Sign.
 */
using System;
using DataFeed;
using unvell.D2DLib;

namespace Charting
{
	internal sealed class ChartUtilities
	{
		/// <summary>
		/// Summarize sets this to the number of layers in its Items list.
		/// </summary>
		public int Count;

		public int ItemsAbove;

		public int ItemsBelow;

		public ChartUtilities()
		{
		}

		internal static void DrawStyledLine<T>(T graphics, float x1, float y1, float x2, float y2, D2DColor color, float weight, D2DDashStyle dashStyle, D2DCapStyle startCap, D2DCapStyle endCap, D2DCapStyle dashCap, D2DLineJoinStyle lineJoin, float[] dashes, int reserved, short reservedFlag) where T : D2DGraphics
		{
			graphics.DrawLine(x1, y1, x2, y2, color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, dashes);
		}

		/// <summary>
		/// Only NaN counts as invalid, so infinities return false.
		/// </summary>
		internal static bool IsInvalidValue(float value, char reserved, short reservedFlag)
		{
			return float.IsNaN(value);
		}

		internal static double GetRoundedPrice<T>(T symbol, double price, short reserved, short reservedFlag) where T : SymbolSelection
		{
			return symbol.RoundTick(price);
		}

		internal static int GetSign(float value, char reserved, char reservedFlag)
		{
			return Math.Sign(value);
		}
	}
}
