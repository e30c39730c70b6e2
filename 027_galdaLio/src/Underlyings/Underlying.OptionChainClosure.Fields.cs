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
// Moves the options of both of the owner's lists onto the refreshed chain's symbols.
internal void NotifyOptionLists() { ApplyOptions(Owner.Options); ApplyOptions(Owner.HiddenOptions); }
}

// The series id OnPriceChanged stores for a periodicity (written from that caller).
private sealed class SeriesIdProvider
{
public Guid SeriesId;
internal Guid GetSeriesId(DataFeed.PeriodicityPair periodicity, Guid existing) => SeriesId;
}
}
}
