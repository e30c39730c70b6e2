// ColorHelper: the obfuscation proxy class the OrderFeed files call (its other members: SelectionContext, SymbolEditorParts,
// Palette, ControlTypes) is not in the source. Only GetEncoding is written here, for LineSplitter (the session's line reader).
using System.Text;

namespace OrderFeed
{
    internal sealed partial class ColorHelper
    {
        /// <summary>The encoding of the feed connection's bytes: the session (FeedSession.Connect) writes them as ASCII.</summary>
        internal static Encoding GetEncoding(int keyA, int keyB)
        {
            return Encoding.ASCII;
        }
    }
}
