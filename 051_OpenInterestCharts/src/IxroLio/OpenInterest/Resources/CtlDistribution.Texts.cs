// The texts the open interest distribution chart (Charts/CtlDistribution) reads from its resource tables
// Resources.CtlDistribution, Resources.CtlOpenInterestDistribution and Resources.Resources: those tables are not
// in the source, so each gives no text.
namespace IxroLio.OpenInterest.Resources
{
    internal static class CtlDistribution
    {
        internal static string GetDistributionFooter() { return string.Empty; }

        internal static string GetDistributionLabel() { return string.Empty; }

        internal static string GetDistributionHeader() { return string.Empty; }

        internal static string GetDistributionTitle() { return string.Empty; }
    }

    internal static class CtlOpenInterestDistribution
    {
        internal static string tSeriesPointTag { get { return string.Empty; } }
    }

    internal static class Resources
    {
        internal static string CtlDistribution_pd_PrintPage_Microsoft_Sans_Serif { get { return string.Empty; } }

        internal static string CtlDistribution_pd_PrintPage_TitleDateFormat { get { return string.Empty; } }

        internal static string CtlDistribution_pd_PrintPage_TimeStampFormat { get { return string.Empty; } }
    }
}
