// Classes and members of the SaxoBank feed that its pieces use and the tree does not hold, written from
// their callers.
using System;
using System.Collections.Generic;
using DataFeed;

namespace SaxoBank
{
    // Symbol categories the feed writes into SymbolSelection.CategoryID. The first four follow the numbers the
    // program's fixed categories use (Stock 1, Future 2, Index 3, Option 4, Bond 7); the rest come after them.
    internal enum SymbolCategory
    {
        Equity = 1,
        Futures = 2,
        Index = 3,
        Option = 4,
        Bond = 7,
        Forex = 16,
        ExoticOption = 17,
        Forward = 18,
        Spread = 19,
    }

    // Texts of the order descriptions and the bracket log line; their resource file is not in the source, so they are empty.
    internal static class StringsResEN
    {
        internal const string IfdOrderType = "";
        internal const string LimitOrderType = "";
        internal const string StopOrderType = "";
        internal const string OcoOrderType = "";
        internal const string SniOrderType = "";
        internal const string StopLoss = "";
        internal const string TakeProfit = "";
        internal const string InfoMessage = "";
    }

    public partial class SaxoBank
    {
        // Broker order types as SetOrderPrice stores them in OrderRequest.BrokerOrderType.
        internal static readonly string LmtBuy = PlaceableOrderType.Limit.ToString();
        internal static readonly string StpBuy = PlaceableOrderType.Stop.ToString();
        internal static readonly string SniBuy = PlaceableOrderType.StopIfTraded.ToString();
        internal static readonly string OcoBuy = "Oco";
    }
}

namespace App.Streaming
{
    // Instrument details request of the Saxo reference-data service, on the address AuthFlow.BaseUrl names.
    internal static class ServerInfo
    {
        internal static string BaseRequest { get { return AuthFlow.BaseUrl; } }
        internal const string DetailsRequest = "/ref/v1/instruments/details";
        internal const string AssetTypeParam = "AssetType";
        internal const string UIDPAram = "Uic";
        internal const string FieldGroupsParam = "FieldGroups";
        internal const string FieldGroupsDescription = "OrderSetting,SupportedOrderTypeSettings,TradingSessions";
        internal const string RetryAfterHeader = "Retry-After";
        internal const string AlternateRetryHeader = "X-RateLimit-Reset";
    }

    internal sealed partial class OrderSettings
    {
        public OrderSettings Parent;
    }

    internal sealed partial class InstrumentSearchWindow
    {
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool IsNonOptionAsset(global::SaxoBank.SearchInstrumentsDescription c)
            {
                return c != null && (c.AssetType == null || !c.AssetType.Value.ToString().EndsWith("Option"));
            }

            internal int TradableAssetIndex(global::SaxoBank.SearchInstrumentsDescription c)
            {
                return c.AssetType.HasValue ? (int)c.AssetType.Value : -1;
            }

            internal string InstrumentDescription(global::SaxoBank.SearchInstrumentsDescription c)
            {
                return c.Description;
            }

            internal string InstrumentExchangeId(global::SaxoBank.SearchInstrumentsDescription c)
            {
                return c.ExchangeID;
            }

            internal string InstrumentCurrencyCode(global::SaxoBank.SearchInstrumentsDescription c)
            {
                return c.CurrencyCode;
            }

            internal string InstrumentSymbol(global::SaxoBank.SearchInstrumentsDescription c)
            {
                return c.Symbol;
            }

            // Top-level groups: the settings that belong to no other group.
            internal bool IsEntryUnset(KeyValuePair<int, OrderSettings> c)
            {
                return c.Value != null && c.Value.Parent == null;
            }

            internal string EntryText(KeyValuePair<int, OrderSettings> c)
            {
                return c.Value == null ? null : c.Value.GetTitle();
            }
        }

        // The other members of the parent instrument's group.
        private sealed class FilterContext
        {
            public global::SaxoBank.SearchInstrumentsDescription Parent;

            internal bool Matches(global::SaxoBank.SearchInstrumentsDescription c)
            {
                if (c == null || c == Parent || !c.GroupID.HasValue)
                    return false;
                return c.GroupID.Value == Parent.GroupID.Value;
            }
        }
    }
}

namespace SaxoBank
{
    using App.Streaming;
    using calneVo;
    using RestSharp.Authenticators;

    public partial class SaxoBank
    {
        // Updates that arrive from the activity stream apply at once: no piece loads the order book first.
        internal ThreadSafeBool OrdersLoaded = new ThreadSafeBool(true);

        internal List<AccountDetails> Ⴀ { get { return accounts; } }

        internal sealed class ႤႥႼႳ { }

        private static void FireSubscriptionsChanged(IDataFeed feed, int count)
        {
            zalneBex.Logger.DFSaxo.DebugFormat("{0}: {1} subscriptions", feed.GetType().Name, count);
        }

        private sealed partial class AccountLoader
        {
            // New tokens from the stored refresh token; the REST client then sends the new bearer token.
            internal void RefreshAccessToken()
            {
                if (Feed.connectionManager.ExchangeCodeForToken())
                    Feed.restClient.Authenticator = new OAuth2AuthorizationRequestHeaderAuthenticator(Feed.GetConnectionInfo().GetAccessToken(), "Bearer");
            }
        }
    }

    internal static class ControlExtensions
    {
        internal static void InvokeIfRequired(this System.Windows.Forms.Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }

        internal static void SetPropertyThreadSafe<T>(this System.Windows.Forms.Control control, System.Linq.Expressions.Expression<Func<T>> property, T value)
        {
            var member = (System.Reflection.PropertyInfo)((System.Linq.Expressions.MemberExpression)property.Body).Member;
            control.InvokeIfRequired(() => member.SetValue(control, value, null));
        }
    }
}

namespace App.SymbolSelection
{
    // The designer holders and decoders the account selector names; the decoders' table is not in the source.
    internal sealed partial class AccountDetailsPanel
    {
        internal sealed class LayoutHolder
        {
            public global::SaxoBank.SaxoBank Bank;
            public beeUI.beeTableLayoutPanel LayoutPanel;
        }

        internal static string DecodeString(int keyA, Type type, int key, int salt)
        {
            return "";
        }
    }

    internal static class ControlUtilities
    {
        internal static string DecodeText(int keyA, int key, object table)
        {
            return "";
        }
    }
}
