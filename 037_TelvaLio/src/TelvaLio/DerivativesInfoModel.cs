/*
 * Converts derivative contract details (underlying id, strike, option type, contract size, expiry)
 * to and from a binary record, with JSON field names that skip null values. SaveBinaryWriter
 * builds the record in a memory stream in this order: magic number, format version, then the
 * fields. It then hands the stream to LoadSave.Write with the outer writer. ReadBinaryReader gets
 * the record back through LoadSave.Read, checks the magic number and chooses the field layout from
 * the version, so both methods must keep the same field order.
 */
using System.IO;
using calneVo;
using Newtonsoft.Json;

namespace TelvaLio
{
	sealed class DerivativesInfoModel
	{
		[JsonProperty(PropertyName = "underlyingInstrumentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string underlyingInstrumentId;

		[JsonProperty(PropertyName = "strike", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public double? strike;

		[JsonProperty(PropertyName = "strikeDecimals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int? strikeDecimals;

		[JsonProperty(PropertyName = "optionType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string optionType;

		[JsonProperty(PropertyName = "contractSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public double? contractSize;

		[JsonProperty(PropertyName = "expirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string expirationDate;

		/// <summary>
		/// Marks this record type; ReadBinaryReader returns null when the first Int32 of a record
		/// is any other value.
		/// </summary>
		const int MAGIC_NUMBER = 58865464;

		/// <summary>
		/// Version 2 puts a presence flag before each nullable number, and readers treat versions 1
		/// and below as the older layout without flags.
		/// </summary>
		const int BINARYWRITER_VERSION = 2;

		internal void SaveBinaryWriter (BinaryWriter bw)
		{
			if (bw == null)
				return;

			using (MemoryStream memoryStream = new MemoryStream ())
			using (BinaryWriter bwChild = new BinaryWriter (memoryStream)) {
				bwChild.Write (MAGIC_NUMBER);
				bwChild.Write (BINARYWRITER_VERSION);

				// BinaryWriter.Write(string) rejects null, so null strings become empty; this
				// changes the object's own fields, and a later JSON write then emits "" instead of
				// leaving them out.
				if (underlyingInstrumentId == null)
					underlyingInstrumentId = string.Empty;
				if (optionType == null)
					optionType = string.Empty;
				if (expirationDate == null)
					expirationDate = string.Empty;

				bwChild.Write (underlyingInstrumentId);
				// Each nullable number is written as a bool flag, followed by the value only when
				// present; a null strike writes only false, while 12.5 writes true and then 12.5.
				bwChild.Write (strike.HasValue);
				if (strike.HasValue)
					bwChild.Write ((double)strike);
				bwChild.Write (strikeDecimals.HasValue);
				if (strikeDecimals.HasValue)
					bwChild.Write ((int)strikeDecimals);
				bwChild.Write (optionType);
				bwChild.Write (contractSize.HasValue);
				if (contractSize.HasValue)
					bwChild.Write ((double)contractSize);
				bwChild.Write (expirationDate);

				LoadSave.Write (bw, memoryStream);
			}
		}

		internal static DerivativesInfoModel ReadBinaryReader (BinaryReader br)
		{
			if (br == null)
				return null;

			using (MemoryStream memoryStream = new MemoryStream ()) {
				LoadSave.Read (br, memoryStream);
				// Rewind so the child reader starts at the magic number and not at the end of the
				// filled buffer.
				memoryStream.Seek (0, SeekOrigin.Begin);

				using (BinaryReader brChild = new BinaryReader (memoryStream)) {
					if (brChild.ReadInt32 () != MAGIC_NUMBER)
						return null;

					int binaryWriterVersion = brChild.ReadInt32 ();

					DerivativesInfoModel derivativesInfoModel = new DerivativesInfoModel ();
					derivativesInfoModel.underlyingInstrumentId = brChild.ReadString ();
					// Older records store every number with no flag, so all four numbers come back
					// non-null.
					if (binaryWriterVersion <= 1) {
						derivativesInfoModel.strike = brChild.ReadDouble ();
						derivativesInfoModel.strikeDecimals = brChild.ReadInt32 ();
						derivativesInfoModel.optionType = brChild.ReadString ();
						derivativesInfoModel.contractSize = brChild.ReadDouble ();
						derivativesInfoModel.expirationDate = brChild.ReadString ();
						return derivativesInfoModel;
					}

					// Reads must follow the write order exactly: flag and value for strike and
					// strikeDecimals, the optionType string, flag and value for contractSize, then
					// expirationDate.
					if (brChild.ReadBoolean ())
						derivativesInfoModel.strike = brChild.ReadDouble ();
					else
						derivativesInfoModel.strike = null;
					if (brChild.ReadBoolean ())
						derivativesInfoModel.strikeDecimals = brChild.ReadInt32 ();
					else
						derivativesInfoModel.strikeDecimals = null;
					derivativesInfoModel.optionType = brChild.ReadString ();		
					if (brChild.ReadBoolean ())
						derivativesInfoModel.contractSize = brChild.ReadDouble ();
					else
						derivativesInfoModel.contractSize = null;
					derivativesInfoModel.expirationDate = brChild.ReadString ();

					return derivativesInfoModel;
				}
			}
		}
	}
}
