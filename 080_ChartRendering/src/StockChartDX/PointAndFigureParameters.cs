/*
 * Holds the settings for a Point and Figure price style: how the box size is found, which price
 * feeds it, the reversal count, the up and down colors and the stroke of the last price line.
 * SetDefault resets every value and picks the colors from the owner's background brightness.
 * SaveBinaryWriter writes a signature, a version number and the fields into a private memory
 * buffer, then passes that buffer to DateTimeConversions.WriteStream. ReadParameters reads the
 * fields back in the same order. The numeric setters ignore out-of-range values, so reading or
 * copying keeps the previous value when a stored number is invalid.
 */
using unvell.D2DLib;
using DataFeed;
using System.Drawing;
using System.IO;
using Charting;


namespace StockChartDX
{
	/// <summary> 
	/// Point and Figure style parameters
	/// </summary>  
	public partial class PointAndFigureParameters : PriceStyleParameters
	{
		internal static int GetThreadId(global::System.Threading.Thread thread, char key, char salt) => thread.ManagedThreadId;
		/// <summary>
		/// True when (x, y) lies inside a square around the point whose half-side is radius; for
		/// example, point (10,10), x=12, y=7, radius 3 gives |−2|≤3 and |3|≤3, so true.
		/// </summary>
		internal static bool HitTestPoint(ref global::unvell.D2DLib.D2DPoint point, float x, float y, int radius, int key, char salt) => global::System.Math.Abs(point.x - x) <= radius && global::System.Math.Abs(point.y - y) <= radius;
		internal static bool IsNearPoint(ref global::unvell.D2DLib.D2DPoint point, float x, float y, int radius, int key, char salt) => global::System.Math.Abs(point.x - x) <= radius && global::System.Math.Abs(point.y - y) <= radius;
		internal static bool IsPointNear(ref global::unvell.D2DLib.D2DPoint point, float x, float y, int radius, int key, char salt) => global::System.Math.Abs(point.x - x) <= radius && global::System.Math.Abs(point.y - y) <= radius;
		internal static bool ႨႣ(ref global::unvell.D2DLib.D2DPoint point, float x, float y, int radius, int key, char salt) => global::System.Math.Abs(point.x - x) <= radius && global::System.Math.Abs(point.y - y) <= radius;
		internal static void DrawStyledEllipse<T0>(T0 g, float x, float y, float width, float height, global::unvell.D2DLib.D2DColor color, float weight, global::unvell.D2DLib.D2DDashStyle dash, global::unvell.D2DLib.D2DCapStyle startCap, global::unvell.D2DLib.D2DCapStyle endCap, global::unvell.D2DLib.D2DCapStyle dashCap, global::unvell.D2DLib.D2DLineJoinStyle join, float[] dashes, int key, int salt) where T0 : global::unvell.D2DLib.D2DGraphics => g.DrawEllipse(x, y, width, height, color, weight, dash, startCap, endCap, dashCap, join, dashes);
		internal static void ExtractBarValues<T0>(T0 bar, ref global::System.DateTime time, ref double open, ref double high, ref double low, ref double close, ref double volume, int key, int salt) where T0 : global::DataFeed.BarInterface { time = bar.Date; open = bar.Open; high = bar.High; low = bar.Low; close = bar.Close; volume = bar.Volume; }

		/// <summary>
		/// Calculation modes for the box size. 
		/// </summary>
		public enum BoxSizeMode
		{
			Points,
			Percent,
			ATR,
		}

		public enum PriceSourceEnum
		{
			Close,
			HL,
		}

		/// <summary>
		/// ReadParameters compares the first Int32 of a stream with this value and returns null
		/// when they differ.
		/// </summary>
		const int StreamSignature = 653364466;

		/// <summary>
		/// These initial values match what SetDefault assigns, apart from the colors, which
		/// SetDefault picks from the background.
		/// </summary>
		BoxSizeMode _boxSizeMode = BoxSizeMode.ATR;
		PriceSourceEnum _priceSource;
		double _pointsBoxSize = 1;
		double _percentBoxSize = 1;

		D2DColor _upColor = D2DColor.PaleGreen;
		D2DColor _downColor = D2DColor.Coral;

		int _atrPeriods = 14;
		int _reversalSize = 3;

		bool _drawPriceLine = true;

