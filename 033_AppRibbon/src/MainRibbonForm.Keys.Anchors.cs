// Types that the start's code names only as decoder keys (typeof in a decoder call) and that no file holds; the
// decoders' tables are not in the source, so the keys are never read.

namespace App.Ribbon
{
    internal sealed class StringKeyAnchor
    {
    }
    internal sealed class SearchResultsInvoker
    {
    }
    internal sealed class ImageAssetHolder
    {
    }
    internal sealed class ResourceForm
    {
    }
    internal sealed class ChartIconSet
    {
    }
    internal sealed class ResourceTypeMarker
    {
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed class EnumHolder
    {
    }
}
