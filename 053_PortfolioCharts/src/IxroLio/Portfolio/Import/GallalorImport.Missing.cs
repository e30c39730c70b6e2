using System;
using System.Drawing;
using System.Globalization;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Import
{
    // The wrappers the importers, the security factory, GreeksSettingsPanel
    // and PortfolioPartControl call on GallalorImport (the bond's coupon from the row's strike, the coupon parsed from the
    // description's last word, the totals grid's column by its property; ႥႷ's keys pick the setter, as its load side's
    // getter CurrencyRateEditor.GetGreeksColor pairs the same two pickers) and the decoder-key types they take (typeof; they
    // carry nothing). No file holds them.
    public static partial class GallalorImport
    {
        internal sealed class Helper { }

        internal sealed class ImportRowState { }

        internal sealed class ImportState { }

        internal sealed class ႠႠႣ { }

        internal static bool TryParse<T0, T1>(T1 text, NumberStyles styles, T0 provider, ref double value, char key1, int key2) where T0 : IFormatProvider
            => double.TryParse(text as string, styles, provider, out value);

        internal static void SetBondValue<T0>(T0 bond, double coupon, int key1, int key2) where T0 : Security => bond.Coupon = coupon;

        internal static void SetBondRate(Security bond, double coupon, int key1, int key2) => bond.Coupon = coupon;

        internal static void ႥႷ(PortfolioViewGreeksSettings settings, Color color, char key1, int key2)
        {
            if ((key2 ^ key1) == 48)
                settings.BackgroundBottomColor = color;
            else if ((key2 ^ key1) == 49)
                settings.DeltaColor = color;
        }

        internal static object GetColumnByID<T0, T1, T2>(T1 grid, T2 property, T0 panel, char key1, int key2) where T0 : GridPanel where T1 : beeUI.beeSuperGrid
            => grid.GetColumnByID(property, panel);
    }
}
