/*
 * Extension methods write and read nullable objects on binary streams. Each value starts with a
 * presence flag: the writer emits true for a null object, or false followed by the object's own
 * SaveBinaryWriter bytes. The matching reader calls ReadFlag and calls the type's static
 * ReadBinaryReader only when that flag is false; otherwise it returns null. Each Write must be
 * paired with its Read in the same order, because nothing in the stream names the type that comes
 * next. The later helpers wrap one control, chart or session call behind a check on two key
 * arguments, and do nothing or return a default when the check fails.
 */
using System.Security;
using lorriTix.Resources.Controls;
using DataFeed;
using beeTypeBinaryReader = System.IO.BinaryReader;
using beeTypeBinaryWriter = System.IO.BinaryWriter;

namespace lorriTix
{
    public static class SerializationSupport {

        public static void Write(this beeTypeBinaryWriter bw, SpreadViewTemplate t)
        {
            // A null writer makes the call a no-op, so nothing is written, not even the flag.
            if (bw == null) return;
            if (t == null)
            {
                // The true flag alone stands for a null template, so no payload bytes follow it.
                ctlSpreadViewComplete_it.WriteFlag(bw, true, 957, 918); return;
            }

            // The false flag must come before the payload, because ReadSpreadViewTemplate consumes
            // the flag first and only then hands the stream to the template's reader.
            ctlSpreadViewComplete_it.WriteFlag(bw, false, 512, 555);
            t.SaveBinaryWriter(bw);
        }

        public static SpreadViewTemplate ReadSpreadViewTemplate(this beeTypeBinaryReader br)
        {
            // A null reader returns null without consuming anything, which is the same result a
            // stored null gives.
            if (br == null) return null;

            // When ReadFlag returns false, a payload was written and the static reader consumes
            // it. When it returns true, the stream held only the null marker.
            if (!Resources.Controls.ctlCointegrationMonitor.ReadFlag(br, 'ʸ', 'ˁ')) return SpreadViewTemplate.ReadBinaryReader(br);

            return null;
        }

        internal static void WriteAssetInternalPosition(this beeTypeBinaryWriter writer, AssetInternalPosition position)
        {
            if (writer == null) return;
            // A null position is stored as the flag alone, so ReadAssetInternalPosition returns
            // null and leaves the stream positioned at the next value.
            if (position == null)
            {
                ctlSpreadViewComplete_it.WriteFlag(writer, true, 219, 240); return;
            }

            ctlSpreadViewComplete_it.WriteFlag(writer, false, 817, 794);
            position.SaveBinaryWriter(writer);
        }

        internal static AssetInternalPosition ReadAssetInternalPosition(this beeTypeBinaryReader reader)
        {
            if (reader == null) return null;

            if (!Resources.Controls.ctlCointegrationMonitor.ReadFlag(reader, 'ϔ', 'έ')) return AssetInternalPosition.ReadBinaryReader(reader);

            return null;
        }

        internal static void WriteAssetsActionsData(this beeTypeBinaryWriter writer, AssetsActionsData data)
        {
            if (writer == null) return;
            if (data == null)
            {
                ctlSpreadViewComplete_it.WriteFlag(writer, true, 234, 193); return;
            }

            ctlSpreadViewComplete_it.WriteFlag(writer, false, 372, 351);
            data.SaveBinaryWriter(writer);
        }

        /// <summary>
        /// The pair goes straight to AssetsActionsData.ReadBinaryReader, and the write side takes
        /// no pair, so the caller must supply the right pair when reading.
        /// </summary>
        internal static AssetsActionsData ReadAssetsActionsData(this beeTypeBinaryReader reader, CointegrationPair pair)
        {
            if (reader == null) return null;

            if (!Resources.Controls.ctlCointegrationMonitor.ReadFlag(reader, '˷', 'ʎ')) return AssetsActionsData.ReadBinaryReader(reader, pair);

            return null;
        }

        public static void Write(this beeTypeBinaryWriter bw, OverspreadViewData t)
        {
            if (bw == null) return;
            if (t == null)
            {
                ctlSpreadViewComplete_it.WriteFlag(bw, true, 942, 901); return;
            }

            ctlSpreadViewComplete_it.WriteFlag(bw, false, 652, 679);
            t.SaveBinaryWriter(bw);
        }

        public static OverspreadViewData ReadOverspreadViewData(this beeTypeBinaryReader br)
        {
            if (br == null) return null;

            if (!Resources.Controls.ctlCointegrationMonitor.ReadFlag(br, 'ɞ', 'ȧ')) return OverspreadViewData.ReadBinaryReader(br);

            return null;
        }

        internal static void WriteFilterElement(this beeTypeBinaryWriter writer, TFilterElement element)
        {
            if (writer == null) return;
            // A null filter element costs only the flag, so a list of mostly null elements stays
            // short.
            if (element == null)
            {
                ctlSpreadViewComplete_it.WriteFlag(writer, true, 580, 623); return;
            }

            ctlSpreadViewComplete_it.WriteFlag(writer, false, 847, 868);
            element.SaveBinaryWriter(writer);
        }

        internal static TFilterElement ReadFilterElement(this beeTypeBinaryReader reader)
        {
            if (reader == null) return null;

            if (!Resources.Controls.ctlCointegrationMonitor.ReadFlag(reader, 'Ɂ', 'ȸ')) return TFilterElement.ReadBinaryReader(reader);

            return null;
        }

