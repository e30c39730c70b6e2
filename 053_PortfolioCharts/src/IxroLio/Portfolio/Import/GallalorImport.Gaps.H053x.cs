using System;

namespace IxroLio.Portfolio.Import
{
    // Written for ctlIxroLioPortfolio's closure (H053x): the clock PortfolioAnalysisControl takes today's date from, which no file
    // holds.
    public static partial class GallalorImport
    {
        internal static DateTime GetNow(int key1, int key2) => DateTime.Now;
    }
}
