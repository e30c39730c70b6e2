/*
 * Draws a horizontal line across a chart panel at the pixel height of a numeric value, then an
 * optional text label placed above, across or below that line. Draw reads the chart and panel
 * through the owning indicator and stops early when graphics, panel or chart is missing or when
 * either check on Value rejects it. Otherwise it converts Value to a y pixel, draws the line, and
 * positions the text from the Alignment field and the measured text height. The static helpers
 * each forward to a single framework call.
 */
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;

namespace App.Charting
{
	internal sealed class ChartTextRenderer
	{

		private readonly ChartIndicator indicator;

		public int Depth;

		/// <summary>
		/// Line dash style, passed through NumberChecks.ႠႳ before drawing.
		/// </summary>
		public LineStyle StrokeStyle;

		public D2DColor TextColor = D2DColor.Black;

		public int StrokeWidth = 1;

		public string Text = string.Empty;

		public ContentAlignment Alignment = ContentAlignment.TopRight;

		/// <summary>
		/// Value is in the panel's data units and is converted by panel.ValueToPixel; it starts as
		/// NaN.
		/// </summary>
		public double Value = double.NaN;

		public ChartTextRenderer(ChartIndicator indicator)
		{
			this.indicator = indicator;
		}

		/// <summary>
		/// Null-conditional access, so a null indicator yields null here and Draw returns.
		/// </summary>
		private StockChartControl Chart => indicator?.Chart;

		private ChartCache Panel => indicator?.GetPanel();

		public void Draw(D2DGraphics graphics)
		{
			// Both properties are read once into locals, so the null checks and the drawing use
			// the same objects.
			ChartCache panel = Panel;
			StockChartControl chart = Chart;

			if (graphics == null)
				return;

			if (panel == null)
				return;

			if (!(chart is StockChartControl))
				return;

			if (NumberChecks.ႠႷ(Value))
				return;

			if (CursorController.IsInfinite(Value, '϶', 1016))
				return;

			float lineY = (float)panel.ValueToPixel(Value);
			float width = chart.ႣႳႨ - chart.ႣႠႷ;
			// The line is drawn before the text check, so an empty Text still shows the line.
			ITextEditorControl.ႥႥ<D2DGraphics>(graphics, 0f, lineY, width, lineY, TextColor, StrokeWidth, NumberChecks.ႠႳ(StrokeStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ǐ', 'Ƭ');

			if (UiControlHelper.IsNullOrEmptyText(Text, 644, 'ʏ'))
				return;

			// Only the measured height is used below, for the vertical offset and the height of
			// the text box.
			D2DSize textSize = chart.ႥႠႠ(graphics, Text, ControlStyleHelper.GetControlFont<Control>(chart, 'Ĭ', 277));
			float textY = lineY;
			DWriteTextAlignment textAlignment = DWriteTextAlignment.Center;
			DWriteParagraphAlignment paragraphAlignment = DWriteParagraphAlignment.Center;
			// Top cases end the box 2 px above the line: with lineY 100 and height 14, textY is
			// 84. Middle cases centre it: textY is 93. Bottom cases start at lineY + height: textY
			// is 114. An enum value outside these cases keeps textY at lineY with centred
			// alignment.
			switch (Alignment)
			{
				case ContentAlignment.TopLeft:
				{
					textAlignment = DWriteTextAlignment.Leading;
					textY = lineY - textSize.height - 2f;
					paragraphAlignment = DWriteParagraphAlignment.Near;
					break;
				}
				case ContentAlignment.TopCenter:
				{
					textAlignment = DWriteTextAlignment.Center;
					textY = lineY - textSize.height - 2f;
					paragraphAlignment = DWriteParagraphAlignment.Near;
					break;
				}
				case ContentAlignment.TopRight:
				{
					textAlignment = DWriteTextAlignment.Trailing;
					textY = lineY - textSize.height - 2f;
					paragraphAlignment = DWriteParagraphAlignment.Near;
					break;
				}
				case ContentAlignment.MiddleLeft:
				{
					textAlignment = DWriteTextAlignment.Leading;
					textY = lineY - textSize.height * 0.5f;
					break;
				}
				case ContentAlignment.MiddleCenter:
				{
					textAlignment = DWriteTextAlignment.Center;
					textY = lineY - textSize.height * 0.5f;
					break;
				}
				case ContentAlignment.MiddleRight:
				{
					textAlignment = DWriteTextAlignment.Trailing;
					textY = lineY - textSize.height * 0.5f;
					break;
				}
				case ContentAlignment.BottomLeft:
				{
					textAlignment = DWriteTextAlignment.Leading;
					textY = lineY + textSize.height;
					paragraphAlignment = DWriteParagraphAlignment.Near;
					break;
				}
				case ContentAlignment.BottomCenter:
				{
					textAlignment = DWriteTextAlignment.Center;
					textY = lineY + textSize.height;
					paragraphAlignment = DWriteParagraphAlignment.Near;
					break;
				}
				case ContentAlignment.BottomRight:
				{
					textAlignment = DWriteTextAlignment.Trailing;
					textY = lineY + textSize.height;
					paragraphAlignment = DWriteParagraphAlignment.Near;
					break;
				}
			}

			// The box spans the full drawing width, and NoWrap plus Clip cut text that does not
			// fit.
			D2DRect textRect = new D2DRect(0f, textY, width, textSize.height);
			// Weight comes from the helper's font and the italic style from the chart's own Font.
			D2DWinFormExtensions.DrawText(graphics, Text, TextColor, ControlStyleHelper.GetControlFont<Control>(chart, 'F', 127), textRect, textAlignment, paragraphAlignment, ControlStyleHelper.GetControlFont<Control>(chart, 'Ĕ', 301).Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, ((Control)chart).Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.FontStretchMedium, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
		}

		internal static void AddItemsTo<T>(T items, ToolStripItem[] newItems, short key, int check) where T : ToolStripItemCollection
		{
			items.AddRange(newItems);
		}

		internal static bool IsControlDisposed<T>(T control, short key, int check) where T : Control
		{
			return control.IsDisposed;
		}

		internal static void CommitTransaction<T>(T transaction, int key, short check) where T : DbTransaction
		{
			transaction.Commit();
		}

		/// <summary>
		/// The as cast yields null when Device is not a D2DDevice.
		/// </summary>
		internal static D2DDevice GetGraphicsDevice<T>(T graphics, short key, short check) where T : D2DGraphics
		{
			return graphics.Device as D2DDevice;
		}

		/// <summary>
		/// Pairs a rectangle with the label string drawn in it.
		/// </summary>
		internal sealed class LabelInfo
		{
			internal D2DRect Bounds;
			internal string Label;
		}
	}
}
