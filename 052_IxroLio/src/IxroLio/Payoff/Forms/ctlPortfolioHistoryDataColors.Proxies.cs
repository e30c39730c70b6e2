// Proxy wrappers the payoff controls call on ctlPortfolioHistoryDataColors (missing from the tree); each does what
// its name and arguments say, the trailing char/int arguments are obfuscation.
using System.Windows.Forms;

namespace IxroLio.Payoff.Forms
{
    public partial class ctlPortfolioHistoryDataColors
    {
        internal static void SetControlDock<T0>(T0 control, DockStyle dock, int a, int b) where T0 : Control { control.Dock = dock; }
    }
}
