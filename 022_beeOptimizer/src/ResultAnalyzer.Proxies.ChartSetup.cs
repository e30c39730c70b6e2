using Nevron.Chart;

namespace beeOptimizer
{
    // Pinned by .PaintCallback's column set-up: the column's name from ColumnTAG._Nome (the line before sets its header from _headerText).
    public partial class Object_3DTools_Parameters_ComboBox
    {
        internal static void SetName<T0, T1>(T1 column, T0 name, char a, int b) where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.Name = name as string;
        }
    }
}

namespace beeOptimizer
{
    // Pinned by Tools.cs's twin (the palette set-up tests surface.Values.Count where .Chart3DToolbar's palette handler calls this).
    public partial class User_3D_Settings
    {
        internal static NDataSeriesDouble GetValues<T0>(T0 series, char a, int b) where T0 : NSurfaceSeriesBase
        {
            return series.Values;
        }
    }
}

namespace beeOptimizer.My
{
    internal sealed partial class MyApplication
    {
        // Not pinned by any caller: returns the empty value of its type.
        internal static string Ⴀ<T0>(T0 value, char a, char b)
        {
            return null;
        }
    }

    namespace Resources
    {
        internal sealed partial class Images
        {
            // Pinned by its arguments: the series' shading mode (.VisualSettings.cs passes ShadingMode.Smooth).
            internal static void PrepareNGridForPrinting_WithoutLegendText(NTriangulatedSurfaceSeries series, ShadingMode mode)
            {
                series.ShadingMode = mode;
            }

            // Not pinned by any caller: does nothing.
            internal static void PrepareNGridForPrinting_WithLegendText(NTriangulatedSurfaceSeries series)
            {
            }
        }
    }
}
