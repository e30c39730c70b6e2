using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using unvell.D2DLib;

namespace ChartRendering
{
  internal sealed class Plot
  {
    public int Rank;
    public List<SeriesBuilder> Series;
    public TpoProfile Geometry;
    /// <summary>
    /// -1 means no selection.
    /// </summary>
    public int SelectedIndex = -1;
    public List<DataAccessHelper> Points = new List<DataAccessHelper>();

    [SecuritySafeCritical]
    internal static void DrawCircle<T0>(T0 graphics, float x, float y, float radius, D2DColor color, char guard, int seed) where T0 : D2DGraphics
    {
      // Fills a circle of the given radius centred on x, y.
      graphics.FillEllipse(x, y, radius, color);
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ItemKey
    {
      internal Guid? Id;
      internal string Name;
    }
  }
}
