using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio.Options
{
public partial class OptionBAWCall
{
internal partial struct CalcState
{
public bool UseExtendedPrice;
public bool ThresholdExceeded;
public bool AskUpdated;
public double PositionDelta;
public double BreakEvenPoint;
public double GammaPercent;
public double ThetaPercent;
public double Elasticity;
}
}
}
