using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer.My.Resources
{
    // The resource classes the report classes name. Their resource tables are
    // not in the source: a text gives no text, an image gives null. Icon_Resource and Immagini also hold
    // proxies; each sets what its call sites pin (the plain pieces beside them set the same members in the
    // same order, e.g. beeAnalyzerUI.ChartButtons.cs: InitialDirectory, Filter, FilterIndex, Title, RestoreDirectory).
    internal sealed partial class Icon_Resource
    {
        internal static string ႣႤ(char key1, int key2) => "";

        internal static Bitmap ႠႳ() => null;

        // the dialog's file filter
        internal static void SetFilter<T0, T1>(T1 dialog, T0 filter, int a, int b)
        {
            ((FileDialog)(object)dialog).Filter = (string)(object)filter;
        }

        // the dialog's selected filter
        internal static void SetFilterIndex<T0>(T0 dialog, int index, char a, int b)
        {
            ((FileDialog)(object)dialog).FilterIndex = index;
        }

        // the chart element's tag
        internal static void SetTag<T0, T1>(T0 element, T1 tag, int a, char b)
        {
            ((ChartElement)(object)element).Tag = tag;
        }
    }

    internal sealed partial class Immagini
    {
        // the width of the size
        internal static int GetWidth(ref Size size, int a, char b) => size.Width;

        // the panel's row header width (the plain pieces set RowHeaderWidth = 40 at the same step)
        internal static void SetRowHeaderWidth<T0>(T0 panel, int width, char a, int b)
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(object)panel).RowHeaderWidth = width;
        }

        // a bool property of the item; the key is not pinned by its one call site: nothing is set
        internal static void Ⴜ<T0>(T0 item, bool value, char a, int b) { }
    }

    internal sealed partial class Resources_AGGREGATE
    {
        internal static string AggregateRowTAG => "";
    }

    internal sealed partial class Resources_BackTestReport
    {
        internal static string TimesLapse_empty => "";
        internal static string Delete_16x16 => "";
    }
}
