/*
 * Holds the settings for drawing a candles-with-volume price style: up, down, shadow and outline
 * colors, an outline toggle, and the last-price line's visibility, color, width and dash style.
 * Four of these live in a shared ColorSet (fill, stroke, text and shown flag) and the rest in
 * plain fields. The constructor sets one fixed palette, while SetDefault chooses a palette from
 * the owner's background brightness. SaveBinaryWriter writes a signature, a version and every
 * setting in a fixed order, and ReadParameters reads them back in that same order, so the two
 * sequences must change together.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using unvell.D2DLib;

namespace StockChartDX
{
	public class CandlesVolumeParameters : PriceStyleParameters
	{
		/// <summary>
		/// Written first and checked first on read; any other leading value makes ReadParameters
		/// return null.
		/// </summary>
		private const int StreamSignature = 265563364;

		/// <summary>
		/// Written after the signature; ReadParameters reads this value and discards it.
		/// </summary>
		private const int StreamVersion = 1;

		private D2DColor downColor;

		private D2DColor upOutlineColor;

		private D2DColor downOutlineColor;

		private bool drawOutlines;

		private float lastPriceLineWidth;

		private D2DDashStyle lastPriceLineStyle;

		/// <summary>
		/// Backs UpColor (Fill), ShadowColor (Stroke), LastPriceLineColor (Text) and
		/// DrawLastPriceLine (IsShown); it is created in the constructor before any of those
		/// properties can be used.
		/// </summary>
		private Charting.ChartStyles.ColorSet colorSet;

		public D2DColor UpColor
		{
			get
			{
				return this.colorSet.Fill;
			}
			set
			{
				CandlesVolumeParameters candlesVolumeParameters = this;
				D2DColor d2DColor = value;
				candlesVolumeParameters.colorSet.Fill = d2DColor;
			}
		}

		public D2DColor DownColor
		{
			get
			{
				return this.downColor;
			}
			set
			{
				this.downColor = value;
			}
		}

		public D2DColor ShadowColor
		{
			get
			{
				return this.colorSet.Stroke;
			}
			set
			{
				CandlesVolumeParameters candlesVolumeParameters = this;
				D2DColor d2DColor = value;
				candlesVolumeParameters.colorSet.Stroke = d2DColor;
			}
		}

		public D2DColor UpOutlineColor
		{
			get
			{
				return this.upOutlineColor;
			}
			set
			{
				this.upOutlineColor = value;
			}
		}

		public D2DColor DownOutlineColor
		{
			get
			{
				return this.downOutlineColor;
			}
			set
			{
				this.downOutlineColor = value;
			}
		}

		public bool DrawOutlines
		{
			get
			{
				return this.drawOutlines;
			}
			set
			{
				this.drawOutlines = value;
			}
		}

		public bool DrawLastPriceLine
		{
			get
			{
				return this.colorSet.IsShown;
			}
			set
			{
				CandlesVolumeParameters candlesVolumeParameters = this;
				bool isShown = value;
				candlesVolumeParameters.colorSet.IsShown = isShown;
			}
		}

		public D2DColor LastPriceLineColor
		{
			get
			{
				return this.colorSet.Text;
			}
			set
			{
				CandlesVolumeParameters candlesVolumeParameters = this;
				D2DColor text = value;
				candlesVolumeParameters.colorSet.Text = text;
			}
		}

		public float LastPriceLineWidth
		{
			get
			{
				return this.lastPriceLineWidth;
			}
			set
			{
				this.lastPriceLineWidth = value;
			}
		}

		public D2DDashStyle LastPriceLineStyle
		{
			get
			{
				return this.lastPriceLineStyle;
			}
			set
			{
				this.lastPriceLineStyle = value;
			}
		}

		/// <summary>
		/// Outlines stay off because drawOutlines keeps its default of false; DrawLastPriceLine
		/// takes whatever IsShown a new ColorSet starts with.
		/// </summary>
		public CandlesVolumeParameters()
		{
			this.colorSet = new Charting.ChartStyles.ColorSet();
			this.colorSet.Fill = D2DColor.PaleGreen;
			this.downColor = D2DColor.Coral;
			this.colorSet.Stroke = D2DColor.White;
			this.upOutlineColor = D2DColor.White;
			this.downOutlineColor = D2DColor.White;
			this.colorSet.Text = D2DColor.Silver;
			this.lastPriceLineWidth = 2f;
			this.lastPriceLineStyle = D2DDashStyle.Dot;
		}

		/// <summary>
		/// Copies through the public properties, so the new instance's values are written into the
		/// ColorSet its own constructor created.
		/// </summary>
		public override PriceStyleParameters CreateCopy()
		{
			return new CandlesVolumeParameters
			{
				UpColor = this.UpColor,
				DownColor = this.DownColor,
				ShadowColor = this.ShadowColor,
				UpOutlineColor = this.UpOutlineColor,
				DownOutlineColor = this.DownOutlineColor,
				DrawOutlines = this.DrawOutlines,
				DrawLastPriceLine = this.DrawLastPriceLine,
				LastPriceLineColor = this.LastPriceLineColor,
				LastPriceLineWidth = this.LastPriceLineWidth,
				LastPriceLineStyle = this.LastPriceLineStyle
			};
		}

		public override void SetDefault(StockChartControl owner)
		{
			// A null owner leaves every setting unchanged.
			if (owner == null)
			{
				return;
			}
			D2DColor color = owner.BackGradientTop;
			int topLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref color, 409, 'ǭ');
			color = owner.BackGradientBottom;
			// Averages the top and bottom gradient luminances with integer division; for example
			// 200 and 60 give 130, which is above 127 and selects the light-background palette.
			int luminance = (topLuminance + OnChangeChartStyleParametersEventArgs.GetLuminance(ref color, 948, 'π')) / 2;
			bool lightBackground = luminance > 127;
			// Light backgrounds get colors built by MakeD2DColor, and dark backgrounds get the
			// named colors the constructor uses.
			this.UpOutlineColor = lightBackground ? Charting.ColorHelpers.MakeD2DColor(109, 155, 59, 131, 221) : D2DColor.Lime;
			this.DownOutlineColor = lightBackground ? Charting.ColorHelpers.MakeD2DColor(191, 0, 0, 470, 392) : D2DColor.Red;
			this.DrawOutlines = false;
			this.UpColor = lightBackground ? Charting.ColorHelpers.MakeD2DColor(57, 197, 57, 495, 433) : D2DColor.PaleGreen;
			this.DownColor = lightBackground ? Charting.ColorHelpers.MakeD2DColor(238, 88, 88, 524, 594) : D2DColor.Coral;
			this.ShadowColor = lightBackground ? D2DColor.Black : D2DColor.White;
			// Unlike the constructor, this turns the outlines and the last-price line off
			// explicitly.
			this.DrawLastPriceLine = false;
			this.LastPriceLineColor = D2DColor.Silver;
			this.LastPriceLineWidth = 2f;
			this.LastPriceLineStyle = D2DDashStyle.Dot;
		}

		/// <summary>
		/// A null writer makes this write nothing; otherwise the settings are first collected in a
		/// memory buffer, which WriteStream then passes to the outer writer.
		/// </summary>
		public override void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
			{
				return;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(memoryStream))
				{
					writer.Write(StreamSignature);
					writer.Write(StreamVersion);
					writer.Write(this.DrawLastPriceLine);
					writer.Write(this.LastPriceLineColor.ToInt());
					writer.Write(this.LastPriceLineWidth);
					writer.Write((int)this.LastPriceLineStyle);
					writer.Write(this.UpColor.ToInt());
					writer.Write(this.DownColor.ToInt());
					writer.Write(this.ShadowColor.ToInt());
					writer.Write(this.UpOutlineColor.ToInt());
					writer.Write(this.DownOutlineColor.ToInt());
					writer.Write(this.DrawOutlines);
					// Runs inside both using blocks, because disposing the inner writer also
					// closes the memory stream.
					Charting.DateTimeConversions.WriteStream(bw, memoryStream);
				}
			}
		}

		/// <summary>
		/// Rewinds first so reading starts at the signature whatever the stream's position;
		/// disposing the reader also closes the caller's stream, and a stream that ends too early
		/// makes BinaryReader throw.
		/// </summary>
		internal static PriceStyleParameters ReadParameters(MemoryStream stream)
		{
			if (stream == null)
			{
				return null;
			}
			stream.Seek(0L, SeekOrigin.Begin);
			using (BinaryReader reader = new BinaryReader(stream))
			{
				if (reader.ReadInt32() != StreamSignature)
				{
					return null;
				}
				// The version value is skipped; every record is read with the same field layout.
				reader.ReadInt32();
				return new CandlesVolumeParameters
				{
					DrawLastPriceLine = reader.ReadBoolean(),
					LastPriceLineColor = D2DColor.FromInt(reader.ReadInt32()),
					LastPriceLineWidth = reader.ReadSingle(),
					LastPriceLineStyle = (D2DDashStyle)reader.ReadInt32(),
					UpColor = D2DColor.FromInt(reader.ReadInt32()),
					DownColor = D2DColor.FromInt(reader.ReadInt32()),
					ShadowColor = D2DColor.FromInt(reader.ReadInt32()),
					UpOutlineColor = D2DColor.FromInt(reader.ReadInt32()),
					DownOutlineColor = D2DColor.FromInt(reader.ReadInt32()),
					DrawOutlines = reader.ReadBoolean()
				};
			}
		}

		/// <summary>
		/// The seed and key arguments are ignored; this only refreshes the control.
		/// </summary>
		internal static void RefreshControl<T0>(T0 control, short seed, int key) where T0 : Control
		{
			control.Refresh();
		}

		/// <summary>
		/// Performs a volatile read of the location, and the seed and key arguments are ignored.
		/// </summary>
		internal static int ReadVolatile(ref int location, short seed, char key)
		{
			return Volatile.Read(ref location);
		}

		/// <summary>
		/// Adds the given seconds to a copy of the date, leaving the referenced value unchanged;
		/// the key and seed arguments are ignored.
		/// </summary>
		internal static DateTime OffsetDateTime(ref DateTime dateTime, double seconds, char key, short seed)
		{
			return dateTime.AddSeconds(seconds);
		}

		/// <summary>
		/// Pairs a color with a width in two mutable fields.
		/// </summary>
		internal sealed class ColorWidthHolder
		{
			internal D2DColor HolderColor;

			internal float HolderWidth;

			internal ColorWidthHolder()
			{
			}
		}
	}
}
