// Read by the chain rows (OptionChainRow): the calculator's analysis date.
using System;

namespace IxroLio.Chain.Controls
{
    public partial class ctlQuickComparison
    {
        internal static void SetCalculationDate<T0>(T0 calc, DateTime date, int key, int salt) where T0 : elbeRen.OptionCalc
        {
            calc.AnalysisDate = date;
        }
    }
}
