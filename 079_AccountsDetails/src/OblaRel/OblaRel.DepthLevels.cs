/*
 * Updates single market-depth levels from incoming fields. Each of the three static methods reads
 * one value from a field, looks up the existing item for the given level in a concurrent
 * dictionary, and writes that value into it as price, size or offer count. A level missing from
 * the dictionary is not created. A null dictionary or field returns early, and any exception is
 * caught and dropped.
 */
using XRemoting.OpenInterest;
using XRemoting.Data;
using XRemoting;
using DataFeed;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using AccountsDetails;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {


        /// <summary>
        /// The field is read before the level lookup, so a field that throws is swallowed even when
        /// the level is missing.
        /// </summary>
        static void UpdateDepth(ConcurrentDictionary<int, MarketDepthItem> depth, int level, Field field)
        {
            try
            {
                if (depth == null) return;
                if (field == null) return;
                var price = LoginPanel.GetFieldAsDouble(field, 491, 475);
                if (!depth.TryGetValue(level, out var item)) item = null;
                if (item == null) return;
                FeedHelpers.SetDepthPrice(item, price, 144, 230);
            }
            catch
            {
            }
        }

        static void ClearDepth(ConcurrentDictionary<int, MarketDepthItem> depth, int level, Field field)
        {
            try
            {
                if (depth == null) return;
                if (field == null) return;
                // The value is read as an integer and stored as the level's size. The item stays
                // in the dictionary.
                var size = FeedHelpers.ReadFieldAsInt(field, 'Z', 24);
                if (!depth.TryGetValue(level, out var item)) item = null;
                if (item == null) return;
                SymbolGridPanel.SetDepthItemSize(item, size, 862, 853);
            }
            catch
            {
            }
        }

        static void ApplyDepth(ConcurrentDictionary<int, MarketDepthItem> depth, int level, Field field)
        {
            try
            {
                if (depth == null) return;
                if (field == null) return;
                var offers = FeedHelpers.ReadFieldAsInt(field, 'ʶ', 756);
                if (!depth.TryGetValue(level, out var item)) item = null;
                if (item == null) return;
                global::OblaRel.Properties.Resources.SetOffers(item, offers, 891, 803);
            }
            catch
            {
            }
        }
    }
}
