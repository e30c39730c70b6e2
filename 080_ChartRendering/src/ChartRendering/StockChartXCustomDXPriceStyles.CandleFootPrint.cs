/*
 * Widens the chart panel's price range so footprint text fits above and below the bars, and on
 * detach scrolls the chart to its last six records. GetPriceRange starts from the base range and
 * pads each end by one tick. It then adds whole ticks covering a text band when the bottom or top
 * display item is not None, and _drawInfo supplies the half level height used in that band.
 */
#pragma warning disable CA1416
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;

namespace ChartRendering
{
	internal sealed class FootprintRenderer : ChartPanel
	{
		private readonly OpenPositionTracker.RenderState _drawInfo = new OpenPositionTracker.RenderState();

		public FootprintRenderer()
		{
			SetEnabled(true);
		}

		public override void GetPriceRange(out double low, out double high)
		{
			base.GetPriceRange(out low, out high);

			var loader = Series as ChartDataLoader;

			if (loader == null)
				return;

			SymbolSelection symbol = loader.GetTextColor()?.SymbolSelection;

			// When the helper check comparing the symbol with null matches, the base range is
			// returned with no padding at all.
			if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 207, '\u0089'))
				return;

			double lowTick = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(symbol, low, 21, 54);

			if (!CursorController.IsInvalidValue(lowTick, 272, 'Ť') && !KagiChartPainter.IsUsableValue(lowTick, 954, 908))
				low = low - lowTick;

			double highTick = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(symbol, high, 178, 145);

			if (!CursorController.IsInvalidValue(highTick, 4, 'p') && !KagiChartPainter.IsUsableValue(highTick, 577, 631))
				high = high + highTick;

			var barWidthParams = GetFootprintParameters();

			if (barWidthParams == null)
				return;

			if (Series?.ChartId() == null || Chart == null)
				return;

			var charSize = Chart.GetCharSize();

			if (LineOnCloseRenderer.IsSizeNaN(ref charSize, 830, 775))
				return;

			float textSpace = Chart.GetCharSize().height + 4f + _drawInfo.HalfLevelHeight + 2f;

			if (barWidthParams.BottomDisplayItem != TradesAndVolumesTotalCandleDisplayItem.None)
			{
				float lowPixel = (float)Series.ChartId().PriceToPixel(low);
				float nextPixel = (float)Series.ChartId().PriceToPixel(low + lowTick);
				// The tick height is clamped to at least one pixel so the division below can never
				// divide by zero.
				float tickPixels = Math.Max(Math.Abs(lowPixel - nextPixel), 1f);

				int lowTicks = (int)AssemblyResolver.CeilingValue(textSpace / tickPixels, 960, 952);

				low = low - lowTick * lowTicks;
			}

			if (barWidthParams.TopDisplayItem == TradesAndVolumesTotalCandleDisplayItem.None)
				return;

			float highPixel = (float)Series.ChartId().PriceToPixel(high);
			float highTickPixels = Math.Max(Math.Abs((float)Series.ChartId().PriceToPixel(high - highTick) - highPixel), 1f);

			// For example, a 24 px text band over 5 px ticks gives 4.8, which rounds up to 5 ticks
			// added above high.
			int highTicks = (int)Math.Ceiling((double)(textSpace / highTickPixels));

			high = high + highTick * highTicks;
		}

		public override void OnDetach()
		{
			if (Chart == null)
				return;

			int recordCount = Chart.GetRecordCount();

			if (recordCount < 1)
				return;

			Chart.LastVisiblePeriod = recordCount - 1;

			// With 100 records the visible window runs from period 94 to 99, and fewer than six
			// records clamp the start to 0.
			int firstPeriod = recordCount - 1 - 5;

			if (firstPeriod < 0)
				firstPeriod = 0;

			Chart.FirstVisiblePeriod = firstPeriod;
		}
	}
}
#pragma warning restore CA1416
