using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace ChartRendering
{
  internal sealed class SeriesBuilder
  {
    public ChartMath Calculator;

    [SecuritySafeCritical]
    internal static SubItemsCollection GetBarItems<T0>(T0 bar, short guard, int seed) where T0 : Bar
    {
      CollectionBase collectionBase = bar.Items;
      // The as-cast yields null when the bar's items are not a SubItemsCollection, so callers must
      // check the result.
      return (object) collectionBase as SubItemsCollection;
    }

    [SecuritySafeCritical]
    internal static void AddToolStripItems<T0>(T0 collection, ToolStripItem[] items, char guard, short seed) where T0 : ToolStripItemCollection
    {
      collection.AddRange(items);
    }

    [SecuritySafeCritical]
    internal static double ReadDouble<T0>(T0 reader, int ordinal, int guard, char seed) where T0 : DbDataReader
    {
      // GetDouble throws on a database null, so callers should test the column for null before
      // reading it.
      return reader.GetDouble(ordinal);
    }

    [SecuritySafeCritical]
    internal static double RoundToTick(double value, double tickSize, char guard, int seed)
    {
      // The rounding rule lives in RoundTick; a tick size of zero has no meaning here and is not
      // checked.
      return calneVo.Extensions.RoundTick(value, tickSize);
    }

    [SecuritySafeCritical]
    internal static D2DColor CreateColor(int r, int g, int b, int a, short guard, char seed)
    {
      // Channel values go straight to D2DColor.RGB, with alpha as the fourth argument.
      return D2DColor.RGB(r, g, b, a);
    }

    internal sealed class DataSeries
    {
      internal IList<double> Values;
    }

    internal sealed class Layout2
    {
      internal List<LineSegment> Elements;
      internal float Width;
      internal float Height;
    }
  }
}
