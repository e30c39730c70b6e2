/*
 * Draws a row of start-time labels, one fixed-width column per aggregator in Items, and stores
 * each column's left edge in the chart's ႣႷႤ list. TryDraw returns false without drawing if
 * graphics, Items, the chart font or the TPO parameters are missing, or if there are fewer than
 * one column; otherwise it fills the clip and draws a top line before the labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
	internal sealed partial class TpoProfileBuilder : ChartLayer
	{
		public override bool TryDraw(D2DGraphics graphics, D2DRect clip)
		{
			if (graphics == null)
			{
				return false;
			}
			if (Items == null)
			{
				return false;
			}
			StockChartControl chart = Chart;
			Font font = chart == null ? null : ControlStyleHelper.GetControlFont<Control>(chart, 'Ħ', 287);
			if (font == null)
			{
				return false;
			}
			TPOParameters parameters = (TPOParameters)GetTpoParameters();
			if (parameters == null)
			{
				return false;
			}

			HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graphics, clip, Chart.BackGradientTop, 363, 306);
			ITextEditorControl.ႥႥ<D2DGraphics>(graphics, clip.left, clip.top, clip.right, clip.top, Chart.ႣႥႷ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ǖ', 'Ƶ');

			if (Chart.ႣႳႳ < 0)
			{
				Chart.ႣႳႳ = 0;
			}
			// The range is inclusive: ႣႣႰ = 10 and ႣႳႳ = 0 give 11 zero slots, which later label
			// positions overwrite.
			int count = Chart.ႣႣႰ - Chart.ႣႳႳ + 1;
			if (count < 1)
			{
				return false;
			}
			Chart.ႣႷႤ.Clear();
			Chart.ႣႷႤ.AddRange(new int[count]);

			float left = 0f;
			float width = Chart.ႣႳႨ - Chart.ႣႠႷ - Chart.ႣႣႼ;
			// With the info panel shown and Bounds2 set, labels start 4 pixels right of it, and
			// the usable width shrinks by that offset.
			if (parameters.InfoPanel && !ValueRange.IsRectNaN(ref Bounds2, 659, '˿'))
			{
				left = Bounds2.right + 4f;
				width -= left;
			}

			int step = (int)KagiSeriesRenderer.RoundPrice((width - Chart.ႣႣႼ) / Chart.ႣႳႤ, 'ϗ', 975);
			int labelIndex = 0;
			float position = left;
			// position advances for every item, even null ones or items with no earliest bar, so
			// columns stay aligned with their items.
			foreach (PriceAggregator item in Items)
			{
				PriceBar bar = item == null ? null : item.EarliestBar();
				if (bar != null)
				{
					DateTime start = bar.get_StartTime();
					IConvertible text = OnHLineMovedEventArgs.Ⴍ<string>(ref start, StockChartDX.Resources.Images.Ⴐ(typeof(StockChartControl.ႤႷႠႷ), 6, 1336555863, 'K'), 609, 570);
					D2DRect labelRect = new D2DRect(position + 3f, clip.top, step - 6f, ChartState.MeasureRectScale(ref clip, 'ϲ', 935));
					ITextEditorControl.ႥႥ<D2DGraphics>(graphics, position, clip.top, position, clip.bottom, Chart.ႣႥႷ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ĩ', 'Ŋ');
					ChartIndicator.Ⴐ<D2DGraphics, string, Font>(graphics, (string)text, Chart.ႣႥႷ, ControlStyleHelper.GetControlFont<Control>(Chart, 'ł', 379), labelRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
						FontHelper.Ⴃ<Font>(ControlStyleHelper.GetControlFont<Control>(Chart, 'Ď', 311), 902, 'Γ') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
						BinaryIOExtensions.Ⴀ<Font>(ControlStyleHelper.GetControlFont<Control>(Chart, 'ϳ', 970), 614, 527) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
						DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 296, 340);
					// The index is incremented before the write, so slot 0 keeps zero. Writes
					// beyond the list's length are skipped, and subtracting 3 undoes the label's
					// inset.
					labelIndex++;
					if (Chart.ႣႷႤ.Count > labelIndex)
					{
						Chart.ႣႷႤ[labelIndex] = (int)Math.Round((double)(labelRect.left - 3f));
					}
				}
				position += step;
			}
			return true;
		}
	}
}
