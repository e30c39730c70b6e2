// Types that the symbols dialog's designer code (MainRibbonForm.Designer.cs) names only as decoder keys (typeof) and that no file
// holds.
namespace App.Charting
{
    internal sealed partial class ConstantData
    {
    }

    internal sealed partial class CointegrationResultForm
    {
        internal sealed class StatusUpdateClosure
        {
        }
    }

    internal sealed partial class CointegrationMonitorView
    {
        internal sealed class MonitorUpdateContext
        {
        }
    }
}

namespace lorriTix
{
    public partial class ctlCointegrationResult
    {
        internal sealed class ChooseColumnsCompletedContext
        {
        }
    }
}

namespace App.Charting
{
    internal sealed partial class PairSpreadForm
    {
        internal sealed class KeySelectorCache
        {
        }
    }
}
