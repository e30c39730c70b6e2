// Types that the start's code names only as decoder keys (typeof in a decoder call) and that no file holds; the
// decoders' tables are not in the source, so the keys are never read.

namespace App.Ribbon
{
    internal partial class ComponentHelpers
    {
        internal sealed class NestedHelper
        {
        }
    }
}

namespace App.Ribbon
{
    internal partial class MainRibbonForm
    {
        internal sealed partial class AboutButtonItem
        {
            internal sealed class ExpiryDateConverter
            {
            }
        }
        internal sealed class EventsPage
        {
        }
        internal sealed class FuturesPaletteHandler
        {
        }
        internal sealed partial class AlertPanel4
        {
            internal sealed class ExpiryDateMapper
            {
            }
        }
    }
}

namespace App.Ribbon
{
    internal partial class ThemeSettingsControl
    {
        internal sealed class SortKeyCache
        {
        }
    }
}

namespace brameDor
{
    public partial class frmAccountsDetails
    {
        internal sealed class FeedKeyCache
        {
        }
    }
}
