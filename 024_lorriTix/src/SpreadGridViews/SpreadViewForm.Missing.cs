// What the spread view's settings dialog (SpreadViewForm.cs) names in its own namespace and that no file holds, written
// from its calls: the resolver set-up its static constructor makes (the set-up the resource classes make under
// ctlCointegrationMonitor.InitializeResolver), the application folder and file test for its icon, the resource-key decoder of
// its designer (its table is not in the source, so it returns no text) and the types that decoder takes only as keys.
using System;

namespace SpreadGridViews
{
    internal static class ResourceInitializer
    {
        internal static void InitializeResolver()
        {
            lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
        }
    }

    internal static class ChartHelpers
    {
        internal static string GetBaseDirectory<T0>(T0 domain, int key1, int key2)
        {
            return (domain as AppDomain).BaseDirectory;
        }
    }

    internal static class ColorPickerHelpers
    {
        internal static bool Exists<T0>(T0 path, char key1, int key2) where T0 : class
        {
            return System.IO.File.Exists(path as string);
        }
    }

    internal static class ResourceKeyFactory
    {
        internal static string ႨႣ(int key1, char key2, Type key3, int key4)
        {
            return string.Empty;
        }
    }

    internal sealed partial class SpreadPairsView
    {
    }

    internal sealed partial class InfoForm
    {
    }
}
