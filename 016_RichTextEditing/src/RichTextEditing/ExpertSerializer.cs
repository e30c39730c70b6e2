/*
 * Writes and reads nullable domain objects to binary streams, prefixing each with a boolean
 * presence flag, and offers thin static wrappers over WinForms, DevComponents, Nevron, drawing and
 * runtime members. Each Write method emits true for null, or false followed by the object's own
 * serialized form. The matching Read method checks that flag, then either returns null or hands
 * the reader to the type's deserializer. Reads must follow the same order and types as the writes,
 * because these methods add no type tags of their own.
 */
using System;
using System.IO;

using beeExpertGenerator;
using beeScripts;
using PrinoTec.EasyScript;

namespace RichTextEditing
{
    internal static class ExpertSerializer
    {
        public static void WriteUnconditionedData(this BinaryWriter writer, UnconditionedData data)
        {
            // A null writer returns without writing anything, not even the flag, so no bytes for
            // this value reach any stream.
            if (writer == null)
            {
                return;
            }
            if (data == null)
            {
                // Null is stored as a lone true flag with nothing after it, and
                // ReadUnconditionedData turns that flag back into null.
                ChartSelectionGridControl.WriteBool<BinaryWriter>(writer, true, 'ǎ', 'ƽ');
                return;
            }
            // A false flag comes first, and then the object writes its own bytes through WriteTo;
            // UnconditionedData.ReadFrom consumes them on the read side.
            ChartSelectionGridControl.WriteBool<BinaryWriter>(writer, false, 'ð', '\u0083');
            data.WriteTo(writer);
        }

        public static void WriteChartIndicator(this BinaryWriter writer, ChartIndicator indicator)
        {
            if (writer == null)
            {
                return;
            }
            if (indicator == null)
            {
                // Same pattern as above: a true flag with no payload stands for a missing
                // indicator.
                ChartSelectionGridControl.WriteBool<BinaryWriter>(writer, true, '\u0011', 'b');
                return;
            }
            ChartSelectionGridControl.WriteBool<BinaryWriter>(writer, false, 'Ý', '®');
            indicator.Serialize(writer);
        }

        public static void WriteConditionData(this BinaryWriter writer, ConditionData data)
        {
            if (writer == null)
            {
                return;
            }
            if (data == null)
            {
                // A null condition is stored as a true flag alone, and ReadConditionData maps it
                // back to null.
                ChartSelectionGridControl.WriteBool<BinaryWriter>(writer, true, 'Ƚ', 'Ɏ');
                return;
            }
            ChartSelectionGridControl.WriteBool<BinaryWriter>(writer, false, 'ǿ', 'ƌ');
            data.Serialize(writer);
        }

        public static void WriteGeneratorData(this BinaryWriter writer, GeneratorData data)
        {
            if (writer == null)
            {
                return;
            }
            if (data == null)
            {
                // A null generator is stored as a true flag alone, and ReadGeneratorData maps it
                // back to null.
                ChartSelectionGridControl.WriteBool<BinaryWriter>(writer, true, 'ȩ', 'ɚ');
                return;
            }
            ChartSelectionGridControl.WriteBool<BinaryWriter>(writer, false, '͋', '̸');
            data.Serialize(writer);
        }

        public static UnconditionedData ReadUnconditionedData(this BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            // A true flag yields null without reading further bytes; otherwise the payload starts
            // right after the flag, so the stream position must sit exactly at a flag.
            if (ConditionData.ReadFlag<BinaryReader>(reader, 223, 190))
            {
                return null;
            }
            return UnconditionedData.ReadFrom(reader);
        }

        public static ChartIndicator ReadChartIndicator(this BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            // The flag check must come before Deserialize, because the payload begins only after
            // the flag byte or bytes.
            if (ConditionData.ReadFlag<BinaryReader>(reader, 859, 826))
            {
                return null;
            }
            return ChartIndicator.Deserialize(reader);
        }

        public static ConditionData ReadConditionData(this BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            if (ConditionData.ReadFlag<BinaryReader>(reader, 192, 161))
            {
                return null;
            }
            return ConditionData.Deserialize(reader);
        }

        public static GeneratorData ReadGeneratorData(this BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            if (ConditionData.ReadFlag<BinaryReader>(reader, 384, 481))
            {
                return null;
            }
            return GeneratorData.Deserialize(reader);
        }

