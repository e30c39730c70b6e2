// Proxy wrapper of DpdCalculator that SymbolGridControl.ChainRows (one of the strategy evaluator's pieces) calls and no file
// holds: it does what its name and arguments say; the trailing int arguments are obfuscation.
using System;
using System.Security;

namespace IxroLio.Tools
{
    public partial class DpdCalculator
    {
        [SecuritySafeCritical]
        internal static bool IsDateDifferent(DateTime first, DateTime second, int key1, int key2)
        {
            return first != second;
        }
    }
}
