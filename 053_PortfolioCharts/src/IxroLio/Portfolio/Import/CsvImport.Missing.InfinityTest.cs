namespace IxroLio.Portfolio.Import
{
    // The infinity test StrategyPartControl.AlertEditing's stop-loss alert
    // calls, which no file holds.
    public static partial class CsvImport
    {
        internal static bool IsInfiniteValue(double value, char key1, int key2) => double.IsInfinity(value);
    }
}
