using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    internal partial class SecurityTooltip
    {
        internal static calneVo.BrokerCosts LoadBrokerCosts(int id, char key1, int key2) => SymbolManagerConnector.Connection.GetBrokerCosts(id);
    }
}
