// Missing helper class of this namespace, written from its callers: proxy wrappers (the trailing arguments are obfuscation and are ignored).
using System;
using DevComponents.DotNetBar;

namespace RichTextEditing
{
    internal static class ConditionTreeForm
    {
        internal static DateTime GetNow(int key, int check) => DateTime.Now;

        internal static string FormatString<T0, T1>(T1 format, T0 arg, int key, int check) where T1 : class => string.Format((string)(object)format, arg);

        internal static void ApplyStyle<T0, T1>(T0 range, T1 style, char key, int check) where T0 : FastColoredTextBoxNS.Range where T1 : FastColoredTextBoxNS.Style => range.SetStyle(style);

        internal static int IndexOfItem<T0, T1>(T1 items, T0 item, int key, int check) where T0 : BaseItem where T1 : SubItemsCollection => items.IndexOf(item);
    }
}
