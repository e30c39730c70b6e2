using System.Data.Common;
using System.IO;
using System.Security;
using System.Windows.Forms;
using DataFeed;

namespace ChartRendering
{
  internal sealed class DataAccessHelper
  {
    [SecuritySafeCritical]
    internal static long ReadLongValue<T0>(T0 reader, short guard, char seed) where T0 : BinaryReader
    {
      // Reads eight bytes little-endian and throws EndOfStreamException when fewer remain.
      return reader.ReadInt64();
    }

    [SecuritySafeCritical]
    internal static void SetParameterValue<T0, T1>(T1 parameter, T0 value, int guard, char seed) where T1 : DbParameter
    {
      // The value is boxed into the parameter, so a value type is copied at this point.
      parameter.Value = value;
    }

    [SecuritySafeCritical]
    internal static double ReadDepthSize<T0>(T0 item, char guard, int seed) where T0 : MarketDepthItem
    {
      // The cast to the base type selects the base Size member even if a derived type hides it.
      return item.Size;
    }

    [SecuritySafeCritical]
    internal static void SetControlLocation<T0>(T0 control, System.Drawing.Point location, short guard, int seed) where T0 : Control
    {
      control.Location = location;
    }
  }
}
