/*
 * Routes toolbar clicks either to the AlertGridPanel held in Config or to the CellElement held in
 * bindingList, and saves and loads a list of StrategyContext.Properties values as a
 * gzip-compressed binary record. Each click handler calls ClearState and then forwards the click
 * to its target, skipping the call when that target is null. WriteProperties and ReadProperties
 * share one layout: signature, version, count, then one Int32 per entry. SaveToFile2 and
 * LoadFromFile wrap these in GZip file streams. Failures are logged and returned as false or null
 * rather than thrown.
 */
namespace PortfolioCharts
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using zalneBex;
    using galdaLio;
    using IxroLio.UI;
    using galdaLio.Strategies;

    internal sealed partial class AlertsPartControl : AbstractPartControl
    {
        /// <summary>
        /// Written first and checked first on read; any other leading Int32 makes ReadProperties
        /// return null.
        /// </summary>
        private const int PropertiesFileSignature = 822626889;

        /// <summary>
        /// Written after the signature, but ReadProperties reads and discards it, so no version is
        /// checked on load.
        /// </summary>
        private const int PropertiesFileVersion = 1;

        /// <summary>
        /// Config is copied into a local before ClearState runs, so the forwarded call uses the
        /// panel read at click time; a null panel just leaves the click with ClearState applied.
        /// </summary>
        private void OnSaveClicked(object sender, EventArgs e)
        {
            AlertGridPanel panel = Config;
            ClearState();
            if (panel != null)
            {
                panel.RunOptionAlerts(sender, e);
            }
        }

        private void OnDeleteClicked(object sender, EventArgs e)
        {
            AlertGridPanel panel = Config;
            ClearState();
            if (panel != null)
            {
                panel.ApplyOptionAlerts(sender, e);
            }
        }

        private void OnCopyClicked(object sender, EventArgs e)
        {
            AlertGridPanel panel = Config;
            ClearState();
            if (panel != null)
            {
                panel.CreateOptionAlerts(sender, e);
            }
        }

        private void OnRenameClicked(object sender, EventArgs e)
        {
            AlertGridPanel panel = Config;
            ClearState();
            if (panel != null)
            {
                panel.CreateUnderlyingAlerts(sender, e);
            }
        }

        private void OnExportClicked(object sender, EventArgs e)
        {
            AlertGridPanel panel = Config;
            ClearState();
            if (panel != null)
            {
                panel.ApplyWorkflowAlerts(sender, e);
            }
        }

        private void OnRefreshClicked(object sender, EventArgs e)
        {
            AlertGridPanel panel = Config;
            ClearState();
            if (panel != null)
            {
                panel.ProcessOptionAlerts(sender, e);
            }
        }

        private void OnMoveUpClicked(object sender, EventArgs e)
        {
            AlertGridPanel panel = Config;
            ClearState();
            if (panel != null)
            {
                panel.ProcessUnderlyingAlerts(sender, e);
            }
        }

        private void OnMoveDownClicked(object sender, EventArgs e)
        {
            AlertGridPanel panel = Config;
            ClearState();
            if (panel != null)
            {
                panel.ClearQuickAlerts(sender, e);
            }
        }

        private void OnApplyClicked(object sender, EventArgs e)
        {
            // Same pattern as the panel handlers, but the target is the CellElement held in
            // bindingList.
            CellElement element = bindingList;
            ClearState();
            if (element != null)
            {
                element.ChooseProperties();
            }
        }

        private void OnResetClicked(object sender, EventArgs e)
        {
            CellElement element = bindingList;
            ClearState();
            if (element != null)
            {
                element.LoadPositions();
            }
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            CellElement element = bindingList;
            ClearState();
            if (element != null)
            {
                element.SavePositions();
            }
        }

        /// <summary>
        /// Returns false for a null writer, a null column list or any logged exception; the
        /// caller's stream may then hold nothing or only part of the record.
        /// </summary>
        private bool WriteProperties(BinaryWriter writer)
        {
            bool flag;
            try
            {
                if (writer == null)
                {
                    return false;
                }

                List<StrategyContext.Properties> list = GetVisibleColumns();
                if (list == null)
                {
                    return false;
                }

                // The record is built in memory and then written as a single byte array.
                // Write(byte[]) adds no length prefix, so the target stream gets exactly this
                // layout; for example, three columns give 4+4+4+3×4 = 24 bytes.
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
                    {
                        binaryWriter.Write(PropertiesFileSignature);
                        binaryWriter.Write(PropertiesFileVersion);
                        binaryWriter.Write(list.Count);
                        foreach (StrategyContext.Properties property in list)
                        {
                            binaryWriter.Write((int)property);
                        }

                        // Pushes all written bytes into memoryStream before ToArray copies them.
                        binaryWriter.Flush();
                        writer.Write(memoryStream.ToArray());
                    }
                }

                flag = true;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Returns null for a null reader, a wrong signature or any logged exception; otherwise
        /// returns a list that may be empty.
        /// </summary>
        private static List<StrategyContext.Properties> ReadProperties(BinaryReader reader)
        {
            List<StrategyContext.Properties> result;
            try
            {
                if (reader == null)
                {
                    return null;
                }

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Copies everything from the reader's current position to the end into a
                    // seekable buffer. The buffer is then rewound so parsing starts at the
                    // signature.
                    reader.BaseStream.CopyTo(memoryStream);
                    memoryStream.Seek(0L, SeekOrigin.Begin);

                    using (BinaryReader binaryReader = new BinaryReader(memoryStream))
                    {
                        if (binaryReader.ReadInt32() != PropertiesFileSignature)
                        {
                            return null;
                        }

                        // The version value is consumed only to reach the count.
                        binaryReader.ReadInt32();
                        List<StrategyContext.Properties> list = new List<StrategyContext.Properties>();
                        // The count comes from the data. A count of zero or less gives an empty
                        // list. A count larger than the stored entries makes ReadInt32 throw at
                        // the end of the buffer, which yields null.
                        int count = binaryReader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            // The cast does not check that the Int32 matches a defined enum
                            // member; the value is added as read.
                            StrategyContext.Properties property = (StrategyContext.Properties)binaryReader.ReadInt32();
                            list.Add(property);
                        }

                        result = list;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// FileMode.Create creates the file or truncates an existing one before writing. Disposing
        /// the GZipStream finishes the compressed data. The file is still created when
        /// WriteProperties returns false.
        /// </summary>
        private bool SaveToFile2(string datafile)
        {
            bool flag;
            try
            {
                using (FileStream fileStream = new FileStream(datafile, FileMode.Create))
                using (GZipStream gZipStream = new GZipStream(fileStream, CompressionMode.Compress, false))
                using (BinaryWriter binaryWriter = new BinaryWriter(gZipStream))
                {
                    flag = WriteProperties(binaryWriter);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// Returns null with exception left null when the file does not exist. FileShare.ReadWrite
        /// lets the file be read while other handles have it open for writing.
        /// </summary>
        private static List<StrategyContext.Properties> LoadFromFile(string datafile, bool verbose, out Exception exception)
        {
            List<StrategyContext.Properties> list;
            exception = null;
            if (!File.Exists(datafile))
                return null;

            try
            {
                using (FileStream fileStream = new FileStream(datafile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (GZipStream gZipStream = new GZipStream(fileStream, CompressionMode.Decompress, false))
                using (BinaryReader binaryReader = new BinaryReader(gZipStream))
                {
                    // ReadProperties catches and logs its own errors regardless of verbose, so a
                    // bad record gives null here with exception still null.
                    list = ReadProperties(binaryReader);
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                // verbose only controls logging; the exception is always returned through the out
                // parameter.
                if (verbose)
                {
                    Logger.Iceberg.Error(ex);
                }

                list = null;
            }

            return list;
        }
    }
}
