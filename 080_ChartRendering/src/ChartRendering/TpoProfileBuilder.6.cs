/*
 * Draws one TPO profile column with Direct2D, plus two small helpers that draw a cross or a "TPO"
 * label box. DrawTpoProfile splits the column width into strips for volume, value area, initial
 * balance and letters. It places them according to the volume position setting, then draws each
 * layer in turn. The marks returned by the letters pass are passed to the last-price line, which
 * is drawn only for a closed profile.
 */
using System;
using System.Collections.Generic;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;

namespace ChartRendering
{
	internal sealed partial class TpoProfileBuilder : ChartPanel
	{
		private void DrawDiagonal(D2DGraphics graphics, D2DRect rect)
		{
			D2DColor foreColor = this.Chart.ChartForeColor;
			D2DColor lineColor;
			// The line color depends on whether the value computed from the chart's foreground
			// color exceeds 127.
			if (TradeRecord.ComputeLuminanceCode(ref foreColor, 905, 995) > 127)
			{
				lineColor = D2DColor.Red;
			}
			else
			{
				lineColor = D2DColor.Coral;
			}
			// The inset is 20% of the shorter side; for example, a 50×30 rect gives an inset of 6,
			// so both diagonals stop 6 px inside each edge.
			float inset = Math.Max(Math.Min(rect.right - rect.left, rect.bottom - rect.top) * 0.2f, 0f);
			graphics.DrawLine(rect.left + inset, rect.top + inset, rect.right - inset, rect.bottom - inset, lineColor, 2f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
			graphics.DrawLine(rect.right - inset, rect.top + inset, rect.left + inset, rect.bottom - inset, lineColor, 2f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
		}

		private void DrawLabel(D2DGraphics graphics, D2DRect rect)
		{
			D2DColor foreColor = this.Chart.ChartForeColor;
			D2DColor fillColor;
			if (TradeRecord.ComputeLuminanceCode(ref foreColor, 636, 534) > 127)
			{
				fillColor = D2DColor.Green;
			}
			else
			{
				fillColor = D2DColor.PaleGreen;
			}
			graphics.FillRectangle(rect, fillColor);
			// The text uses the chart's foreground color and font and is centered without
			// wrapping. It is clipped to the rect, and its weight and style follow the font's Bold
			// and Italic flags.
			graphics.DrawText("TPO", foreColor, this.Chart.Font, rect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, this.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
		}

		private void DrawTpoProfile(D2DGraphics graphics, TPOParameters parameters, VolumeProfileCalculator profile, int profileIndex, float width, float left, Dictionary<double, float> priceLevels)
		{
			if (graphics == null || parameters == null || profile == null)
			{
				return;
			}
			// Example: width 102 becomes 100. Each visible side strip is 2% of that (between 1 and
			// 25), so 2 each, which leaves 96 for letters.
			width -= 2f;
			float lettersWidth = width;
			float initialBalanceWidth = parameters.IsInitialBalanceVisible ? Math.Min(Math.Max(width * 0.02f, 1f), 25f) : 0f;
			float valueAreaWidth = parameters.IsValueAreaVisible ? Math.Min(Math.Max(width * 0.02f, 1f), 25f) : 0f;
			lettersWidth -= initialBalanceWidth + valueAreaWidth;
			float volumeWidth = 0f;
			if (parameters.VolumePosition != TPOParameters.VolumePositionEnum.Off)
			{
				// Continuing the example, volume gets max(96*0.3-2, 1) = 26.8, and letters lose
				// that plus 6, leaving 63.2.
				volumeWidth = Math.Max(lettersWidth * 0.3f - 2f, 1f);
				lettersWidth -= volumeWidth + 6f;
			}
			float initialBalanceLeft = left;
			float valueAreaLeft = left;
			float lettersLeft = left;
			float volumeLeft = left;
			// Left order: volume, value area, initial balance, letters. Right order: initial
			// balance, letters, value area, volume. Otherwise: value area, initial balance,
			// letters. A 2 px gap follows a side strip only when it is visible.
			switch (parameters.VolumePosition)
			{
			case TPOParameters.VolumePositionEnum.Left:
				volumeLeft = left;
				valueAreaLeft = volumeLeft + volumeWidth + 2f;
				initialBalanceLeft = valueAreaLeft + valueAreaWidth + (parameters.IsValueAreaVisible ? 2f : 0f);
				lettersLeft = initialBalanceLeft + initialBalanceWidth + (parameters.IsInitialBalanceVisible ? 2f : 0f);
				break;
			case TPOParameters.VolumePositionEnum.Right:
				initialBalanceLeft = left;
				lettersLeft = initialBalanceLeft + initialBalanceWidth + (parameters.IsInitialBalanceVisible ? 2f : 0f);
				valueAreaLeft = lettersLeft + lettersWidth + 2f;
				volumeLeft = valueAreaLeft + valueAreaWidth + (parameters.IsValueAreaVisible ? 2f : 0f);
				break;
			default:
				valueAreaLeft = left;
				initialBalanceLeft = valueAreaLeft + valueAreaWidth + (parameters.IsValueAreaVisible ? 2f : 0f);
				lettersLeft = initialBalanceLeft + initialBalanceWidth + (parameters.IsInitialBalanceVisible ? 2f : 0f);
				break;
			}
			float firstMark;
			float secondMark;
			bool lettersDrawn = this.DrawProfileLetters(graphics, parameters, profile, profileIndex, lettersLeft, lettersWidth, out firstMark, out secondMark, priceLevels);
			this.DrawProfileCells(graphics, parameters, profile, volumeLeft, volumeWidth, priceLevels);
			this.DrawInitialBalance(graphics, parameters, profile, initialBalanceLeft, initialBalanceWidth, lettersLeft, lettersWidth, priceLevels);
			this.DrawValueArea(graphics, parameters, profile, valueAreaLeft, valueAreaWidth, priceLevels);
			this.DrawPocLines(graphics, parameters, profile, lettersLeft, lettersWidth, priceLevels);
			// The smaller of the two marks from the letters pass is handed to the last-price line.
			if (profile.IsClosed())
			{
				this.DrawLastPriceLine(graphics, parameters, profile, lettersLeft, lettersWidth, Math.Min(firstMark, secondMark), lettersDrawn, priceLevels);
			}
		}
	}
}
