namespace IxroLio.Resources.Controls
{
    /// <summary>
    /// Holds the obfuscator's start-up call that the resource classes make; it has nothing to set up here.
    /// </summary>
    internal static class ctlWelcome
    {
        internal static void Ⴅ()
        {
        }
    }
}
