/*
 * Writes and reads a tree of row groups (a name, a background color, rows and nested groups) in a
 * binary layout. SaveBinaryWriter writes a group's fields into a private memory stream and hands
 * that stream to LoadSave.Write with the caller's writer. ReadBinaryReader does the reverse: it
 * fills a memory stream through LoadSave.Read, rewinds it and reads the fields back in the same
 * order. GetAllRowTags walks a tree and gathers every non-null row in it.
 */
using System.Drawing;
using System.IO;
using calneVo;

namespace lorreRia
{
    public class DataManagerRowsGroup
    {
        /// <summary>
        /// Checked first on read, so that a block with any other leading value yields null.
        /// </summary>
        private const int MAGIC_NUMBER = 224737686;

        private const int BINARYWRITER_VERSION = 1;

        public System.Collections.Generic.List<RowTag> Rows = new System.Collections.Generic.List<RowTag>();
        public string Name = string.Empty;

        /// <summary>
        /// FromArgb with three components gives full alpha, so this default has ARGB 0xFF3C3C3C,
        /// which is -12829636 as an Int32.
        /// </summary>
        public System.Drawing.Color BackgroundColor =
            Color.FromArgb(60, 60, 60);

        public System.Collections.Generic.List<DataManagerRowsGroup> SubGroups =
            new System.Collections.Generic.List<DataManagerRowsGroup>();

        /// <summary>
        /// Exposes the color as one ARGB integer in both directions, the same form the binary
        /// layout stores.
        /// </summary>
        private int Proto_BackgroundColor
        {
            get => BackgroundColor.ToArgb();
            set => BackgroundColor = Color.FromArgb(value);
        }

        /// <summary>
        /// Replaces null lists with empty ones so that code iterating Rows or SubGroups does not
        /// need null checks.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (Rows == null)
            {
                Rows = new System.Collections.Generic.List<RowTag>();
            }
            if (SubGroups == null)
            {
                SubGroups = new System.Collections.Generic.List<DataManagerRowsGroup>();
            }
        }

        /// <summary>
        /// Depth-first: a group's own rows are added before those of its sub-groups, each sub-group
        /// in list order. Null row entries are skipped, and a null group or list adds nothing.
        /// </summary>
        internal static void GetAllRowTags(DataManagerRowsGroup group, ref System.Collections.Generic.List<RowTag> tags)
        {
            if (group == null || tags == null)
            {
                return;
            }
            if (group.Rows != null)
            {
                foreach (RowTag rowTag in group.Rows)
                {
                    if (rowTag != null)
                    {
                        tags.Add(rowTag);
                    }
                }
            }
            if (group.SubGroups != null)
            {
                foreach (DataManagerRowsGroup subGroup in group.SubGroups)
                {
                    GetAllRowTags(subGroup, ref tags);
                }
            }
        }

        /// <summary>
        /// Layout: magic number, version, name, ARGB color, row count, rows, sub-group count,
        /// sub-groups. ReadBinaryReader reads it in exactly this order.
        /// </summary>
        internal void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }
            using (var memoryStream = new MemoryStream())
            using (var bw2 = new BinaryWriter(memoryStream))
            {
                bw2.Write(MAGIC_NUMBER);
                bw2.Write(BINARYWRITER_VERSION);
                // BinaryWriter.Write(string) throws on null, so a null Name is replaced in the
                // object itself before it is written.
                if (string.IsNullOrEmpty(Name))
                {
                    Name = string.Empty;
                }
                bw2.Write(Name);
                bw2.Write(BackgroundColor.ToArgb());
                // A null list is written as a count of 0, so the reader gets an empty list back.
                if (Rows == null)
                {
                    bw2.Write(0);
                }
                else
                {
                    bw2.Write(Rows.Count);
                    if (Rows.Count > 0)
                    {
                        foreach (RowTag current in Rows)
                        {
                            SerializationSupport.Write(bw2, current);
                        }
                    }
                }
                if (SubGroups == null)
                {
                    bw2.Write(0);
                }
                else
                {
                    bw2.Write(SubGroups.Count);
                    if (SubGroups.Count > 0)
                    {
                        foreach (DataManagerRowsGroup current2 in SubGroups)
                        {
                            SerializationSupport.Write(bw2, current2);
                        }
                    }
                }
                // Runs only after every field is in the memory stream, so it hands over the whole
                // group in one call.
                LoadSave.Write(bw, memoryStream);
            }
        }

        internal static DataManagerRowsGroup ReadBinaryReader(System.IO.BinaryReader br)
        {
            if (br == null)
            {
                // A null reader and a wrong magic number both return null rather than throwing.
                return null;
            }
            using (var memoryStream = new MemoryStream())
            {
                LoadSave.Read(br, memoryStream);
                // LoadSave.Read leaves the position at the end of the data, and reading starts
                // from the beginning.
                memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);
                using (var binaryReader = new BinaryReader(memoryStream))
                {
                    if (binaryReader.ReadInt32() != MAGIC_NUMBER)
                    {
                        return null;
                    }
                    // The version is read so that the fields after it line up. Its value is not
                    // checked.
                    binaryReader.ReadInt32();
                    var dataManagerRowsGroup = new DataManagerRowsGroup
                    {
                        Name = binaryReader.ReadString(),
                        BackgroundColor = Color.FromArgb(binaryReader.ReadInt32())
                    };
                    if (dataManagerRowsGroup.Rows == null)
                    {
                        dataManagerRowsGroup.Rows = new System.Collections.Generic.List<RowTag>();
                    }
                    // Null rows returned by ReadRowTag are dropped, so the list can end up shorter
                    // than this count.
                    int num2 = binaryReader.ReadInt32();
                    if (num2 > 0)
                    {
                        for (var j = 0; j < num2; j++)
                        {
                            RowTag rowTag = SerializationSupport.ReadRowTag(binaryReader);
                            if (rowTag != null)
                            {
                                dataManagerRowsGroup.Rows.Add(rowTag);
                            }
                        }
                    }
                    if (dataManagerRowsGroup.SubGroups == null)
                    {
                        dataManagerRowsGroup.SubGroups = new System.Collections.Generic.List<DataManagerRowsGroup>();
                    }
                    int num3 = binaryReader.ReadInt32();
                    if (num3 > 0)
                    {
                        for (var j2 = 0; j2 < num3; j2++)
                        {
                            // Nested groups are read one by one, and any null result is left out
                            // of SubGroups.
                            DataManagerRowsGroup dataManagerRowsGroup2 = SerializationSupport.ReadDataManagerRowsGroup(binaryReader);
                            if (dataManagerRowsGroup2 != null)
                            {
                                dataManagerRowsGroup.SubGroups.Add(dataManagerRowsGroup2);
                            }
                        }
                    }
                    dataManagerRowsGroup.ProtoAfterDeserialization();
                    return dataManagerRowsGroup;
                }
            }
        }
    }
}
