// The string decoders and proxies the spread view's settings dialog (SpreadGridViews/SpreadViewForm.cs) names on these classes and
// that no file holds: the decoders' table is not in the source, so they return no text; the trailing key arguments are
// ignored. Also the key types its designer names only in typeof.
using System.Drawing;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace lorriTix.Resources.Classes
{
    internal sealed partial class CointegrationPair_it
    {
        internal static string GetString(int key1, object key2, int key3)
        {
            return string.Empty;
        }

        internal static string GetResourceText(object key1, int key2, int key3)
        {
            return string.Empty;
        }
    }
}

namespace lorriTix.Resources.Forms
{
    internal sealed partial class FrmRealMarketSettingsHeaders
    {
        internal static string Ⴅ(object key1, int key2, int key3, int key4)
        {
            return string.Empty;
        }
    }

    internal sealed partial class FrmRealMarketSettings
    {
        // The canvas colour of the given Metro colour parameters.
        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, char key1, char key2)
        {
            return parameters.CanvasColor;
        }
    }
}

namespace lorriTix.Resources.Controls
{
    internal partial class ctlSpreadViewTechnical
    {
        internal static string Ⴅ(int key1, object key2, int key3)
        {
            return string.Empty;
        }

        internal static string ႭႥ(object key1, int key2, int key3)
        {
            return string.Empty;
        }

        internal static string Combine<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return System.IO.Path.Combine(first as string, second as string, third as string);
        }
    }

    internal sealed partial class CtlPairsPortfolio_it
    {
        internal static string Ⴈ(int key1, object key2, int key3, char key4)
        {
            return string.Empty;
        }
    }

    internal sealed partial class ctlSpreadViewControl
    {
        internal static string Ⴐ(int key1, object key2, int key3)
        {
            return string.Empty;
        }
    }

    internal sealed partial class ctlSpreadViewStrategy_it
    {
        internal static string Ⴃ(char key1, object key2, int key3, int key4)
        {
            return string.Empty;
        }
    }
}

namespace lorriTix
{
    public partial class ctlCointegrationResult
    {
        internal sealed class ႥႥႭ
        {
        }

        internal sealed class ႥႥႨ
        {
        }
    }
}

namespace App.Charting
{
    internal sealed partial class MainRibbonForm
    {
        internal static string ReadTableString(char key1, int key2, int key3)
        {
            return string.Empty;
        }
    }

    internal sealed partial class CointegrationResultForm
    {
        internal sealed class FilterListContext
        {
        }
    }

    internal sealed partial class CointegrationGridPanel
    {
        internal sealed class ColumnKey
        {
        }
    }

    internal sealed partial class CointegrationMonitorView
    {
        internal sealed class PairRefreshClosure
        {
        }
    }
}
