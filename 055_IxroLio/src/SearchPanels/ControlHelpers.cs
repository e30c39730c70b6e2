/*
 * Writes and reads result items and lookup tables as a flag followed by an optional payload, and
 * wraps single UI, file, stream, data-reader and logging calls in gated helpers. Each gated helper
 * acts only when its two check arguments, XORed and reduced by a per-method constant, give zero.
 * On a mismatch it returns a fixed fallback or leaves the target unchanged. The static constructor
 * runs the resource-resolve hook before any member of the class is used. Each Write method must be
 * paired with the Read method of the same type, so the flag and payload are consumed in the order
 * they were written.
 */
using System;
using System.Windows.Forms;


namespace SearchPanels {
    internal static partial class ControlHelpers {
        /// <summary>
        /// A null writer writes nothing. A present item writes a false flag followed by its own
        /// serialized data. A null item writes only a true flag, which ReadResultItem turns back
        /// into null.
        /// </summary>
        internal static void WriteResultItem(this System.IO.BinaryWriter writer, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ResultItem item) {
            if (writer != null) {
                if (item != null) {
                    IxroLio.Search.UI.AutoBrief.CtlAutoBriefCollectionEditor.WriteFlag<System.IO.BinaryWriter>(writer, false, 'ͼ', 778);
                    item.Serialize(writer);
                }
                else {
                    IxroLio.Search.UI.AutoBrief.CtlAutoBriefCollectionEditor.WriteFlag<System.IO.BinaryWriter>(writer, true, 'ˢ', 660);
                }
            }
        }

        /// <summary>
        /// Same layout as WriteResultItem: the flag comes first, then the collection's own Save
        /// output only when the collection is present.
        /// </summary>
        internal static void WriteResultCollection(this System.IO.BinaryWriter writer, IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.LookupTables collection) {
            if (writer == null) {
                return;
            }

            if (collection == null) {
                IxroLio.Search.UI.AutoBrief.CtlAutoBriefCollectionEditor.WriteFlag<System.IO.BinaryWriter>(writer, true, 'r', 4);
            }
            else {
                IxroLio.Search.UI.AutoBrief.CtlAutoBriefCollectionEditor.WriteFlag<System.IO.BinaryWriter>(writer, false, 'Ȯ', 600);
                collection.Save(writer);
            }
        }

