/*
 * LabelDrawer draws a price tag at the left edge of the chart area. It draws a connector line from
 * the origin to a filled box holding the rounded price and an optional label. ProfileContext scans
 * the earliest share of a PriceAggregator's periods and merges their bar highs and lows into one
 * PriceRange.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    internal sealed partial class TpoProfileBuilder : ChartLayer
    {
        private sealed partial class LabelDrawer
        {
            internal void DrawLabel( double price, string label, D2DColor color )
            {
                // The Y position comes from the unrounded price; rounding below only affects the
                // displayed text.
                float priceY = Owner.ResolveCachedPrice( price, LevelOffsets );
                price = OpenPositionSettings.RoundPrice<SymbolSelection>( Context.ChartSelection().SymbolSelection, price, 'ǳ', 414 );

                string text = OnEndPanelResizeEventArgs.FormatPrice<SymbolSelection>( Context.ChartSelection().SymbolSelection, price, 263, 376 ) as string;

                // With a non-empty label, the label and the price text are combined into a single
                // string.
                if ( !UiControlHelper.IsNullOrEmptyText<string>( label, 123, 'p' ) )
                    text = HeikinAshiParameters.FormatText<object, string, object>( SeriesInfo.DecodeString( 7L, 636145148, 4 ), label, text, 'ƈ', 440 ) as string;

                D2DSize txtSize = Owner.Chart.MeasureText( Graphics, text, ControlStyleHelper.GetControlFont<Control>( Owner.Chart, 'ϧ', 990 ) );

                // The tag is drawn only when the text is narrower than LeftEdge; a text as wide or
                // wider returns without drawing anything.
                if ( !( txtSize.width < LeftEdge ) )
                    return;

                float halfHeight = txtSize.height * 0.5f;
                D2DColor textColor = ColorFactory.GetContrastColor( ref color, 334, 361 );

                // The box ends 4 units left of OriginX + LeftEdge and is centred on priceY. For
                // example, OriginX 0, LeftEdge 100 and width 60 give left 36.
                D2DRect rect = new D2DRect( OriginX + LeftEdge - txtSize.width - 4f, priceY - halfHeight, txtSize.width, txtSize.height );

                Graphics.DrawLine( OriginX, priceY, rect.left, priceY, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null );

                HeikinAshiRenderer.FillRectangleBody( Graphics, rect, color, 852, 781 );

                // Weight and style follow the chart font, and the text neither wraps nor leaves
                // the box.
                D2DWinFormExtensions.DrawText( Graphics, text, textColor, ControlStyleHelper.GetControlFont<Control>( Owner.Chart, 'È', 241 ), rect,
                    DWriteTextAlignment.Center,
                    DWriteParagraphAlignment.Center,
                    Owner.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    Owner.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal,
                    DWriteWordWrapping.NoWrap,
                    DWriteTextOptions.Clip );
            }
        }

        private sealed class ProfileContext
        {
            public PriceAggregator Source;
            public int Precision;

            internal PriceRange ComputeRange( double percent )
            {
                // Starts inverted, so if no period contributes, the returned range stays at
                // +infinity and -infinity.
                PriceRange range = new PriceRange( double.PositiveInfinity, double.NegativeInfinity );
                // The period count is rounded away from zero, e.g. Precision 30 and percent 25
                // give 7.5, which becomes 8 periods. Keys are sorted ascending and the lowest ones
                // are taken.
                int count = (int)Math.Round( Precision * percent / 100d, 0, MidpointRounding.AwayFromZero );

                foreach ( int key in Source.BarsByPeriod.Keys.OrderBy( k => k ).Take( count ) )
                {
                    ConcurrentDictionary<int, PriceBar> bars;
                    // The key can vanish from the concurrent dictionary between enumeration and
                    // lookup, so a failed lookup is treated as empty.
                    if ( !Source.BarsByPeriod.TryGetValue( key, out bars ) )
                        bars = null;

                    if ( bars == null || bars.Count <= 0 )
                        continue;

                    double high = bars.Max( kv => kv.Value.High );
                    double low = bars.Min( kv => kv.Value.Low );

                    range.Low = RectangleTool.CalculateLimit( range.Low, low, 407, 404 );
                    range.High = StyleFlags.GreaterOf( range.High, high, 'ȟ', 'ɯ' );
                }

                return range;
            }
        }
    }
}
