namespace IxroLio.Portfolio.Resources.Forms
{
    // The portfolio name wrapper PortfolioCharts.CashFlowChartControl takes the
    // saved image's name from when it is not empty, which no file holds (a reading: the portfolio's Name, as the
    // control's PortfolioData.Title is read); the trailing keys are obfuscation.
    internal static partial class FormRenameStrategy
    {
        internal static string GetName<T0>(T0 portfolio, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData
        {
            return portfolio.Name;
        }
    }
}
