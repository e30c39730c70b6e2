// The members and decoder key types the analysis outputs dialog (FrmAnalysisOutputSetup.cs) calls on other classes,
// in no file; written from its calls.
using System.Drawing;
using galdaLio.Analysis;

namespace IxroLio.UI.Resources
{
    // The dialog's twelve button images (two sets, one per style brightness): its resource table is not in the source,
    // so they give no image.
    internal sealed partial class FrmAnalysisOutputSetup
    {
        internal static Bitmap GetBitmap01() { return null; }

        internal static Bitmap GetBitmap02() { return null; }

        internal static Bitmap GetBitmap03() { return null; }

        internal static Bitmap GetBitmap04() { return null; }

        internal static Bitmap GetBitmap05() { return null; }

        internal static Bitmap GetBitmap06() { return null; }

        internal static Bitmap GetBitmap07() { return null; }

        internal static Bitmap GetBitmap08() { return null; }

        internal static Bitmap GetBitmap09() { return null; }

        internal static Bitmap GetBitmap10() { return null; }

        internal static Bitmap GetBitmap11() { return null; }

        internal static Bitmap GetBitmap12() { return null; }
    }

    internal static partial class ctlEditOptionGeneral
    {
        // a measure's display name, as its twins (043's WorkbookExporter.GetMeasureName, the left-out
        // App.MarketSessions.BrokerAccountsPanel.GetMeasureName) give it
        internal static string GetMeasureName(AnalysisMeasureType measure, int key1, int key2)
        {
            return AnalysisPointData.GetAnalysisMeasureString(measure);
        }
    }
}

namespace App.OptionStrategyEditors
{
    // decoder key type (named only in typeof)
    internal sealed class ResourceMarker
    {
    }
}

namespace IxroLio.UI.Forms.Security_Editors
{
    // decoder key type here (named in typeof); the underlying editor dialog's own files, which declare the form, are
    // left out (see the README)
    public partial class frmEditUnderlying
    {
    }
}
