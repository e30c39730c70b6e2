/*
 * Provides null-flagged binary write and read for AutoBriefData and its nested AutoBriefSymbol.
 * Each value comes after a boolean that is true for null, and the readers rebuild objects through
 * constructors that take the reader.
 */
using calneVo;
using galdaLio;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine
{
	public static partial class SerializationSupport
	{
		#region AutoBriefData

		/// <summary>
		/// This overload is internal, so symbol serialization can be reached only from within this
		/// assembly.
		/// </summary>
		internal static void Write(this System.IO.BinaryWriter f, AutoBriefData.AutoBriefSymbol t)
		{
			if (f == null) return;
			if (t == null)
			{
				f.Write(true);
				return;
			}

			f.Write(false);
			t.Write(f);
		}

		public static void Write(this System.IO.BinaryWriter bw, AutoBriefData f)
		{
			if (bw == null) return;
			if (f == null)
			{
				bw.Write(true);
				return;
			}

			bw.Write(false);
			f.Write(bw);
		}

		internal static AutoBriefData.AutoBriefSymbol ReadAutoBriefSymbol(this System.IO.BinaryReader f)
		{
			if (f == null) return null;
			// The test is the negated form of the other readers: a false flag means data follows,
			// and anything else falls through to null.
			if (!f.ReadBoolean())
			{
				return new AutoBriefData.AutoBriefSymbol(f);
			}

			return null;
		}

		public static AutoBriefData ReadAutoBriefData(this System.IO.BinaryReader br)
		{
			if (br == null) return null;
			if (!br.ReadBoolean())
			{
				return new AutoBriefData(br);
			}

			return null;
		}

		#endregion AutoBriefData
	}
}
