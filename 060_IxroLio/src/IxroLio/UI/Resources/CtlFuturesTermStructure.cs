namespace IxroLio.UI.Resources
{
    // Not in the source: the string decoders the controls call (their table is not in the source either, so
    // they return no text).
    internal static partial class CtlFuturesTermStructure
    {
        internal static string ResolveText(object key1, int id, int key2)
        {
            return "";
        }

        internal static string Ⴓ(object key1, int id, int key2)
        {
            return "";
        }

        internal static string DecodeString(object key1, int id, int key2)
        {
            return "";
        }

        internal static string DecodeText(object key1, int id, int key2)
        {
            return "";
        }

        internal static void ClearGridContainer(DevComponents.DotNetBar.SuperGrid.GridContainer container, char key1, int key2)
        {
            container.Rows.Clear();
        }

        // Key-switched getter: key1 XOR key2 picks the price. Its callers pin both: 63 is the bid (each such
        // call is the fallback of Security.Properties.Bid), 64 the ask (the fallback of Security.Properties.Ask).
        internal static double GetPriceValue<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            switch (key1 ^ key2)
            {
                case 63:
                    return security.Bid;
                case 64:
                    return security.Ask;
                default:
                    return double.NaN;
            }
        }

        internal static void SetAutoSetIncrement<T0>(T0 input, bool value, char key1, char key2) where T0 : beeUI.beeDoubleInput
        {
            input.AutoSetIncrement = value;
        }
    }
}
