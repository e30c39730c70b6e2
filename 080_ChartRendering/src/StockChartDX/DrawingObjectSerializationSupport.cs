/*
 * Extension methods write a possibly null DrawingObject to a BinaryWriter as a leading flag (true
 * for null) followed by the object's own data, and read it back in that order; helpers rebuild
 * colors with a new alpha.
 */
using System.IO;
using System.Windows.Forms;

namespace StockChartDX
{
	public static class DrawingObjectSerializationSupport
	{
		/// <summary>
		/// Alpha comes in as 0 to 255 and is scaled to 0 to 1, so 128 gives about 0.502.
		/// </summary>
		internal static global::unvell.D2DLib.D2DColor ResolveColor(int alpha, global::unvell.D2DLib.D2DColor color, int key, int salt) => new global::unvell.D2DLib.D2DColor(alpha / 255f, color);
		internal static global::System.Drawing.Color ResolveColor(int alpha, global::System.Drawing.Color color, int key, int salt) => global::System.Drawing.Color.FromArgb(alpha, color);
		internal static global::System.DateTime ToLocalDateTime(ref global::System.DateTime value, int key, char salt) => value.ToLocalTime();

		public static void Write(this BinaryWriter bw, DrawingObject o)
		{
			if (null == bw)
				return;

			if (null != o)
			{
				bw.Write(false);
				o.Serialize(bw);
			}
			else
			{
				bw.Write(true);
			}
		}

		public static DrawingObject ReadDrawingObject(this BinaryReader br)
		{
			if (null == br)
				return null;

			// A true flag means nothing else was written for this entry.
			if (br.ReadBoolean())
				return null;
			return DrawingObject.Deserialize(br);
		}

	}
}
