using System.IO;

using unvell.D2DLib;
using Charting;

namespace StockChartDX
{
	/// <summary>
	/// Contains three line break price style parameters
	/// </summary>
	public class ThreeLineBreakParameters : PriceStyleParameters
	{
		internal static ulong MixState(ref ulong location, int key, int salt) => global::System.Threading.Volatile.Read(ref location);



		#region Fields

		/// <summary>
		/// Most settings live in this StyleState; only DownColor has its own field.
		/// </summary>
		VolumeByPriceParameters.StyleState duProp;
		private unvell.D2DLib.D2DColor downColor;

		#endregion //Fields


		#region Properties

		/// <summary>
		/// Gets or sets Number of lines
		/// </summary>
		public int NumLines
		{
			get
			{
				return duProp.priority;
			}
			set
			{
				// Values below 1 are ignored and the previous count stays.
				if ( value < 1 )
				{
					return;
				}
				duProp.priority = value;
			}
		}


		/// <summary>
		/// Gets or sets whether to draw last price line
		/// </summary>
		public bool DrawLastPriceLine
		{
			get
			{
				return duProp.visible;
			}
			set
			{
				duProp.visible = value;
			}
		}


		/// <summary>
		/// Gets or sets last price line color
		/// </summary>
		public unvell.D2DLib.D2DColor LastPriceLineColor
		{
			get
			{
				return duProp.color;
			}
			set
			{
				duProp.color = value;
			}
		}


		/// <summary>
		/// Gets or sets last price line width
		/// </summary>
		public float LastPriceLineWidth
		{
			get
			{
				return duProp.thickness;
			}
			set
			{
				duProp.thickness = value;
			}
		}


		/// <summary>
		/// Gets or sets last price line style
		/// </summary>
		public unvell.D2DLib.D2DDashStyle LastPriceLineStyle
		{
			get
			{
				return duProp.dashStyle;
			}
			set
			{
				duProp.dashStyle = value;
			}
		}


		/// <summary>
		/// Gets or sets color for up-lines
		/// </summary>
		public unvell.D2DLib.D2DColor UpColor
		{
			get
			{
				return duProp.fillColor;
			}
			set
			{
				duProp.fillColor = value;
			}
		}


		/// <summary>
		/// Gets or sets color for down-bars
		/// </summary>
		public unvell.D2DLib.D2DColor DownColor
		{
			get
			{
				return downColor;
			}
			set
			{
				this.downColor = value;
			}
		}


		/// <summary>
		/// Gets or sets line borders color
		/// </summary>
		public unvell.D2DLib.D2DColor BorderColor
		{
			get
			{
				return duProp.outlineColor;
			}
			set
			{
				duProp.outlineColor = value;
			}
		}

		#endregion //Properties


		/// <summary>
		/// Create a copy
		/// </summary>
		/// <returns>PriceStyleParameters instance</returns>
		public override PriceStyleParameters CreateCopy ( )
		{
			ThreeLineBreakParameters copy = new ThreeLineBreakParameters ( );

			copy.DrawLastPriceLine = DrawLastPriceLine;
			// Goes through the setter, so the copy keeps the same rule that values below 1 are
			// ignored.
			copy.NumLines = NumLines;
			copy.LastPriceLineColor = LastPriceLineColor;
			copy.LastPriceLineWidth = LastPriceLineWidth;
			copy.LastPriceLineStyle = LastPriceLineStyle;
			copy.UpColor = UpColor;
			copy.DownColor = DownColor;
			copy.BorderColor = BorderColor;

			return copy;
		}


		/// <summary>
		/// Set default property values for the specified owner
		/// </summary>
		/// <param name="owner">Owner chart</param>
		public override void SetDefault ( StockChartControl owner )
		{
			if ( owner == null )
				return;

			D2DColor top = owner.BackGradientTop;
			int topLum = OnChangeChartStyleParametersEventArgs.GetLuminance ( ref top, 760, '\u028C' );
			D2DColor bottom = owner.BackGradientBottom;
			// Average of the two gradient luminances; above 127 the background counts as light.
			// For example, 200 and 100 give 150, so the darker up, down and border colours are
			// used.
			int lum = ( topLum +
				OnChangeChartStyleParametersEventArgs.GetLuminance ( ref bottom, 1015, '\u0383' ) ) / 2;

			// Unlike the constructor, the border colour here follows the background: black on
			// light, white on dark.
			NumLines = 3;
			DrawLastPriceLine = true;
			LastPriceLineColor = D2DColor.Silver;
			LastPriceLineWidth = 2;
			LastPriceLineStyle = unvell.D2DLib.D2DDashStyle.Dot;
			UpColor = ( lum > 127 ) ? ColorHelpers.MakeD2DColor ( 57, 197, 57, 304, 366 ) : D2DColor.PaleGreen;
			DownColor = ( lum > 127 ) ? ColorHelpers.MakeD2DColor ( 238, 88, 88, 452, 410 ) : D2DColor.Coral;
			BorderColor = ( lum > 127 ) ? D2DColor.Black : D2DColor.White;
		}


