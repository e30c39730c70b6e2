// Types the string decoder calls name only as keys (typeof(...) arguments of BrokerOrderForm.DecodeString and the
// like) and no file holds; the decoders' tables are not in the source, so the keys carry nothing but their names.
namespace AccountsDetails
{
    internal sealed class ColumnMap { }
    internal sealed class QueryBuilder { }
    internal sealed class ByteTable { }
    internal sealed class FeedInitializer { }
    internal sealed class ResourceAnchor { }

    internal sealed partial class AccountTabsControl
    {
        internal sealed class Entry { }
        internal sealed class Marker { }
        internal sealed class SelectAccountState { }
        internal sealed class StringKey { }
        internal sealed class TabAnchor { }
    }

    internal sealed partial class BalanceGridControl
    {
        internal sealed class PropertyNameCache { }
    }

    internal sealed partial class BrokerOrderForm
    {
        internal sealed class CategoryFilter { }
    }

    static partial class SymbolCache
    {
        internal sealed class FuturesListAppender { }
        internal sealed class OptionListAppender { }
        internal sealed class SymbolIdMatcher { }
    }

    internal sealed partial class SymbolSelectionControl
    {
        internal sealed class SelectionApplier { }
    }

    internal sealed partial class SymbolSelectionForm
    {
        internal sealed class MultiSelectClosure { }
        internal sealed class ShowOnlyCustomClosure { }
        internal sealed class ShowOnlyOptionsClosure { }
        internal sealed class ShowOnlyPredefinedClosure { }
    }
}

namespace OblaRel
{
    public partial class OblaRel
    {
        internal sealed class d { }
    }
}