		float PLW = 2;
		D2DColor _priceLineColor = D2DColor.Silver;
		D2DDashStyle _priceLineStyle = D2DDashStyle.Dot;

		/// <summary>
		/// Copies through the properties, so the setters' range checks run again; the source values
		/// already passed those checks, so the copy matches the original.
		/// </summary>
		public override PriceStyleParameters CreateCopy()
		{
			PointAndFigureParameters p = new PointAndFigureParameters();
			p.ATRPeriods = this.ATRPeriods;
			p.DrawLastPriceLine = this.DrawLastPriceLine;
			p.PercentBoxSize = this.PercentBoxSize;
			p.PointsBoxSize = this.PointsBoxSize;
			p.PriceSource = this.PriceSource;
			p.ReversalSize = this.ReversalSize;
			p.SizeMode = this.SizeMode;
			p.UpColor = this.UpColor;
			p.DownColor = this.DownColor;
			p.LastPriceLineColor = this.LastPriceLineColor;
			p.LastPriceLineWidth = this.LastPriceLineWidth;
			p.LastPriceLineStyle = this.LastPriceLineStyle;
			return p;
		}

		/// <summary>
		/// Sets the default values. 
		/// </summary>
		public override void SetDefault( StockChartControl owner )
		{
			// With no owner, nothing is reset and every current value is kept.
			if( owner == null )
				return;

			D2DColor top = owner.BackGradientTop;
			D2DColor bottom = owner.BackGradientBottom;
			// Averages the luminance of both gradient ends; a top of 200 and a bottom of 100 give
			// 150.
			int avg = (OnChangeChartStyleParametersEventArgs.GetLuminance( ref top, 394, 'Ǿ' ) + OnChangeChartStyleParametersEventArgs.GetLuminance( ref bottom, 321, 'ĵ' )) / 2;

			PercentBoxSize = 1;
			ATRPeriods = 14;
			PointsBoxSize = 1;
			ReversalSize = 3;
			  
			SizeMode = BoxSizeMode.ATR; 
			PriceSource = PriceSourceEnum.Close;

			DrawLastPriceLine = true;

			LastPriceLineColor = D2DColor.Silver;
			LastPriceLineWidth = 2;
			LastPriceLineStyle = D2DDashStyle.Dot; 

			// On a light background (average above 127) the darker, stronger green and red are
			// used; on a dark background the pale colors are used.
			UpColor = avg > 127 ? D2DColor.FromArgb( 57, 197, 57 ) : D2DColor.PaleGreen;
			DownColor = avg > 127 ? D2DColor.FromArgb( 238, 88, 88 ) : D2DColor.Coral;
		}

		/// <summary>
		/// Writes the parameters to the given writer.
		/// </summary>
		public override void SaveBinaryWriter( BinaryWriter bw )
		{
			if( bw == null )
				return;

			// The fields are first written into their own buffer, and the whole buffer is then
			// handed to DateTimeConversions.WriteStream together with the outer writer.
			using( MemoryStream ms = new MemoryStream() )
			{
				using( BinaryWriter w = new BinaryWriter( ms ) )
				{
					w.Write( StreamSignature );
					// This is the format version. Readers treat any value above 1 as meaning the
					// color and price-line fields follow.
					w.Write( 2 );
					// The write order here must match the read order in ReadParameters field for
					// field, or every later value is read from the wrong offset.
					w.Write( (int)SizeMode );
					w.Write( (int)PriceSource );
					w.Write( PointsBoxSize );
					w.Write( PercentBoxSize );
					w.Write( ATRPeriods );
					w.Write( ReversalSize );
					w.Write( DrawLastPriceLine );
					w.Write( UpColor.ToInt() );
					w.Write( DownColor.ToInt() );
					w.Write( LastPriceLineColor.ToInt() );
					w.Write( LastPriceLineWidth );
					w.Write( (int)LastPriceLineStyle );

					DateTimeConversions.WriteStream( bw, ms );
				}
			}
		}

