// Missing string decoders of this part (ProgressForm's designer names and paths): their tables are not in the source,
// so each returns no text. The other members are proxy wrappers doing what their names say; their trailing keys are ignored.
namespace App.Trading
{
    /// <summary>String decoder; its table is not in the source.</summary>
    internal sealed partial class ChannelNameBuilder
    {
        internal static string Ⴗ(int index, int key, int salt, int check) => "";
    }

    /// <summary>String decoder; its table is not in the source.</summary>
    internal sealed partial class FendetixOrderRequest
    {
        internal static string DecryptText(int index, int key, object context) => "";
    }

    /// <summary>String decoder; its table is not in the source.</summary>
    internal sealed partial class Converter
    {
        internal static string Ⴗ(long index, char key, int salt, int check) => "";
    }

    /// <summary>String decoder; its table is not in the source. FormatMessage is a proxy wrapper.</summary>
    internal sealed partial class StringResolver
    {
        internal static string DecodeStringAlt(int key, char salt, int index) => "";

        internal static string FormatMessage<T0, T1, T2, T3>(T3 format, T0 first, T1 second, T2 third, char key, char check) =>
            string.Format(format as string, first, second, third);
    }

    internal sealed partial class KeyValueGridControl
    {
        internal static System.Guid CreateNewId(int key, int check) => System.Guid.NewGuid();
    }

    internal sealed partial class TradingSessionSelection
    {
        internal static string FormatGuid(ref System.Guid id, string format, char key, int check) => id.ToString(format);
    }

    internal sealed partial class OptionChainForm
    {
        internal static string GetLineBreak(char key, int check) => System.Environment.NewLine;
    }

    internal sealed partial class OptionSelectionWindow
    {
        internal static void CreateControlSafely<T0>(T0 control, int key, int check) where T0 : System.Windows.Forms.Control
        {
            control.CreateControl();
        }
    }
}

namespace Fendetix.Resources
{
    /// <summary>String decoder; its table is not in the source.</summary>
    internal sealed partial class Fendetix
    {
        internal static string Ⴐ(int index, int key, long salt) => "";
    }

    /// <summary>String decoder; its table is not in the source.</summary>
    internal sealed partial class beeBook
    {
        internal static string Ⴅ(int index, int salt, int key) => "";
    }
}
