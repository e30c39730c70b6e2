using System;
using System.Security;

namespace PremiumIntelligenceUi
{
    // piece of PayoffChartPanel.PayoffEvaluation.cs: the math proxy the skew calculator calls
    internal sealed partial class PayoffChartPanel
    {
        /// <summary>
        /// The operation is chosen by (selector2 ^ selector1) - 107: 0 is Abs, 1 is Exp, 2 is
        /// Floor, and any other result returns value unchanged. For example, 100 ^ 15 = 107 gives
        /// 0, which is Abs.
        /// </summary>
        [SecuritySafeCritical]
        internal static double ApplyMathFunction(double value, short selector1, short selector2)
        {
            switch ((selector2 ^ selector1) - 107)
            {
                case 0:
                    return Math.Abs(value);
                case 1:
                    return Math.Exp(value);
                case 2:
                    return Math.Floor(value);
                default:
                    return value;
            }
        }
    }
}
