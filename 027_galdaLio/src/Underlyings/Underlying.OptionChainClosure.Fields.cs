using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio.Underlyings
{
public partial class Underlying
{
private partial class OptionChainClosure
{
public DataFeed.OptionChain Chain;
public galdaLio.Underlyings.Underlying Owner;
public bool IsRefreshed;
public dynamic NotifyOptionLists;
}
}
}
