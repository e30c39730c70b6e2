namespace IxroLio.Chain.Resources
{
    /// <summary>
    /// Holder the chain controls name for their proxies.
    /// </summary>
    internal sealed partial class Images
    {
    }
}
