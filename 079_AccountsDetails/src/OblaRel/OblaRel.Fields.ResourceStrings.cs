// Members of the feed that its pieces call and no piece declares; written from those callers.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using XRemoting.Data;

namespace OblaRel
{
    public partial class OblaRel
    {
        // The folder of the account import in progress (OblaRel.DataDownload.cs sets it and starts the importer on it).
        private readonly ThreadSafeObject<string> currentPath = new ThreadSafeObject<string>(string.Empty);

        // One book level from a market data field (HandleMessage, OblaRel.MessageHandling.cs): the level's
        // price, the level's price by its second field id, the level's size.
        private static void SetLevelPrice(ConcurrentDictionary<int, MarketDepthItem> levels, int level, Field field)
        {
            levels.GetOrAdd(level, key => new MarketDepthItem(null)).Price = Convert.ToDouble(field.Value, CultureInfo.InvariantCulture);
        }

        private static void SetLevelPx(ConcurrentDictionary<int, MarketDepthItem> levels, int level, Field field)
        {
            levels.GetOrAdd(level, key => new MarketDepthItem(null)).Price = Convert.ToDouble(field.Value, CultureInfo.InvariantCulture);
        }

        private static void SetLevelSize(ConcurrentDictionary<int, MarketDepthItem> levels, int level, Field field)
        {
            levels.GetOrAdd(level, key => new MarketDepthItem(null)).Size = Convert.ToDouble(field.Value, CultureInfo.InvariantCulture);
        }

        // A portfolio field by its label (OblaRel.PositionMessages.cs): its content as text.
        private static bool IsField(Field field, string label, out string value)
        {
            value = null;
            if (field == null || !string.Equals(field.Label, label))
                return false;
            value = field.Content as string;
            return true;
        }

        /// <summary>
        /// The shared instance whose methods back the feed's cached delegates: the helper window's
        /// close (OblaRel.MessageLoop.cs) and the quote subscriptions' reference counts (OblaRel.Symbols.cs).
        /// </summary>
        internal sealed class BarSelectors
        {
            public static readonly BarSelectors Instance = new BarSelectors();

            internal void ClearChartForm(object sender, FormClosedEventArgs e)
            {
                ActiveComponent = null;
            }

            internal OrderEntry IncrementRefCount(string key, OrderEntry value)
            {
                value.RefCount++;
                return value;
            }

            // A new subscription's quantity (OblaRel.Symbols.cs AddOrUpdate): 0 whether the symbol is new (the added value) or known.
            internal int ReturnZero(string key, int value)
            {
                return 0;
            }
        }
    }
}

namespace OblaRel.Properties
{
    internal static partial class Resources
    {
        internal static string Information_Id => ResourceManager.GetString(nameof(Information_Id));
        internal static string Information_LotSize => ResourceManager.GetString(nameof(Information_LotSize));
        internal static string Information_MarketCode => ResourceManager.GetString(nameof(Information_MarketCode));
        internal static string LogoutLog => ResourceManager.GetString(nameof(LogoutLog));
        internal static string LogoutLogDone => ResourceManager.GetString(nameof(LogoutLogDone));
        internal static string Symbol_Info_frmt => ResourceManager.GetString(nameof(Symbol_Info_frmt));
    }
}

namespace OblaRel.Resources
{
    internal sealed partial class Zenvirel
    {
        // The feed's strings its pieces read under their names; its .resx is not in the source.
        internal static string ButtonTradingMarketBuy => ResourceManager.GetString(nameof(ButtonTradingMarketBuy), resourceCulture);
        internal static string ButtonTradingMarketSell => ResourceManager.GetString(nameof(ButtonTradingMarketSell), resourceCulture);
        internal static string MSG_DFSELLA_EXT_PRODUCT_GROUP_ERR => ResourceManager.GetString(nameof(MSG_DFSELLA_EXT_PRODUCT_GROUP_ERR), resourceCulture);
        internal static string MSG_ORDER_NOT_SENT => ResourceManager.GetString(nameof(MSG_ORDER_NOT_SENT), resourceCulture);
        internal static string RCVD_ORDER => ResourceManager.GetString(nameof(RCVD_ORDER), resourceCulture);
        internal static string UserYoungerThan15Years => ResourceManager.GetString(nameof(UserYoungerThan15Years), resourceCulture);
        internal static string ZenvirelURLChangeTitle => ResourceManager.GetString(nameof(ZenvirelURLChangeTitle), resourceCulture);

        internal static string NoSymbolsText()
        {
            return ResourceManager.GetString(nameof(NoSymbolsText), resourceCulture);
        }

        internal static string ProductName()
        {
            return ResourceManager.GetString(nameof(ProductName), resourceCulture);
        }
    }
}
