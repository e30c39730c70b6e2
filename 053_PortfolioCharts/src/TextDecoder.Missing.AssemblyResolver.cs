namespace PortfolioCharts
{
    // The embedded-assembly resolver TextDecoder.ResolveAssembly forwards to,
    // which no file holds; as its twin in 007's proxy wrappers it finds no embedded assembly (the obfuscator's packed
    // assemblies are not in the source) and answers null. The trailing keys and the id are obfuscation.
    internal sealed partial class TextDecoder
    {
        internal static object ResolveEmbeddedAssembly(object state1, object state2, System.ResolveEventArgs args, int key1, string resourceId, int key2, int key3)
        {
            return null;
        }
    }
}
