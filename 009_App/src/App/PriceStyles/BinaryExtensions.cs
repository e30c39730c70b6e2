/*
 * Writes and reads a chart style snapshot that may be null, using a leading boolean marker so the
 * reader knows whether settings data follows. Every other helper forwards to one framework or
 * chart member, but only when keyA XOR keyB equals that helper's fixed constant. On any other key
 * pair it returns null or a fallback value, or does nothing. A nested class holds references to a
 * form's buttons, layouts, labels, grid columns and inputs.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Instrumentation;

#nullable disable
namespace App.PriceStyles;

internal static class BinaryExtensions
{
  /// <summary>
  /// Writes a one-byte marker first: true means no settings follow, and false means settings.Save
  /// writes its data right after it. A null writer writes nothing.
  /// </summary>
  public static void WriteSnapshot(this BinaryWriter writer, ChartStyleSettings settings)
  {
    if (writer == null)
      return;
    if (settings == null)
    {
      writer.Write(true);
      return;
    }
    writer.Write(false);
    settings.Save(writer);
  }

  /// <summary>
  /// Mirrors WriteSnapshot, so the stream must be at a marker written by it. A true marker returns
  /// null without reading further, and false hands the reader to ChartStyleSettings.Load. A null
  /// reader returns null and consumes nothing.
  /// </summary>
  public static ChartStyleSettings ReadSnapshot(this BinaryReader reader)
  {
    if (reader == null)
      return null;
    if (reader.ReadBoolean())
      return null;
    return ChartStyleSettings.Load(reader);
  }

  /// <summary>
  /// Returns chart.SeriesCount only when keyA XOR keyB is 56. For example, keyA 0 and keyB 56 give
  /// 56 - 56 = 0. Any other pair returns keyB itself, not a count.
  /// </summary>
  internal static int GetSeriesCount<T0>(T0 chart, short keyA, int keyB) where T0 : StockChartDX.StockChartControl
  {
    return (keyA ^ keyB) - 56 == 0 ? chart.SeriesCount : keyB;
  }

  /// <summary>
  /// Gives the template's maximum panel index when the XOR is 20, and otherwise falls back to 15.
  /// </summary>
  internal static int ComputePanelIndex<T0>(T0 template, short keyA, int keyB) where T0 : miraFen.ChartTemplate
  {
    return (keyB ^ keyA) - 20 == 0 ? template.GetMaxPanelIndex() : 15;
  }

  internal static string GetFileStem<T0>(T0 text, char keyA, int keyB) where T0 : class
  {
    // The XOR minus 12 picks the operation: 0 lower-cases the text, 1 strips directory and
    // extension, and any other result gives null.
    switch ((keyB ^ keyA) - 12)
    {
      case 0:
        return (text as string).ToLower();
      case 1:
        return Path.GetFileNameWithoutExtension(text as string);
      default:
        return null;
    }
  }

  internal static string GetSelectedKey<T0>(T0 chart, char keyA, short keyB) where T0 : StockChartDX.StockChartControl
  {
    return (keyA ^ keyB) - 61 == 0 ? chart.SelectedKey : null;
  }

  internal static void StoreDoubleValue<T0>(T0 target, double value, char keyA, char keyB) where T0 : calneVo.ThreadSafeDouble
  {
    // When the XOR is not 48, target keeps its previous value.
    if ((keyB ^ keyA) - 48 == 0)
      target.Value = value;
  }

  internal static string FormatMessage<T0, T1, T2, T3>(T2 format, T1 arg0, T3 arg1, T0 arg2, short keyA, char keyB) where T2 : class
  {
    // Returns null unless the XOR is 20. The three arguments are boxed and passed to the
    // three-placeholder string.Format overload.
    if ((keyA ^ keyB) - 20 != 0)
      return null;
    return string.Format(format as string, (object) arg0, (object) arg1, (object) arg2);
  }

  internal static char[] GetInvalidNameCharacters(int keyA, short keyB)
  {
    return (keyA ^ keyB) - 46 == 0 ? Path.GetInvalidFileNameChars() : null;
  }

  internal static void PlaceControl<T0>(T0 control, System.Drawing.Point location, int keyA, short keyB) where T0 : Control
  {
    if ((keyA ^ keyB) - 45 == 0)
      control.Location = location;
  }

  internal static string[] SplitText<T0>(T0 text, string[] separators, StringSplitOptions options, short keyA, int keyB) where T0 : class
  {
    // The separators and options pass unchanged to string.Split; a key mismatch yields null rather
    // than an empty array.
    if ((keyA ^ keyB) - 103 != 0)
      return null;
    return (text as string).Split(separators, options);
  }

  internal static ListView.SelectedListViewItemCollection GetSelectedItems<T0>(T0 listView, short keyA, char keyB) where T0 : ListView
  {
    return (keyB ^ keyA) - 122 == 0 ? listView.SelectedItems : null;
  }

  internal static void ApplyStyleBorder<T0>(T0 style, int value, int keyA, char keyB) where T0 : ElementStyle
  {
    // A result of 0 sets the left border width and 1 sets the corner diameter. Any other result
    // leaves the style unchanged.
    switch ((keyA ^ keyB) - 56)
    {
      case 0:
        style.BorderLeftWidth = value;
        break;
      case 1:
        style.CornerDiameter = value;
        break;
    }
  }

  internal static string LookupResourceString<T0, T1>(T0 resources, T1 name, int keyA, int keyB)
    where T0 : ResourceManager
    where T1 : class
  {
    // The name is cast with as string before the lookup; keys whose XOR is not 62 return null
    // without consulting resources.
    if ((keyA ^ keyB) - 62 != 0)
      return null;
    return resources.GetString(name as string);
  }

  internal static void ApplyPointerStyle<T0>(T0 pointer, PointerStyle style, int keyA, int keyB) where T0 : GaugePointer
  {
    if ((keyA ^ keyB) - 57 == 0)
      pointer.Style = style;
  }

  /// <summary>
  /// The empty constructor leaves every control reference null until something assigns them.
  /// </summary>
  internal sealed class FormControls
  {
    internal System.Runtime.InteropServices.HandleRef NativeHandle;
    internal DevComponents.DotNetBar.ButtonX ApplyButton;
    internal DevComponents.DotNetBar.ButtonX CancelButton;
    internal DevComponents.DotNetBar.ButtonX ResetButton;
    internal DevComponents.DotNetBar.ButtonX HelpButton;
    internal DevComponents.DotNetBar.ButtonX CloseButton;
    internal beeUI.beeTableLayoutPanel MainLayoutPanel;
    internal beeUI.beeTableLayoutPanel ButtonLayoutPanel;
    internal System.Windows.Forms.Label TitleLabel;
    internal System.Windows.Forms.Label DescriptionLabel;
    internal System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;
    internal DevComponents.DotNetBar.Controls.GroupPanel GeneralGroup;
    internal DevComponents.DotNetBar.Controls.GroupPanel AdvancedGroup;
    internal DevComponents.DotNetBar.PanelEx ContentPanel;
    internal DevComponents.DotNetBar.SuperGrid.GridColumn NameGridColumn;
    internal DevComponents.DotNetBar.SuperGrid.GridColumn SizeGridColumn;
    internal DevComponents.DotNetBar.ButtonX BrowseButton;
    internal System.Windows.Forms.Label UnitLabel;
    internal beeUI.beeDoubleInput ValueInput;
    internal DevComponents.DotNetBar.Controls.CheckBoxX EnabledCheckBox;

    internal FormControls()
    {
    }
  }
}
