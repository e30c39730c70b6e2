/*
 * Writes and reads optional chart objects on binary streams as a boolean null flag, followed by
 * the object's own serialized form only when the flag is false. Each reader must run at the same
 * stream position as its matching writer, or the flag and payload fall out of step.
 */
using System.IO;
using StockChartDX;

namespace Charting
{
	internal static class ChartBinaryExtensions
	{
		internal static void WriteReferenceLine(this BinaryWriter writer, TPOOptionsReferenceLine customTypeFormat) {
			if (writer == null)
				return;
			if (customTypeFormat == null) {
				// A true flag marks an absent object, so the matching reader returns null without
				// reading any payload.
				writer.Write(true);
				return;
			}
			writer.Write(false);
			customTypeFormat.Serialize(writer);
		}
		internal static void WriteTpoParameters(this BinaryWriter writer, TPOParameters dataOut) {
			if (writer == null)
				return;
			if (dataOut == null) {
				writer.Write(true);
				return;
			}
			writer.Write(false);
			dataOut.SaveBinaryWriter(writer);
		}
		public static void WriteSettings(this BinaryWriter writer, ChartStateRecord dataOut) {
			if (writer == null)
				return;
			if (dataOut == null) {
				writer.Write(true);
				return;
			}
			writer.Write(false);
			dataOut.Save(writer);
		}
		internal static TPOOptionsReferenceLine ReadReferenceLine(this BinaryReader input) {
			if (input == null)
				return null;
			// A null reader consumes nothing, while a real reader always takes the flag first so
			// the stream stays aligned with WriteReferenceLine.
			if (input.ReadBoolean())
				return null;
			return TPOOptionsReferenceLine.Deserialize(input);
		}
		public static ChartStateRecord ReadSettings(this BinaryReader input) {
			if (input == null)
				return null;
			if (input.ReadBoolean())
				return null;
			return ChartStateRecord.Load(input);
		}
	}
}
