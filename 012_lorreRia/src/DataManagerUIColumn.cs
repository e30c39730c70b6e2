/*
 * Serializes one column's optional ID, name and visibility as a block tagged with a magic number
 * and a format version. SaveBinaryWriter builds the block in a memory buffer and hands it to
 * LoadSave.Write. ReadBinaryReader gets a block back through LoadSave.Read and parses it in the
 * same field order, so the two methods must change together.
 */
using calneVo;

namespace lorreRia
{
    [System.Serializable]
    public class DataManagerUIColumn
    {
        public int? ColumnID;

        public string Name;

        public bool Visible;

        const int MAGIC_NUMBER = 14962479;
        /// <summary>
        /// Version 3 adds the optional ColumnID; readers use this number to know whether that field
        /// is present.
        /// </summary>
        const int BINARYWRITER_VERSION = 3;

        internal void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(ms))
            {
                writer.Write(MAGIC_NUMBER);
                writer.Write(BINARYWRITER_VERSION);

                // Normalizing here also changes the field itself, so a null Name becomes empty
                // after saving.
                if (string.IsNullOrEmpty(Name))
                    Name = string.Empty;

                writer.Write(Name);
                writer.Write(Visible);

                // A presence flag comes first, and the value is written only when set, so a null
                // ID costs one byte.
                writer.Write(ColumnID.HasValue);
                if (ColumnID.HasValue)
                    writer.Write(ColumnID.Value);

                LoadSave.Write(bw, ms);
            }
        }

        internal static DataManagerUIColumn ReadBinaryReader(System.IO.BinaryReader br)
        {
            if (br == null)
                return null;

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                LoadSave.Read(br, ms);
                // LoadSave.Read leaves the position at the end of the copied data, so it is
                // rewound before parsing.
                ms.Seek(0L, System.IO.SeekOrigin.Begin);

                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(ms))
                {
                    // A wrong tag returns null rather than throwing, and the block is not parsed
                    // further.
                    if (reader.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    int version = reader.ReadInt32();

                    DataManagerUIColumn column = new DataManagerUIColumn()
                    {
                        Name = reader.ReadString(),
                        Visible = reader.ReadBoolean()
                    };

                    // Data written before version 3 has no ID flag, so the flag is read only for
                    // newer versions and ColumnID otherwise stays null.
                    if (version > 2 && reader.ReadBoolean())
                        column.ColumnID = reader.ReadInt32();

                    return column;
                }
            }
        }
    }
}
