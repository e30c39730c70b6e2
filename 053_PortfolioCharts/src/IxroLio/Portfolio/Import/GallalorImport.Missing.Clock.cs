using System;

namespace IxroLio.Portfolio.Import
{
    // The clock PortfolioAnalysisControl takes today's date from, which no file
    // holds.
    public static partial class GallalorImport
    {
        internal static DateTime GetNow(int key1, int key2) => DateTime.Now;
    }
}
