// Values the indicators share (GlobalContants, Strings, Messages, MainForm): not in the source, written from
// their calls in ScriptedIndicator.cs and IndicatorsGroups.cs. The user functions are the function
// manager's; indicator files carry the extension the editor's file list looks for (EditorFileList: *.otd);
// the texts of the main program's resource are not in the source, so they are empty.
using System.Windows.Forms;
using beeUserFunctionManager;
using calneVo;

namespace brameDor
{
    internal static class GlobalContants
    {
        internal static UserFunctionManager UserFunctions => UserFunctionManager.Instance;
    }

    internal static class Strings
    {
        internal const string EasyScriptExtension = "*.otd";
        internal static string IDS_SELLINDICATOR => "";
        internal static string IDS_MACROS_INDICATOR_HIT => "";
        internal static string IDS_Macros_tabHamering => "";
        internal static string IDS_Macros_tabSQR => "";
        internal static string IDS_COMISSION => "";
        internal static string IDS_PROTECTEDTAKEPROFIT => "";
        internal static string IDS_PROFIT => "";
        internal static string IDS_SKEWNESS => "";
    }

    internal static class Messages
    {
        internal static string getRandomName(int context) => "";
    }

    internal static class MainForm
    {
        /// <summary>Runs the work on the window thread of the program's first open form (directly when none is open).</summary>
        internal static void SafeOp(MethodInvoker work)
        {
            Form form = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (form != null && form.InvokeRequired)
                form.Invoke(work);
            else
                work();
        }
    }

    internal static class ThreadSafeBoolExtensions
    {
        /// <summary>Sets the flag to value when it holds expected; false when it did not.</summary>
        internal static bool CompareExchange(this ThreadSafeBool flag, bool expected, bool value)
        {
            lock (flag)
            {
                if (flag.Value != expected)
                    return false;
                flag.Value = value;
                return true;
            }
        }
    }
}
