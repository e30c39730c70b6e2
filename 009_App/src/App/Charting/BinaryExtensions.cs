/*
 * Writes and reads an optional ChartSeriesStyle on a binary stream, using a leading flag to mark a
 * null style, and adds small generic helpers that each forward one property access or call to a
 * chart, UI control, order or SQLite collection. The static constructor runs a registration step
 * once before any member is used. In the helpers, the trailing short, char and int arguments are
 * ignored.
 */
namespace App.Charting
{
  using System.IO;
  using System.Security;
  using System.Windows.Forms;
  using System.Data.SQLite;
  using miraFen.Resources;
  using DataFeed;
  using DevComponents.DotNetBar;
  using DevComponents.Instrumentation;
  using StockChartDX;
  using unvell.D2DLib;

  internal static partial class BinaryExtensions
  {
    [SecuritySafeCritical]
    static BinaryExtensions()
    {
      beeOptimizationDialogManager.RegisterResourceResolve();
    }

    /// <summary>
    /// A null writer writes nothing. Otherwise a flag always comes first, and the style payload
    /// follows only when the flag is false, so ReadState must consume the flag before any payload.
    /// </summary>
    public static void WriteState(this BinaryWriter writer, ChartSeriesStyle style)
    {
      if (writer != null)
      {
        if (style == null)
        {
          ctlSidebarBacktest.WriteFlag(writer, true, 'ʔ', 692);
        }
        else
        {
          // The false flag must precede the payload, because the reader checks the flag before
          // deserializing.
          ctlSidebarBacktest.WriteFlag(writer, false, 'ơ', 385);
          style.Serialize(writer);
        }
      }
    }

    /// <summary>
    /// This mirrors WriteState. A null reader yields null, and a true flag yields null with no
    /// further read by this method; otherwise the style is deserialized from the following bytes.
    /// </summary>
    public static ChartSeriesStyle ReadState(this BinaryReader reader)
    {
      if (reader == null)
        return null;
      if (FrmColoredAreas.ReadBooleanValue(reader, 58, 113))
        return null;
      return ChartSeriesStyle.Deserialize(reader);
    }

    [SecuritySafeCritical]
    internal static int GetInitialBalanceLevel<T0>(T0 parameters, short key1, char key2) where T0 : TPOParameters
    {
      return parameters.InitialBalance2Percent;
    }

    [SecuritySafeCritical]
    internal static void BindDrawItem<T0, T1>(T1 comboBox, T0 handler, short key1, short key2) where T0 : class where T1 : ComboBox
    {
      // The double cast compiles for any class type, but a handler that is not a
      // DrawItemEventHandler throws InvalidCastException at run time.
      comboBox.DrawItem += (DrawItemEventHandler)(object)handler;
    }

    [SecuritySafeCritical]
    internal static bool AreSymbolsEqual<T0, T1>(T1 left, T0 right, char key1, short key2) where T0 : SymbolSelection where T1 : SymbolSelection
    {
      // Assigning to SymbolSelection locals makes the comparison below use that type's == rather
      // than a comparison on the generic parameters.
      SymbolSelection first = left;
      SymbolSelection second = right;
      return first == second;
    }

    [SecuritySafeCritical]
    internal static int CountObjects<T0>(T0 chart, ObjectType objectType, int key1, int key2) where T0 : StockChartControl
    {
      return chart.GetObjectCount(objectType);
    }

    [SecuritySafeCritical]
    internal static void RemoveSymbol<T0, T1>(T0 chart, T1 symbol, int key1, char key2) where T0 : StockChartControl where T1 : class
    {
      // A symbol that is not a string reaches RemoveSymbolObject as null.
      chart.RemoveSymbolObject(symbol as string);
    }

    [SecuritySafeCritical]
    internal static D2DColor GetAreaColor<T0>(T0 area, char key1, short key2) where T0 : ColoredAreaData
    {
      return area.Color;
    }

    [SecuritySafeCritical]
    internal static string GetItemText<T0>(T0 item, char key1, int key2) where T0 : BaseItem
    {
      return item.Text;
    }

    [SecuritySafeCritical]
    internal static void SetOrderStatus<T0>(T0 order, OrderStatus status, char key1, short key2) where T0 : RealMarketOrder
    {
      order.Status = status;
    }

    [SecuritySafeCritical]
    internal static void SetHorizontalText<T0>(T0 tabControl, bool value, int key1, short key2) where T0 : SuperTabControl
    {
      tabControl.HorizontalText = value;
    }

    [SecuritySafeCritical]
    internal static int AddParameter<T0, T1>(T0 parameters, T1 parameter, char key1, char key2) where T0 : System.Data.Common.DbParameterCollection where T1 : System.Data.Common.DbParameter
    {
      // Only SQLite collections and parameters pass these casts; other providers throw
      // InvalidCastException. The index returned by Add is passed back.
      return ((SQLiteParameterCollection)(object)parameters).Add((SQLiteParameter)(object)parameter);
    }

    [SecuritySafeCritical]
    internal static void SetScaleOffset<T0>(T0 layout, float offset, short key1, char key2) where T0 : LabelLayout
    {
      layout.ScaleOffset = offset;
    }

    [SecuritySafeCritical]
    internal static void SetQatAddItemText<T0, T1>(T1 localization, T0 text, short key1, short key2) where T0 : class where T1 : RibbonLocalization
    {
      // Text that is not a string is stored as null.
      localization.QatAddItemText = text as string;
    }

    [SecuritySafeCritical]
    internal static void CloseForm<T0>(T0 form, char key1, short key2) where T0 : Form
    {
      form.Close();
    }
  }
}
