using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Underlyings
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class UnderlyingForward
    {
        internal static bool IsAdministrator(int key1, int key2) => calneVo.UserInfo.Admin;
        internal static void FetchChainElements(OptionChain chain, string tradingClass, DateTime expiry, double strike, ref OptionChainElement call, ref OptionChainElement put, int key1, char key2) => chain.GetElements(tradingClass, expiry, strike, out call, out put);
        internal static object ReadAlert(BinaryReader reader, int key1, int key2) => veltaNix.SerializationSupport.ReadAlertBase(reader);
    }
}
