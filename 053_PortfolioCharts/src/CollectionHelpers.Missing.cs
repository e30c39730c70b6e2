using System;
using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The importers' expiry text (SecurityFactory.Forwards/.EmptySecurities, BloombergSecurityImporter.StockCreation: the
    // date in the decoded format, as the twins ControlHelper2.FormatDate and CashFlowValueResolver.FormatDate) and the legs' background
    // bottom colour PortfolioSettingsPanel2 saves (its load reads the same picker as the bottom colour), which no file holds.
    internal static partial class CollectionHelpers
    {
        internal static string FormatDate<T0>(ref DateTime date, T0 format, int key1, int key2) where T0 : class => date.ToString((string)(object)format);

        internal static void SetLegsColor<T0>(T0 legs, Color color, int key1, int key2) where T0 : PortfolioViewLegs => legs.BackgroundBottomColor = color;
    }
}
