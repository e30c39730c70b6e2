namespace IxroLio.Payoff.Forms
{
    // The string table this decoder reads is not in the source: it returns no text.
    public partial class frmComparisonPayoffSettings
    {
        internal static string DecodeString(string table, int key, int length) { return ""; }
    }
}
