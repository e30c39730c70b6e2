/*
 * Stores a possibly null ChartStyleData as a null flag, followed by the style's own data only when
 * present, and reads both back in that order.
 */
using System.IO;

namespace ChartDialogs
{
	internal static class BinaryStreamExtensions
	{
		public static void WriteEntry(this BinaryWriter writer, ChartStyleData style)
		{
			// A null writer writes nothing at all.
			if (writer == null)
			{
				return;
			}
			if (style == null)
			{
				ValueWriter.WriteNullFlag(writer, true);
			}
			else
			{
				ValueWriter.WriteNullFlag(writer, false);
				style.Save(writer);
			}
		}

		public static ChartStyleData ReadEntry(this BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			// A set flag means no style data follows.
			if (miraFen.frmSelectChartGroup.ReadNullFlag(reader))
			{
				return null;
			}
			return ChartStyleData.Load(reader);
		}
	}
}
