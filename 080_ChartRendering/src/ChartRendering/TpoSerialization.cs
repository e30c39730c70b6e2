using System;
using System.IO;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal static class TpoSerialization
	{
		internal static void WriteTpoReferenceLine(this BinaryWriter writer, TPOOptionsReferenceLine line)
		{
			if (writer == null)
			{
				return;
			}
			// A true flag stands for a null line, so the reader can return null without reading a
			// body.
			if (line == null)
			{
				FibonacciTimeZonesTool.WriteFlagged<BinaryWriter>(writer, true, 'v', 65);
				return;
			}
			// A false flag is written first, followed by the line's own data.
			FibonacciTimeZonesTool.WriteFlagged<BinaryWriter>(writer, false, 'Ŏ', 377);
			line.SaveTo(writer);
		}

		internal static void WriteTpoParameters(this BinaryWriter writer, TPOParameters parameters)
		{
			if (writer == null)
			{
				return;
			}
			// Nulls are flagged as for reference lines so the stream keeps one layout for every
			// record.
			if (parameters == null)
			{
				FibonacciTimeZonesTool.WriteFlagged<BinaryWriter>(writer, true, 'ɑ', 614);
				return;
			}
			FibonacciTimeZonesTool.WriteFlagged<BinaryWriter>(writer, false, '\u0308', 831);
			parameters.SaveBinaryWriter(writer);
		}

		public static void WriteTpoSettings(this BinaryWriter writer, ChartStateSerializer settings)
		{
			if (writer == null)
			{
				return;
			}
			if (settings == null)
			{
				FibonacciTimeZonesTool.WriteFlagged<BinaryWriter>(writer, true, 'Ñ', 230);
				return;
			}
			FibonacciTimeZonesTool.WriteFlagged<BinaryWriter>(writer, false, 'ʁ', 694);
			settings.Serialize(writer);
		}

		internal static TPOOptionsReferenceLine ReadTpoReferenceLine(this BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			// A true flag means null was written, and no line data follows.
			if (EquiVolumeShadowParameters.ReadFlag<BinaryReader>(reader, 440, 'ƫ'))
			{
				return null;
			}
			return TPOOptionsReferenceLine.LoadFrom(reader);
		}

		public static ChartStateSerializer ReadTpoSettings(this BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			// This flag must match the one WriteTpoSettings writes, or the settings body is read
			// out of step.
			if (EquiVolumeShadowParameters.ReadFlag<BinaryReader>(reader, 1019, 'Ϩ'))
			{
				return null;
			}
			return ChartStateSerializer.Deserialize(reader);
		}

		[System.Security.SecuritySafeCritical]
		internal static D2DColor InverseColor(ref D2DColor color, short key, int seed)
		{
			// Only the colour's Inverse is returned; key and seed are ignored.
			return color.Inverse();
		}

		[System.Security.SecuritySafeCritical]
		internal static double RaiseToPower(double value, double exponent, char key, short seed)
		{
			// Only Math.Pow is applied; key and seed are ignored.
			return Math.Pow(value, exponent);
		}
	}
}
