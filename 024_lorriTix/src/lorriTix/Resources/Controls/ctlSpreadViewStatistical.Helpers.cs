// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Controls
{
    internal partial class ctlSpreadViewStatistical
    {
        // The resource resolver ctlCointegrationMonitor.InitializeResolver attaches; its table is not in the source, so it resolves nothing.
        internal static System.Reflection.Assembly ResolveAssembly(object sender, System.ResolveEventArgs args)
        {
            return null;
        }
    }
}
