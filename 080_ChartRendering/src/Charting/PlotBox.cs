/*
 * Holds the state of one marked chart area and turns it into tooltip text. The state is a price
 * range and an index range kept inside a LineOnCloseRenderer.BarDrawState, plus a time range, a
 * scale value, a marker character, fill and border colors, and two rectangles. Same-named method
 * pairs read and write each value, though a few setters carry different names from their getters.
 * The formatting methods read this state through a SymbolSelection and the DataProvider resource
 * formats. The static helpers each forward a single call to the object they are given.
 */
using System;
using System.Globalization;
using System.IO;
using DataFeed;
using DevComponents.DotNetBar;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
	internal sealed class PlotBox
	{
		private DateTime startTime;
		private DateTime endTime;
		private double scale;
		private char marker;
		private D2DRect bounds;
		private D2DRect clipBounds;
		/// <summary>
		/// Shared backing store: the index, price and color accessors all read and write this one
		/// object rather than fields of their own.
		/// </summary>
		private LineOnCloseRenderer.BarDrawState barState;

		/// <summary>
		/// Returns the StartIndex of the bar state, not a count of items.
		/// </summary>
		public int Count()
        {
            return barState.StartIndex;
        }

		public void Count(int value)
        {
            barState.StartIndex = value;
        }

		/// <summary>
		/// Returns the EndIndex of the bar state.
		/// </summary>
		public int Position()
        {
            return barState.EndIndex;
        }

		public void Position(int value)
        {
            barState.EndIndex = value;
        }

		public double Minimum()
        {
            return barState.MinPrice;
        }

		public void Minimum(double value)
        {
            barState.MinPrice = value;
        }

		public double Maximum()
        {
            return barState.MaxPrice;
        }

		public void Maximum(double value)
        {
            barState.MaxPrice = value;
        }

		/// <summary>
		/// Averages the price range, e.g. 100 and 110 give 105. Before both ends are set, the
		/// constructor's infinities add to NaN.
		/// </summary>
		public double Midpoint()
        {
            return (Minimum() + Maximum()) * 0.5;
        }

		public DateTime StartTime()
        {
            return startTime;
        }

		public void StartTime(DateTime value)
        {
            startTime = value;
        }

		public DateTime EndTime()
        {
            return endTime;
        }

		public void EndTime(DateTime value)
        {
            endTime = value;
        }

		public double Scale()
        {
            return scale;
        }

		public void Scale(double value)
        {
            scale = value;
        }

		public char Marker()
        {
            return marker;
        }

		public void Marker(char value)
        {
            marker = value;
        }

		/// <summary>
		/// Reads the fill color, which is written through Background below.
		/// </summary>
		public D2DColor FillColor()
        {
            return barState.FillColor;
        }
		public void Background(D2DColor value)
        {
            barState.FillColor = value;
        }

		/// <summary>
		/// Reads the border color, which is written through BorderColor below.
		/// </summary>
		public D2DColor StrokeColor()
        {
            return barState.BorderColor;
        }
		public void BorderColor(D2DColor value)
        {
            barState.BorderColor = value;
        }

		public D2DRect Bounds()
        {
            return bounds;
        }

		public void Bounds(D2DRect value)
        {
            bounds = value;
        }

		/// <summary>
		/// Written through Viewport, not through a setter of the same name.
		/// </summary>
		public D2DRect ClipBounds()
		{
			return clipBounds;
		}
		public void Viewport(D2DRect value)
		{
			clipBounds = value;
		}

		/// <summary>
		/// Without a symbol the label is empty; otherwise the midpoint price is formatted by the
		/// symbol.
		/// </summary>
		public string GetPriceLabel(SymbolSelection symbol)
        {
            if (symbol == null)
			{
				return string.Empty; 
			}

			return symbol.GetPriceString(this.Midpoint());
        }

		/// <summary>
		/// Both locals are copied from StartTime because FormatDate takes its date by ref. The
		/// marker and the end time fill the other placeholders of the vertical-area format.
		/// </summary>
		public string FormatTimeRange()
        {
            DateTime firstDate = this.StartTime();
            DateTime firstTime = this.StartTime();

            return string.Format(DataProvider.Resources.Strings.VerticalAreaToolTipFormat,
                this.Marker().ToString(),
                OnPanelsIndexesChangedArgs.FormatDate(ref firstDate, AverageTrueRangeIndicator.DisplayItemState.LookupString(0, null, 371910441), 'ǡ', 419),
                OnPanelsIndexesChangedArgs.FormatDate(ref firstTime, OpenPositionSettingsExtensions.DecodeString(1, 9L, 1323761947), 'ű', 307),
                this.EndTime().ToString(OpenPositionSettingsExtensions.DecodeString(2, 13L, 1323761944)));
        }

		/// <summary>
		/// Fills the horizontal-area format with the marker and the midpoint price, or returns
		/// empty when there is no symbol.
		/// </summary>
		public string FormatSymbolLabel(SymbolSelection symbol)
        {
            if (symbol == null)
            {
                return string.Empty;
            }

            return string.Format(DataProvider.Resources.Strings.HorizontalAreaToolTipFormat,
                this.Marker().ToString(),                
                symbol.GetPriceString(this.Midpoint()));
        }

		public string FormatQuantity(SymbolSelection symbol)
        {
            if (symbol == null)
            {
                return string.Empty;
            }

            double blockSize = symbol.OrdersQuantityBlockSize;
            // A block size rejected by the validity check falls back to 1, so the rounding below
            // always has a usable step.
            if (!StockChartDX.Resources.Cursors.IsValidPriceValue(blockSize, 'Υ', 935))
            {
                blockSize = 1;
            }

            // Rounds the scale value against the block size, and the result is printed with two
            // decimals and invariant separators, e.g. 1234.5 becomes "1,234.50".
            double value = DrawingObjectBase.RoundToTick(this.Scale(), blockSize, 404, 'Ɗ');

            return value.ToString("N2", CultureInfo.InvariantCulture);
        }

		/// <summary>
		/// Starts with an inverted range (min +∞, max −∞, start at DateTime.MaxValue, end at
		/// MinValue), transparent colors and NaN rectangles, so nothing reads as set until the
		/// setters run.
		/// </summary>
		public PlotBox()
		{
			barState = new LineOnCloseRenderer.BarDrawState();
			barState.MinPrice = double.PositiveInfinity;
			barState.MaxPrice = double.NegativeInfinity;
			startTime = DateTime.MaxValue;
			endTime = DateTime.MinValue;
			marker = 'A';
			barState.FillColor = D2DColor.Transparent;
			barState.BorderColor = D2DColor.Transparent;
			bounds = D2DRect.NaN;
			clipBounds = D2DRect.NaN;
		}

		internal static void AddItems<TItems>(TItems items, BaseItem[] newItems, short key1, short key2) where TItems : SubItemsCollection
		{
			items.AddRange(newItems);
		}

		internal static float ScaleHeight(ref D2DRect rect, int key1, int key2)
		{
			return rect.Height;
		}

		internal static long ReadLong<TReader>(TReader reader, char key1, int key2) where TReader : BinaryReader
		{
			return reader.ReadInt64();
		}

		/// <summary>
		/// A plain holder for a line width, colors and a dash style, filled field by field after
		/// construction.
		/// </summary>
		internal sealed class DrawStyle
		{
			internal int Width;
			internal D2DColor Color;
			internal D2DDashStyle DashStyle;
			internal D2DColor FillColor;
			internal D2DColor OutlineColor;
			internal DrawStyle()
			{
			}
		}
	}
}
