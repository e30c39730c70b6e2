/*
 * Stores a price interval as mutable Min and Max fields and groups small static helpers for chart
 * rendering, each of which forwards a single operation to the library call or operator it wraps.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
	internal sealed class PriceRange
	{
		public double Min;

		public double Max;

		public PriceRange()
		{
			this.Min = 0.0;
			// Max starts as NaN, so any comparison with it is false until a real maximum is
			// assigned.
			this.Max = double.NaN;
		}

		public PriceRange(double min, double max)
		{
			this.Min = min;
			this.Max = max;
		}

		[SecuritySafeCritical]
		internal static bool ChartSelectionsDiffer<T0, T1>(T1 first, T0 second, char key, int salt) where T0 : ChartSelection where T1 : ChartSelection
		{
			return first != second;
		}

		[SecuritySafeCritical]
		internal static void ApplyTextAntialias<T0>(T0 graphics, D2DTextAntialiasMode mode, int key, short salt) where T0 : D2DGraphics
		{
			graphics.TextAntialias = mode;
		}

		[SecuritySafeCritical]
		internal static void WriteVolatile(ref int location, int value, char key, short salt)
		{
			// Earlier memory writes cannot be reordered after this store.
			Volatile.Write(ref location, value);
		}

		[SecuritySafeCritical]
		internal static int GetTextLength<T0>(T0 text, short key, short salt) where T0 : class
		{
			// Throws InvalidCastException unless text is a string, and NullReferenceException on
			// null.
			return ((string)(object)text).Length;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct ControlAnchor
		{
			internal StockChartControl Control;

			internal D2DPoint Point;
		}
	}
}
