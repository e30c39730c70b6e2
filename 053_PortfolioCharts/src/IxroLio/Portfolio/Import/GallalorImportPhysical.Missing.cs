namespace IxroLio.Portfolio.Import
{
    // The surface's coordinate lists PortfolioAnalysisControl.Surface fills and
    // PortfolioAnalysisControl clears, told apart by the keys' xor: 79 the X input's (XValues), 80 the depth input's (ZValues),
    // as the twin CtlAnalysisSurface3D.Update fills them, which no file holds.
    public partial class GallalorImportPhysical
    {
        internal static Nevron.Chart.NDataSeriesDouble GetSeriesValues<T0>(T0 surface, int key1, char key2) where T0 : Nevron.Chart.NTriangulatedSurfaceSeries
            => (key1 ^ key2) == 79 ? surface.XValues : surface.ZValues;

        internal static Nevron.Chart.NDataSeriesDouble GetSurfaceCoordinates<T0>(T0 surface, int key1, char key2) where T0 : Nevron.Chart.NTriangulatedSurfaceSeries
            => (key1 ^ key2) == 79 ? surface.XValues : surface.ZValues;
    }
}
