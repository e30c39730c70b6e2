// Called by the chain rows (OptionChainRow): the XOR of the keys picks the value read, as the row's two
// call sites pin it: 125 its gamma, 126 its (theoretical) dividends; any other pair reads nothing.
namespace IxroLio.Chain.Controls
{
    public partial class CtlSimpleChain
    {
        internal static double ReadOptionMetric<T0>(T0 calc, char key, int salt) where T0 : elbeRen.OptionCalc
        {
            switch (key ^ salt)
            {
            case 125:
                return calc.Gamma;
            case 126:
                return calc.TheoreticalDividends;
            default:
                return 0d;
            }
        }
    }
}