		/// <summary>
		/// Reads parameters previously written by SaveBinaryWriter.
		/// </summary>
		internal static PriceStyleParameters ReadParameters( MemoryStream ms )
		{
			if( ms == null )
				return null;

			// Rewinds the buffer so reading always starts at the signature, wherever the caller
			// left the position.
			ms.Seek( 0, SeekOrigin.Begin );

			// Disposing the BinaryReader also closes the memory stream, so the caller cannot reuse
			// it afterwards.
			using( BinaryReader br = new BinaryReader( ms ) )
			{
				if( br.ReadInt32() != StreamSignature )
					return null;

				int version = br.ReadInt32();

				PointAndFigureParameters p = new PointAndFigureParameters();
				// The enum casts do no checking, so an unknown stored integer becomes an undefined
				// enum value.
				p.SizeMode = (BoxSizeMode)br.ReadInt32();
				p.PriceSource = (PriceSourceEnum)br.ReadInt32();
				// These values go through the validating setters, so a stored value out of range,
				// such as a box size of 0, leaves the constructor default in place.
				p.PointsBoxSize = br.ReadDouble();
				p.PercentBoxSize = br.ReadDouble();
				p.ATRPeriods = br.ReadInt32();
				p.ReversalSize = br.ReadInt32();
				p.DrawLastPriceLine = br.ReadBoolean();

				// A version 1 stream ends after DrawLastPriceLine, so its colors and line settings
				// keep their initial values of PaleGreen, Coral, Silver, width 2 and Dot.
				if( version > 1 )
				{
					p.UpColor = D2DColor.FromInt( br.ReadInt32() );
					p.DownColor = D2DColor.FromInt( br.ReadInt32() );
					p.LastPriceLineColor = D2DColor.FromInt( br.ReadInt32() );
					p.LastPriceLineWidth = br.ReadSingle();
					p.LastPriceLineStyle = (D2DDashStyle)br.ReadInt32();
				}

				return p;
			}
		}

		/// <summary>
		/// BoxSizeMode
		/// </summary>
		public BoxSizeMode SizeMode
		{
			get { return _boxSizeMode; }
			set { _boxSizeMode = value; }
		}
		
		/// <summary>
		/// PriceSourceEnum
		/// </summary>
		public PriceSourceEnum PriceSource
		{
			get { return _priceSource; }
			set { _priceSource = value; }
		}

		/// <summary>
		/// Points box size
		/// </summary>
		public double PointsBoxSize
		{
			get { return _pointsBoxSize; }
			set
			{
				// Zero or negative sizes are silently ignored; setting -5 leaves the previous
				// value, which is 1 at start.
				if( value <= 0 )
					return;

				_pointsBoxSize = value;
			}
		}

		/// <summary>
		/// Percent box size
		/// </summary>
		public double PercentBoxSize
		{
			get { return _percentBoxSize; }
			set
			{
				// Only values strictly between 0 and 100 are accepted; both 0 and 100 leave the
				// old value in place.
				if( value <= 0 )
					return;

				if( value >= 100 )
					return;

				_percentBoxSize = value;
			}
		}

		/// <summary>
		/// ATR period 
		/// </summary>
		public int ATRPeriods
		{
			get { return _atrPeriods; }
			set
			{
				// Fewer than two periods is rejected, so setting 1 keeps the current period count.
				if( value < 2 )
					return;

				_atrPeriods = value;
			}
		}

		/// <summary>
		/// Reversal size
		/// </summary>
		public int ReversalSize
		{
			get { return _reversalSize; }
			set
			{
				// The reversal count must be at least one box; 0 or a negative value keeps the old
				// count.
				if( value < 1 )
					return;

				_reversalSize = value;
			}
		}

		/// <summary>
		/// True if last price line should be drawn. 
		/// </summary>
		public bool DrawLastPriceLine
		{
			get { return _drawPriceLine; }
			set { _drawPriceLine = value; }
		}

		///<summary>
		/// Stroke spec for drawing last price line.
		/// </summary>
		public D2DColor LastPriceLineColor
		{
			get { return _priceLineColor; }
			set { _priceLineColor = value; }
		}

		/// <summary>
		/// The width is not checked, so any float, including zero or a negative number, is stored
		/// and saved as given.
		/// </summary>
		public float LastPriceLineWidth
		{
			get { return PLW; }
			set { PLW = value; }
		}

		public D2DDashStyle LastPriceLineStyle
		{
			get { return _priceLineStyle; }
			set { _priceLineStyle = value; }
		}

		/// <summary>
		/// UpColor 
		/// </summary>
		public D2DColor UpColor
		{
			get { return _upColor; }
			set { _upColor = value; }
		}

		public D2DColor DownColor
		{
			get { return _downColor; }
			set { _downColor = value; }
		} 
	}

}