        [System.Security.SecuritySafeCritical]
        static ExpertSerializer()
        {
            // A static constructor runs once, before the first use of any member of this class, so
            // the hook is installed before any serializer or wrapper here executes.
            beeExpertGenerator.PlanningRunner.HookResourceResolve();
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Reflection.Assembly LoadExecutingAssembly(short key1, int key2)
        {
            return System.Reflection.Assembly.GetExecutingAssembly();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ComparePointers(System.IntPtr first, nint second, char key1, short key2)
        {
            // Returns true when the two pointers differ and false when they are equal.
            return first != second;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetToolStripItemText<T0, T1>(T1 item, T0 text, int key1, int key2) where T0 : class where T1 : System.Windows.Forms.ToolStripItem
        {
            // The text is cast through object to string, so a T0 other than string throws
            // InvalidCastException, while a null text casts to a null string.
            item.Text = (string)(object)text;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetRichTextRtf<T0>(T0 richTextBox, short key1, short key2) where T0 : System.Windows.Forms.RichTextBox
        {
            // Reads the box's whole content as RTF markup.
            return richTextBox.Rtf;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlBackColor<T0>(T0 control, System.Drawing.Color color, int key1, short key2) where T0 : System.Windows.Forms.Control
        {
            control.BackColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetStringLength<T0>(T0 text, short key1, int key2) where T0 : class
        {
            // This uses the same cast through object as SetToolStripItemText, and a null text
            // throws NullReferenceException when Length is read.
            return ((string)(object)text).Length;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color MakeColor(int alpha, int red, int green, int blue, int key1, char key2)
        {
            // Each component must lie in 0 to 255, or Color.FromArgb throws ArgumentException; for
            // example, (255, 0, 128, 0) gives an opaque medium green.
            return System.Drawing.Color.FromArgb(alpha, red, green, blue);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRibbonTabGroupHeight<T0>(T0 ribbon, int height, char key1, short key2) where T0 : DevComponents.DotNetBar.RibbonControl
        {
            ((DevComponents.DotNetBar.RibbonControl)ribbon).TabGroupHeight = height;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool CollectionContainsItem<T0, T1>(T1 collection, T0 item, int key1, short key2) where T0 : Nevron.UI.WinForm.Controls.NLightUIItem where T1 : Nevron.UI.WinForm.Controls.NLightUIItemCollection
        {
            // Both arguments are cast back to the Nevron base types, so membership is decided by
            // NLightUIItemCollection.Contains itself.
            return ((Nevron.UI.WinForm.Controls.NLightUIItemCollection)collection).Contains((Nevron.UI.WinForm.Controls.NLightUIItem)item);
        }

        [System.Security.SecuritySafeCritical]
        internal static void RemoveTreeNode<T0, T1>(T1 nodes, T0 node, char key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NTreeNode where T1 : Nevron.UI.WinForm.Controls.NTreeNodeCollection
        {
            ((Nevron.UI.WinForm.Controls.NTreeNodeCollection)nodes).Remove((Nevron.UI.WinForm.Controls.NTreeNode)node);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetCollectionCount<T0>(T0 collection, short key1, char key2) where T0 : System.Collections.CollectionBase
        {
            // Returns the number of items in the CollectionBase's inner list.
            return collection.Count;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetVariableLastValue<T0>(T0 variable, int key1, short key2) where T0 : Variable
        {
            return variable.LastValue;
        }

        [System.Security.SecuritySafeCritical]
        internal static int NextRandomInt<T0>(T0 random, int maxValue, int key1, short key2) where T0 : System.Random
        {
            // The result lies from 0 to maxValue minus 1, so 3 yields 0, 1 or 2; a maxValue of 0
            // gives 0 and a negative one throws ArgumentOutOfRangeException.
            return random.Next(maxValue);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsBeforeDate(System.DateTime first, System.DateTime second, int key1, char key2)
        {
            // DateTime comparison uses ticks alone and ignores Kind, so a UTC value and a local
            // value with equal ticks are not "before" each other.
            return first < second;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsAfterDate(System.DateTime first, System.DateTime second, int key1, int key2)
        {
            // This is the strict counterpart of IsBeforeDate, so equal ticks return false here
            // too.
            return first > second;
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteValue<T0>(T0 writer, int value, int key1, char key2) where T0 : System.IO.BinaryWriter
        {
            // BinaryWriter.Write(int) emits four little-endian bytes, which a reader must take
            // back with ReadInt32.
            writer.Write(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteAlertScript<T0, T1>(T1 writer, T0 script, short key1, char key2) where T0 : AlertScript where T1 : System.IO.BinaryWriter
        {
            // Passes the writer and the script on to beeScripts.SerializationSupport.Write, which
            // does the actual writing.
            beeScripts.SerializationSupport.Write(writer, script);
        }
    }
}
