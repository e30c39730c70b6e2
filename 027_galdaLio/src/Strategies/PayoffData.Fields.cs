using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio.Strategies
{
public partial class PayoffData
{
public int NumPoints;
public double[] AtExpiry;
public double[] AtNow;
public double[] AtMontecarlo;
public double[] DeltaCurve;
public double[] GammaCurve;
public double[] ThetaCurve;
public double[] VegaCurve;
public double[] RhoCurve;
}
}
