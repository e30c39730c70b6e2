using System;
using renlaVel;

namespace IxroLio.Portfolio.Resources.Forms
{
    // The handle comparison its focus handler makes and the dividend amount
    // its cash-flow fill reads, which no file holds.
    internal static partial class FormRenameStrategy
    {
        internal static bool HandlesDiffer(IntPtr first, IntPtr second, int key1, int key2)
        {
            return first != second;
        }

        internal static double GetDividendAmount<T0>(T0 dividend, char key1, char key2) where T0 : DividendEntry
        {
            return dividend.DividendAmount;
        }
    }
}
