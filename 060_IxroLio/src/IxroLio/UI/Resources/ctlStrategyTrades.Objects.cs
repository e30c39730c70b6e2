namespace IxroLio.UI.Resources
{
    // The trades panel's delete-confirmation texts: the class's .resx is not in the source, so they give no text.
    internal sealed partial class ctlStrategyTrades
    {
        internal static string Object1 { get { return ""; } }
        internal static string Object2 { get { return ""; } }
        internal static string Object3 { get { return ""; } }
        internal static string Object4 { get { return ""; } }
        internal static string Object5 { get { return ""; } }
        internal static string Object6 { get { return ""; } }
        internal static string Object7 { get { return ""; } }
        internal static string Object8 { get { return ""; } }
        internal static string Object9 { get { return ""; } }
        internal static string Object10 { get { return ""; } }
    }
}
