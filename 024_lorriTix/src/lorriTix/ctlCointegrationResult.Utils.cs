/*
 * Saves a list of visible column names to a file and reads it back. SaveToFile writes only the
 * visible list through a BinaryWriter. LoadFromFile first tries the matching BinaryReader read; if
 * that throws, it retries the same file with a BinaryFormatter limited by a nested binder. Loading
 * returns null when the file is missing or both reads fail.
 */
namespace lorriTix
{
    using calneVo;
    using zalneBex;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    [Serializable]
    internal sealed class ColumnsLayoutData
    {
        public List<string> visibleColumns = new List<string>();
        private readonly List<string> invisibleColumns = new List<string>();

        /// <summary>
        /// Replaces a null visible list with an empty one, so it can be enumerated without a null
        /// check.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (this.visibleColumns == null)
            {
                this.visibleColumns = new List<string>();
            }
        }

        public void SaveToFile(string fileName)
        {
            // FileMode.Create truncates any existing file, so a save fully replaces the old
            // layout; invisibleColumns is never written.
            using (FileStream output = new FileStream(fileName, FileMode.Create))
                using (BinaryWriter writer = new BinaryWriter(output))
                    writer.WriteObject(this.visibleColumns);
        }

        public static ColumnsLayoutData LoadFromFile(string fileName)
        {
            // A null name or a missing file gives null instead of an exception.
            if ((fileName == null) || !File.Exists(fileName))
            {
                return null;
            }
            ColumnsLayoutData data = null;
            try
            {
                // FileShare.ReadWrite lets the load open a file that another handle still holds
                // open for writing.
                using (FileStream input = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (BinaryReader reader = new BinaryReader(input))
                        data = new ColumnsLayoutData { visibleColumns = reader.ReadObject<List<string>>() };
                }
            }
            catch
            {
                data = null;
                try
                {
                    // The fallback opens a new stream, so it reads from the start of the file.
                    using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        try
                        {
                            // Any failure here, including the binder's exception, leaves data
                            // null.
                            data = (ColumnsLayoutData) new BinaryFormatter { Binder = new LayoutBinder() }.Deserialize(file);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            return data;
        }

        private sealed class LayoutBinder : SerializationBinder
        {
            /// <summary>
            /// Matches on the full type name alone, ignoring assemblyName. It rejects every other
            /// type, so the formatter can build only these two types.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(ColumnsLayoutData).FullName)
                {
                    return typeof(ColumnsLayoutData);
                }
                if (typeName == typeof(List<string>).FullName)
                {
                    return typeof(List<string>);
                }
                throw new SerializationException("Unexpected type in columns layout file.");
            }
        }
    }
}
