/*
 * Converts an instrument's underlying id to and from a binary record. The record holds a magic
 * number, format version 1 and the id string, and is passed through LoadSave. Reading returns null
 * for a null reader or when the magic number does not match.
 */
using System.IO;
using calneVo;
using Newtonsoft.Json;

namespace TelvaLio
{
	sealed class SrdInfoModel
	{
		[JsonProperty(PropertyName = "underlyingInstrumentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string underlyingInstrumentId;

		const int MAGIC_NUMBER = 216091737;

		const int BINARYWRITER_VERSION = 1;

		internal void SaveBinaryWriter (BinaryWriter bw)
		{
			if (bw == null)
				return;

			using (MemoryStream memoryStream = new MemoryStream ())
			using (BinaryWriter bwChild = new BinaryWriter (memoryStream)) {
				bwChild.Write (MAGIC_NUMBER);
				bwChild.Write (BINARYWRITER_VERSION);

				// A null id is stored as empty, so a save and load returns "" and not null, and
				// the field on this object is changed too.
				if (underlyingInstrumentId == null)
					underlyingInstrumentId = string.Empty;

				bwChild.Write (underlyingInstrumentId);

				LoadSave.Write (bw, memoryStream);
			}
		}

		internal static SrdInfoModel ReadBinaryReader (BinaryReader br)
		{
			if (br == null)
				return null;

			using (MemoryStream memoryStream = new MemoryStream ()) {
				LoadSave.Read (br, memoryStream);
				// Rewind so the child reader begins at the magic number written first.
				memoryStream.Seek (0, SeekOrigin.Begin);

				using (BinaryReader brChild = new BinaryReader (memoryStream)) {
					if (brChild.ReadInt32 () != MAGIC_NUMBER)
						return null;

					int binaryWriterVersion = brChild.ReadInt32 ();

					SrdInfoModel srdInfoModel = new SrdInfoModel ();
					srdInfoModel.underlyingInstrumentId = brChild.ReadString ();

					return srdInfoModel;
				}
			}
		}
	}
}
