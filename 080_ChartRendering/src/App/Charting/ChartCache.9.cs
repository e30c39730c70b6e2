/*
 * Paints one chart panel's background and contents with a Direct2D graphics object. It builds the
 * panel rectangle from ChartTop, Bottom and the chart width, stores it in Bounds, and fills it
 * with a vertical gradient or a solid color. It then clips to the area left of the price scale and
 * may draw a separator. Unless the panel is minimized, it draws scales when indicator series
 * exist, then back-order objects, items by id, series and front-order objects. Exceptions go to
 * the chart's console, and BlockPaint is cleared on any exit after the initial null check.
 */
using System;
using System.Linq;
using unvell.D2DLib;

namespace App.Charting {
	internal sealed partial class ChartCache : IDisposable {
		private void DrawPanelBackground ( D2DGraphics a ) {
			if ( a == null || Chart == null ) {
				return;
			}
			try {
				var backRect = new D2DRect ( ) ;
				// With separators the fill starts Margin below ChartTop, leaving a gap; for
				// example, ChartTop 100 and Margin 4 give a top of 104.
				if ( Chart.ShowPanelSeparators ) {
					backRect.top = ( float ) ( ChartTop + Margin ) ;
				} else {
					backRect.top = ( float ) ChartTop ;
				}
				backRect.bottom = ( float ) Bottom ;
				backRect.left = 0f ;
				backRect.right = Chart.ChartWidth ;
				// Bounds keeps this rectangle because later steps pass it by ref to
				// MeasureRectScale.
				Bounds = backRect ;

				// An even ActiveCount runs the gradient from the top color to the bottom color,
				// and an odd one reverses it. The brush spans ChartTop to Bottom, not
				// backRect.top, so with separators the gradient starts above the filled area.
				if ( ActiveCount % 2 == 0 ) {
					if ( ReferenceLineState.AreColorsDifferent ( Chart.BackGradientTop , Chart.BackGradientBottom , 55 , 's' ) ) {
						var stops = new D2DGradientStop [ ] { new D2DGradientStop ( 0f , Chart.BackGradientTop ) , new D2DGradientStop ( 1f , Chart.BackGradientBottom ) } ;
						using ( var brush = HeatmapPriceStyle.CreateGradientBrush<D2DDevice> ( Chart.Device , new D2DPoint ( 0f , ( float ) ChartTop ) , new D2DPoint ( 0f , ( float ) Bottom ) , stops , default ( D2DGradientExtendMode ) , default ( D2DGradientGamma ) , 'ʣ' , '˄' ) as D2DLinearGradientBrush ) {
							PriceRange.FillRectangle<D2DBrush , D2DGraphics> ( a , backRect , brush , '\u0016' , 99 ) ;
						}
					} else {
						// When the two colors are not different enough for a gradient, the top
						// color is used as a solid fill.
						HeikinAshiRenderer.FillRectangleBody<D2DGraphics> ( a , backRect , Chart.BackGradientTop , 745 , 688 ) ;
					}
				} else {
					if ( ReferenceLineState.AreColorsDifferent ( Chart.BackGradientTop , Chart.BackGradientBottom , 337 , 'ĕ' ) ) {
						var stops = new D2DGradientStop [ ] { new D2DGradientStop ( 0f , Chart.BackGradientBottom ) , new D2DGradientStop ( 1f , Chart.BackGradientTop ) } ;
						using ( var brush = HeatmapPriceStyle.CreateGradientBrush<D2DDevice> ( Chart.Device , new D2DPoint ( 0f , ( float ) ChartTop ) , new D2DPoint ( 0f , ( float ) Bottom ) , stops , default ( D2DGradientExtendMode ) , default ( D2DGradientGamma ) , 'Ǔ' , 'ƴ' ) as D2DLinearGradientBrush ) {
							PriceRange.FillRectangle<D2DBrush , D2DGraphics> ( a , backRect , brush , 'ʉ' , 764 ) ;
						}
					} else {
						HeikinAshiRenderer.FillRectangleBody<D2DGraphics> ( a , backRect , Chart.BackGradientTop , 382 , 295 ) ;
					}
				}

				// Series values are checked only when no key matched.
				bool hasIndicators = Series.Keys.Any ( FilterCache.Instance.MatchesTypeName ) ;
				if ( !hasIndicators ) {
					hasIndicators = Series.Values.Any ( FilterCache.Instance.IsIndicatorSeries ) ;
				}

				D2DRect plotRect = RenderPlotArea ( a ) ;
				var clip = new D2DRect ( ) ;
				clip.left = backRect.left ;
				clip.top = backRect.top ;
				// The clip leaves out the price scale on the right; for example, a width of 800
				// with a scale of 60 gives a right edge of 740.
				clip.right = backRect.right - Chart.PriceScaleWidth ;
				clip.bottom = backRect.bottom ;
				// PopClip sits in the finally so the clip stays paired even after the early
				// returns below or an exception.
				a.PushClip ( clip ) ;
				try {
					// Either failed check ends drawing with only the background painted, but the
					// clip is still popped and BlockPaint is still cleared.
					if ( !( ChartState.MeasureRectScale ( ref plotRect , '˾' , 680 ) > 0f ) ) {
						return;
					}
					if ( !( ChartState.MeasureRectScale ( ref plotRect , 'ω' , 924 ) > 0f ) ) {
						return;
					}
					if ( Chart.ShowPanelSeparators ) {
						// The separator is one pixel high, one pixel above the bottom, and stops
						// at the price scale.
						a.DrawLine ( backRect.left , backRect.bottom - 1f , backRect.right - Chart.PriceScaleWidth , backRect.bottom - 1f , Chart.HorizontalSeparatorColor , 1f ) ;
					}
					// A minimized panel shows only its background and separator.
					if ( PanelStatus == StockChartDX.ChartPanelStatus.Minimized ) {
						return;
					}
					if ( hasIndicators ) {
						ChartState.MeasureRectScale ( ref Bounds , 'ɸ' , 558 ) ;
						ChartState.MeasureRectScale ( ref ClipRect , 'ʸ' , 750 ) ;
						var scaleRect = new D2DRect ( ) ;
						scaleRect.top = Bounds.top ;
						scaleRect.bottom = Bounds.bottom ;
						scaleRect.left = 0f ;
						// The scale rectangle's size is the difference of values measured on
						// Bounds and ClipRect, less one.
						RaffRegressionDrawing.SetRectSize ( ref scaleRect , ChartState.MeasureRectScale ( ref Bounds , 'ƚ' , 460 ) - ChartState.MeasureRectScale ( ref ClipRect , 'ű' , 295 ) - 1f , 'ɉ' , 598 ) ;
						// The price scale result is passed on to the time scale.
						int scaleResult = Chart.DrawBorderAndPriceScale ( a , scaleRect ) ;
						Chart.DrawTimeScale ( a , scaleRect , scaleResult ) ;
						Chart.DrawScaleOverlay ( a , scaleRect ) ;
					}

					// Back-order pass: areas, permitted overlays, drawings and annotations are
					// drawn under the series.
					foreach ( var entry in Areas ) {
						var item = entry.Value ;
						if ( item != null && item.ZOrder == StockChartDX.ZOrder.zOrderBack ) {
							item.Draw ( a ) ;
						}
					}
					if ( StockChartDX.PriceStyleEnumExtensions.CanDrawObjects ( Chart.PriceStyle ) ) {
						foreach ( var entry in Overlays ) {
							var item = entry.Value ;
							if ( item != null && item.ZOrder == StockChartDX.ZOrder.zOrderBack ) {
								item.Draw ( a ) ;
							}
						}
					}
					foreach ( var entry in Drawings ) {
						var item = entry.Value ;
						if ( item != null && item.ZOrder == StockChartDX.ZOrder.zOrderBack ) {
							item.Draw ( a ) ;
						}
					}
					foreach ( var entry in AnnotationObjects ) {
						var item = entry.Value ;
						if ( item != null && item.ZOrder == StockChartDX.ZOrder.zOrderBack ) {
							item.Draw ( a ) ;
						}
					}
					// Items by id and series are drawn whatever their ZOrder, between the back and
					// front passes.
					foreach ( var entry in ItemsById ) {
						var item = entry.Value ;
						if ( item != null ) {
							item.Draw ( a ) ;
						}
					}
					foreach ( var entry in Series ) {
						var item = entry.Value ;
						if ( item != null ) {
							item.Draw ( a , false ) ;
						}
					}

					// The front pass repeats the back pass order so these objects paint over the
					// series.
					foreach ( var entry in Areas ) {
						var item = entry.Value ;
						if ( item != null && item.ZOrder == StockChartDX.ZOrder.zOrderFront ) {
							item.Draw ( a ) ;
						}
					}
					if ( StockChartDX.PriceStyleEnumExtensions.CanDrawObjects ( Chart.PriceStyle ) ) {
						foreach ( var entry in Overlays ) {
							var item = entry.Value ;
							if ( item != null && item.ZOrder == StockChartDX.ZOrder.zOrderFront ) {
								item.Draw ( a ) ;
							}
						}
					}
					foreach ( var entry in Drawings ) {
						var item = entry.Value ;
						if ( item != null && item.ZOrder == StockChartDX.ZOrder.zOrderFront ) {
							item.Draw ( a ) ;
						}
					}
					foreach ( var entry in AnnotationObjects ) {
						var item = entry.Value ;
						if ( item != null && item.ZOrder == StockChartDX.ZOrder.zOrderFront ) {
							item.Draw ( a ) ;
						}
					}
				} finally {
					a.PopClip ( ) ;
				}
			} catch ( Exception exc ) {
				// The exception is reported and not rethrown, so a failed paint does not reach the
				// caller.
				Chart?.ReportExceptionToConsole ( exc ) ;
			} finally {
				if ( Chart != null ) {
					Chart.BlockPaint = false ;
				}
			}
		}
	}
}
