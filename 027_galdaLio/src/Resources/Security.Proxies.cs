using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    internal partial class Security
    {
        internal static string ApplyManual => "";
        internal static string CancelButton => "";
        internal static string CancelManual => "";
        internal static string ConfirmButton => "";
        internal static string ErrorCaption => "";
        internal static string HedgeSecurityManualOrder => "";
        internal static string HedgeSecurityWarning => "";
        internal static string ManualOrderConfirmation => "";
        internal static string ManualOrdersNotAllowed => "";
        internal static string MessageCaption => "";
        internal static string exVersionStampMismatching => "";
    }
}
