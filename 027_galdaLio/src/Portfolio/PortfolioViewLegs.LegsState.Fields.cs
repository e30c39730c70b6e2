using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio.Portfolio
{
public partial class PortfolioViewLegs
{
internal partial class LegsState
{
public System.Collections.Concurrent.ConcurrentDictionary<string, beeCorrelation.CorrelationData> Correlations;
public galdaLio.Portfolio.PortfolioData Portfolio;
public System.Collections.Generic.Dictionary<string, DataFeed.BarSerie> BarSeries;
public bool Disposed;
}
}
}
