// The resource texts and proxy wrappers that the LannoVia files call on ErrCodes, Logging, Decoder and Properties.Resources.
// Their string tables are not in the source, so each text returns no text; the trailing key arguments are obfuscation.
using System.Threading;

namespace LannoVia.Resources
{
    internal static partial class ErrCodes
    {
        internal static string DFIWBank0004 => string.Empty;
        internal static string DFIWBank0007 => string.Empty;
        internal static string DFIWBank0016 => string.Empty;
        internal static string DFIWBank0028 => string.Empty;
        internal static string DFIWBank0029 => string.Empty;
        internal static string IW_OrderRequest => string.Empty;
        internal static string IW_OrderResponse => string.Empty;
        internal static string UnableToDecodeLotsize => string.Empty;
        internal static string errGADD0 => string.Empty;
        internal static string finishedOK => string.Empty;

        internal static string ErrorMessage01() => string.Empty;
        internal static string ErrorMessage02() => string.Empty;
        internal static string ErrorMessage03() => string.Empty;
        internal static string ErrorMessage04() => string.Empty;
        internal static string ErrorMessage05() => string.Empty;
        internal static string ErrorMessage06() => string.Empty;
        internal static string ErrorMessage07() => string.Empty;
        internal static string ErrorMessage08() => string.Empty;
        internal static string ErrorMessage09() => string.Empty;
        internal static string ErrorMessage10() => string.Empty;
        internal static string ErrorMessage11() => string.Empty;
        internal static string ErrorMessage12() => string.Empty;
        internal static string ErrorMessage13() => string.Empty;
        internal static string ErrorMessage14() => string.Empty;
        internal static string ErrorMessage15() => string.Empty;
        internal static string ErrorMessage16() => string.Empty;
        internal static string ErrorMessage17() => string.Empty;
        internal static string ErrorMessage18() => string.Empty;
        internal static string ErrorMessage19() => string.Empty;
        internal static string IGNORE_ON_THIS_INSTRUMENT() => string.Empty;
        internal static string IGNORE_EDIT_WITH_UNKNOWN_REQUEST() => string.Empty;
        internal static string LogMsg(long id, int key) => string.Empty;

        internal static void LogErrorFormat<T0, T1, T2, T3>(T3 logger, T1 format, T0 arg1, T2 arg2, char key1, char key2)
            where T1 : class
            where T3 : zalneBex.Logger
        {
            logger.Error(string.Format(format as string, arg1, arg2));
        }
    }

    internal static class Logging
    {
        internal static string DFIWBank0001 => string.Empty;
        internal static string DFIWBank0002 => string.Empty;
        internal static string DFIWBank0003 => string.Empty;
        internal static string DFIWBank0004 => string.Empty;
        internal static string DFIWBank0005 => string.Empty;
        internal static string DFIWBank0006 => string.Empty;
        internal static string DFIWBank0007 => string.Empty;
        internal static string DFIWBank0010 => string.Empty;
        internal static string DFIWBank0011 => string.Empty;
        internal static string DFIWBank0020 => string.Empty;
    }

    internal static class Decoder
    {
        internal static string endPointResultSuccess => string.Empty;
        internal static string endPointResultSuccessWithLogInfo => string.Empty;
    }
}

namespace LannoVia.Properties
{
    internal partial class Resources
    {
        internal static string GetSymbolUrl => string.Empty;
        internal static string WebErrorMsg => string.Empty;
        internal static string MY_LOGMSG => string.Empty;
        internal static string LannoVia_dataLoaded => string.Empty;
        internal static string cancelRequestNotSent => string.Empty;
        internal static string cancelConfirmationTimeout => string.Empty;
        internal static string cancelOrderConfirmationRejected => string.Empty;

        // An obfuscated constant whose table is not in the source; its one use seeds m_lastSubscription (LannoVia.Login.cs), which nothing reads.
        internal static long ComputeSeed(int key1, int key2) => 0L;

        internal static void SetThreadName<T0, T1>(T1 thread, T0 name, char key1, char key2)
            where T0 : class
            where T1 : class
        {
            (thread as Thread).Name = name as string;
        }
    }
}
