/*
 * Holds a small combo cache of a position and an item list, plus generic helpers that each set or
 * read one member of a StyleManager, RibbonLocalization, BrokerCosts or DbDataReader, acting only
 * when two key arguments XOR to a set constant.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Security;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;

namespace App.GridEditing
{
  internal static partial class ComboEditHelper
  {
    private sealed class ComboCache
    {
      public int Position;
      public readonly List<ComboItem> Items = new List<ComboItem>();

      [SecuritySafeCritical]
      static ComboCache()
      {
        // Runs once, before the type is first used.
        FuturesSymbolDialog.RegisterResourceResolver();
      }
    }

    [SecuritySafeCritical]
    internal static bool GetPerUnit<T0>(T0 m, int @as, int by) where T0 : BrokerCosts
    {
      // For example, @as=0 and by=125 give 0, so PerUnit is returned; any other XOR returns false.
      if (((by ^ @as) - 125) != 0)
      {
        return false;
      }

      return m.PerUnit;
    }

    [SecuritySafeCritical]
    internal static void ApplyManagerStyle<T0>(T0 m, eStyle @as, short by, short @do) where T0 : StyleManager
    {
      if (((by ^ @do) - 48) == 0)
      {
        m.ManagerStyle = @as;
      }
    }

    [SecuritySafeCritical]
    internal static void ApplyRibbonText<T0, T1>(T0 m, T1 @as, char by, char @do)
      where T0 : RibbonLocalization
      where T1 : class
    {
      // An XOR of 5 or 6 selects the property; any other value leaves m unchanged, and the cast
      // throws unless @as is a string or null.
      switch ((@do ^ by) - 5)
      {
        case 0:
          m.MaximizeRibbonText = (string)(object)@as;
          break;
        case 1:
          m.QatDialogOkButton = (string)(object)@as;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static int ReadRowValues<T0>(T0 m, object[] @as, short by, short @do) where T0 : DbDataReader
    {
      if (((@do ^ by) - 57) != 0)
      {
        // Mismatched keys return 0 without reading.
        return 0;
      }

      return m.GetValues(@as);
    }
  }
}
