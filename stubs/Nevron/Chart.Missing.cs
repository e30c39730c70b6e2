// Stand-in members of the Nevron chart model that 022's ResultAnalyzer calls: the 3D view angles,
// the chart walls, the selection and the print preview; they hold what they are given, nothing is drawn.
using System.Collections.Generic;
using Nevron.GraphicsCore;

namespace Nevron.GraphicsCore
{
    public partial class NProjection
    {
        public float Rotation { get; set; }
        public float Elevation { get; set; }
        public float ViewerRotation { get; set; }
        public Nevron.Chart.ProjectionType Type { get; set; }
    }
}

namespace Nevron.Chart
{
    public class NChartWall
    {
        public NFillStyle FillStyle { get; set; } = new NColorFillStyle();
    }
    public partial class NChart
    {
        private readonly Dictionary<ChartWallType, NChartWall> walls = new Dictionary<ChartWallType, NChartWall>();
        public NChartWall Wall(ChartWallType wall) { if (!walls.TryGetValue(wall, out var w)) walls[wall] = w = new NChartWall(); return w; }
    }
    public partial class NAxisBase
    {
        public float TransformScaleToModel(bool clamp, double value) => TransformScaleToModel(clamp, (float)value);
    }
    public partial class NTriangulatedSurfaceSeries
    {
        public bool DrawFlat { get; set; }
    }
    public partial class NPrintManager
    {
        public void ShowPrintPreview() { }
    }
}

namespace Nevron.Chart.Windows
{
    public partial class NSelection
    {
        public void Add(object node) { SelectedObjects.Add(node); }
    }
}

namespace Nevron.Chart.WinForm
{
    public partial class NChartControl
    {
        public void RecalcLayout() { Invalidate(); }
    }
}
