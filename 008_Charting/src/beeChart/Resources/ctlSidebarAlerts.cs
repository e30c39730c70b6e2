using System;

namespace beeChart.Resources
{
    /// <summary>
    /// String decoders, resource texts and call wrappers the chart code calls (the class was not in
    /// the source); the string table and resources are not in the source, so the texts are empty.
    /// </summary>
    internal static partial class ctlSidebarAlerts
    {
        internal static void ScrollToRecord<T0>(T0 chart, int record, char key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.FirstVisibleRecord = record;
        }

        internal static string AlertAddedFormat()
        {
            return string.Empty;
        }

        internal static string SignalLogFormat()
        {
            return string.Empty;
        }

        internal static string SingleSignalTitle()
        {
            return string.Empty;
        }

        internal static string SignalPageTitle()
        {
            return string.Empty;
        }

        internal static string GetText(int id, char key, int salt, int length)
        {
            return string.Empty;
        }

        internal static string Ⴃ()
        {
            return string.Empty;
        }

        internal static string ႳႳ()
        {
            return string.Empty;
        }

        internal static string ႳႥ()
        {
            return string.Empty;
        }

        internal static string Ⴍ(int id, char key, int salt, int length)
        {
            return string.Empty;
        }

        internal static string GetDefaultText()
        {
            return string.Empty;
        }

        internal static string GetTitle()
        {
            return string.Empty;
        }

        internal static string GetCaption()
        {
            return string.Empty;
        }

        internal static string GetString(int id, char key, int salt, int length)
        {
            return string.Empty;
        }

        internal static string DecodeText(int id, char key, int salt, int length)
        {
            return string.Empty;
        }

        internal static string AlertCreated => string.Empty;

        internal static string AlertListTitle => string.Empty;

        internal static string AlertMessage => string.Empty;

        internal static string MessageCounter => string.Empty;

        internal static string MessageTitle => string.Empty;
    }
}
