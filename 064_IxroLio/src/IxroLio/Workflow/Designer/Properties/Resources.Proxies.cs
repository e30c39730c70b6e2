using System;
using System.Windows.Forms;
using IxroLio.UI;
using beeUI;

namespace IxroLio.Workflow.Designer.Properties
{
    // Proxy wrappers the designer's files call on their Properties.Resources class (not in the source);
    // the trailing key arguments are obfuscation and are ignored.
    internal sealed partial class Resources
    {
        internal static void SetControlState<T0>(T0 m, bool x, char y, char z) where T0 : Control
        {
            m.Enabled = x;
        }

        internal static string CleanItemText<T0>(T0 m, int x, int y) where T0 : class
        {
            return ((string)(object)m).Trim();
        }

        internal static double ComputeAbsoluteValue(double m, int x, char y)
        {
            return Math.Abs(m);
        }

        internal static int ConvertIntPtrToInt(IntPtr m, int x, int y)
        {
            return m.ToInt32();
        }

        internal static void DisposeSerializable<T0>(T0 m, char x, int y) where T0 : WorkflowSerializable
        {
            m.Dispose();
        }

        internal static int PromptTaskDialog<T0, T1, T2, T3, T4, T5>(T0 title, T1 message, string[] buttons, T2 owner, T3 footerText, T4 iconPath, bool dontShowAgain, T5 footerSymbol, int x, char y) where T0 : class where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class
        {
            return beeDialogs.ShowTaskDialog((string)(object)title, (string)(object)message, buttons, (IWin32Window)owner, (string)(object)footerText, (string)(object)iconPath, dontShowAgain, (string)(object)footerSymbol);
        }

        internal static void SetIntervalSeconds<T0>(T0 m, int x, int y, char z) where T0 : WorkflowItem
        {
            m.IntervalSeconds = x;
        }

        internal static void SetSelectedItem<T0, T1>(T1 m, T0 x, int y, int z) where T1 : ComboBox
        {
            m.SelectedItem = x;
        }

        internal static void SubscribeItemNotify<T0, T1>(T1 m, T0 x, int y, int z) where T0 : class where T1 : Nevron.UI.WinForm.Controls.NItemsControl
        {
            m.ItemNotify += x as Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler;
        }
    }
}
