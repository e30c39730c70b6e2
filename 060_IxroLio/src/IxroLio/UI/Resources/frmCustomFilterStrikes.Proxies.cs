namespace IxroLio.UI.Resources
{
    internal sealed partial class frmCustomFilterStrikes
    {
        internal static DataFeed.SymbolSelection GetElementSymbol(DataFeed.OptionChainElement element)
        {
            return element.Symbol;
        }
    }
}
