using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace Loader
{
public partial class PayoffState
{
public double CurrencyRate { get => ႠႣ; set => ႠႣ = value; }
public double MainUnderlyingPrice;
}
}
