/*
 * Draws the crosshair's date label on the time axis. The Julian X value becomes a DateTime and is
 * formatted with the panel's format string, or with a fallback picked by RealTimeXLabels when that
 * string is empty. The label is drawn centred on the given pixel, inside the band whose top and
 * height come from ႤႭႭ and ႤႭႥ, the same values Render uses for the axis strip.
 */
using System;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
	internal sealed partial class OverlayInteraction : IDisposable
	{
		public void DrawLabel(D2DGraphics info, StockChartControl stockChartControl, double AXIS_X, float XPixel)
		{
			if (info == null)
			{
				return;
			}
			if (stockChartControl == null)
			{
				return;
			}
			// A pixel that AreaIndicator.IsInvalidValue rejects draws nothing.
			if (AreaIndicator.IsInvalidValue(XPixel, 595, 624))
			{
				return;
			}
			DateTime dateTime = CJulian.ToDateTime(AXIS_X);
			// The null-conditional gives null when FromControl returns null, and the emptiness
			// check below then switches to a fallback format.
			string format = ChartPanelRenderer.FromControl(stockChartControl)?.GetLineColor();
			if (ValueHelpers.IsEmptyValue<string>(format, 538, 625))
			{
				if (stockChartControl.RealTimeXLabels)
				{
					format = HeatmapParameters.Ⴅ(3, 220965873, typeof(OnTextMessageEventArgs), null);
				}
				else
				{
					format = AreaOpacityEnumExtensions.Ⴍ(1694473582, null, 4);
				}
			}
			string value = dateTime.ToString(format);
			D2DSize d2DSize = stockChartControl.ႷႰႨ(info, value, stockChartControl.Font);
			// The box is centred on the pixel, so with XPixel 200 and a measured width of 60 it
			// spans x 170 to 230.
			D2DRect d2DRect = new D2DRect(XPixel - d2DSize.width * 0.5f, (float)stockChartControl.ႤႭႭ, d2DSize.width, stockChartControl.ႤႭႥ);
			VolumeByPriceParameters.BarColoringEnumExtensions.Ⴈ<D2DGraphics>(info, d2DRect, stockChartControl.CrossHairTextBackgroundColor, '_', 40);
			// The outline is drawn only when its colour is neither Transparent nor the same as the
			// background colour.
			if (PointAndFigureRenderer.IsColorDifferent(stockChartControl.CrossHairTextOutlineColor, D2DColor.Transparent, 325, 284)
				&& PointAndFigureRenderer.IsColorDifferent(stockChartControl.CrossHairTextOutlineColor, stockChartControl.CrossHairTextBackgroundColor, 306, 363))
			{
				SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(info, d2DRect, stockChartControl.CrossHairTextOutlineColor, stockChartControl.CrossHairLineWeight, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 148, 189);
			}
			// The text is centred both ways, clipped and never wrapped, and it is bold or italic
			// only when the control's Font is.
			D2DWinFormExtensions.DrawText(info, value, stockChartControl.CrossHairTextColor, stockChartControl.Font, d2DRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, stockChartControl.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, stockChartControl.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
		}
	}
}
