/*
 * Holds an array of tick-size steps from JSON and saves or loads it as one binary record. The
 * record is a magic number, a version, an element count, then each step through
 * BinaryModelExtensions, all buffered in a memory stream and exchanged with the outer stream
 * through LoadSave. On reading, only the magic number is checked.
 */
using calneVo;
using Newtonsoft.Json;
using OrderEntry;
using System.IO;

namespace TelvaLio
{
    internal sealed class TickSizesModel
    {
        #region " >---  deserialized members  --< "

        [JsonProperty(PropertyName = "tickSizes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TickSizeStepModel[] tickSizes = default!;

		#endregion

		#region " >---  binary reader/writer  --< "

		private const int MAGIC_NUMBER = 0x086F3DE7;
		private const int BINARYWRITER_VERSION = 1;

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

						// A null array is saved as count 0, so null and an empty array write the
						// same bytes.
						int iElementCount = (null != tickSizes) ? tickSizes.Length : 0;
						bw2.Write(iElementCount);

						if (iElementCount > 0)
						{
							for (int i = 0; i < iElementCount; ++i)
								BinaryModelExtensions.WriteTickSizeStepModel(bw2, tickSizes[i]);
						}

						LoadSave.Write(bw, ms);
					}
				}
			}
		}

		internal static TickSizesModel? ReadBinaryReader(BinaryReader br)
		{
			if (null != br)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					while (true)
					{
						LoadSave.Read(br, ms);
						ms.Seek(0, SeekOrigin.Begin);
						break;
					}

					using (BinaryReader br2 = new BinaryReader(ms))
					{
						do
						{
							if (br2.ReadInt32() != MAGIC_NUMBER) break;
							// The version is read only to move past it and is never compared.
							br2.ReadInt32();

							TickSizesModel model = new TickSizesModel();

							int iElementCount = br2.ReadInt32();
							// A count of zero or less leaves tickSizes null. Steps that read back
							// as null are dropped, so the array can be shorter than the count, and
							// if every step is null tickSizes also stays null.
							if (iElementCount > 0)
							{
								var tickSizesList_ = new System.Collections.Generic.List<TickSizeStepModel>();
								for (int i = 0; i < iElementCount; ++i)
								{
                                    TickSizeStepModel stepModel_ = BinaryModelExtensions.ReadTickSizeStepModel(br2);
									if (null != stepModel_)
										tickSizesList_.Add(stepModel_);
								}

								if (tickSizesList_.Count > 0)
									model.tickSizes = tickSizesList_.ToArray();
							}

							return model;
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
