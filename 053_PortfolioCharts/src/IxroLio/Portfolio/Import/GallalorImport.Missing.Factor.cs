using galdaLio;

namespace IxroLio.Portfolio.Import
{
    // The security's factor SeriesPartControl.Recalculation multiplies its amount by
    // (the multiplier, as Import.GetFactor); no file holds it on GallalorImport.
    public static partial class GallalorImport
    {
        internal static double GetFactor<T0>(T0 security, int key1, int key2) where T0 : Security => security.Multiplier;
    }
}
