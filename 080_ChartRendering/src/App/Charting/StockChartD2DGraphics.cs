/*
 * PriceBar holds one bar's price span, time span, code letter, colors and layout rectangles, and
 * turns them into display text through a SymbolSelection. Its constructor starts the span fields
 * at inverted extremes so that the first merged value replaces them. ShapeStyle carries stroke and
 * layout values for a drawn shape, along with a few static helpers that cast generic arguments to
 * string or read a depth item's price.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DataFeed;
using StockChartDX;
using StockChartDX.Resources;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed class PriceBar
    {
        public int Index { get; set; }

        public int Rank { get; set; }

        public double Low { get; set; }

        public double High { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public double Open { get; set; }

        public char Code { get; set; }

        public D2DColor Fill { get; set; }

        public D2DColor Highlight { get; set; }

        public D2DRect Bounds { get; set; }

        public D2DRect ClipRect { get; set; }

        /// <summary>
        /// Low starts at +infinity, High at -infinity, StartTime at MaxValue and EndTime at
        /// MinValue, so any real value compared against them wins. Bounds and ClipRect stay NaN
        /// until layout assigns them.
        /// </summary>
        public PriceBar()
        {
            Low = double.PositiveInfinity;
            High = double.NegativeInfinity;
            StartTime = DateTime.MaxValue;
            EndTime = DateTime.MinValue;
            Code = 'A';
            Fill = D2DColor.Transparent;
            Highlight = D2DColor.Transparent;
            Bounds = D2DRect.NaN;
            ClipRect = D2DRect.NaN;
        }

        /// <summary>
        /// Mean of the span, e.g. Low 10 and High 12 give 11. On an untouched bar, +infinity plus
        /// -infinity yields NaN.
        /// </summary>
        public double GetMidPrice()
        {
            return ( Low + High ) * 0.5;
        }

        /// <summary>
        /// A null selection yields an empty string instead of a price.
        /// </summary>
        public string FormatMidPrice( SymbolSelection selection )
        {
            if ( selection == null )
                return string.Empty;

            return selection.GetPriceString( GetMidPrice() );
        }

        public string FormatSummary()
        {
            // FormatDate takes the time by ref, so StartTime is copied into a local, and the copy
            // is reset before the second call so each call starts from the stored value.
            DateTime start = StartTime;
            string startText = OnHLineMovedEventArgs.FormatDate<string>( ref start, Images.DecodeString( typeof( IntrabarsVolumeParameters ), 5, 1336555860, 'S' ), 319, 356 );

            start = StartTime;
            string startTimeText = OnHLineMovedEventArgs.FormatDate<string>( ref start, SeriesStatistics.ReadString( null, 1993655777, 7 ), 155, 192 );

            string endText = EndTime.ToString( SeriesStatistics.ReadString( null, 1993655790, 8 ) );

            // The code letter becomes a one-character string and is the first format argument,
            // followed by the start date text, start time text and end time text.
            return string.Format( RealTimeVolumeRenderer.LookupText( '±', 1309737436, null, 1 ), new string( Code, 1 ), startText, startTimeText, endText );
        }

        /// <summary>
        /// Returns empty for a null selection; otherwise it formats the code letter together with
        /// the mid price as the selection renders it.
        /// </summary>
        public string FormatLabel( SymbolSelection selection )
        {
            if ( selection == null )
                return string.Empty;

            return string.Format( RaffRegressionDrawing.DecodeString( 4, 5, 1142944180, 0 ), new string( Code, 1 ), selection.GetPriceString( GetMidPrice() ) );
        }

        public string FormatQuantity( SymbolSelection selection )
        {
            if ( selection == null )
                return string.Empty;

            double blockSize = selection.OrdersQuantityBlockSize;
            // A block size that fails the usability check is replaced by 1 before scaling.
            if ( !OnRequestAddIndicatorArgs.IsUsableValue( blockSize, 'ʂ', '˃' ) )
                blockSize = 1d;

            double quantity = OnDeleteSeriesEventArgs.ScaleQuantity( Open, blockSize, 393, 475 );
            // Invariant culture keeps the decimal separator the same on every machine locale.
            return quantity.ToString( PriceAggregator.ResolveEncodedString( 1481494002, null, 3 ), CultureInfo.InvariantCulture );
        }
    }

    internal sealed class ShapeStyle
    {
        public int Mode { get; set; }

        public double Weight { get; set; }

        public double Offset { get; set; }

        public double Radius { get; set; }

        public D2DColor Stroke { get; set; }

        public D2DColor Backdrop { get; set; }

        public D2DRect Frame { get; set; }

        public ShapeStyle()
        {
            Backdrop = D2DColor.Transparent;
        }

        /// <summary>
        /// Mean of Weight and Offset, e.g. 2 and 4 give 3.
        /// </summary>
        public double GetMidValue()
        {
            return ( Weight + Offset ) * 0.5;
        }

        internal static string SanitizeName<T0, T1>( T1 text, T0 replacement, int key, short check ) where T0 : class where T1 : class
        {
            // The arguments are cast through object to string, so a non-string argument throws
            // InvalidCastException, while null passes through as null.
            return calneVo.Extensions.RemoveInvalidFilePathCharacters( (string)(object)text, (string)(object)replacement );
        }

        internal static double GetItemPrice<T0>( T0 item, char key, int check ) where T0 : MarketDepthItem
        {
            return item.Price;
        }

        internal static bool TextEndsWith<T0, T1>( T0 text, T1 suffix, char key, int check ) where T0 : class where T1 : class
        {
            return ( (string)(object)text ).EndsWith( (string)(object)suffix );
        }

        /// <summary>
        /// Groups line segments with their channel and tool state and the left and right padding
        /// used when laying them out.
        /// </summary>
        internal sealed class ItemGroup
        {
            internal List<LineSegment> Entries;
            internal ChannelState Provider;
            internal ToolState Descriptor;
            internal float LeftPadding;
            internal float RightPadding;
        }
    }
}
