namespace AccountsDetails
{
    // The string tables of AccountTabsControl.LookupString (AccountTabsControl.Proxies.cs) and
    // ComponentHelpers.ResolveCachedString (ComponentHelpers.ResourceProxies.cs) are not in the source: they are written as
    // zeros (long enough for every key pair the files pass), so the decoders give no text.
    internal sealed partial class AccountTabsControl
    {
        private static readonly object EncodedData = new char[5592];
        private static readonly object StringCache = new string[1];
        private static readonly object KeyTable = new char[1];
    }

    internal sealed partial class ComponentHelpers
    {
        private static readonly object hiddenKeys = new char[6400];
        private static readonly object stringCache = new string[1];
        private static readonly object charTableLock = new char[1];
    }
}
