namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class ctlSidebarAlerts
    {
        internal static string ႠႣ()
        {
            return string.Empty;
        }

        internal static string ႠႤ()
        {
            return string.Empty;
        }

        internal static string ႠႷ()
        {
            return string.Empty;
        }

        internal static string ႠႠ()
        {
            return string.Empty;
        }

        internal static string GetLocalizedSettingsText()
        {
            return string.Empty;
        }

        internal static string GetLocalizedTypeText()
        {
            return string.Empty;
        }

        internal static System.Guid GetOrderId<T0>(T0 order, int keyA, int keyB) where T0 : DataFeed.RealMarketOrder
        {
            return order.ID;
        }
    }
}
