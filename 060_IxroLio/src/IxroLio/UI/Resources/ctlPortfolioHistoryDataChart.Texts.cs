namespace IxroLio.UI.Resources
{
    // The history chart's named texts (CtlPortfolioHistoryDataChart: the clear-history prompt and its buttons, the title
    // when no periodicity or no data is there, the standard deviation and volatility titles). Their values are not in
    // the source, so the stand-in .resx holds them empty.
    internal static partial class ctlPortfolioHistoryDataChart
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("IxroLio.UI.Resources.ctlPortfolioHistoryDataChart", typeof(ctlPortfolioHistoryDataChart).Assembly);
                return resourceMan;
            }
        }

        internal static string ClearHistoryCaption => ResourceManager.GetString("ClearHistoryCaption");

        internal static string ClearHistoryQuestion => ResourceManager.GetString("ClearHistoryQuestion");

        internal static string ClearHistoryButtonSelected => ResourceManager.GetString("ClearHistoryButtonSelected");

        internal static string ClearHistoryButtonAll => ResourceManager.GetString("ClearHistoryButtonAll");

        internal static string ClearHistoryButtonCancel => ResourceManager.GetString("ClearHistoryButtonCancel");

        internal static string GetDefaultPeriodicityText() => ResourceManager.GetString("DefaultPeriodicityText");

        internal static string GetNoDataText() => ResourceManager.GetString("NoDataText");

        internal static string StdDevInsufficientData() => ResourceManager.GetString("StdDevInsufficientData");

        internal static string VolatilityInsufficientData() => ResourceManager.GetString("VolatilityInsufficientData");

        internal static string StdDevRange() => ResourceManager.GetString("StdDevRange");

        internal static string HistoricalVolatility() => ResourceManager.GetString("HistoricalVolatility");
    }
}
