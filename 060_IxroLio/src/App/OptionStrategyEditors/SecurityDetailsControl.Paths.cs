namespace App.OptionStrategyEditors
{
    internal sealed partial class SecurityDetailsControl
    {
        internal static string ResolveFilePath<T0, T1, T2>(T0 path1, T1 path2, T2 path3, char key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            // A difference of 0 opens a dialog and a difference of 1 combines the three paths. Any
            // other difference yields null.
            switch ((key2 ^ key1) - 17)
            {
                case 0:
                    return beeUI.Globals.OpenDialog((string)(object)path1, (string)(object)path2, (string)(object)path3);
                case 1:
                    return System.IO.Path.Combine((string)(object)path1, (string)(object)path2, (string)(object)path3);
                default:
                    return null;
            }
        }
    
        internal static double GetNetPrice2(galdaLio.Underlyings.Underlying underlying, System.DateTime analysisDate, DataFeed.SymbolSelection symbol, System.DateTime expiry, double lastPrice)
        {
            return underlying.GetNetPrice(analysisDate, symbol?.TradingClass, expiry, lastPrice);
        }
}
}
