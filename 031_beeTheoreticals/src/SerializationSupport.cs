using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using calneVo;
using renlaVel;
using zalneBex;
using elbeRen;
using DataFeed;
using OpenInterest;

namespace beeTheoreticals
{
	/// <summary>
	/// Описывает метод расширения BinaryWriter
	/// </summary>
	public static partial class SerializationSupport
	{
		/// <summary>
		/// Записывает теоретическую котировку в BinaryWriter
		/// </summary>
		/// <param name="bw">Поток BinaryWriter, в который запись</param>
		/// <param name="q">Записываемая котировка</param>
		public static void Write(this BinaryWriter bw, TheoreticalQuotation q)
		{
			// A null writer writes nothing, not even the flag, so the matching Read call must also
			// get a null reader or the stream falls out of step.
			if (bw == null) return;
			// The flag is true when the item is absent. Each Read method reads this one boolean
			// first and, when it is true, reads nothing more, so a null quotation costs exactly
			// one byte.
			if (q == null) bw.Write(true);
			else
			{
				bw.Write(false);
				// The body follows the false flag directly. TheoreticalQuotation.Deserialize must
				// consume exactly what Serialize writes, or every item read after it will be
				// misaligned.
				q.Serialize(bw);
			}
		}
		/// <summary>
		/// Записывает фитированную кривую теоретической котировки в BinaryWriter
		/// </summary>
		/// <param name="q">Поток BinaryWriter, в который запись</param>
		/// <param name="s">Записываемая кривая</param>
		internal static void WriteCurve(this BinaryWriter q, TheoreticalCurve s)
		{
			if (q == null) return;
			// The flag and body layout is the same as for quotations: true means no curve, and
			// ReadCurve must see the same boolean before TheoreticalCurve.ReadFrom.
			if (s == null) q.Write(true);
			else
			{
				q.Write(false);
				s.WriteTo(q);
			}
		}
		/// <summary>
		/// Записывает поверхность теоретической котировки в BinaryWriter
		/// </summary>
		/// <param name="bw">Поток BinaryWriter, в который запись</param>
		/// <param name="s">Записываемая поверхность</param>
		public static void Write(this BinaryWriter bw, TheoreticalSurface s)
		{
			if (bw == null) return;
			if (s == null) bw.Write(true);
			else
			{
				bw.Write(false);
				// WriteData is paired with TheoreticalSurface.ReadSurface, which must read back
				// exactly these bytes.
				s.WriteData(bw);
			}
		}
		/// <summary>
		/// Записывает сохраненные поверхности теоретических котировок в BinaryWriter
		/// </summary>
		/// <param name="bw">Поток BinaryWriter, в который запись</param>
		/// <param name="s">Записываемая коллекция</param>
		public static void Write(this BinaryWriter bw, TheoreticalSurfacesCollection s)
		{
			if (bw == null) return;
			if (s == null) bw.Write(true);
			else
			{
				bw.Write(false);
				// WriteBinary is paired with TheoreticalSurfacesCollection.ReadBinary, and the two
				// must stay symmetric.
				s.WriteBinary(bw);
			}
		}
		/// <summary>
		/// Поставляет теоретическую котировку из BinaryReader
		/// </summary>
		/// <param name="br">Поток BinaryReader, из которого чтение</param>
		/// <returns>Восстановленная котировка</returns>
		public static TheoreticalQuotation ReadTheoreticalQuotation(this BinaryReader br) => br == null ? null : br.ReadBoolean() ? null : TheoreticalQuotation.Deserialize(br);
		/// <summary>
		/// Поставляет фитированную кривую теоретической котировки из BinaryReader
		/// </summary>
		/// <param name="q">Поток BinaryReader, из которого чтение</param>
		/// <returns>Восстановленная кривая</returns>
		internal static TheoreticalCurve ReadCurve(this BinaryReader q) => q == null ? null : q.ReadBoolean() ? null : TheoreticalCurve.ReadFrom(q);
		/// <summary>
		/// Поставляет поверхность теоретической котировки из BinaryReader
		/// </summary>
		/// <param name="br">Поток BinaryReader, из которого чтение</param>
		/// <returns>Восстановленная поверхность</returns>
		public static TheoreticalSurface ReadTheoreticalSurface(this BinaryReader br) => br == null ? null : br.ReadBoolean() ? null : TheoreticalSurface.ReadSurface(br);
		/// <summary>
		/// Поставляет сохраненные поверхности теоретических котировок из BinaryReader
		/// </summary>
		/// <param name="br">Поток BinaryReader, из которого чтение</param>
		/// <returns>Восстановленная коллекция</returns>
		public static TheoreticalSurfacesCollection ReadTheoreticalSurfacesCollection(this BinaryReader br) => br == null ? null : br.ReadBoolean() ? null : TheoreticalSurfacesCollection.ReadBinary(br);
	}
}
