// The obfuscator's constant tables that frmManualPair_it.Designer_it.cs reads and writes (its ResourceManager getter and the
// key-switched ApplyGridPanelOptions) and that no file holds. Their contents are not in the source: zero-filled, sized past
// the highest element named (as 018's Resources.i). With zeros the table-driven keys select no grid flag; the keys the callers pin
// select theirs directly.
namespace App.Charting
{
    internal sealed partial class PairSpread
    {
        internal static char[] charTable = new char[512];
    }

    // The chart control the spread views name (ctlSpreadViewComplete's talnotixView/overviewChart) is in no file; only its table is here.
    internal partial class ChartControl
    {
        internal static byte[] LookupBytes = new byte[256];
    }
}

namespace lorriTix.Resources.Controls
{
    internal partial class ctlSpreadViewStrategy
    {
        internal static char[] charTable = new char[512];
    }
}

namespace lorriTix.Resources.Forms.MainForm
{
    // A class the tree names as a decoder key and proxy host (Views_it) and that no file holds.
    internal sealed partial class Views_it
    {
        internal static char[] IndexTable = new char[256];
    }
}
