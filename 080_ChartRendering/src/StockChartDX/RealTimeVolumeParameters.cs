/*
 * Holds a real-time volume overlay's options (drawing side, bar colour, maximum-volume colour and
 * whether values are shown) and copies, saves and reloads them. SaveBinaryWriter packs a marker, a
 * format number and the options into a buffer, which is written with a byte-count prefix.
 * FromStream reads the same fields back in that order.
 */
using System;
using unvell.D2DLib;
using System.IO;
using System.Runtime.Versioning;

namespace StockChartDX
{
	public class RealTimeVolumeParameters : VolumeOverlayParameters
	{
		// Obfuscated-string decoder: its table is not in the source, so it returns no text.
		internal static string DecodeString(char index, int seed, int key) => string.Empty;
		internal static string DecodeText(char index, int seed, int key) => string.Empty;
		internal static string LookupString(char index, int seed, int key) => string.Empty;

		public D2DColor Color = D2DColor.DodgerBlue;
		public D2DColor MaxVolumeColor = D2DColor.Yellow;
		public bool DisplayValues = true;
		public DrawSideEnum DrawSide { get; set; }

		public enum DrawSideEnum { Left, Right };

		public override VolumeOverlayParameters CreateCopy()
		{
			return
			new RealTimeVolumeParameters()
			{
				DrawSide = this.DrawSide,
				Color = this.Color,
				MaxVolumeColor = this.MaxVolumeColor,
				DisplayValues = this.DisplayValues
			};
		}

		public override void SaveBinaryWriter(BinaryWriter bw)
		{
			// A null writer makes saving do nothing rather than throw.
			if (bw == null) return;
			using (var ms = new MemoryStream())
			{
				using (var writer = new BinaryWriter(ms))
				{
					writer.Write(472292421);
					writer.Write(1);
					writer.Write((int)DrawSide);
					writer.Write(Color.ToInt());
					writer.Write(MaxVolumeColor.ToInt());
					writer.Write(DisplayValues);
				}
				KagiParameters.bwWriteBytesWithByteCountPrefix(bw, ms);
			}
		}

		internal static VolumeOverlayParameters FromStream(MemoryStream ms)
		{

			if (ms == null) return null;
			// Rewinds so reading starts at the marker even if the stream position was left at its
			// end.
			ms.Seek(0, SeekOrigin.Begin);
			VolumeOverlayParameters param;
			using (var reader = new BinaryReader(ms))
			{
				// A buffer that doesn't begin with the marker written on save yields null.
				if (reader.ReadAndCheckInt() != 472292421)
				{
					return null;
				}

				var Version = reader.ReadAndCheckInt();
				// Fields are read in the order SaveBinaryWriter writes them, so changing either
				// order breaks loading.
				param = new RealTimeVolumeParameters()
				{
					DrawSide = (DrawSideEnum)reader.ReadAndCheckInt(),
					Color = D2DColor.FromInt(reader.ReadAndCheckInt()),
					MaxVolumeColor = D2DColor.FromInt(reader.ReadInt32()),
					DisplayValues = reader.ReadBoolean()
				};
			}
			return param;
		}
	}
}
