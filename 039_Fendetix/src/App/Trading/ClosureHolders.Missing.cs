// Classes the book controls' designers name only as a string decoder's key (typeof argument), with no members.
namespace App.Trading
{
    internal sealed partial class ChartOrderPanel
    {
        internal sealed class LayoutState { }
    }

    internal sealed partial class ControlHelper
    {
        internal sealed class StringTable { }
    }

    internal static class ByteResources
    {
        internal sealed class CurrencyMarker { }
    }

    internal sealed partial class LoginPanel
    {
        internal sealed class LoginCheckState { }
    }

    internal sealed partial class OrderAmountRequest
    {
        internal sealed class CurrencyFilter { }
    }

    internal sealed partial class SymbolMapper
    {
        internal sealed class InstrumentNameFilter { }
    }

    internal sealed class FeedWindow { }

    internal sealed class FeedConnector { }

    internal sealed class FeedPanel { }
}

namespace Fendetix
{
    public partial class Fendetix
    {
        internal sealed class EditOrderState { }

        internal sealed class DelegateCache { }
    }
}

namespace EmbeddedBlobs
{
    internal sealed class RawBlockLarge { }
}