        public static void Write(this beeTypeBinaryWriter bw, Filters t)
        {
            if (bw == null) return;
            if (t == null)
            {
                ctlSpreadViewComplete_it.WriteFlag(bw, true, 707, 744); return;
            }

            ctlSpreadViewComplete_it.WriteFlag(bw, false, 844, 871);
            t.SaveBinaryWriter(bw);
        }

        public static Filters ReadFilters(this beeTypeBinaryReader br)
        {
            if (br == null) return null;

            // The Filters payload is read in full by Filters.ReadBinaryReader, so any value
            // written after it can be read only once that call has consumed exactly what
            // SaveBinaryWriter wrote.
            if (!Resources.Controls.ctlCointegrationMonitor.ReadFlag(br, '͆', '̿')) return Filters.ReadBinaryReader(br);

            return null;
        }


        public static void Write(this beeTypeBinaryWriter bw, OverspreadScannerData t)
        {
            if (bw == null) return;
            if (t == null)
            {
                ctlSpreadViewComplete_it.WriteFlag(bw, true, 234, 193); return;
            }

            ctlSpreadViewComplete_it.WriteFlag(bw, false, 821, 798);
            t.SaveBinaryWriter(bw);
        }

        public static OverspreadScannerData ReadOverspreadScannerData(this beeTypeBinaryReader br)
        {
            if (br == null) return null;

            if (!Resources.Controls.ctlCointegrationMonitor.ReadFlag(br, 'ď', 'Ŷ')) return OverspreadScannerData.ReadBinaryReader(br);

            return null;

        }


        /// <summary>
        /// This follows the same flag-then-payload layout. If an OverspreadFileData object is null,
        /// the stream holds only its flag.
        /// </summary>
        public static void Write(this beeTypeBinaryWriter bw, OverspreadFileData t)
        {
            if (bw == null) return;
            if (t == null)
            {
                ctlSpreadViewComplete_it.WriteFlag(bw, true, 930, 905); return;
            }

            ctlSpreadViewComplete_it.WriteFlag(bw, false, 771, 808);
            t.SaveBinaryWriter(bw);
        }

        public static OverspreadFileData ReadOverspreadFileData(this beeTypeBinaryReader br)
        {
            if (br == null) return null;

            if (!Resources.Controls.ctlCointegrationMonitor.ReadFlag(br, 'ƣ', 'ǚ')) return OverspreadFileData.ReadBinaryReader(br);

            return null;

        }


        [SecuritySafeCritical]
        internal static void SetControlName<T0, T1>(T1 control, T0 name, short key1, int key2) where T0 : class where T1 : System.Windows.Forms.Control {
            // The name is set only when key1 XOR key2 equals 41. For example, key1 = 8 and key2 =
            // 33 give 8 ^ 33 = 41, so 41 - 41 = 0 and the name is set. Any other pair leaves the
            // control unchanged.
            if (((key2 ^ key1) - 41) == 0)
            {
                // Casting through object compiles for any reference T0, but it throws
                // InvalidCastException at run time unless name is a string or null.
                control.Name = (string)(object)name;
            }
        }

        [SecuritySafeCritical]
        internal static void LoadTodaySessionTimes<T0>(T0 selection, System.DateTime date, ref System.DateTime start, ref System.DateTime end, short key1, char key2) where T0 : SymbolSelection {
            // If the check fails, start and end keep the values the caller passed in, because they
            // are ref parameters and only the inner call assigns them.
            if (((key1 ^ key2) - 49) == 0)
            {
                selection.GetTodayTimeSession(date, out start, out end);
            }
        }

        [SecuritySafeCritical]
        internal static void SetSplitterHotGripColor<T0>(T0 splitter, System.Drawing.Color color, int key1, short key2) where T0 : DevComponents.DotNetBar.ExpandableSplitter {
            // The XOR is computed in int, so the short key is sign-extended first. A negative key2
            // therefore flips the high bits and can never pass the check.
            if (((key2 ^ key1) - 92) == 0)
            {
                splitter.HotGripLightColor = color;
            }
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Color SelectColor(char key1, short key2) {
            // Goldenrod is returned only when key1 XOR key2 is 123. Any other pair returns
            // default(Color), which equals Color.Empty, not black.
            if (((key1 ^ key2) - 123) == 0)
            {
                return System.Drawing.Color.Goldenrod;
            }
            return default(System.Drawing.Color);
        }

        [SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle GetBackHatchStyle<T0>(T0 properties, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties {
            if (((key2 ^ key1) - 22) == 0)
            {
                return properties.BackHatchStyle;
            }
            // A failed check returns None, which the caller cannot tell apart from a data point
            // whose real hatch style is None.
            return System.Windows.Forms.DataVisualization.Charting.ChartHatchStyle.None;
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Color GetBorderColor<T0>(T0 properties, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties {
            if (((key1 ^ key2) - 41) == 0)
            {
                return properties.BorderColor;
            }
            // A failed check returns Color.Empty, which is different from any border colour the
            // properties actually hold, so callers can test IsEmpty.
            return default(System.Drawing.Color);
        }

        [SecuritySafeCritical]
        internal static bool GetDropDownVisible<T0>(T0 dropDown, char key1, short key2) where T0 : System.Windows.Forms.ToolStripDropDown {
            if (((key1 ^ key2) - 82) == 0)
            {
                return dropDown.Visible;
            }
            // A failed check returns false, which looks the same as a drop-down that is really
            // hidden.
            return false;
        }
    }
}
