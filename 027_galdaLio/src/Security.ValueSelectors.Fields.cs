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
public System.Func<object> DefaultNumber;
public System.Func<object> ZeroNumber;
public System.Func<object> DefaultText;
}
}
}
