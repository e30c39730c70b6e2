using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio.Portfolio
{
public partial class PortfolioSimulationParameters
{
public partial class SimulationState
{
public Loader.PayoffState displayLayout;
public System.Guid Id;
public System.Collections.Concurrent.ConcurrentDictionary<System.DateTime, double> EquityPoints;
public double StartValue;
}
}
}
