namespace IxroLio.Portfolio.Resources.Controls
{
    // The text comparison ChartSettingsHelper.Wrappers and GallalorImport's
    // pieces make (a rate entry's name against the currency, a row's symbol against the strategy, CUSIP or label),
    // which no file holds: whether the two texts are equal.
    internal static partial class ctlGreeksHistogram
    {
        internal static bool Ⴜ<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }
    }
}
