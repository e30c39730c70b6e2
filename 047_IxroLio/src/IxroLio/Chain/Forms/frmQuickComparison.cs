namespace IxroLio.Chain.Forms
{
    /// <summary>
    /// Holder the chain controls name for their proxies. The text table DecodeString reads is not
    /// in the source, so it returns no text.
    /// </summary>
    internal sealed partial class frmQuickComparison
    {
        internal static string DecodeString(object table, int index, int length, int key)
        {
            return "";
        }
    }
}
