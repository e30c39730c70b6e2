using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace Loader
{
public partial class PayoffState
{
public double CurrencyRate;
public double MainUnderlyingPrice;
}
}
