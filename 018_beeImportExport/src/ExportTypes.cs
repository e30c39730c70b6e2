namespace beeImportExport
{
    // Holds the obfuscated build's start-up hook and text decoders; their tables are not in the source.
    internal static class Importer
    {
        internal static void Ⴐ()
        {
        }
    }
}

namespace beeImportExport.My
{
    /// <summary>The My.Application of this library, which MyProject hands out.</summary>
    internal sealed class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }
}
