// The type-library enums that the interfaces above and the chart callers name but that the tree
// did not hold; the numbers follow ObjectType where the names match, the rest are in order.
namespace STOCKCHARTXLib
{
    public enum StudyType
    {
        stERRORCHANNELS = 0,
        stFIBONACCIARCS = 1,
        stFIBONACCIFAN = 2,
        stFIBONACCIRETRACEMENTS = 3,
        stFIBONACCITIMEZONES = 4,
    }

    public enum SymbolType
    {
        soBuySymbolObject = 1,
        soSellSymbolObject = 2,
        soExitSymbolObject = 3,
        soExitLongSymbolObject = 5,
        soExitShortSymbolObject = 6,
        soBuyArrowSymbolObject = 11,
        soSellArrowSymbolObject = 12,
        soExitArrowSymbolObject = 13,
        Buy_Symbol = soBuySymbolObject,
        Sell_Symbol = soSellSymbolObject,
        Exit_Symbol = soExitSymbolObject,
        Exit_Long_Symbol = soExitLongSymbolObject,
        Exit_Short_Symbol = soExitShortSymbolObject,
        HLine = 20,
        WithTime = 21,
        stDemo = 22,
    }

    public enum ZOrder
    {
        zOrderBack = 0,
        zOrderFront = 1,
        CHART_SEND_BOTTOM = zOrderBack,
        CHART_BRING_TOP = zOrderFront,
        ZOrder_Bottom = zOrderBack,
    }

    public enum Indicator
    {
    }
}

namespace STOCKCHARTXLib
{
    // The coclass interface and the event interface of the type library; the event accessors are
    // the add_/remove_ methods of _DStockChartXEvents_EventProvider.
    public interface StockChartX : _DStockChartX, _DStockChartXEvents_Event { }

    public interface _DStockChartXEvents_Event { }
}
