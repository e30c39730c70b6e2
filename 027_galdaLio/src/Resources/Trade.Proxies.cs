using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class Trade
    {
        internal static string Cancellation => "";
        internal static string Continue => "";
        internal static string ControlItemDelete => "";
        internal static string ControlItemDeleteConfirm => "";
        internal static string ControlItemNo => "";
        internal static string ControlItemYes => "";
        internal static string Decide_Later => "";
        internal static string TradeError_CloseOrder_Close_Format => "";
        internal static string Trade_MarkOrderAsCancelled_Cancellations => "";
        internal static string Trade_MarkOrderAsCancelled_Continue_Format => "";
        internal static string Trade_MarkOrderAsCancelled_item_Format => "";
        internal static string Trade_MarkOrderAsCancelled_select => "";
        internal static string Trade_UnregEvents_Error => "";
    }
}
