// Types that the start's code names only as decoder keys (typeof in a decoder call) and that no file holds; the
// decoders' tables are not in the source, so the keys are never read.

namespace App.Ribbon
{
    internal sealed class ResolveResult
    {
    }

    internal sealed partial class DataFeedGridForm
    {
        internal sealed class ColumnRole
        {
        }

        internal sealed class ColumnId2
        {
        }
    }

    internal static partial class UpdateChecker
    {
        internal sealed class Worker
        {
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal sealed class chartSignal
    {
    }
}
