using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored. The text table of its decoders and resource texts is not in
    // the source, so they return no text.
    public partial class Security
    {
        internal static void LogError(string message) => zalneBex.Logger.Iceberg.Error(message);
        internal static SymbolSelection ReadBinaryReaderString(BinaryReader reader, bool reloadFromSymbolManager) => reader.ReadSymbolSelection(reloadFromSymbolManager);
        internal static System.Windows.Forms.IWin32Window ActiveWindow() => System.Windows.Forms.Form.ActiveForm;
        internal static void PrintLine(string text) => System.Diagnostics.Debug.WriteLine(text);
        internal static DateTime GetCalculationAnalysisDate() => DateTime.Now;
        internal static string strTitleWarning => "";
        internal static string strHedgeInstrumentCannotBeTradeOutOfGlobalStrategy => "";
        internal static string strButtonTitleCancel => "";
        internal static string strArrowTradeManagement => "";
        internal static string strWarningOperatingOnBasicFuturesViaStrategyManagementPanel(string name, string strategy) => "";
        internal static class ValueFormat { internal const string DATE = "d"; }
    }
}
