/*
 * Holds one process-wide counter that starts at zero, and reports its current value as an int.
 */
using System.Runtime.CompilerServices;
using System.Security;
using calneVo;

namespace SymbolGrid;

internal static class SharedCounters
{
    private static readonly ThreadSafeLong Counter;

    [SecuritySafeCritical]
    static SharedCounters()
    {
        RequestDispatcher.InitializeTypes();
        Counter = new ThreadSafeLong(0L);
    }

    [SpecialName]
    public static int CurrentValue()
    {
        // Values outside the int range do not survive the cast from long.
        return (int)AtomicHelpers.ReadAtomic<ThreadSafeLong>(Counter, 'ǂ', 389);
    }
}
