namespace IxroLio.Chain.Controls
{
    /// <summary>The text table ReadResourceString reads is not in the source, so it returns no text.</summary>
    public partial class CtlSimpleChain
    {
        internal static string ReadResourceString(object table, int index, int key)
        {
            return "";
        }
    }
}
