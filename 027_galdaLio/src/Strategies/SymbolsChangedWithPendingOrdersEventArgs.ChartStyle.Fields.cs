using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio.Strategies
{
public partial class SymbolsChangedWithPendingOrdersEventArgs
{
internal partial class ChartStyle
{
public bool _ShowTheoreticalExcursion;
public System.Drawing.Color _TheoreticalExcursionLineColor;
public System.Drawing.Color _OpenInterestCallColor;
public System.Drawing.Color _OpenInterestPutColor;
public System.Drawing.Color _OpenInterestCallSecondaryColor;
public System.Drawing.Color _OpenInterestPutSecondaryColor;
public System.Drawing.Color _GexCallColor;
public System.Drawing.Color _GexPutColor;
public System.Drawing.Color _GexPutSecondaryColor;
public System.Drawing.Color _GexNetSecondaryColor;
public System.Drawing.Color _GexAbsColor;
public System.Drawing.Color _GexAggSecondaryColor;
public System.Drawing.Color _GexUnderlyingNetPrice;
public System.Drawing.Color _GexCallWall;
public System.Drawing.Color _GexGammaFlip;
public System.Drawing.Color _OpenInterestUnderlyingNetPrice;
public bool _XAxisInPercentage;
public DataFeed.PeriodicityPair _LastSelectedTimeFrame;
public bool _GammaScalpingEnabled;
public System.Drawing.Color _GammaScalpingPayoffLineColor;
}
}
}
