/*
 * Draws a horizontal line at one price level across the chart, stopping at the vertical scale, and
 * can add a text label placed relative to that line. The pane and chart both come from the
 * indicator passed to the constructor. DrawLabel draws nothing when the graphics object, pane or
 * chart is null or the price is NaN.
 */
using System.Drawing;
using System.Drawing.Design;

using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
	internal sealed class LabelRenderer
	{
		public int Priority;
		/// <summary>
		/// Left as NaN, this makes DrawLabel return before drawing anything until a price is
		/// assigned.
		/// </summary>
		public double price = double.NaN;
		public D2DColor LineColor = D2DColor.Black;		
		public LineStyle StrokeStyle;
		public int StrokeWidth = 1;
		/// <summary>
		/// While empty, only the line is drawn.
		/// </summary>
		public string Text = string.Empty;
		public ContentAlignment labelAlignment = ContentAlignment.TopRight;

		private IndicatorObject indicator;

		public LabelRenderer( IndicatorObject indicator )
		{
			this.indicator = indicator;
		}

		private StockChartControl Chart
		{
			get { return indicator == null ? null : indicator.Chart; }
		}

		private ChartBackgroundRenderer Pane
		{
			get { return indicator == null ? null : indicator.ChartId(); }
		}

		public void DrawLabel( D2DGraphics gfx )
		{
			var c = Pane;
			var sc = Chart;

			if ( gfx == null || c == null || sc == null )
				return;

			if ( DoubleUtil.IsNaN( price ) )
				return;

			// Also returns without drawing when this check returns true for the price.
			if ( KagiChartPainter.IsInfiniteValue( price, 876, 858 ) )
				return;

			float y = (float)c.PriceToPixel( price );
			// The line and the text box both span from 0 to x2, so neither one overlaps the
			// vertical scale.
			float x2 = sc.ChartWidth - sc.VerticalScaleWidth;

			gfx.DrawLine( 0, y, x2, y, LineColor, StrokeWidth, DoubleUtil.ToDashStyle( StrokeStyle ),
				D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null );

			if ( string.IsNullOrEmpty( Text ) )
				return;

			var sz = sc.MeasureText( gfx, Text, sc.Font );
			float ty = y;
			DWriteTextAlignment ha = DWriteTextAlignment.Center;
			DWriteParagraphAlignment va = DWriteParagraphAlignment.Center;

			// Middle cases centre the text on the line. Top cases put the box above it with a
			// 2-pixel gap: for y=100 and height 14, ty=84, so the box covers 84 to 98. Bottom
			// cases start one text height below: ty=114. Left and Right set leading or trailing
			// alignment, and Center keeps the default centre.
			switch ( labelAlignment )
			{
				case ContentAlignment.MiddleLeft:
					ty = y - sz.height * 0.5f;
					ha = DWriteTextAlignment.Leading;
					break;

				case ContentAlignment.MiddleCenter:
					ty = y - sz.height * 0.5f;
					break;

				case ContentAlignment.MiddleRight:
					ty = y - sz.height * 0.5f;
					ha = DWriteTextAlignment.Trailing;
					break;

				case ContentAlignment.BottomLeft:
					ha = DWriteTextAlignment.Leading;
					va = DWriteParagraphAlignment.Near;
					ty = y + sz.height;
					break;

				case ContentAlignment.BottomCenter:
					va = DWriteParagraphAlignment.Near;
					ty = y + sz.height;
					break;

				case ContentAlignment.BottomRight:
					ha = DWriteTextAlignment.Trailing;
					va = DWriteParagraphAlignment.Near;
					ty = y + sz.height;
					break;

				case ContentAlignment.TopLeft:
					ha = DWriteTextAlignment.Leading;
					va = DWriteParagraphAlignment.Near;
					ty = y - sz.height - 2;
					break;

				case ContentAlignment.TopCenter:
					va = DWriteParagraphAlignment.Near;
					ty = y - sz.height - 2;
					break;

				case ContentAlignment.TopRight:
					ha = DWriteTextAlignment.Trailing;
					va = DWriteParagraphAlignment.Near;					
					ty = y - sz.height - 2;
					break;
			}

			// The box is exactly one text height tall and drawn with NoWrap and Clip, so any
			// overflow is cut off.
			gfx.DrawText( Text, LineColor, sc.Font, new D2DRect( 0, ty, x2, sz.height ), ha, va, sc.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
				sc.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip );
		}

		internal struct StrokeSpec
		{
			internal double Thickness;
			internal bool Enabled;
			internal D2DDashStyle DashStyle;
			internal D2DColor Color;
		}
	}

}
