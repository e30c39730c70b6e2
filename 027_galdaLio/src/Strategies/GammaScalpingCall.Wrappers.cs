using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Strategies
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class GammaScalpingCall
    {
        internal static void WriteValueItem<T0, T1>(T0 writer, T1 item, int key1, char key2) where T0 : BinaryWriter where T1 : veltaNix.ValueItem => veltaNix.SerializationSupport.Write(writer, item);
    }
}
