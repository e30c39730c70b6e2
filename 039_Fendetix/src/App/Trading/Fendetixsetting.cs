// The exchange addresses (not in the source): the client names its WebSocket address by these settings and its REST login
// address by a fixed URL; all are read from the program's .config appSettings and point at this machine by default.
using System.Configuration;
using calneVo;

namespace App.Trading
{
    internal static class Fendetixsetting
    {
        internal static readonly ThreadSafeObject<string> FendetixWebsocketUrl_Test = Read("Fendetix.WebsocketUrl.Test", "ws://127.0.0.1:8282/ws/api/v2");
        internal static readonly ThreadSafeObject<string> FendetixWebsocketUrl_Real = Read("Fendetix.WebsocketUrl.Real", "ws://127.0.0.1:8282/ws/api/v2");
        internal static readonly ThreadSafeObject<string> FendetixRestUrl_Test = Read("Fendetix.RestUrl.Test", "http://127.0.0.1:8282/api/v2");
        internal static readonly ThreadSafeObject<string> FendetixRestUrl_Real = Read("Fendetix.RestUrl.Real", "http://127.0.0.1:8282/api/v2");

        private static ThreadSafeObject<string> Read(string key, string defaultValue) =>
            new ThreadSafeObject<string>(ConfigurationManager.AppSettings[key] ?? defaultValue);
    }

    /// <summary>Log formats of the socket client's REST calls (not in the source).</summary>
    internal static class ConstantStrings
    {
        internal const string Error = "{0}: {1}";
        internal const string DataGetCurrenciesCallCompleted = "DataGetCurrencies: {0}, {1}";
        internal const string DataGetSupportedIndexesCallCompleted = "DataGetSupportedIndexes {0}: {1}, {2}";
        internal const string DataGetHistoricalDataCallCompleted = "DataGetHistoricalData: {0}";
        internal const string DataGetIndexPriceCallCompleted = "DataGetIndexPrice: {0}";
    }

    internal static class FIXStrings
    {
        internal const string CouldNotDeserializeResponse = "CouldNotDeserializeResponse";
    }

    /// <summary>Instrument kinds as the exchange names them.</summary>
    internal enum InstrumentKindValue
    {
        future,
        option
    }
}
