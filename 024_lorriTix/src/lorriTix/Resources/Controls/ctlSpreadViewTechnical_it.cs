// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlSpreadViewTechnical_it
    {
        internal static void AddSplinePoint<T0>(T0 spline, double x, double y, int key1, int key2) where T0 : calneVo.Spline
        {
            spline.Add(x, y);
        }

        internal static double ComputeSmoothedValue(double angle, int key1, int key2)
        {
            return System.Math.Sin(angle);
        }
    }
}
