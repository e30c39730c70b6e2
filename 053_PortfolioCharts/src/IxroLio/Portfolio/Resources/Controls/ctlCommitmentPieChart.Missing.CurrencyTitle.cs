namespace IxroLio.Portfolio.Resources.Controls
{
    // The resource text ctlCommitmentHistogram.Logic puts before the portfolio's
    // currency in its title, which no file holds; its table is not in the source, so it is empty.
    internal sealed partial class ctlCommitmentPieChart
    {
        internal static string GetCurrencyTitle() => string.Empty;
    }
}