        /// <summary>
        /// The flag is read before anything else. A true flag means no payload follows, so null is
        /// returned without reading further; otherwise Deserialize consumes the item's data. A null
        /// reader also yields null, which the caller cannot tell apart from a stored null.
        /// </summary>
        internal static IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ResultItem ReadResultItem(this System.IO.BinaryReader reader) {
            if (reader != null) {
                if (LegEditorControl2.ReadFlag<System.IO.BinaryReader>(reader, 724, 'ʌ')) {
                    return null;
                }
                else {
                    return IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.ResultItem.Deserialize(reader);
                }
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Mirrors WriteResultCollection: a true flag gives null, and any other flag hands the rest
        /// of the stream to LookupTables.Load.
        /// </summary>
        internal static IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.LookupTables ReadResultCollection(this System.IO.BinaryReader reader) {
            if (reader != null) {
                if (LegEditorControl2.ReadFlag<System.IO.BinaryReader>(reader, 899, 'ϛ')) {
                    return null;
                }
                else {
                    return IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList.LookupTables.Load(reader);
                }
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// The runtime runs this once, before the first access to any member, so the hook is in
        /// place before these helpers load resources. If the hook throws, every later use of the
        /// class fails with a TypeInitializationException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static ControlHelpers() {
            ExpiryOptionsPanel.HookResourceResolve();
        }

        /// <summary>
        /// Proceeds only when check1 XOR check2 equals 125. For example, check1 0 and check2 125
        /// give 125 - 125 = 0, so the style is added and its index returned. Otherwise 1 is
        /// returned without adding anything, which the caller cannot distinguish from a real index
        /// of 1.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int AddColumnStyle<T0, T1>(T1 styles, T0 style, short check1, char check2) where T0 : System.Windows.Forms.ColumnStyle where T1 : System.Windows.Forms.TableLayoutColumnStyleCollection {
            if ((check1 ^ check2) - 125 != 0) {
                return 1;
            }
            return styles.Add(style);
        }

        /// <summary>
        /// The setter helpers follow one rule: on a check mismatch the property keeps its old value
        /// and nothing signals the skip.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetItemStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, int check1, char check2) where T0 : DevComponents.DotNetBar.BaseItemControl {
            if ((check1 ^ check2) - 43 == 0) {
                ((DevComponents.DotNetBar.BaseItemControl)control).Style = style;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPopupCalendarOpen<T0>(T0 input, bool open, short check1, int check2) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput {
            if ((check1 ^ check2) - 69 == 0) {
                ((DevComponents.Editors.DateTimeAdv.DateTimeInput)input).IsPopupCalendarOpen = open;
            }
        }

        /// <summary>
        /// The name is cast to string, so a non-string argument throws InvalidCastException instead
        /// of returning null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static object GetResourceObject<T0, T1>(T1 resources, T0 name, short check1, short check2) where T0 : class where T1 : System.Resources.ResourceManager {
            if ((check2 ^ check1) - 69 != 0) {
                return null;
            }
            return resources.GetObject((string)(object)name);
        }

        /// <summary>
        /// A check mismatch returns null rather than the original text.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string StripHtmlText<T0>(T0 text, int check1, char check2) where T0 : class {
            if ((check1 ^ check2) - 45 != 0) {
                return null;
            }
            return calneVo.Extensions.StripHTMLTags((string)(object)text);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, int check1, short check2) where T0 : System.Windows.Forms.ToolStrip {
            // A check mismatch returns null, so callers that iterate the result must handle null.
            if ((check1 ^ check2) - 102 != 0) {
                return null;
            }
            return toolStrip.Items;
        }

        [System.Security.SecuritySafeCritical]
        internal static string CombinePaths<T0, T1, T2>(T2 first, T1 second, T0 third, int check1, int check2) where T0 : class where T1 : class where T2 : class {
            // Path.Combine drops earlier parts when a later part is rooted, so a rooted third
            // argument alone decides the result.
            if ((check2 ^ check1) - 32 != 0) {
                return null;
            }
            return (string)(object)System.IO.Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool FileExists<T0>(T0 path, short check1, short check2) where T0 : class {
            // A check mismatch returns true, so the caller treats the path as existing without any
            // disk check.
            if ((check2 ^ check1) - 31 != 0) {
                return true;
            }
            return System.IO.File.Exists((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMaxMoneynessDistance<T0>(T0 range, double distance, short check1, short check2) where T0 : IxroLio.Search.Engine.SearchOptionMoneynessRange {
            // A check mismatch leaves the range's maximum distance unchanged.
            if ((check1 ^ check2) - 101 == 0) {
                range.MaxMoneynessPercentDistance = distance;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static long SeekStream<T0>(T0 stream, long offset, System.IO.SeekOrigin origin, short check1, short check2) where T0 : System.IO.Stream {
            // A check mismatch returns the requested offset as if the seek succeeded, while the
            // stream position stays where it was.
            if ((check1 ^ check2) - 51 != 0) {
                return offset;
            }
            return stream.Seek(offset, origin);
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 args, char check1, char check2) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs {
            // A check mismatch returns null, so the caller gets no cell to edit.
            if ((check2 ^ check1) - 35 != 0) {
                return null;
            }
            return (DevComponents.DotNetBar.SuperGrid.GridCell)(object)args.GridCell;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsDbNullAt<T0>(T0 reader, int ordinal, int check1, int check2) where T0 : System.Data.Common.DbDataReader {
            // A check mismatch reports the column as null, so callers skip reading the value.
            if ((check1 ^ check2) - 21 != 0) {
                return true;
            }
            return reader.IsDBNull(ordinal);
        }

        [System.Security.SecuritySafeCritical]
        internal static FastColoredTextBoxNS.FastColoredTextBox GetScriptEditorTextBox<T0>(T0 editor, short check1, int check2) where T0 : beeScriptEditor.torleDexScriptEditor {
            // The `as` cast also yields null when the editor's fct field holds something other
            // than a FastColoredTextBox, the same result as a check mismatch.
            if ((check2 ^ check1) - 67 != 0) {
                return null;
            }
            return ((beeScriptEditor.torleDexScriptEditor)editor).fct as FastColoredTextBoxNS.FastColoredTextBox;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTitleForeColor<T0>(T0 title, System.Drawing.Color color, char check1, short check2) where T0 : System.Windows.Forms.DataVisualization.Charting.Title {
            if ((check1 ^ check2) - 125 == 0) {
                ((System.Windows.Forms.DataVisualization.Charting.Title)title).ForeColor = color;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] GetSubdirectories<T0>(T0 path, char check1, int check2) where T0 : class {
            // Directory.GetDirectories returns the full paths of immediate subdirectories only,
            // without descending further.
            if ((check1 ^ check2) - 90 != 0) {
                return null;
            }
            return (string[])(object)System.IO.Directory.GetDirectories((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetHotTrackingStyle<T0>(T0 button, DevComponents.DotNetBar.eHotTrackingStyle style, short check1, int check2) where T0 : DevComponents.DotNetBar.ButtonItem {
            if ((check1 ^ check2) - 35 == 0) {
                ((DevComponents.DotNetBar.ButtonItem)button).HotTrackingStyle = style;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogError<T0, T1>(T0 logger, T1 message, short check1, short check2) where T0 : zalneBex.Logger {
            // The message goes to Error unchanged. A check mismatch drops it without logging.
            if ((check1 ^ check2) - 106 == 0) {
                logger.Error(message);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetExtendedMessage<T0>(T0 exception, int depth, int check1, int check2) where T0 : System.Exception {
            // depth is forwarded to ExtendedMessage as given, and a check mismatch returns null
            // instead of a message.
            if ((check1 ^ check2) - 84 != 0) {
                return null;
            }
            return calneVo.Extensions.ExtendedMessage(exception, depth);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlCursor<T0, T1>(T1 control, T0 cursor, int check1, char check2) where T0 : class where T1 : System.Windows.Forms.Control {
            // The cursor argument must be a Cursor, because the cast throws for any other type.
            if ((check1 ^ check2) - 62 == 0) {
                control.Cursor = (System.Windows.Forms.Cursor)(object)cursor;
            }
        }
    }
}
