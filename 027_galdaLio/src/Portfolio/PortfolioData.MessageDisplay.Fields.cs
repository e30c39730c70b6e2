using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio.Portfolio
{
public partial class PortfolioData
{
private partial class MessageDisplay
{
public string strategyName;
}
}
}
