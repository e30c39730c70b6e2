/*
 * Holds the settings for an imbalance candle price style, supplies defaults, and saves and loads
 * them as binary. Some properties keep their own fields, while others are stored in members of the
 * style field whose names differ from theirs, so all access should go through the properties. The
 * constructor sets starting values, SetDefault resets them to suit the owner's background
 * brightness, and CreateCopy copies them property by property. SaveBinaryWriter writes a marker, a
 * format number and then each setting in a fixed order, and Deserialize must read them back in
 * exactly that order.
 */
using System.IO;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
	public class CandlesImbalanceParameters : PriceStyleParameters
	{
		private bool showSupportResistanceZones;

		private SupportResistanceZonesLength srZonesLength;

		private int srLengthBars;

		private D2DColor sellColor;

		private D2DColor downColor;

		private D2DColor shadowColor;

		private bool drawLastPriceLine;

		private D2DColor lastPriceLineColor;

		/// <summary>
		/// Backs ImbalanceRatio (Thickness), TickGrouping (Margin),
		/// SupportResistanteConsecutiveImbalance (Padding), BuyColor (FillColor), ImbalanceColor
		/// (BorderColor), the two outline colors (ShadowColor, TextColor), UpColor
		/// (HighlightColor), LastPriceLineWidth (Opacity) and LastPriceLineStyle (StrokeStyle).
		/// </summary>
		private Charting.DepthLevel.ChartStyle style;

		public double ImbalanceRatio
		{
			get
			{
				return style.Thickness;
			}
			set
			{
				style.Thickness = value;
			}
		}

		public int TickGrouping
		{
			get
			{
				return style.Margin;
			}
			set
			{
				style.Margin = value;
			}
		}

		public bool ShowSupportResistanceZones
		{
			get
			{
				return showSupportResistanceZones;
			}
			set
			{
				showSupportResistanceZones = value;
			}
		}

		public int SupportResistanteConsecutiveImbalance
		{
			get
			{
				return style.Padding;
			}
			set
			{
				style.Padding = value;
			}
		}

		public SupportResistanceZonesLength SRZonesLength
		{
			get
			{
				return srZonesLength;
			}
			set
			{
				srZonesLength = value;
			}
		}

		public int SRLengthBars
		{
			get
			{
				return srLengthBars;
			}
			set
			{
				srLengthBars = value;
			}
		}

		public D2DColor BuyColor
		{
			get
			{
				return style.FillColor;
			}
			set
			{
				style.FillColor = value;
			}
		}

		public D2DColor SellColor
		{
			get
			{
				return sellColor;
			}
			set
			{
				sellColor = value;
			}
		}

		public D2DColor ImbalanceColor
		{
			get
			{
				return style.BorderColor;
			}
			set
			{
				style.BorderColor = value;
			}
		}

		public D2DColor CandleUpOutlineColor
		{
			get
			{
				return style.ShadowColor;
			}
			set
			{
				style.ShadowColor = value;
			}
		}

		public D2DColor CandleDownOutlineColor
		{
			get
			{
				return style.TextColor;
			}
			set
			{
				style.TextColor = value;
			}
		}

		public D2DColor UpColor
		{
			get
			{
				return style.HighlightColor;
			}
			set
			{
				style.HighlightColor = value;
			}
		}

		public D2DColor DownColor
		{
			get
			{
				return downColor;
			}
			set
			{
				downColor = value;
			}
		}

		public D2DColor ShadowColor
		{
			get
			{
				return shadowColor;
			}
			set
			{
				shadowColor = value;
			}
		}

		public bool DrawLastPriceLine
		{
			get
			{
				return drawLastPriceLine;
			}
			set
			{
				drawLastPriceLine = value;
			}
		}

		public D2DColor LastPriceLineColor
		{
			get
			{
				return lastPriceLineColor;
			}
			set
			{
				lastPriceLineColor = value;
			}
		}

		public float LastPriceLineWidth
		{
			get
			{
				return style.Opacity;
			}
			set
			{
				style.Opacity = value;
			}
		}

		public D2DDashStyle LastPriceLineStyle
		{
			get
			{
				return style.StrokeStyle;
			}
			set
			{
				style.StrokeStyle = value;
			}
		}

		/// <summary>
		/// Matches what SetDefault picks when the averaged luminance is 127 or less, with three
		/// differences: both outline colors are Transparent instead of Lime and Red, and
		/// srZonesLength and drawLastPriceLine are left at their type defaults.
		/// </summary>
		public CandlesImbalanceParameters()
		{
			style.Thickness = 3.0;
			style.Margin = 1;
			showSupportResistanceZones = true;
			style.Padding = 3;
			srLengthBars = 30;
			style.FillColor = D2DColor.PaleGreen;
			sellColor = D2DColor.Coral;
			style.BorderColor = D2DColor.DodgerBlue;
			style.ShadowColor = D2DColor.Transparent;
			style.TextColor = D2DColor.Transparent;
			style.HighlightColor = D2DColor.PaleGreen;
			downColor = D2DColor.Coral;
			shadowColor = D2DColor.White;
			lastPriceLineColor = D2DColor.Silver;
			style.Opacity = 2f;
			style.StrokeStyle = D2DDashStyle.Dot;
		}

		/// <summary>
		/// Builds a fresh instance and copies every property through its setter, so values in style
		/// and in plain fields both reach the copy. A new property must be added here too, or the
		/// copy keeps the constructor's value.
		/// </summary>
		public override PriceStyleParameters CreateCopy()
		{
			CandlesImbalanceParameters candlesImbalanceParameters = new CandlesImbalanceParameters();
			candlesImbalanceParameters.ImbalanceRatio = ImbalanceRatio;
			candlesImbalanceParameters.TickGrouping = TickGrouping;
			candlesImbalanceParameters.ShowSupportResistanceZones = ShowSupportResistanceZones;
			candlesImbalanceParameters.SupportResistanteConsecutiveImbalance = SupportResistanteConsecutiveImbalance;
			candlesImbalanceParameters.SRZonesLength = SRZonesLength;
			candlesImbalanceParameters.SRLengthBars = SRLengthBars;
			candlesImbalanceParameters.BuyColor = BuyColor;
			candlesImbalanceParameters.SellColor = SellColor;
			candlesImbalanceParameters.ImbalanceColor = ImbalanceColor;
			candlesImbalanceParameters.CandleUpOutlineColor = CandleUpOutlineColor;
			candlesImbalanceParameters.CandleDownOutlineColor = CandleDownOutlineColor;
			candlesImbalanceParameters.UpColor = UpColor;
			candlesImbalanceParameters.DownColor = DownColor;
			candlesImbalanceParameters.ShadowColor = ShadowColor;
			candlesImbalanceParameters.DrawLastPriceLine = DrawLastPriceLine;
			candlesImbalanceParameters.LastPriceLineColor = LastPriceLineColor;
			candlesImbalanceParameters.LastPriceLineWidth = LastPriceLineWidth;
			candlesImbalanceParameters.LastPriceLineStyle = LastPriceLineStyle;
			return candlesImbalanceParameters;
		}

		public override void SetDefault(StockChartControl owner)
		{
			// A null owner leaves every current value unchanged.
			if (owner == null)
			{
				return;
			}
			D2DColor backGradientTop = owner.BackGradientTop;
			int topLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref backGradientTop, 999, 'Γ');
			D2DColor backGradientBottom = owner.BackGradientBottom;
			// Integer average of the top and bottom gradient luminances. For example, 200 and 101
			// give 150, which is above 127, so the MakeD2DColor colors and a Black shadow are
			// chosen. 120 and 100 give 110, which selects the named colors and a White shadow.
			int a = (topLuminance + OnChangeChartStyleParametersEventArgs.GetLuminance(ref backGradientBottom, 133, 'ñ')) / 2;
			ImbalanceRatio = 3.0;
			TickGrouping = 1;
			ShowSupportResistanceZones = true;
			SupportResistanteConsecutiveImbalance = 3;
			SRZonesLength = SupportResistanceZonesLength.ToChartEnd;
			SRLengthBars = 30;
			BuyColor = ((a > 127) ? ColorHelpers.MakeD2DColor(57, 197, 57, 575, 609) : D2DColor.PaleGreen);
			SellColor = ((a > 127) ? ColorHelpers.MakeD2DColor(238, 88, 88, 897, 991) : D2DColor.Coral);
			ImbalanceColor = D2DColor.DodgerBlue;
			CandleUpOutlineColor = ((a > 127) ? ColorHelpers.MakeD2DColor(109, 155, 59, 735, 641) : D2DColor.Lime);
			CandleDownOutlineColor = ((a > 127) ? ColorHelpers.MakeD2DColor(191, 0, 0, 924, 962) : D2DColor.Red);
			UpColor = ((a > 127) ? ColorHelpers.MakeD2DColor(57, 197, 57, 229, 187) : D2DColor.PaleGreen);
			DownColor = ((a > 127) ? ColorHelpers.MakeD2DColor(238, 88, 88, 235, 181) : D2DColor.Coral);
			ShadowColor = ((a > 127) ? D2DColor.Black : D2DColor.White);
			DrawLastPriceLine = false;
			LastPriceLineColor = D2DColor.Silver;
			LastPriceLineWidth = 2f;
			LastPriceLineStyle = D2DDashStyle.Dot;
		}

		public override void SaveBinaryWriter(BinaryWriter bw)
		{
			// A null writer makes this a no-op.
			if (bw == null)
			{
				return;
			}
			// Every value is first written to a private memory stream, so the whole block reaches
			// bw in one call at the end.
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(memoryStream))
				{
					// The marker and format number 2 come first. Deserialize rejects data whose
					// first value is not this marker, and it uses the number to decide whether the
					// last-price-line group follows.
					KagiParameters.WriteValue(writer, 310748321, 533, 'ɝ');
					KagiParameters.WriteValue(writer, 2, 45, 'e');
					AverageTrueRangeIndicator.DisplayItemState.WriteDouble(writer, ImbalanceRatio, 614, 'ɢ');
					KagiParameters.WriteValue(writer, TickGrouping, 903, 'Ϗ');
					OnFlatOpenPositionArgs.WriteFlag(writer, ShowSupportResistanceZones, 'ƣ', 'Ʋ');
					KagiParameters.WriteValue(writer, SupportResistanteConsecutiveImbalance, 625, 'ȹ');
					KagiParameters.WriteValue(writer, (int)SRZonesLength, 457, 'Ɓ');
					KagiParameters.WriteValue(writer, SRLengthBars, 352, 'Ĩ');
					// The first five colors go through SeriesBuffer.ColorToIndex, while the later
					// ones are written as raw ToInt values. Deserialize mirrors this split with
					// ColorFromInt and D2DColor.FromInt, so each color's form must match on both
					// sides.
					D2DColor color = BuyColor;
					KagiParameters.WriteValue(writer, SeriesBuffer.ColorToIndex(ref color, 'Ȃ', 615), 810, '͢');
					color = SellColor;
					KagiParameters.WriteValue(writer, SeriesBuffer.ColorToIndex(ref color, 'Ũ', 269), 873, '̡');
					color = ImbalanceColor;
					KagiParameters.WriteValue(writer, SeriesBuffer.ColorToIndex(ref color, '͇', 802), 250, '²');
					color = CandleUpOutlineColor;
					KagiParameters.WriteValue(writer, SeriesBuffer.ColorToIndex(ref color, '\u0085', 224), 304, 'Ÿ');
					color = CandleDownOutlineColor;
					KagiParameters.WriteValue(writer, SeriesBuffer.ColorToIndex(ref color, 'ϯ', 906), 824, 'Ͱ');
					color = UpColor;
					writer.Write(color.ToInt());
					color = DownColor;
					writer.Write(color.ToInt());
					color = ShadowColor;
					writer.Write(color.ToInt());
					// These four values must stay last, because data with a format number of 1 or
					// less ends before them.
					writer.Write(DrawLastPriceLine);
					color = LastPriceLineColor;
					writer.Write(color.ToInt());
					writer.Write(LastPriceLineWidth);
					writer.Write((int)LastPriceLineStyle);
					// Runs inside the using blocks, before disposing the writer closes
					// memoryStream.
					DateTimeConversions.WriteStream(bw, memoryStream);
				}
			}
		}

		internal static PriceStyleParameters Deserialize(MemoryStream stream)
		{
			// Returns null for a null stream, and also for a wrong marker below.
			if (stream == null)
			{
				return null;
			}
			// Rewinds first, so the caller's stream position does not matter. Disposing the
			// BinaryReader at the end also closes the stream.
			OnItemMouseEventArgs.SeekStream(stream, 0L, SeekOrigin.Begin, 'Ǥ', 399);
			using (BinaryReader binaryReader = new BinaryReader(stream))
			{
				if (RectangleTool.ReadSettings(binaryReader, 301, 322) != 310748321)
				{
					return null;
				}
				// Format number written by SaveBinaryWriter; it is checked after the initializer.
				int num = RectangleTool.ReadSettings(binaryReader, 656, 767);
				// The initializer assignments run in source order, which matches the write order.
				// Reordering them would shift every later read.
				CandlesImbalanceParameters candlesImbalanceParameters = new CandlesImbalanceParameters
				{
					ImbalanceRatio = AreaSeriesRenderer.ReadDoubleFrom(binaryReader, 'ɍ', 609),
					TickGrouping = RectangleTool.ReadSettings(binaryReader, 880, 799),
					ShowSupportResistanceZones = MathHelpers.ReadBooleanFrom(binaryReader, 865, 828),
					SupportResistanteConsecutiveImbalance = RectangleTool.ReadSettings(binaryReader, 154, 245),
					SRZonesLength = (SupportResistanceZonesLength)RectangleTool.ReadSettings(binaryReader, 920, 1015),
					SRLengthBars = RectangleTool.ReadSettings(binaryReader, 882, 797),
					BuyColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 182, 217), 520, 'ɨ'),
					SellColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 681, 710), 391, 'ǧ'),
					ImbalanceColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 621, 514), 593, 'ȱ'),
					CandleUpOutlineColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 290, 333), 131, 'ã'),
					CandleDownOutlineColor = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 1001, 902), 131, 'ã'),
					UpColor = D2DColor.FromInt(binaryReader.ReadInt32()),
					DownColor = D2DColor.FromInt(binaryReader.ReadInt32()),
					ShadowColor = D2DColor.FromInt(binaryReader.ReadInt32())
				};
				// For a format of 1 or less, these four settings keep the constructor values: no
				// line, Silver, width 2 and Dot style.
				if (num > 1)
				{
					candlesImbalanceParameters.DrawLastPriceLine = binaryReader.ReadBoolean();
					candlesImbalanceParameters.LastPriceLineColor = D2DColor.FromInt(binaryReader.ReadInt32());
					candlesImbalanceParameters.LastPriceLineWidth = binaryReader.ReadSingle();
					candlesImbalanceParameters.LastPriceLineStyle = (D2DDashStyle)binaryReader.ReadInt32();
				}
				// TickGrouping is the only range-checked value: a stored 0 or a negative value
				// becomes 1, and every other field is taken as read.
				if (candlesImbalanceParameters.TickGrouping < 1)
				{
					candlesImbalanceParameters.TickGrouping = 1;
				}
				return candlesImbalanceParameters;
			}
		}
	}
}
