// Missing members of PlanningRunner, written from their callers: proxy wrappers (the trailing arguments are obfuscation and are ignored).
using System;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;

namespace beeExpertGenerator
{
    public static partial class PlanningRunner
    {
        internal sealed class GeneratorSlot { }

        internal sealed class PlanningTimerHolder { }

        // the embedded resources this hook resolved are not in the source
        internal static void HookResourceResolve()
        {
        }

        internal static bool GetAutoRun<T>(T planning, int key, int check) where T : PlanningSettings => planning != null && planning.AutoRun;

        internal static string GetBaseDirectory(AppDomain domain, int key, char check) => domain.BaseDirectory;

        internal static IDataObject GetDragData<T>(T e, int key, int check) where T : DragEventArgs => e.Data;

        internal static object GetItemTag<T>(T item, char key, char check) where T : BaseItem => item?.Tag;

        internal static SuperTabItem GetSelectedTab<T>(T tabControl, int key, int check) where T : SuperTabControl => tabControl.SelectedTab;

        internal static object GetIndicator<T>(T dialog, int key, int check) where T : brameDor.FrmIndicatorParameters2 => dialog.IndicatorItem;

        internal static bool TryGetExportData<T>(T editor, ref beeScripts.ScriptBase script, ref string fileName, ref System.Collections.Generic.List<string> dependencies, int key, char check) where T : jallaLix.ctlEditorAlert
            => editor.GetExportThisData(out script, out fileName, out dependencies);

        internal static Cursor GetWaitCursor(char key, int check) => Cursors.WaitCursor;

        internal static void SetControlState<T>(T control, bool enabled, int key, char check) where T : Control => control.Enabled = enabled;

        internal static void SetItemVisibility<T>(T item, bool visible, int key, char check) where T : BaseItem => item.Visible = visible;

        internal static string Slice<T>(T text, int start, int key, int check) where T : class => ((string)(object)text).Substring(start);

        internal static void Write<T>(T writer, bool value, char key, int check) where T : System.IO.BinaryWriter => writer.Write(value);
    }
}
