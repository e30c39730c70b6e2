namespace App.OptionStrategyEditors
{
    internal partial class OptionStrategyEditor
    {
        internal static void SetCurrencySymbol<T0, T1>(T0 cell, T1 symbol, int key1, char key2) where T0 : beeUI.CurrencyGridCell where T1 : class
        {
            cell.CurrencySymbol = symbol as string;
        }
    }
}
