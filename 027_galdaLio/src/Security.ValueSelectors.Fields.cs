using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio
{
public partial class Security
{
private partial class ValueSelectors
{
// The raw values a plain security gives for its exercise values and its last volume direction (Option overrides the
// exercise values): fixed defaults, as the numbered siblings GetDefaultValue47/48 and EmptyText52 answer.
internal object DefaultNumber() { return 0.0; }
internal object ZeroNumber() { return 0.0; }
internal object DefaultText() { return string.Empty; }
}
}
}
