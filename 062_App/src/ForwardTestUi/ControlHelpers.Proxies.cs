// Not in the source: stream and printing wrappers the forward test files call on ControlHelpers that no piece
// holds; the trailing key arguments are obfuscation and are ignored.
using System.Drawing.Printing;
using System.IO;

namespace ForwardTestUi
{
    internal sealed partial class ControlHelpers
    {
        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, int key1, char key2) where T0 : Stream => stream.Seek(offset, origin);

        internal static void AddPrintPageHandler<T0, T1>(T1 document, T0 handler, int key1, char key2) where T1 : PrintDocument => document.PrintPage += handler as PrintPageEventHandler;
    }
}
