// Missing members of ConditionTreeForm, written from their callers.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace AlertEditor
{
    partial class ConditionTreeForm
    {
        // what the clipboard held before a temporary value: its data object and each format's data
        internal sealed class DragPayload
        {
            internal Dictionary<string, object> Data;
            internal IDataObject Transfer;
        }

        // the embedded resources this hook resolved are not in the source
        internal static void HookResourceResolve()
        {
        }

        internal static string GetTitle<T0>(T0 indicator, bool withParameters, int key, int check) where T0 : brameDor.ScriptedIndicator => indicator.GetIndicatorTitle(withParameters);

        internal static DateTime GetNow(int key, int check) => DateTime.Now;

        internal static string FormatString<T0, T1>(T1 format, T0 arg, int key, int check) where T1 : class => string.Format((string)(object)format, arg);

        internal static void ApplyStyle<T0, T1>(T0 range, T1 style, char key, int check) where T0 : FastColoredTextBoxNS.Range where T1 : FastColoredTextBoxNS.Style => range.SetStyle(style);

        internal static int IndexOfItem<T0, T1>(T1 items, T0 item, int key, int check) where T0 : BaseItem where T1 : SubItemsCollection => items.IndexOf(item);

        internal static void SetRichText<T0, T1>(T1 box, T0 rtf, char key, int check) where T0 : class where T1 : RichTextBox => box.Rtf = (string)(object)rtf;
    }
}
