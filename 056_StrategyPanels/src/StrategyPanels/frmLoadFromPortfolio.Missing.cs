// The proxy the basket (ctlBasket.Nested) opens a multi-leg symbol's book window
// with: the window the symbol's feed makes for it (IDataFeed.CreateDOM(MultiLegSymbol, double));
// created tells whether a window came back. The trailing keys are obfuscation and are ignored.
using DataFeed;
using DevComponents.DotNetBar;

namespace IxroLio.Strategy.Forms.Basket
{
    partial class frmLoadFromPortfolio
    {
        internal static RibbonForm CreateBook<T0>(T0 symbol, double last, ref bool created, char key1, int key2) where T0 : MultiLegSymbol
        {
            FrmBaseDOM form = symbol.DataFeed?.CreateDOM(symbol, last);
            created = form != null;
            return form;
        }
    }
}
