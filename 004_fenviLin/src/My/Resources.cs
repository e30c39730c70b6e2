// My.Resources of the part: the resource table (Resources.resx) is not in the source, so its
// strings are empty and its colours are plain defaults.
using System.Collections.Generic;
using System.Drawing;

namespace fenviLin.My.Resources
{
    internal static class Resources
    {
        internal static string BackTesterrr04SerieDatiNothingg => "";

        internal static Color Aggregate_Chart_GANTT_SignalSerie_Color_Dark => Color.SteelBlue;
        internal static Color Aggregate_Chart_GANTT_WinnerSerie_Color_Dark => Color.LimeGreen;
        internal static Color Aggregate_Chart_GANTT_LoserSerie_Color_Dark => Color.Red;
        internal static Color Aggregate_Chart_GANTT_AggregateSerie_Color_Dark => Color.Gold;
        internal static Color Aggregate_Chart_GANTT_SignalSerie_Color_Light => Color.SteelBlue;
        internal static Color Aggregate_Chart_GANTT_WinnerSerie_Color_Light => Color.Green;

        internal static string ListToString(List<TradingObjects.Order> orders) => (string)OrderProcessing.OrderListFunctions.OrdersToString(orders);

        // proxy wrapper: adds the item to the collection (trailing arguments are obfuscation)
        internal static void Add<T0, T1>(T1 collection, T0 item, int key1, int key2) where T1 : ICollection<T0> => collection.Add(item);
    }
}
