/*
 * A RichTextBox subclass that, once a native library named by a runtime-built string loads,
 * creates its window from a different registered class; when loading fails it uses the standard
 * class. It also carries static helpers that mostly forward to a single property or method of
 * grid, ribbon, toolbar, combo box, RTF builder, planner or binary-reader objects. Their trailing
 * key arguments are ignored except in three helpers, where the XOR of the two keys picks the
 * operation. The static constructor runs Initializer.Ⴓ once, before any instance is built or any
 * helper is called.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace RichTextExtensions
{
    internal sealed class NativeRichTextBox : RichTextBox
    {
        /// <summary>
        /// WinForms reads CreateParams when it creates the native handle, so the class name swap
        /// applies only to handles created after this getter runs.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // LoadLibrary returns IntPtr.Zero on failure, which leaves base.CreateParams
                // untouched so the control keeps the class chosen by RichTextBox.
                if (LoadLibrary(beeExpertGenerator.ChartIndicator.Ⴄ(null, typeof(TypeHolder.Marker), 408473620, 3)) != IntPtr.Zero)
                {
                    cp.ClassName = TextDecoder.ႥႰ(3, 1218407247, '©', 'Þ');
                }
                return cp;
            }
        }
        public NativeRichTextBox()
        {
        }

        /// <summary>
        /// With CharSet.Auto the runtime binds to the Unicode LoadLibraryW entry point on Windows
        /// NT-based systems.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string fileName);

        /// <summary>
        /// The runtime runs a static constructor at most once per AppDomain, before the first
        /// instance or static member is used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static NativeRichTextBox()
        {
            Initializer.Ⴓ();
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0, T1>(T1 cells, T0 column, short key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
            where T1 : DevComponents.DotNetBar.SuperGrid.GridCellCollection
        {
            // Indexes the cell collection by column object. The two key arguments play no part in
            // the lookup.
            return ((DevComponents.DotNetBar.SuperGrid.GridCellCollection)cells)[(DevComponents.DotNetBar.SuperGrid.GridColumn)column];
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType,
                        short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)grid).ExpandButtonType = buttonType;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetShowCheckBox<T0>(T0 container, bool show,
                        int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)container).ShowCheckBox = show;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddToolStripItems<T0>(T0 items, System.Windows.Forms.ToolStripItem[] range, short key1, int key2) where T0 : System.Windows.Forms.ToolStripItemCollection
        {
            items.AddRange(range);
        }

        /// <summary>
        /// RichTextBox.BulletIndent is measured in pixels and affects only the selected paragraphs.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetBulletIndent<T0>(T0 box, int indent,
                        int key1, int key2) where T0 : System.Windows.Forms.RichTextBox
        {
            box.BulletIndent = indent;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataFormats.Format GetDataFormat<T0>(T0 formatName, int key1, short key2) where T0 : class
        {
            // formatName must be a string at run time or the cast throws InvalidCastException.
            // DataFormats.GetFormat registers a name it does not already know, so it does not
            // return null for an unknown name.
            return System.Windows.Forms.DataFormats.GetFormat((string)(object)formatName);
        }

        [System.Security.SecuritySafeCritical]
        internal static double RoundValue(double value, char key1, int key2)
        {
            // Math.Round defaults to banker's rounding: 2.5 gives 2 and 3.5 gives 4.
            return Math.Round(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static string CombinePaths<T0, T1>(T0 first, T1 second, char key1,
                        short key2) where T0 : class
        where T1 : class
        {
            // The keys choose the join: key1 'z' (122) with key2 0 gives 122 - 121 = 1, so the
            // call uses Path.Combine. Any other result concatenates directly, so "a" and "b" give
            // "a\b" with Path.Combine on Windows but "ab" otherwise. Path.Combine also returns
            // second unchanged when second is rooted.
            switch ((key2 ^ key1) - 121)
            {
                case 1:
                    return System.IO.Path.Combine((string)(object)first, (string)(object)second);
                default:
                    return string.Concat((string)(object)first, (string)(object)second);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetResourceObject<T0, T1>(T1 resources, T0 name, int key1, int key2)
            where T0 : class
            where T1 : System.Resources.ResourceManager
        {
            // name must be a string at run time. ResourceManager.GetObject returns null when the
            // resource name is not found.
            return resources.GetObject((string)(object)name);
        }

        [System.Security.SecuritySafeCritical]
        internal static void EndComboUpdate<T0>(T0 comboBox, int key1,
                        short key2) where T0 : System.Windows.Forms.ComboBox
        {
            // EndUpdate resumes painting that a prior BeginUpdate call on the same combo box
            // suspended.
            comboBox.EndUpdate();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlState<T0>(T0 control, bool value,
                        char key1, char key2) where T0 : System.Windows.Forms.Control
        {
            // An XOR result of 33 sets Enabled and 34 sets Visible; for example key1 '!' (33) with
            // key2 '\0' sets Enabled. Any other key pair leaves the control unchanged and raises
            // no error.
            switch ((key2 ^ key1) - 33)
            {
                case 0:
                    control.Enabled = value;
                    break;
                case 1:
                    control.Visible = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPlannerSettings<T0, T1>(T1 planner, T0 settings, char key1,
                        int key2) where T0 : calneVo.PlanningSettings
where T1 : beeUI.Planning.CtlPlanner
        {
            planner.Settings = settings;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.AppDomain GetCurrentAppDomain(char key1, int key2)
        {
            return System.AppDomain.CurrentDomain;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetItemBackgroundStyle<T0>(T0 control, int key1, short key2) where T0 : DevComponents.DotNetBar.ItemControl
        {
            return ((DevComponents.DotNetBar.ItemControl)control).BackgroundStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetRibbonTitleStyle<T0>(T0 ribbonBar, short key1,
                        int key2) where T0 : DevComponents.DotNetBar.RibbonBar
        {
            return ((DevComponents.DotNetBar.RibbonBar)ribbonBar).TitleStyleMouseOver;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetItemContainerStyle<T0>(T0 container, int key1, char key2) where T0 : DevComponents.DotNetBar.ItemContainer
        {
            // An XOR result of 55 returns BackgroundStyle and 56 returns TitleStyle. Any other
            // pair returns null, so callers must handle a null style.
            switch ((key1 ^ key2) - 55)
            {
                case 0:
                    return ((DevComponents.DotNetBar.ItemContainer)container).BackgroundStyle;
                case 1:
                    return ((DevComponents.DotNetBar.ItemContainer)container).TitleStyle;
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SuspendItems<T0>(T0 itemsControl, int key1,
                        int key2) where T0 : Nevron.UI.WinForm.Controls.NItemsControl
        {
            ((Nevron.UI.WinForm.Controls.NItemsControl)itemsControl).Suspend();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ReadFlag<T0>(T0 reader, char key1,
                        int key2) where T0 : System.IO.BinaryReader
        {
            // BinaryReader.ReadBoolean consumes one byte, treats any nonzero byte as true, and
            // throws EndOfStreamException at the end of the stream.
            return reader.ReadBoolean();
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetFontIndex<T0>(T0 builder, RTF.RTFFont font, int key1, int key2) where T0 : RTF.RTFBuilderbase
        {
            // The font lookup is done by the builder's IndexOfFont. This helper adds no fallback
            // for a font it does not find.
            return ((RTF.RTFBuilderbase)builder).IndexOfFont(font);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetDefaultBackColor<T0>(T0 builder, short key1, short key2) where T0 : RTF.RTFBuilderbase
        {
            return ((RTF.RTFBuilderbase)builder).DefaultBackColor;
        }

        [System.Security.SecuritySafeCritical]
        internal static beeUserFunctionManager.UserFunctionManager GetUserFunctionManager(int key1, short key2)
        {
            // Returns the shared Instance on every call rather than creating a manager.
            return beeUserFunctionManager.UserFunctionManager.Instance;
        }

        [System.Security.SecuritySafeCritical]
        internal static void StopHistoryContext(System.Guid contextId, short key1, short key2)
        {
            // Stops the history context with the given Guid through the static
            // HistoryContextManager.
            DataFeed.HistoryContextManager.Stop(contextId);
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.ChartSelection ReadChartSelectionFrom<T0>(T0 reader, int key1,
                        char key2) where T0 : System.IO.BinaryReader
        {
            // Reads from the reader's current position, so the stream must be positioned at a
            // serialized chart selection.
            return DataFeed.SerializationSupport.ReadChartSelection(reader);
        }

        [System.Security.SecuritySafeCritical]
        internal static beeScripts.AlertScript ReadAlertScriptFrom<T0>(T0 reader, int key1,
                        short key2) where T0 : System.IO.BinaryReader
        {
            // As with the chart selection reader, the stream must be positioned at a serialized
            // alert script, and the reader's position advances past whatever is consumed.
            return beeScripts.SerializationSupport.ReadAlertScript(reader);
        }
    }
}
