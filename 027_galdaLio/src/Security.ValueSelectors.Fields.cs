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
internal object DefaultNumber() { return 0.0; }
internal object ZeroNumber() { return 0.0; }
internal object DefaultText() { return string.Empty; }
}
}
}
