namespace IxroLio.Hedging.SubViews
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    public partial class ctlSubviewSettings
    {
        // The translation table this looks texts up in is not in the source: the key comes back as it is.
        internal static string T(string key)
        {
            return key;
        }
    }
}
