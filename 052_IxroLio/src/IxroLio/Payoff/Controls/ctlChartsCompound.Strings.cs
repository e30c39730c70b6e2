namespace IxroLio.Payoff.Controls
{
    // The string table this decoder reads is not in the source: it returns no text.
    public partial class ctlChartsCompound
    {
        internal static string DecodeStringTable(string table, int index, long length, int key) { return ""; }
    }
}
