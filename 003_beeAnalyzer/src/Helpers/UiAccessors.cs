/*
 * Static generic helpers that read or set one property each on WinForms, charting, DevComponents
 * and Nevron objects, and on report and back-tester objects. Most methods ignore their two
 * trailing key arguments. Three of them combine the keys with XOR and return null unless the
 * result matches.
 */
using fenviLin;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#nullable disable
namespace beeAnalyzer.Helpers
{
  internal static class UiAccessors
  {
    /// <summary>
    /// Runs once before the first use of any member of this class, so this call happens before any
    /// accessor below.
    /// </summary>
    [SecuritySafeCritical]
    static UiAccessors() => BackTestReport_Annual.Ⴀ();

    [SecuritySafeCritical]
    internal static void SetAutoScaleMode<T0>(T0 target, AutoScaleMode mode, int key1, short key2) where T0 : ContainerControl
    {
      target.AutoScaleMode = mode;
    }

    [SecuritySafeCritical]
    internal static void SetTreatAsOneEntity<T0>(T0 target, bool value, int key1, char key2) where T0 : NImageAndTextItem
    {
      target.TreatAsOneEntity = value;
    }

    [SecuritySafeCritical]
    internal static ReportGeneralTemplate GetReportGeneralTemplate<T0>(T0 report, short key1, short key2) where T0 : CompleteReport
    {
      // The template is returned only when key1 XOR key2 equals 49. For example, 48 and 1 give 49
      // and pass, while 48 and 2 give 50 and yield null.
      if ((key1 ^ key2) - 49 != 0)
        return null;
      return report.MyReportGeneralTemplate;
    }

    [SecuritySafeCritical]
    internal static DialogResult ShowMessage<T0>(T0 text, int key1, int key2) where T0 : class
    {
      // The double cast needs text to be a string or null at runtime; any other class type throws
      // InvalidCastException.
      return MessageBox.Show((string) (object) text);
    }

    [SecuritySafeCritical]
    internal static string GetBackTesterText<T0>(T0 backTester, short key1, int key2) where T0 : BackTester
    {
      // The XOR minus 34 picks the field. Key2 34 with key1 0 gives 0 and CapitaleIniziale, key1 1
      // gives 35 and so VersionNumber, and any other result gives null.
      switch ((key2 ^ key1) - 34)
      {
        case 0:
          return backTester.CapitaleIniziale;
        case 1:
          return backTester.VersionNumber;
        default:
          return null;
      }
    }

    [SecuritySafeCritical]
    internal static void SetPanelName<T0, T1>(T0 panel, T1 name, char key1, short key2) where T0 : GridPanel where T1 : class
    {
      // As in ShowMessage, name must be a string or null, or the cast throws.
      panel.Name = (string) (object) name;
    }

    [SecuritySafeCritical]
    internal static void SetEnable3D<T0>(T0 style, bool value, char key1, int key2) where T0 : ChartArea3DStyle
    {
      style.Enable3D = value;
    }

    [SecuritySafeCritical]
    internal static LegendCellCollection GetLegendCells<T0>(T0 item, char key1, char key2) where T0 : LegendItem
    {
      return item.Cells;
    }

    [SecuritySafeCritical]
    internal static void SetEnableMarkup<T0>(T0 label, bool value, int key1, short key2) where T0 : DevComponents.DotNetBar.LabelX
    {
      label.EnableMarkup = value;
    }

    [SecuritySafeCritical]
    internal static void SetPaletteScheme<T0>(T0 palette, Nevron.UI.WinForm.Controls.ColorScheme scheme, char key1, char key2) where T0 : NPalette
    {
      palette.Scheme = scheme;
    }

    [SecuritySafeCritical]
    internal static string GetDocumentsFolder(int key1, short key2)
    {
      // The documents folder is returned only when the keys XOR to 68; otherwise the result is
      // null.
      if ((key2 ^ key1) - 68 != 0)
        return null;
      return UserFolders.Documents;
    }

    [SecuritySafeCritical]
    internal static void AddFormatHandler<T0>(T0 binding, ConvertEventHandler handler, short key1, char key2) where T0 : System.Windows.Forms.Binding
    {
      // Each call adds another subscription, so adding the same handler twice makes it run twice
      // per format event.
      binding.Format += handler;
    }
  }
}
