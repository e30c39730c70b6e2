using System.IO;
using System.Linq;
using unvell.D2DLib;

namespace StockChartDX
{
	/// <summary>
	/// Heikin Ashi Parameters
	/// </summary>
	public class HeikinAshiParameters : PriceStyleParameters
	{
		internal static float MeasureRectFactor(ref global::unvell.D2DLib.D2DRect rect, int key, char salt) => rect.Width;

		//--- Candle Body
		private D2DColor _upColor;
		/// <summary>
		/// Color of the body of rising candles
		/// </summary>
		public D2DColor UpColor
		{
			get { return _upColor; }
			set { _upColor = value; }
		}

		/// <summary>
		/// Falling body, shadow and last-price-line settings are not kept in their own fields but
		/// in this shared style object, reusing its stroke, fill, text color, width and dash slots.
		/// </summary>
		private SupportResistanceZonesLengthExtensions.ZoneDrawStyle _drawStyle = new SupportResistanceZonesLengthExtensions.ZoneDrawStyle();
		/// <summary>
		/// Color of the body of falling candles
		/// </summary>
		public D2DColor DownColor
		{
			get { return _drawStyle.StrokeColor; }
			set { _drawStyle.StrokeColor = value; }
		}

		/// <summary>
		/// Shadows color
		/// </summary>
		public D2DColor ShadowColor
		{
			get { return _drawStyle.FillColor; }
			set { _drawStyle.FillColor = value; }
		}

		//--- Outlines
		private D2DColor _upOutlineColor;
		/// <summary>
		/// Color of the outline of rising candles
		/// </summary>
		public D2DColor UpOutlineColor
		{
			get { return _upOutlineColor; }
			set { _upOutlineColor = value; }
		}

		private D2DColor _downOutlineColor;
		/// <summary>
		/// Color of the outline of falling candles
		/// </summary>
		public D2DColor DownOutlineColor
		{
			get { return _downOutlineColor; }
			set { _downOutlineColor = value; }
		}

		private bool _drawOutlines;
		/// <summary>
		/// Indicates whether outlines of the candle bodies must be drawn
		/// </summary>
		public bool DrawOutlines
		{
			get { return _drawOutlines; }
			set { _drawOutlines = value; }
		}

		//--- LastPriceLine
		private bool _drawLastPriceLine;
		/// <summary>
		/// Indicates whether the last price line is drawn
		/// </summary>
		public bool DrawLastPriceLine
		{
			get { return _drawLastPriceLine; }
			set { _drawLastPriceLine = value; }
		}

		/// <summary>
		/// Color of the last price line
		/// </summary>
		public D2DColor LastPriceLineColor
		{
			get { return _drawStyle.TextColor; }
			set { _drawStyle.TextColor = value; }
		}

		/// <summary>
		/// Width of the last price line in pixels
		/// </summary>
		public float LastPriceLineWidth
		{
			get { return _drawStyle.StrokeWidth; }
			set { _drawStyle.StrokeWidth = value; }
		}

		/// <summary>
		/// Dash style of the last price line
		/// </summary>
		public D2DDashStyle LastPriceLineStyle
		{
			get { return _drawStyle.DashStyle; }
			set { _drawStyle.DashStyle = value; }
		}

		/// <summary>
		/// Creates the object with its initial colors and line settings
		/// </summary>
		public HeikinAshiParameters()
		{
			UpColor = D2DColor.PaleGreen;
			DownColor = D2DColor.Coral;
			ShadowColor = D2DColor.White;
			UpOutlineColor = D2DColor.White;
			DownOutlineColor = D2DColor.White;
			LastPriceLineColor = D2DColor.Silver;
			LastPriceLineWidth = 2;
			LastPriceLineStyle = D2DDashStyle.Dot;
		}

