/*
 * Persists a LookupTables object's Items list to a binary stream and rebuilds it from one. Save
 * serializes into an in-memory buffer (a header int, a version int, the item count, then each item
 * via ControlHelpers.WriteResultItem) and then copies the finished bytes to the caller's writer.
 * Load copies the caller's stream into memory and reads that layout back with ReadResultItem. Both
 * methods log exceptions and return instead of throwing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using IxroLio.Search.UI.Resources;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList : UserControl
    {
        #region Serialization

        internal sealed partial class LookupTables
        {
            #region Private members

            internal void Save(BinaryWriter writer)
            {
                if (writer == null)
                    return;

                // Because the items are buffered first, the caller's writer receives nothing if
                // any item write throws.
                using (var dataStream = new MemoryStream())
                {
                    using (var serializationStream = new BinaryWriter(dataStream))
                    {
                        try
                        {
                            var storageDesc = new int[1] { 142188868 };
                            serializationStream.Write(storageDesc[0]);

                            var version = 1;
                            serializationStream.Write(version);

                            serializationStream.Write(Items.Count);

                            for (int i = 0; i < Items.Count; i++)
                                global::SearchPanels.ControlHelpers.WriteResultItem(serializationStream, Items[i]);

                            // BinaryWriter.Write(byte[]) writes the raw bytes with no length
                            // prefix, and Load reads to the end of the stream rather than using a
                            // length.
                            writer.Write(dataStream.ToArray());
                        }
                        catch (Exception ex)
                        {
                            SearchUI.SelectLogger(407, 485).Error(ex);
                        }
                    }
                }
            }

            internal static LookupTables Load(BinaryReader reader)
            {
                if (reader == null)
                    return null;

                using (var memoryStream = new MemoryStream())
                {
                    // Everything from the reader's current position to the end is copied, so the
                    // reader's stream is left at its end.
                    reader.BaseStream.CopyTo(memoryStream);
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    using (var serializationStream = new BinaryReader(memoryStream))
                    {
                        try
                        {
                            var storageDesc = serializationStream.ReadInt32();
                            // A header mismatch returns null without logging.
                            if (storageDesc != 142188868)
                                return null;

                            // The version is read only to advance the position, and its value is
                            // not compared.
                            serializationStream.ReadInt32();

                            var myDesk = new LookupTables();
                            var elements = serializationStream.ReadInt32();

                            // A zero or negative count yields an empty LookupTables.
                            if (elements > 0)
                            {
                                for (int i = 0; i < elements; i++)
                                {
                                    var element = global::SearchPanels.ControlHelpers.ReadResultItem(serializationStream);

                                    // Only non-null ResultItem results are added, since `is` is
                                    // false for null.
                                    if (element is ResultItem)
                                        myDesk.Items.Add(element);
                                }
                            }

                            return myDesk;
                        }
                        catch (Exception ex)
                        {
                            SearchUI.SelectLogger(383, 269).Error(ex);
                            // Any read failure, such as a truncated stream, is logged and returns
                            // null rather than a partly filled object.
                            return null;
                        }
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
