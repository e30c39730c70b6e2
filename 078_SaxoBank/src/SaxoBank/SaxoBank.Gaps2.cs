// More members of the SaxoBank feed that its pieces use and the tree does not hold, written from their callers:
// the REST routes on the address AuthFlow.BaseUrl names, texts, and the helpers the pieces call.
using System;
using System.Collections.Generic;
using App.Streaming;
using DataFeed;

namespace SaxoBank
{
    public partial class SaxoBank
    {
        private string hostUrl { get { return AuthFlow.BaseUrl; } }

        internal string preCheckMultiLegSubUrl { get { return AuthFlow.BaseUrl + "/trade/v2/orders/multileg/precheck"; } }
    }

    internal static class Conts
    {
        internal const string COUNTRIES = "/ref/v1/countries";
        internal const string EXCHANGES = "/ref/v1/exchanges";
    }

    internal static class SaxoDefaults
    {
        internal static string TradePlaceOrderUrl { get { return AuthFlow.BaseUrl + "/trade/v2/orders"; } }
    }

    internal static class OrderManager
    {
        internal static string cancelAllOrdersURL { get { return AuthFlow.BaseUrl + "/trade/v2/orders"; } }
    }

    internal static class TraderSaxoBroker
    {
        internal const string ResponseBrokerError = "{0}: {1}";
    }

    internal sealed partial class CountryDescription
    {
        internal string GetCountryName()
        {
            return Name ?? CountryCode;
        }
    }

    // Bars of one periodicity in a 24-hour day; 0 for the periodicities longer than a day.
    internal static class Periodicities
    {
        internal static int GetChartsPerDay(Periodicity periodicity)
        {
            switch (periodicity)
            {
                case Periodicity.Second: return 86400;
                case Periodicity.Minutely: return 1440;
                case Periodicity.Hourly: return 24;
                case Periodicity.Daily:
                case Periodicity.EOD: return 1;
                default: return 0;
            }
        }
    }

    // Hands a finished position request back to its caller (the arguments key, onCompleted and result).
    internal static class AsyncOperator
    {
        internal static void AppendCallback(IDictionary<string, object> args)
        {
            var onCompleted = args["onCompleted"] as OnGetOpenPositionBySymbolAsyncCompletedDelegate;
            if (onCompleted != null)
                onCompleted(args.ContainsKey("feed") ? (IDataFeed)args["feed"] : null, (Guid)args["key"], (OpenPosition)args["result"]);
        }
    }
}

namespace SaxoBank.Resources
{
    // Its resource file is not in the source, so the texts are empty.
    internal static class Strings
    {
        internal const string GiveMeCompleteSelectionState = "";
        internal const string GiveMeNonZeroQuantity = "";
    }
}

namespace SaxoBank
{
    internal static class ResourceKeys
    {
        // Its resource file is not in the source, so the text is empty.
        internal const string Dataadapter_LogOrderResponse = "";
    }

    // The feed's base settings; nothing in the tree sets the pre-trade analytics switch, so it stays off.
    internal sealed class BaseSettings
    {
        internal static readonly BaseSettings Settings = new BaseSettings();
        internal bool PretradeAnalitics;
    }

    // The feed's open orders, asked before a pre-trade check lets a new order go.
    internal sealed class SaxoOrdersCache
    {
        internal static readonly SaxoOrdersCache Instance = new SaxoOrdersCache();

        internal bool GetTrading(out string error)
        {
            error = null;
            return true;
        }
    }

    // The instrument list of the search window, from the reference data the feed has loaded; no piece creates
    // one, so the window falls through to its search view.
    internal sealed class InstrumentsApi
    {
        internal object GetInstruments(SaxoBank bank, int keyA)
        {
            var list = new List<SearchInstrumentsDescription>();
            foreach (var items in bank.instrumentsByAssetType.Values)
                list.AddRange(items);
            return list;
        }
    }

    public partial class SaxoBank
    {
        internal InstrumentsApi web_api;
    }
}

namespace App.SymbolSelection
{
    // The account selector's designer names; the decoders' table is not in the source.
    internal static class ArgumentChecks
    {
        internal static string Ⴅ(int key, int salt, char keyA, object table)
        {
            return "";
        }
    }

    internal static class ArgumentHelper
    {
        internal static string Ⴓ(int key, object table, int salt, int keyA)
        {
            return "";
        }
    }
}
