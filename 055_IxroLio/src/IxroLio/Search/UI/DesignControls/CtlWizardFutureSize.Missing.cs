// Not in the source: what the future-size wizard page CtlWizardFutureSize (a decoder key type of the AutoBrief run
// view) uses and no file holds: decoder key types, and one decoder with no table. Only these members.
namespace SearchPanels
{
    internal partial class TableLayoutHelper
    {
        // The string table of this decoder is not in the source: it gives no text.
        internal static string ႨႰ(object o, int id, int key) => "";
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList
    {
        // The underlying list's column keys, the members its pieces name (in the order its columns are created, then the
        // others); no file holds the enum.
        internal enum ColumnId
        {
            EnableChain, Symbol, SecType, Price, Exchange, Currency, WeightedPriceForThisUnderlying, Dividends, BaseQuantity,
            TradingClass, SpecificContractID, Method, Expiration, StartDate, EndDate, ClosestValue, Selected, Type, TradingClassFilter,
        }
    }
}
