namespace IxroLio.Portfolio.Import
{
    // The five price columns GallalorImport.ImportRow.ParseRow fills (Prezzo_Bid,
    // Prezzo_Ask, Ultimo, Variazione, Spread), which no piece of the row declares; typed by what ParseRow assigns
    // (SecurityImporterBase.ParseDouble).
    public static partial class GallalorImport
    {
        internal sealed partial class ImportRow
        {
            public double Bid;
            public double Ask;
            public double Last;
            public double Change;
            public double Spread;
        }
    }
}
