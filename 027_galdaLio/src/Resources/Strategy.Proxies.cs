using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class Strategy
    {
        internal static bool IsNullOrWhiteSpace(string text) => string.IsNullOrWhiteSpace(text);
        internal static string Amount => "";
        internal static string BrokerCosts => "";
        internal static string CreateUnderlyingErrorCaption => "";
        internal static string CreateUnderlyingErrorText => "";
        internal static string Datafeed => "";
        internal static string Delta => "";
        internal static string Expiry => "";
        internal static string FilledPrice => "";
        internal static string FilledSpread => "";
        internal static string Gamma => "";
        internal static string INT_INVALID_BW_REF => "";
        internal static string INT_STG_SETTINGS_INVALID => "";
        internal static string NumberFormatString => "";
        internal static string RequestDateTime => "";
        internal static string RequestQty => "";
        internal static string Strike => "";
        internal static string Theta => "";
        internal static string ThetaRealized => "";
        internal static string _0_6021_N0 => "";
        internal static string _date_format => "";
        internal static string _delta_00601 => "";
        internal static string _strategy_prefix => "";
        internal static string bob9 => "";
    }
}
