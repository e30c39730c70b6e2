namespace IxroLio.Tools
{
    // Proxy wrappers of SerializationSupport that the skew calculator calls and no file holds; the trailing arguments are
    // obfuscation.
    public static partial class SerializationSupport
    {
        internal static double GetLastPrice<T0>(T0 security, int key1, char key2) where T0 : galdaLio.Security
        {
            return security.Last;
        }

        internal static double GetStrike(galdaLio.Options.Option option, int key1, int key2)
        {
            return option.Strike;
        }
    }
}
