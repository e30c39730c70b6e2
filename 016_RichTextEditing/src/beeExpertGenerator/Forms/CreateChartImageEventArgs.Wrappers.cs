// Proxy wrappers the obfuscated files call on CreateChartImageEventArgs: not in the source, written from their calls
// (the trailing char/int arguments are obfuscation and are ignored).
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace beeExpertGenerator.Forms
{
  public partial class CreateChartImageEventArgs
  {
    internal static void SetItemNameAndText<T0, T1>(T0 item, T1 text, int key1, int key2) where T0 : BaseItem where T1 : class
    {
      item.Name = text as string;
      item.Text = text as string;
    }

    internal static object GetSubdirectories<T0>(T0 path, char key1, char key2) where T0 : class => Directory.GetDirectories(path as string);

    internal static string ResolvePath(string first, string second, string third, int key1, char key2) => Path.Combine(first, second, third);

    internal static object CreateSuperTab<T0, T1>(T1 tabControl, T0 text, int key1, int key2) where T0 : class where T1 : SuperTabControl
      => tabControl.CreateTab(text as string);

    internal static object InvokeControl<T0, T1>(T0 control, T1 method, int key1, char key2) where T0 : Control where T1 : Delegate => control.Invoke(method);
  }
}
