using System.Windows.Forms.DataVisualization.Charting;
using Nevron.Chart;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Resources.Forms
{
    // The wrappers the charts call and no file holds: a series' use in
    // a value range (enabled, as the twin ChartPartControl4.GetValueRange tests), a point's emptiness, the scale's major
    // grid and its visibility (as PayoffAnalysisControl.13 hides it), the surface's palette sync (as .13 sets it before its
    // formatter) and the portfolio's main symbol (its correlation main underlying, as GallalorImport's twin reads it).
    internal static partial class FormRenameStrategy
    {
        internal static bool IsUsable<T0>(T0 series, int key1, int key2) where T0 : Series => series.Enabled;

        internal static void SetIsEmpty<T0>(T0 point, bool empty, char key1, int key2) where T0 : DataPoint => point.IsEmpty = empty;

        internal static NScaleGridStyle ResolveScaleGrid<T0>(T0 configurator, int key1, char key2) where T0 : NScaleConfigurator => configurator.MajorGridStyle;

        internal static void SetGridOption(NScaleGridStyle style, bool visible, int key1, char key2) => style.Visible = visible;

        internal static void SetSurfaceFlag<T0>(T0 surface, bool sync, int key1, int key2) where T0 : NSurfaceSeriesBase => surface.SyncPaletteWithAxisScale = sync;

        internal static string GetMainSymbol<T0>(T0 portfolio, char key1, char key2) where T0 : PortfolioData => portfolio.CorrelationMainUnderlying;
    }
}
