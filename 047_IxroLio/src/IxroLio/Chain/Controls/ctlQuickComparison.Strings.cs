namespace IxroLio.Chain.Controls
{
    /// <summary>The text table DecodeString reads is not in the source, so it returns no text.</summary>
    public partial class ctlQuickComparison
    {
        internal static string DecodeString(int key, object table, int length)
        {
            return "";
        }
    }
}