		/// <summary>
		/// Saves the object to BinaryWriter
		/// </summary>
		/// <param name="bw">BinaryWriter</param>
		public override void SaveBinaryWriter ( BinaryWriter bw )
		{
			if ( bw == null )
				return;

			using ( MemoryStream ms = new MemoryStream ( ) )
			{
				using ( BinaryWriter w = new BinaryWriter ( ms ) )
				{
					// Fixed marker checked by ReadParameters before any field is read; changing it
					// makes every saved record unreadable.
					w.Write ( 611151269 );
					w.Write ( 2 ); // version

					// Field order must match ReadParameters exactly, since fields are read back by
					// position with no names or lengths.
					w.Write ( NumLines );
					w.Write ( DrawLastPriceLine );
					w.Write ( LastPriceLineColor.ToInt ( ) );
					w.Write ( LastPriceLineWidth );
					w.Write ( ( int ) LastPriceLineStyle );
					w.Write ( UpColor.ToInt ( ) );
					w.Write ( DownColor.ToInt ( ) );
					w.Write ( BorderColor.ToInt ( ) );

					// The record is built in a separate memory stream first and then handed to the
					// caller's writer as one block.
					DateTimeConversions.WriteStream ( bw, ms );
				}
			}
		}


		/// <summary>
		/// Loads the object from a memory stream
		/// </summary>
		/// <param name="ms">Stream holding the saved parameters</param>
		internal static PriceStyleParameters ReadParameters ( MemoryStream ms )
		{
			// A null stream yields null, as does a record whose leading marker does not match.
			if ( ms == null )
				return null;

			// Rewinds the stream so the marker is read from the start whatever its position.
			ms.Seek ( 0L, SeekOrigin.Begin );

			using ( BinaryReader br = new BinaryReader ( ms ) )
			{
				if ( br.ReadInt32 ( ) != 611151269 )
				{
					return null;
				}

				int version = br.ReadInt32 ( );
				ThreeLineBreakParameters param = new ThreeLineBreakParameters ( );

				// A stored count below 1 is dropped by the NumLines setter, leaving the default of
				// 3.
				param.NumLines = br.ReadInt32 ( );
				param.DrawLastPriceLine = br.ReadBoolean ( );
				param.LastPriceLineColor = D2DColor.FromInt ( br.ReadInt32 ( ) );
				param.LastPriceLineWidth = br.ReadSingle ( );
				param.LastPriceLineStyle = ( unvell.D2DLib.D2DDashStyle ) ( br.ReadInt32 ( ) );
				param.UpColor = D2DColor.FromInt ( br.ReadInt32 ( ) );
				param.DownColor = D2DColor.FromInt ( br.ReadInt32 ( ) );

				// Version 1 records end after DownColor; for them BorderColor keeps the
				// constructor default, Coral, rather than the background-based default.
				if ( version > 1 )
				{
					param.BorderColor = D2DColor.FromInt ( br.ReadInt32 ( ) );
				}

				return param;
			}
		}


		/// <summary>
		/// Default contructor
		/// </summary>
		public ThreeLineBreakParameters ( )
		{
			// StyleState is filled in field by field, so every setting gets a value even before
			// SetDefault runs.
			this.duProp = new VolumeByPriceParameters.StyleState ( );

			int numLines = 3;
			this.duProp.priority = numLines;

			bool drawLastPriceLine = true;
			this.duProp.visible = drawLastPriceLine;

			unvell.D2DLib.D2DColor lastPriceLineColor = unvell.D2DLib.D2DColor.Silver;
			this.duProp.color = lastPriceLineColor;

			float lastPriceLineWidth = 2;
			this.duProp.thickness = lastPriceLineWidth;

			unvell.D2DLib.D2DDashStyle lastPriceLineStyle = unvell.D2DLib.D2DDashStyle.Dot;
			this.duProp.dashStyle = lastPriceLineStyle;

			unvell.D2DLib.D2DColor upColor = unvell.D2DLib.D2DColor.PaleGreen;
			this.duProp.fillColor = upColor;

			// Kept outside StyleState, matching the DownColor property.
			this.downColor = unvell.D2DLib.D2DColor.Coral;

			unvell.D2DLib.D2DColor borderColor = unvell.D2DLib.D2DColor.Coral;
			this.duProp.outlineColor = borderColor;
		}
	}
}
