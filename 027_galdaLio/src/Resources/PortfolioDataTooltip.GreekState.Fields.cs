using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio.Resources
{
internal partial class PortfolioDataTooltip
{
internal partial class GreekState
{
public double Delta;
public double Theta;
public double Vega;
public double Rho;
public double Volatility;
public double Price;
public double Quantity;
public double BreakEven;
public double Underlying;
}
}
}
