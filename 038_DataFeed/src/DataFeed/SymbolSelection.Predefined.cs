namespace DataFeed
{
    // Members the options analysis reads off a symbol: the volatility surfaces a data feed predefines for it
    // (its CreatePredefinedVolatilitySurfaces stores them here) and the discount level of its open-interest
    // acquisition.
    public partial class SymbolSelection
    {
        [System.NonSerialized] public object PredefinedVolatilitySurfaces = null;

        public double fendetixOIDiscountLevel = 0.0;

        /// <summary>The surfaces a data feed predefined for this symbol; null until one has.</summary>
        public object ExportPredefinedVolatilitySurfaces()
        {
            return PredefinedVolatilitySurfaces;
        }
    }
}
