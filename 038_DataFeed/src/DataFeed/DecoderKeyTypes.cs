// Types that the part's string decoders are called with as typeof(...) keys; only their identity is
// used (the decoders' tables are not in the source). No other member of these types is used.

namespace DataFeed
{
    public partial class ctlOrderManager { internal sealed class ႳႰႭႤ { } }
    public partial class OptionChain
    {
        internal sealed class ac { }
        internal sealed class CopyElementHolder { }
        internal sealed class UnexpiredFilter { }
        internal sealed class DelegateCache { }
        internal sealed class AddElementHolder { }
    }
    public partial class OrderRequest { internal sealed class TextSource { } }
    public partial class MarketDepth
    {
        internal sealed class BidOrderUpdater { }
        internal sealed class EmptyLevelPair { }
    }
    public partial class ChartOrderParameters { internal sealed class QuantityInputHolder { } }
    public partial class SymbolSelectionWindow
    {
        internal sealed class ShowOnlyCustomState { }
        internal sealed class FilterCategoryState { }
    }
    public partial class MultiLegTickCache { internal sealed class KeySelectorHolder { } }
    public partial class DataManager
    {
        internal sealed class LambdaCache { }
        internal sealed class MarginsWorkItem { }
        internal sealed class OptionChainCallback { }
    }
    public partial class SymbolSelection { internal sealed class SerializerHolder { } }
    public partial class OpenInterest { internal sealed class DelegateCache { } }
    public partial class FrmSymbolsCreation { internal sealed class MessageState { } }
    public partial class FrmSelectChart { internal sealed class RangeHolder { } }
}

internal static partial class ControlHelper { internal sealed class ExplicitBuffer { } }

namespace App.Charting
{
    internal static partial class AccountDetailsForm { internal sealed class KeySelectorCache { } }
    internal sealed partial class RealMarketOrderForm
    {
        internal sealed class KidsLayout { }
        internal sealed class OrderContext { }
    }
    internal sealed class ႤႷႤ { }
    internal sealed class AnonymousType { }
    internal sealed class ChartStringTable { }
    internal sealed class ChartResourceKeys { }
    internal sealed class SymbolHelper { }
}

namespace App.Charting
{
    internal static class SymbolSelectionPanel { internal sealed class DelegateCache { } }
}
