namespace Trading.Ui
{
    internal sealed partial class FeedHelpers
    {
        /// <summary>
        /// Resolves the embedded resource assemblies that ResolveAssembly asks for; the resources
        /// are not in the source, so it finds none.
        /// </summary>
        private static object ResolveResource(string id, int key1, int key2, object unused1, System.ResolveEventArgs args, object unused2)
        {
            return null;
        }
    }
}
