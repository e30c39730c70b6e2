/*
 * Holds one filter condition (operator, threshold value, absolute-value flag and grid column) and
 * persists it through .NET serialization attributes or a hand-built binary record.
 * SaveBinaryWriter builds the record in a memory stream and passes it to LoadSave.Write, while
 * ReadBinaryReader fills a memory stream through LoadSave.Read and reads the fields back in the
 * same order.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using calneVo;

namespace lorriTix {
    [Serializable]
    public class TFilterElement {
        public bool absoluteValue;

        [OptionalField(VersionAdded = 2)]
        public TGridColumns columnID;

        public TFilterOperator oper;
        public double value;

        const Int32 MAGIC_NUMBER = 0x138919C4;
        const Int32 BINARYWRITER_VERSION = 1;

        [OnDeserializing] void OnDeserializing(StreamingContext sc) {
            // Serialized data without columnID, which was added in version 2, gets
            // ZSCORE_LAST_VALUE as its column.
            this.columnID = TGridColumns.ZSCORE_LAST_VALUE;
        }

        [OnDeserialized] void OnDeserialized(StreamingContext sc) {
        }

        internal void SaveBinaryWriter(BinaryWriter bw) {
            // A null writer writes nothing.
            if (bw == null)
                return;

            using (var ms = new MemoryStream()) {
                using (var bwTemp = new BinaryWriter(ms)) {
                    bwTemp.Write(TFilterElement.MAGIC_NUMBER);
                    bwTemp.Write(TFilterElement.BINARYWRITER_VERSION);
                    bwTemp.Write((Int32)this.oper);
                    bwTemp.Write(this.value);
                    bwTemp.Write(this.absoluteValue);
                    bwTemp.Write((Int32)this.columnID);

                    LoadSave.Write(bw, ms);
                }
            }
        }

        internal static TFilterElement ReadBinaryReader(BinaryReader br) {
            if (br == null)
                return null;

            using (var ms = new MemoryStream()) {
                LoadSave.Read(br, ms);
                // Rewinds the stream so reading starts at the magic number.
                ms.Seek(0, SeekOrigin.Begin);

                using (var inr = new BinaryReader(ms)) {
                    TFilterElement result = null;
                    // A mismatched magic number returns null instead of throwing.
                    if (inr.ReadInt32() == MAGIC_NUMBER) {
                        // Skips the version number, which is not checked.
                        inr.ReadInt32();

                        result = new TFilterElement {
                            oper = (TFilterOperator)inr.ReadInt32(),
                            value = inr.ReadDouble(),
                            absoluteValue = inr.ReadBoolean(),
                            columnID = (TGridColumns)inr.ReadInt32()
                        };
                    }

                    return result;
                }
            }
        }
    }
}
