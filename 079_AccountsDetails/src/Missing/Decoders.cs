// Obfuscator string decoders and helper calls the files of this part name and the tree does not
// hold, written from their callers. The string tables the decoders read are not in the source, so
// they return no text; the trailing char/int arguments of the helpers are obfuscation.
using System;
using System.Globalization;
using System.Resources;

namespace AccountsDetails
{
    internal sealed partial class NamedEntry
    {
        internal static string DecodeString(int key, object table, int keyA, int keyB)
        {
            return "";
        }
    }

    internal sealed partial class BrokerOrderForm
    {
        internal static string DecodeString(int keyA, Type owner, int key, int keyB)
        {
            return "";
        }
    }
}

namespace DataImport
{
    internal sealed partial class OrderEntryPanel
    {
        internal static string DecodeString(int key, int keyA, Type owner)
        {
            return "";
        }
    }

    internal sealed partial class AccountTabsControl
    {
        internal static string DecodeString(int keyA, object table, int key, int keyB)
        {
            return "";
        }
    }
}

namespace OblaRel
{
    // The feed opens it as a dialog (OblaRel.cs); its designer is not in the source.
    internal sealed partial class frmMIFID2 : System.Windows.Forms.Form
    {
        internal static string DecodeString(int keyA, int keyB, int key)
        {
            return "";
        }
    }
}

namespace OblaRel.Properties
{
    internal static partial class Resources
    {
        internal static string DecodeString(object table, char keyA, int keyB, int key)
        {
            return "";
        }

        internal static string Ⴅ(object table, char keyA, int keyB, int key)
        {
            return "";
        }

        internal static string CombineStrings<T0, T1>(T0 first, T1 second, int keyA, char keyB) where T0 : class where T1 : class
        {
            return string.Concat(first as string, second as string);
        }

        internal static string GetResourceString<T0, T1, T2>(T0 manager, T2 name, T1 culture, char keyA, int keyB) where T0 : ResourceManager where T1 : CultureInfo where T2 : class
        {
            return manager.GetString(name as string, culture);
        }
    }
}
