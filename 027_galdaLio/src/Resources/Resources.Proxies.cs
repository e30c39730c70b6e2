// The resource classes galdaLio.Resources.Security, .Strategy, .PortfolioData and .Resources: their
// string tables (.resx) are not in the source, so each text getter and decoder returns no text; the
// helper wrappers do what their names say (the trailing int/char arguments are obfuscation, ignored).
using System;
using System.Windows.Forms;
using DataFeed;
using zalneBex;

namespace galdaLio.Resources
{
    internal sealed partial class Security
    {
        internal static bool AreEqual(DateTime a, DateTime b, int check1, char check2) => a == b;
        internal static bool DatesEqual(DateTime a, DateTime b, int check1, char check2) => a == b;
        internal static bool IsSameDate(DateTime a, DateTime b, int check1, char check2) => a == b;
        internal static bool Ⴄ(DateTime a, DateTime b, int check1, char check2) => a == b;
        internal static bool IsEqual(double a, double b) => a.Equals(b);
        internal static IWin32Window GetOwnerWindow() => Form.ActiveForm;
        internal static void Log<T0, T1>(T1 logger, T0 message, int check1, char check2) where T1 : Logger => logger.Info(message);
        internal static void LogMessage<T0, T1>(T1 logger, T0 message, int check1, char check2) where T1 : Logger => logger.Info(message);
        internal static void LogError<T0, T1>(T1 logger, T0 message, int check1, char check2) where T1 : Logger => logger.Error(message);
        internal static void Error<T0, T1>(T1 logger, T0 message, int check1, char check2) where T1 : Logger => logger.Error(message);
        internal static void LogWarning(Logger logger, object message) => logger.Warn(message);
        internal static void WriteLog(Logger logger, object message) => logger.Info(message);
        internal static string GetHedgeEnabledMessage() => "";
        internal static string GetManualOrdersConfirmText() => "";
        internal static string GetManualOrdersDeniedText() => "";
        internal static string GetYesText() => "";
        internal static string GetNoText() => "";
        internal static string CancelButtonText() => "";
        internal static string ConfirmButtonText() => "";
        internal static string HedgeSecurityTradeWarning() => "";
        internal static string ManualOrdersConfirmation() => "";
        internal static string ManualOrdersDisabled() => "";
        internal static string WarningCaption() => "";
        internal static string ႨႠ() => "";
        internal static string ႨႷ() => "";
        internal static string ႭႷ() => "";
        internal static string ႭႼ() => "";
        internal static string ႼႠ() => "";
        internal static string ႼႣ() => "";
        internal static string ႼႤ() => "";
        internal static string ႼႰ() => "";
    }

    internal sealed partial class Strategy
    {
        internal static string DecodeString(int index, Type type, int key) => "";
        internal static string DecodeLookupString(int index, Type type, int key) => "";
        internal static string GetTypedString(int index, Type type, int key) => "";
        internal static string GetResourceString(int index, Type type, int key) => "";
        internal static string GetString(int index, Type type, int key) => "";
        internal static string ResolveText(int index, Type type, int key) => "";
        internal static string Ⴄ(int index, Type type, int key) => "";
        internal static int CompareDouble(double value, int check1, int check2) => value.CompareTo(0.0);
        internal static int GetSign(double value, int check1, int check2) => Math.Sign(value);
        internal static int SignOf(double value, int check1, int check2) => Math.Sign(value);
        internal static int Sign(double value, int check1, int check2) => Math.Sign(value);
        internal static int ToInt32Value(double value, int check1, int check2) => Convert.ToInt32(value);
        internal static bool IsEmpty<T0>(T0 text, int check1, int check2) => string.IsNullOrEmpty(text as string);
        internal static bool IsEmptyString(string text, int check1, int check2) => string.IsNullOrEmpty(text);
        internal static bool IsEmptyString<T0>(T0 text, int check1, int check2) => string.IsNullOrEmpty(text as string);
        internal static bool IsNullOrEmpty<T0>(T0 text, int check1, int check2) => string.IsNullOrEmpty(text as string);
        internal static bool IsLess(double a, double b) => a < b;
        internal static bool IsWildCard(string ticker) => ticker != null && (ticker.Contains("*") || ticker.Contains("?"));
        internal static double Ⴄ<T0>(T0 tick, int check1, int check2) where T0 : Tick => tick.Price;
        internal static string ႨႠ() => "";
        internal static string ႨႤ() => "";
        internal static string ႨႥ() => "";
        internal static string ႨႷ() => "";
        internal static string ႨႼ() => "";
    }

    internal sealed partial class PortfolioData
    {
        internal static int GetSmartMoveValue<T0>(T0 value, int check1, char check2) where T0 : OrderSmartMove => value.MoveTicks;
        internal static void LogDebugFormat<T0, T1, T2>(T1 logger, T0 format, T2 arg, char check1, int check2) where T1 : Logger => logger.DebugFormat(format as string, arg);
        internal static void Warn<T0, T1, T2>(T1 logger, T0 message, T2 arg) where T1 : Logger => logger.Warn(string.Concat(message, arg));
        internal static string GetSaveCaption() => "";
        internal static string GetSaveErrorMessage() => "";
        internal static string CalculatingStrategies() => "";
        internal static string DataFeedsCaption() => "";
        internal static string DataFeedsMessage() => "";
        internal static string DataFeedsUnavailableFormat() => "";
        internal static string DataFeedsUnavailableTitle() => "";
        internal static string LoadErrorFormat() => "";
        internal static string LoadErrorTitle() => "";
        internal static string ToCorrectBoxed() => "";
        internal static string UnknownError() => "";
        internal static string ႼႨ() => "";
    }

    internal sealed partial class Resources
    {
        internal static string SymbolTextSVFormat => "";
    }

    // Type labels of the underlyings; the resource table is not in the source, so they give no text.
    internal static class BaseStrings
    {
        internal static string commodity => "";
        internal static string bond => "";
    }
}

namespace galdaLio.Resources
{
    internal sealed partial class GammaScalping
    {
        internal static string Buy => "";
        internal static string Sell => "";
        internal static string ErrorCallOptionNoUnderlyingPrice => "";
        internal static string ErrorInUnhandledState => "";
        internal static string ErrorInvalidTradeUnderlying => "";
        internal static string ErrorMultipleCallsAndOptions => "";
        internal static string ErrorStrategyUnderlyingInvalid => "";
        internal static string ErrorTradeUnderlyingNotInStrategy => "";
        internal static string ErrorUnderlyingNoHistoricalVolatility => "";
        internal static string ReasonDeltaThreshold => "";
        internal static string ReasonLevelCrossed => "";
        internal static string ReasonManual => "";
        internal static string ReasonTimeElapsed => "";
        internal static void SetImplVolatility<T0>(T0 quote, double volatility, char key1, int key2) where T0 : beeTheoreticals.TheoreticalQuotation => quote.ImplVolatility = volatility;
        internal static double GetFilledQuantity<T0>(T0 order, int key1, int key2) where T0 : DataFeed.RealMarketOrder => order.FilledQuantity;
    }
}

namespace galdaLio
{
    // The string table this decoder reads is not in the source, so it returns no text.
    internal static partial class Strings
    {
        internal static string GetString(int index, Type type) => "";
    }

    internal static class DoubleFormatExtensions
    {
        internal static string ToDecimalString(this double value) => value.ToString("#,##0.##", System.Globalization.CultureInfo.CurrentCulture);
    }
}
