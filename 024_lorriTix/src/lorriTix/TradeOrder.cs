// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix
{
    public partial class TradeOrder
    {
        internal static double GetSplineValue<T0>(T0 spline, double x, int key1, int key2) where T0 : calneVo.Spline
        {
            return spline.Get(x);
        }
    }
}
