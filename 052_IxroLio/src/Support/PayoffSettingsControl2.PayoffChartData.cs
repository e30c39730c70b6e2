// Written: the PayoffChartData members ctlSimplePayoff's PayoffState reads and writes (ctlSimplePayoff.PayoffState/.PayoffStateProperties/.Nested)
// beyond the ones the class holds; types taken from those uses.
using System;
using System.Collections.Generic;

namespace Support
{
    internal sealed partial class PayoffSettingsControl2
    {
        internal sealed partial class PayoffChartData
        {
            internal double Amount;
            internal double Weight;
            internal double Rate;
            internal double[] Curve;
            internal IList<double> Series;
            internal IList<double> Labels;
            internal DateTime Ⴗ;
            internal DateTime Ⴈ;
            internal double ႷႤ;
            internal double ႷႰ;
            internal double Ⴄ;
            internal double Ⴓ;
            internal double Ⴃ;
            internal double[] Ⴅ;
            internal double[] Ⴐ;
            internal double[] ႷႷ;
            internal double[] Ⴍ;
        }
    }
}
