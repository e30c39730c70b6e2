/*
 * Serializes three nullable types (scanner data, main-window workspace, global workspace) to and
 * from binary streams as extension methods. Each write emits a boolean marker through
 * frmMain_it.WriteValue, true for a null object and false otherwise, and follows a false marker
 * with the object's own SaveBinaryWriter output. Each read checks a marker through
 * ThemePickerControl.ReadFlag and returns null when it reports true; otherwise it delegates to the
 * type's ReadBinaryReader. Reads must occur in the same order as the matching writes.
 */
using garraTra;
using brameDor;
using brameDor.Resources.Forms;
using System.IO;

namespace App.Ribbon
{
    internal static class BinaryExtensions
    {
        public static StockScannerData ReadStockScannerData(this BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            // The marker is consumed before the payload, so the stream position lines up with what
            // WriteStockScannerData emitted.
            if (ThemePickerControl.ReadFlag(reader, 161, 133))
            {
                return null;
            }
            return StockScannerData.ReadBinaryReader(reader);
        }

        public static MainWindowWorkspace ReadMainWindowWorkspace(this BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            if (ThemePickerControl.ReadFlag(reader, 129, 165))
            {
                return null;
            }
            return MainWindowWorkspace.ReadBinaryReader(reader);
        }

        /// <summary>
        /// A null writer writes nothing; a null object writes only the true marker and no payload.
        /// </summary>
        public static void WriteStockScannerData(this BinaryWriter writer, StockScannerData data)
        {
            if (writer == null)
            {
                return;
            }
            if (data == null)
            {
                frmMain_it.WriteValue(writer, true, 416, 458);
                return;
            }
            frmMain_it.WriteValue(writer, false, 1, 107);
            data.SaveBinaryWriter(writer);
        }

        public static void WriteMainWindowWorkspace(this BinaryWriter writer, MainWindowWorkspace workspace)
        {
            if (writer == null)
            {
                return;
            }
            if (workspace == null)
            {
                frmMain_it.WriteValue(writer, true, 848, 826);
                return;
            }
            frmMain_it.WriteValue(writer, false, 154, 240);
            workspace.SaveBinaryWriter(writer);
        }

        /// <summary>
        /// Follows the same marker-then-payload layout as ReadStockScannerData, paired with
        /// WriteGlobalWorkspace.
        /// </summary>
        public static GlobalWorkspace ReadGlobalWorkspace(this BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            if (ThemePickerControl.ReadFlag(reader, 550, 514))
            {
                return null;
            }
            return GlobalWorkspace.ReadBinaryReader(reader);
        }

        public static void WriteGlobalWorkspace(this BinaryWriter writer, GlobalWorkspace workspace)
        {
            if (writer == null)
            {
                return;
            }
            if (workspace == null)
            {
                frmMain_it.WriteValue(writer, true, 219, 177);
                return;
            }
            // The false marker must precede SaveBinaryWriter, because ReadGlobalWorkspace checks
            // it before parsing.
            frmMain_it.WriteValue(writer, false, 147, 249);
            workspace.SaveBinaryWriter(writer);
        }
    }
}
