// The types ItemRepositoryBase.cs (the cached command entries) names and no file held, typed by their use: only the
// members the file names.
namespace App.Ribbon
{
    // The owner kind of a cached entry. ItemRepositoryBase.cs never lists an Undefined entry; which other owners the program
    // had is not pinned by any file.
    internal enum CacheOwner
    {
        Undefined
    }
}

namespace brameDor
{
    public static partial class MethodExtensions
    {
        // The holder of a cached entry's change handlers (ItemRepositoryBase.cs swaps Changed with Interlocked.CompareExchange).
        internal sealed class ChangeListener
        {
            public System.EventHandler Changed;
        }
    }
}
