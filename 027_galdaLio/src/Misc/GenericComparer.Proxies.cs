using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Misc
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class GenericComparer
    {
        internal static void SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, int key1, char key2) where T0 : Stream => stream.Seek(offset, origin);
    }
}
