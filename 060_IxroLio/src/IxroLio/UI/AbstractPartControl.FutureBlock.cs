using DataFeed;

namespace IxroLio.UI
{
    public partial class AbstractPartControl
    {
        internal static void InitializeFutureBlock<T0, T1, T2>(T0 block, T2 selection, T1 symbol, short first, char second) where T0 : ctlInfoFutureBlock where T1 : FuturesSymbol where T2 : SymbolSelection
        {
            block.Initialize(selection, symbol);
        }
    }
}
