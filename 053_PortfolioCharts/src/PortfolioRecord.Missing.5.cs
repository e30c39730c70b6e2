namespace PortfolioCharts
{
    internal sealed partial class PortfolioRecord
    {
        // The row GallalorImportPhysical.ParseRecord fills from a ';'-separated file row, one field per named
        // column, which no file declares; typed by what ParseRecord assigns (SecurityImporterBase.ParseString and
        // ParseDouble). HasCustomTitle and DisplayLabel, which the import's grouping calls, are in no file and stay
        // unwritten: nothing pins which fields they read.
        public string Code;
        public string Name;
        public string Currency;
        public string Exchange;
        public string Symbol;
        public string Expiry;
        public string Sector;
        public string Description;
        public string Tag;
        public double Strike;
        public double Volatility;
        public double Premium;
        public double Delta;
        public double Gamma;
        public double Vega;
        public double Theta;
    }
}
