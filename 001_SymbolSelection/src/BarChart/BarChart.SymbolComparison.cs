/*
 * Orders symbol selections for the data feed by feed name, then identifier, with nulls first, and
 * steps a price down one tick through the symbol manager connection. Order symbols compare exactly
 * like realtime symbols.
 */
using System.Runtime.CompilerServices;

namespace BarChart
{
  public partial class BarChart : DataFeed.IDataFeed
  {
    public double GetPrevTick(DataFeed.SymbolSelection selection, double price)
    {
      // Non-positive prices and null selections are returned unchanged.
      if (price <= 0)
        return price;

      if (selection == null)
        return price;

      // The callback gives the connection this selection's minimum tick for any price it asks
      // about.
      return SymbolManagerConnector.Connection.GetPrevTick(x => GetMinTick(selection, x), price);
    }

    public int CompareRealtimeSymbols(DataFeed.SymbolSelection s1, DataFeed.SymbolSelection s2)
    {
      // Null sorts before any selection; two nulls compare equal.
      if (s1 == null)
      {
        if (s2 == null)
          return 0;

        return -1;
      }

      if (s2 == null)
        return 1;

      int nRet = string.Compare(s1.DataFeed, s2.DataFeed);

      if (nRet != 0)
        return nRet;

      return string.Compare(s1.Identifier, s2.Identifier);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int CompareOrderSymbols(DataFeed.SymbolSelection s1, DataFeed.SymbolSelection s2)
    {
      return CompareRealtimeSymbols(s1, s2);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void QuoteRequest(DataFeed.SymbolSelection Selection)
    {

    }
  }
}
