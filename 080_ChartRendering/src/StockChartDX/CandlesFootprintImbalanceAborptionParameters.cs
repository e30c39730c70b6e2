namespace StockChartDX
{
    // Obfuscated-string decoder: its table is not in the source, so it returns no text.
    internal static class CandlesFootprintImbalanceAborptionParameters
    {
        internal static double TruncateValue(double value, char key, char salt) => global::System.Math.Truncate(value);
        internal static double NormalizeValue(double value, char key, char salt) => global::System.Math.Floor(value);
        internal static double RoundValue(double value, char key, char salt) => global::System.Math.Round(value, 2);

        internal static string DecodeString(int index, object key, int seed) => string.Empty;
        internal static string GetString(int index, object key, int seed) => string.Empty;
        internal static string LookupString(int index, object key, int seed) => string.Empty;
        internal static string ResolveString(int index, object key, int seed) => string.Empty;
        internal static string ResolveText(int index, object key, int seed) => string.Empty;
    }
}
