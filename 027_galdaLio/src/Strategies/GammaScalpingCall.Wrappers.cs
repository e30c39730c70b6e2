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
        // Resource resolver: the assembly of this part when it holds the requested resource.
        internal static System.Reflection.Assembly ResolveResource(object sender, ResolveEventArgs args) => Array.IndexOf(typeof(GammaScalpingCall).Assembly.GetManifestResourceNames(), args.Name) >= 0 ? typeof(GammaScalpingCall).Assembly : null;
        internal static void WriteValueItem<T0, T1>(T0 writer, T1 item, int key1, char key2) where T0 : BinaryWriter where T1 : veltaNix.ValueItem => veltaNix.SerializationSupport.Write(writer, item);
    }
}
