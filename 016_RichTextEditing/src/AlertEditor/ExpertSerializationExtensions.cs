/*
 * Writes and reads four expert-generator data types on binary streams, putting a marker before
 * each value that tells the reader whether a payload or a null follows. The remaining helpers
 * perform one control, resource, text or settings operation only when their two trailing arguments
 * XOR to a fixed number; otherwise they do nothing or return a fixed value. Values must be read
 * back in the same order they were written, because each Read method consumes one marker before it
 * decides whether to deserialize. All write and read paths return without touching the stream when
 * given a null writer or reader.
 */
using beeScripts;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace AlertEditor
{
    internal static class ExpertSerializationExtensions
    {
        /// <summary>
        /// Runs once, before any member of this class is first used, so the resource-resolve hook
        /// is installed before the first write, read or resource lookup.
        /// </summary>
        static ExpertSerializationExtensions()
        {
            ConditionTreeForm.HookResourceResolve();
        }

        /// <summary>
        /// A null value produces only a marker with a true flag. A non-null value produces a
        /// false-flag marker followed by the value's own serialized form, which
        /// ReadUnconditionedData expects in that order.
        /// </summary>
        public static void WriteUnconditionedData(this BinaryWriter writer, beeExpertGenerator.UnconditionedData data)
        {
            if (writer == null) return;
            if (data == null) { beeExpertGenerator.PlanningRunner.Write<BinaryWriter>(writer, true, '\u0338', 818); return; }
            beeExpertGenerator.PlanningRunner.Write<BinaryWriter>(writer, false, '\u00C2', 200);
            data.WriteTo(writer);
        }
        /// <summary>
        /// Uses the same marker-then-payload layout as WriteUnconditionedData, with the indicator
        /// serializing itself after the false-flag marker.
        /// </summary>
        public static void WriteChartIndicator(this BinaryWriter writer, beeExpertGenerator.ChartIndicator indicator)
        {
            if (writer == null) return;
            if (indicator == null) { beeExpertGenerator.PlanningRunner.Write<BinaryWriter>(writer, true, '\u02E3', 745); return; }
            beeExpertGenerator.PlanningRunner.Write<BinaryWriter>(writer, false, '\u02A1', 683);
            indicator.Serialize(writer);
        }
        public static void WriteConditionData(this BinaryWriter writer, beeExpertGenerator.ConditionData condition)
        {
            if (writer == null) return;
            if (condition == null) { beeExpertGenerator.PlanningRunner.Write<BinaryWriter>(writer, true, '\u0393', 921); return; }
            beeExpertGenerator.PlanningRunner.Write<BinaryWriter>(writer, false, '\u00B8', 178);
            condition.Serialize(writer);
        }
        /// <summary>
        /// Like the other Write methods, a null data value leaves only the marker in the stream and
        /// no payload.
        /// </summary>
        public static void WriteGeneratorData(this BinaryWriter writer, beeExpertGenerator.GeneratorData data)
        {
            if (writer == null) return;
            if (data == null) { beeExpertGenerator.PlanningRunner.Write<BinaryWriter>(writer, true, '\u03FC', 1014); return; }
            beeExpertGenerator.PlanningRunner.Write<BinaryWriter>(writer, false, '*', 32);
            data.Serialize(writer);
        }

        /// <summary>
        /// Returns null when the reader is null or ReadFlag reports true, matching the null marker.
        /// Only a false flag lets ReadFrom consume the payload that follows.
        /// </summary>
        public static beeExpertGenerator.UnconditionedData ReadUnconditionedData(this BinaryReader reader)
        {
            if (reader != null && !beeExpertGenerator.ConditionData.ReadFlag<BinaryReader>(reader, 17, 81)) return beeExpertGenerator.UnconditionedData.ReadFrom(reader);
            return null;
        }
        public static beeExpertGenerator.ChartIndicator ReadChartIndicator(this BinaryReader reader)
        {
            if (reader != null && !beeExpertGenerator.ConditionData.ReadFlag<BinaryReader>(reader, 384, 448)) return beeExpertGenerator.ChartIndicator.Deserialize(reader);
            return null;
        }
        public static beeExpertGenerator.ConditionData ReadConditionData(this BinaryReader reader)
        {
            if (reader != null && !beeExpertGenerator.ConditionData.ReadFlag<BinaryReader>(reader, 233, 169)) return beeExpertGenerator.ConditionData.Deserialize(reader);
            return null;
        }
        /// <summary>
        /// The ReadFlag call always consumes the marker for a non-null reader, so the stream
        /// position advances even when null is returned.
        /// </summary>
        public static beeExpertGenerator.GeneratorData ReadGeneratorData(this BinaryReader reader)
        {
            if (reader != null && !beeExpertGenerator.ConditionData.ReadFlag<BinaryReader>(reader, 289, 353)) return beeExpertGenerator.GeneratorData.Deserialize(reader);
            return null;
        }

        /// <summary>
        /// The result of key XOR selector minus 19 picks the action. An XOR of 19 suspends layout,
        /// 20 brings the control to the front and 21 invalidates it; any other combination does
        /// nothing.
        /// </summary>
        internal static void RefreshControl<T0>(T0 control, int selector, char key) where T0 : Control
        {
            switch ((key ^ selector) - 19)
            {
                case 0: control.SuspendLayout(); break;
                case 1: control.BringToFront(); break;
                case 2: control.Invalidate(); break;
            }
        }
        internal static string GetRichTextContent<T0>(T0 box, int selector, char key) where T0 : RichTextBox
        {
            // Returns the RTF markup only when selector XOR key equals 79, and null otherwise.
            return (selector ^ key) - 79 == 0 ? box.Rtf : null;
        }
        internal static double RoundValue(double value, short selector, short key)
        {
            return (key ^ selector) - 117 == 0 ? Math.Round(value) : value;
        }
        internal static object GetResourceObject<T0, T1>(T0 manager, T1 name, short selector, short key) where T0 : ResourceManager where T1 : class
        {
            // When the gate matches, the name is cast through object to string, so a name that is
            // not a string throws InvalidCastException. When the gate fails, the method returns
            // null without touching the manager.
            return (key ^ selector) - 47 == 0 ? manager.GetObject((string)(object)name) : null;
        }
        internal static void BeginListUpdate<T0>(T0 list, char selector, char key) where T0 : ListView
        {
            if ((key ^ selector) - 47 == 0) list.BeginUpdate();
        }
        /// <summary>
        /// A selector XOR key of 96 adds the item and returns the Add result, and 97 returns the
        /// item's index. Any other value returns 13 and leaves the collection unchanged.
        /// </summary>
        internal static int AddSubItem<T0, T1>(T0 items, T1 item, char selector, char key) where T0 : DevComponents.DotNetBar.SubItemsCollection where T1 : DevComponents.DotNetBar.BaseItem
        {
            switch ((selector ^ key) - 96)
            {
                case 0: return items.Add(item);
                case 1: return items.IndexOf(item);
                default: return 13;
            }
        }

        internal static int AddRowStyle<T0, T1>(T1 styles, T0 style, short selector, char key) where T0 : RowStyle where T1 : TableLayoutRowStyleCollection
        {
            // Adds the style only when key XOR selector equals 42; otherwise it returns 4 and the
            // collection is unchanged.
            return (key ^ selector) - 42 == 0 ? styles.Add(style) : 4;
        }
        internal static void SetAutoSize<T0>(T0 control, bool autoSize, char selector, char key) where T0 : Control
        {
            if ((key ^ selector) - 7 == 0) control.AutoSize = autoSize;
        }
        internal static void SetCanvasColor<T0>(T0 panel, Color color, int selector, char key) where T0 : DevComponents.DotNetBar.PanelEx
        {
            if ((key ^ selector) - 64 == 0) panel.CanvasColor = color;
        }

        /// <summary>
        /// When the gate fails, the result is false whatever the settings hold.
        /// </summary>
        internal static bool GetAutoRun<T0>(T0 settings, short selector, int key) where T0 : calneVo.PlanningSettings
        {
            return (key ^ selector) - 92 == 0 ? settings.AutoRun : false;
        }
        internal static DevComponents.DotNetBar.SuperTabControlBox GetControlBox<T0>(T0 tabControl, short selector, int key) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            return (selector ^ key) - 28 == 0 ? tabControl.ControlBox : null;
        }
        internal static int IndexOfText<T0, T1>(T0 text, T1 value, char selector, short key) where T0 : class where T1 : class
        {
            // Both arguments are cast to string. When selector XOR key equals 124, the result is
            // IndexOf, which is -1 if the value is absent; any other combination yields 2.
            return (selector ^ key) - 124 == 0 ? ((string)(object)text).IndexOf((string)(object)value) : 2;
        }
        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, short selector, int key) where T0 : DevComponents.DotNetBar.ItemControl
        {
            return (key ^ selector) - 113 == 0 ? control.BackgroundStyle : null;
        }
        internal static void SetItemSpacing<T0>(T0 bar, int spacing, char selector, int key) where T0 : DevComponents.DotNetBar.RibbonBar
        {
            if ((selector ^ key) - 77 == 0) bar.ItemSpacing = spacing;
        }
        internal static void SetItemText<T0, T1>(T0 item, T1 text, int selector, int key) where T0 : Nevron.UI.WinForm.Controls.NLightUIItem where T1 : class
        {
            if ((key ^ selector) - 104 == 0) item.Text = (string)(object)text;
        }
        internal static void InsertTreeNode<T0, T1>(T1 nodes, int index, T0 node, short selector, int key) where T0 : Nevron.UI.WinForm.Controls.NTreeNode where T1 : Nevron.UI.WinForm.Controls.NTreeNodeCollection
        {
            if ((key ^ selector) - 6 == 0) nodes.Insert(index, node);
        }
        internal static double GetVariableLastValue<T0>(T0 variable, short selector, short key) where T0 : PrinoTec.EasyScript.Variable
        {
            // Reads LastValue only for an XOR of 35; any other combination returns the fixed
            // constant without reading the variable.
            return (selector ^ key) - 35 == 0 ? variable.LastValue : 0.22625455056975047;
        }
        internal static CultureInfo GetInvariantCulture(short selector, short key)
        {
            // Returns null unless selector XOR key equals 91.
            return (selector ^ key) - 91 == 0 ? CultureInfo.InvariantCulture : null;
        }
        internal static DateTime GetNextPlanDate<T0>(T0 settings, short selector, char key) where T0 : calneVo.PlanningSettings
        {
            // When the gate fails, the result is default(DateTime), which is DateTime.MinValue,
            // and the settings are not consulted.
            return (selector ^ key) - 105 == 0 ? settings.GetNextPlanDateTime() : default(DateTime);
        }
        internal static void WritePlanningSettings<T0, T1>(T1 writer, T0 settings, int selector, int key) where T0 : calneVo.PlanningSettings where T1 : BinaryWriter
        {
            // Writes nothing to the stream unless key XOR selector equals 41.
            if ((key ^ selector) - 41 == 0) calneVo.PlanningSerializationSupport.Write(writer, settings);
        }

    }
}
