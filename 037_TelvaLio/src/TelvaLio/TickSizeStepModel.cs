/*
 * Holds one tick-size step, an optional "from" and "size" pair filled from JSON, and round-trips
 * it through a versioned binary record. SaveBinaryWriter builds the record in a memory stream and
 * passes it to LoadSave.Write. ReadBinaryReader gets the bytes back through LoadSave.Read and
 * parses them in the same order. It returns null for a null reader or a wrong magic number.
 */
using System.IO;
using calneVo;
using Newtonsoft.Json;

namespace TelvaLio
{
    internal sealed class TickSizeStepModel
    {
        #region " >---  deserialized members  --< "

        #region " >---  from  --< "

        [JsonProperty(PropertyName = "from", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? from = default!;

        #endregion

        #region " >---  size  --< "

        [JsonProperty(PropertyName = "size", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? size = default!;

        #endregion
       
		#endregion

		#region " >---  binary reader/writer  --< "

		private const int MAGIC_NUMBER = 0x06F52C75;
		private const int BINARYWRITER_VERSION = 2;

		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if (null != bw)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					using (BinaryWriter bw2 = new BinaryWriter(ms))
					{
						bw2.Write(MAGIC_NUMBER);
						bw2.Write(BINARYWRITER_VERSION);

						#region " >---  from  --< "

						// Each nullable field is written as a bool flag and then, only when the
						// flag is true, the double, so the reader knows whether a value follows.
						bw2.Write(from.HasValue);
						if (from.HasValue)
							bw2.Write(from.Value);

						#endregion

						#region " >---  size  --< "

						bw2.Write(size.HasValue);
						if (size.HasValue)
							bw2.Write(size.Value);

						#endregion

						// The buffer is handed to the outer writer only after both fields are in
						// it.
						LoadSave.Write(bw, ms);
					}
				}
			}
		}

		internal static TickSizeStepModel? ReadBinaryReader(BinaryReader br)
		{
			if (null != br)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					while (true)
					{
						LoadSave.Read(br, ms);
						// Rewinds the buffer so br2 starts at the magic number that LoadSave.Read
						// just filled in.
						ms.Seek(0, SeekOrigin.Begin);
						break;
					}

					using (BinaryReader br2 = new BinaryReader(ms))
					{
						do
						{
							if (br2.ReadInt32() != MAGIC_NUMBER) break;
							// A version of 1 or less is read as two bare doubles with no presence
							// flags, so both fields come back non-null. Version 2, which this
							// class writes, takes the else branch.
							if (br2.ReadInt32() <= 1)
							{
								TickSizeStepModel model = new TickSizeStepModel();

								model.from = br2.ReadDouble();
								model.size = br2.ReadDouble();

								return model;
							}
							else
							{
                                TickSizeStepModel model = new TickSizeStepModel();

								#region " >---  from  --< "

								if (br2.ReadBoolean())
								{
									model.from = br2.ReadDouble();
								}
								else
								{
									model.from = null;
								}

								#endregion

								#region " >---  size  --< "

								if (br2.ReadBoolean())
								{
									model.size = br2.ReadDouble();
								}
								else
								{
									model.size = null;
								}

								#endregion

								return model;
							}
						}
						while (false);
					}
				}
			}

			return null;
		}

		#endregion
	}
}
