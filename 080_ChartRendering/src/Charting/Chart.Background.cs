/*
 * Draws the price axis panel for a chart object store: a solid or gradient background, an edge
 * line, evenly spaced price labels with major and minor tick marks, and a message box while the
 * store is suspended. DrawAreaSeries does all drawing between a clip push and pop, optionally
 * inside a bitmap render pass. It also returns the pixel position of each drawn label through the
 * ys dictionary. PriceToY2 and FormatValue are helpers for converting prices to pixels and for
 * text formatting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using StockChartDX;

using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
	internal sealed partial class ChartObjectStore : IDisposable
	{
		#region Methods

		/// <summary>
		/// Returns NaN when Indicators2 is empty or when the converted Y falls above LowerBound +
		/// Offset or below Height, so callers must test the result for NaN.
		/// </summary>
		private double PriceToY2( double price )
		{
			var y = double.NaN;
			if ( Indicators2.Count <= 0 )
				return y;
			y = PriceToY( price );
			if ( y < LowerBound + Offset ||
				 y > Height )
				return double.NaN;
			return y;
		}

		/// <summary>
		/// Near-zero values return a fixed string instead of digits. Other values use
		/// invariant-culture fixed decimals, for example 3.14159 with precision 2 gives "3.14" and
		/// with precision 0 gives "3".
		/// </summary>
		internal static string FormatValue( double value, string SymbolName, int IntPrecision )
		{
			if ( DateTimeConversions.IsNearZero( value ) )
				return RealTimeVolumeParameters.DecodeString( '1', 1536572839, 2 );
			return value.ToString( IntPrecision < 1 ? "#0" : "#0." + new String( '0', IntPrecision ),
				CultureInfo.InvariantCulture );
		}

		private void DrawAreaSeries( D2DGraphics graphics, D2DRect bounds, double startValue, double endValue,
			out Dictionary<double, float> ys, bool subPart = true )
		{
			// Assigned before anything else, so the out dictionary exists even when graphics is
			// null or an exception is caught.
			ys = new Dictionary<double, float>();
			try
			{
				if ( graphics == null )
					return;

				// With subPart set, drawing uses an origin-based rectangle sized from bounds, and
				// a bitmap render pass is started only when graphics is a D2DBitmapGraphics.
				var target = subPart
					? new D2DRect( 0f, 0f, HeikinAshiParameters.MeasureRectFactor( ref bounds, 924, '\u03B7' ),
						PlotBox.ScaleHeight( ref bounds, 474, 481 ) )
					: bounds;
				var renderTarget = graphics as D2DBitmapGraphics;
				if ( subPart && renderTarget != null )
					ChartFontSerializationSupport.StartRendering<D2DGraphics>( renderTarget, '\u033D', '\u0302' );

				// This clip is paired with the PopClip near the end of the method.
				TradeRecord.ApplyClipRect<D2DGraphics>( graphics, target, 810, '\u0361' );
				// Converts the point size to pixels at 96 DPI, so a 9 pt font gives 12 px.
				var fontHeight = (int)OhlcSeriesPainter.RoundValue( Chart.Font.SizeInPoints * 96f / 72f, '\u0373', 804 );
				// A positive PanelHeight is replaced by the font size minus 5, so a 9 pt font
				// gives a Gap of 4; otherwise Gap keeps PanelHeight.
				Gap = Chart.PanelHeight;
				if ( Gap > 0 )
					Gap = (int)OhlcSeriesPainter.RoundValue( Chart.Font.SizeInPoints - 5f, '\u0299', 718 );

				var endY = PriceToY( endValue );
				var startY = PriceToY( startValue );
				// Nothing is drawn when both ends of the range are infinite.
				if ( QuadrantLinesSeries.IsUnbounded( endValue, '\u0238', 602 ) && StockChartDX.Resources.Cursors.IsValidPriceValue( startValue, '"', 33 ) )
					return;

				if ( OnSeriesMovedEventArgs.AreColorsDifferent( Chart.BackGradientTop, Chart.BackGradientBottom, '\u0247', '\u0262' ) )
				{
					// The parity of ActiveIndex flips the gradient direction between top-to-bottom
					// and bottom-to-top.
					var backgroundGradientStops = ActiveIndex % 2 == 0
						? new[]
						{
							new D2DGradientStop( 0f, Chart.BackGradientTop ), new D2DGradientStop( 1f, Chart.BackGradientBottom )
						}
						: new[]
						{
							new D2DGradientStop( 0f, Chart.BackGradientBottom ), new D2DGradientStop( 1f, Chart.BackGradientTop )
						};

					// The gradient runs vertically from LowerBound to Height, and the finally
					// block releases the brush even if the fill throws.
					D2DBrush backgroundBrush = OnMouseButtonEventArgs.CreateGradientBrush<D2DDevice>(
						SpeedLinesTool.GetDevice<D2DControl>( Chart, '\u0159', 306 ),
						new D2DPoint( 0f, (float)LowerBound ), new D2DPoint( 0f, (float)Height ), backgroundGradientStops,
						default( D2DGradientExtendMode ), default( D2DGradientGamma ), 115, 116 );
					try
					{
						FibonacciTimeZones.FillRectangleWithBrush<D2DGraphics, D2DBrush>( graphics, target, backgroundBrush, '\u02E1', 650 );
					}
					finally
					{
						( backgroundBrush as D2DLinearGradientBrush )?.Dispose();
					}
				}
				else
				{
					VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>( graphics, target, Chart.BackGradientTop, '\u026B', 560 );
				}

				// After this edge line is drawn, target.left moves one pixel right so the labels
				// start past it.
				ChartUtilities.DrawStyledLine<D2DGraphics>( graphics, target.left + 1f, target.top, target.left + 1f, target.bottom,
					Chart.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
					D2DLineJoinStyle.Miter, null, 154, 246 );

				target.left++;
				var textRect = new D2DRect( target.left, target.top, HeikinAshiParameters.MeasureRectFactor( ref target, 17, ':' ),
					PlotBox.ScaleHeight( ref target, 334, 373 ) );
				textRect.left++;
				textRect.right = textRect.left + Chart.rightPadding;

				double previousTop = 0d;
				// Precision defaults to LineThickness. When any Indicators2 key passes IsAreaKey,
				// it becomes the decimal digit count of the panel's minimum amount, which falls
				// back to 1 when missing or invalid.
				var precision = Chart.LineThickness;
				if ( Indicators2.Keys.Any( DelegateCache.Instance.IsAreaKey ) )
				{
					var panel = AverageTrueRangeIndicator.FindPanelForControl( Chart );
					double? minimumAmount = panel?.GetSecondaryColor()?.SymbolSelection?.MinimumAmount;
					var step = minimumAmount.GetValueOrDefault( 1d );
					if ( !StockChartDX.Resources.Cursors.IsValidPriceValue( step, '\u0137', 309 ) )
						step = 1d;
					precision = ITextEditorForm.CountDecimalDigits( step, 965, '\u03B3' );
				}

				// Allows one label per three font heights, with at least three. For example,
				// startY 400, endY 40 and fontHeight 12 give 360 / 36 = 10 notches.
				var notches = (int)OhlcSeriesPainter.RoundValue( ( startY - endY ) / ( fontHeight * 3 ), '\u010F', 344 );
				if ( notches < 3 )
					notches = 3;

				double firstValue;
				double valueStep;
				// Tick j represents the value firstValue + valueStep * j.
				ComputeTickStep( startValue, endValue, notches, out firstValue, out valueStep );

				// Each tick's pixel Y is made relative to plotTop, and target.top is added back
				// when positioning the label.
				var plotTop		=	(float)( LowerBound + Offset + Gap );
				var plotLeft	=	target.left;
				var plotRight	=	target.left + 6f;
				var plotCenter	=	target.left + 3f;
				double lastY	=	0d;
				double halfStep	=	0d;

				for ( var j = 0; j < notches; j++ )
				{
					var value = firstValue + valueStep * j;
					var y = CurrentScale != null ? CurrentScale.ConvertToPixel( value ) : PriceToY( value );
					y -= plotTop;
					// The first tick has no previous Y, so it never gets a minor mark; halfStep is
					// half the pixel distance to the previous tick.
					if ( lastY > 0d )
						halfStep = ( lastY - y ) * 0.5;
					lastY = y;

					textRect.top = (float)( y - fontHeight * 0.5f ) + target.top;
					textRect.bottom = textRect.top + fontHeight;
					// A label is drawn only if it sits more than 5 px above the previous tick's
					// label or the scale is linear, and it must lie fully inside the target.
					if ( ( previousTop - textRect.top > 5d || Chart.yAxisScale == YAxisScaleType.LINEAR ) &&
						 textRect.top > target.top && textRect.bottom < target.bottom )
					{
						var label = FormatValue( value, precision );
						graphics.DrawText( label, Chart.ForeColor, Chart.Font, textRect,
							DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
							Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
							Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
							DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip );
						if ( Chart.ShowTimeAxis )
							ys.Add( value, (float)y );
						ChartUtilities.DrawStyledLine<D2DGraphics>( graphics, plotLeft, (float)y, plotRight, (float)y, Chart.ForeColor, 1f,
							D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
							D2DLineJoinStyle.Miter, null, 194, 174 );
						// The minor mark is half the length of the major mark (3 px against 6 px)
						// and sits midway toward the previous tick.
						if ( halfStep > 0d )
						{
							var minorY = (float)( y + halfStep );
							ChartUtilities.DrawStyledLine<D2DGraphics>( graphics, plotLeft, minorY, plotCenter, minorY, Chart.ForeColor, 1f,
								D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
								D2DLineJoinStyle.Miter, null, 237, 129 );
						}
					}
					// This updates even for skipped labels, so spacing is measured against the
					// previous tick rather than the previous drawn label.
					previousTop = textRect.top;
				}

				// While suspended, a filled box at the bottom shows a message in the black or
				// white inverse of ForeColor. CachedBounds records the box, offset into bounds
				// coordinates when subPart is set.
				if ( IsSuspended )
				{
					var messageSize = Chart.MeasureText( graphics,
						AverageTrueRangeIndicator.DisplayItemState.LookupString( 4, null, 371910558 ), Chart.Font );
					var messageRect = new D2DRect( target.left + 3f, target.bottom - messageSize.height - 9f,
						target.Width - 6f, messageSize.height + 6f );
					CachedBounds = subPart
						? new D2DRect( bounds.left + 3f, bounds.top + 3f, messageRect.Width, messageRect.Height )
						: messageRect;
					graphics.FillRectangle( messageRect, Chart.ForeColor );
					var bw = Chart.ForeColor.InverseBW();
					graphics.DrawText( AverageTrueRangeIndicator.DisplayItemState.LookupString( 0, null, 371910554 ), bw,
						Chart.Font, messageRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
						Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
						Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal,
						DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip );
				}

				graphics.PopClip();
				if ( subPart && renderTarget != null )
					renderTarget.EndRender();
			}
			catch ( Exception exRenderBackgroundGradient )
			{
				// Exceptions are passed to the chart's handler and are not rethrown.
				Chart?.HandleException( exRenderBackgroundGradient );
			}
		}
		#endregion
	}
}
