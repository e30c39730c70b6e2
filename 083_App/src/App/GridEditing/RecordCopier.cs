using System.Collections.Concurrent;
using System.Drawing;

namespace App.GridEditing
{
    internal static partial class RecordCopier
    {
        #region Variables & Constants
        /// <summary>
        /// No initializer, so this starts as Color.Empty, not defaultColor, until something assigns
        /// it.
        /// </summary>
        /// <summary>
        /// Static readonly: fixed at White for the process lifetime; only the reference field is
        /// protected.
        /// </summary>

        /// <summary>
        /// A cache of entries, mapped by their ids.
        /// </summary>
        private static readonly ConcurrentDictionary<int, CacheEntry> RowStyleCache = new ConcurrentDictionary<int, CacheEntry>();
        #endregion
    }
}