		/// <summary>
		/// Creates a clone
		/// </summary>
		public override PriceStyleParameters CreateCopy()
		{
			// Every settable property is copied; a new property must be added here too or copies
			// will fall back to constructor values.
			return new HeikinAshiParameters
			{
				UpColor = UpColor,
				DownColor = DownColor,
				ShadowColor = ShadowColor,
				UpOutlineColor = UpOutlineColor,
				DownOutlineColor = DownOutlineColor,
				DrawOutlines = DrawOutlines,
				DrawLastPriceLine = DrawLastPriceLine,
				LastPriceLineColor = LastPriceLineColor,
				LastPriceLineWidth = LastPriceLineWidth,
				LastPriceLineStyle = LastPriceLineStyle
			};
		}
		/// <summary>
		/// Sets default parameters of the object
		/// </summary>
		public override void SetDefault(StockChartControl owner)
		{
			// Without an owner there is no background to inspect, so the current values are kept
			// unchanged.
			if (owner == null)
				return;

			// Average of the two background gradient brightness values; above 127 counts as a
			// light background and gets darker colors, otherwise brighter ones.
			int avColor = (owner.BackGradientTop.Brightness() + owner.BackGradientBottom.Brightness()) / 2;

			UpOutlineColor = avColor > 127
				? Charting.ColorHelpers.MakeD2DColor(109, 155, 59, 18, 76)
				: D2DColor.Lime;
			DownOutlineColor = avColor > 127
				? Charting.ColorHelpers.MakeD2DColor(191, 0, 0, 317, 355)
				: D2DColor.Red;
			// Outlines and the last-price line are always off after a reset, whatever the
			// background.
			DrawOutlines = false;
			UpColor = avColor > 127
				? Charting.ColorHelpers.MakeD2DColor(57, 197, 57, 676, 762)
				: D2DColor.PaleGreen;
			DownColor = avColor > 127
				? Charting.ColorHelpers.MakeD2DColor(238, 88, 88, 41, 119)
				: D2DColor.Coral;
			ShadowColor = avColor > 127
				? D2DColor.Black
				: D2DColor.White;

			DrawLastPriceLine = false;
			LastPriceLineColor = D2DColor.Silver;
			LastPriceLineWidth = 2;
			LastPriceLineStyle = D2DDashStyle.Dot;
		}
		/// <summary>
		/// Writes properties of the object using a BinaryWriter
		/// </summary>
		/// <param name="bw">BinaryWriter</param>
		public override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;
			MemoryStream msContainer = new MemoryStream();
			try
			{
				using (BinaryWriter _bw = new BinaryWriter(msContainer))
				{
					// The first int is a format tag that FromStream checks before reading; the
					// second is a version number that FromStream reads and skips. Changing either
					// value makes older saved data unreadable.
					_bw.Write(497555737);
					_bw.Write(1);

					// Field order here is the file format: bool, color int, float, int, then five
					// color ints and a final bool.
					_bw.Write(DrawLastPriceLine);
					_bw.Write(LastPriceLineColor.ToInt());
					_bw.Write(LastPriceLineWidth);
					_bw.Write((int)LastPriceLineStyle);

					_bw.Write(UpColor.ToInt());
					_bw.Write(DownColor.ToInt());
					_bw.Write(ShadowColor.ToInt());

					_bw.Write(UpOutlineColor.ToInt());
					_bw.Write(DownOutlineColor.ToInt());
					_bw.Write(DrawOutlines);

					// The fields are gathered in a separate memory stream and then handed to the
					// caller's writer in one call, so only the outer writer is touched once.
					Charting.DateTimeConversions.WriteStream(bw, msContainer);
				}
			}
			finally
			{
				if (msContainer != null)
					msContainer.Dispose();
			}
		}
		/// <summary>
		/// Creates an object reading properties from a MemoryStream using a BinaryReader
		/// </summary>
		/// <param name="ms">MemoryStream with PriceStyleParameters data</param>
		internal static PriceStyleParameters FromStream(MemoryStream ms)
		{
			if (ms == null)
				return null;

			object psp = null;
			// Reading starts from the beginning no matter where the stream was left positioned.
			ms.Seek(0, SeekOrigin.Begin);
			// Disposing the reader also closes the supplied stream, so it cannot be reused after
			// this call.
			using (BinaryReader _br = new BinaryReader(ms))
			{
				// A stream that does not start with the tag yields null instead of throwing, so
				// callers must handle a null result.
				if (_br.ReadInt32() != 497555737)
					return psp as PriceStyleParameters;
				_br.ReadInt32();
				// Object initializer members run in source order, so this field order must match
				// the write order in SaveBinaryWriter exactly; reordering either side shifts every
				// later value.
				psp = new HeikinAshiParameters
				{
					DrawLastPriceLine = _br.ReadBoolean(),
					LastPriceLineColor = unvell.D2DLib.D2DColor.FromInt(_br.ReadInt32()),
					LastPriceLineWidth = _br.ReadSingle(),
					LastPriceLineStyle = (unvell.D2DLib.D2DDashStyle)_br.ReadInt32(),

					UpColor = unvell.D2DLib.D2DColor.FromInt(_br.ReadInt32()),
					DownColor = unvell.D2DLib.D2DColor.FromInt(_br.ReadInt32()),
					ShadowColor = unvell.D2DLib.D2DColor.FromInt(_br.ReadInt32()),

					UpOutlineColor = unvell.D2DLib.D2DColor.FromInt(_br.ReadInt32()),
					DownOutlineColor = unvell.D2DLib.D2DColor.FromInt(_br.ReadInt32()),
					DrawOutlines = _br.ReadBoolean()
				};
			}
			return psp as PriceStyleParameters;
		}
	}
}
