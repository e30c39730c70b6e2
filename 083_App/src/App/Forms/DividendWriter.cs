/*
 * Declares private static integer state shared by every part of this partial class.
 */
namespace App.Forms
{
    using System.Collections.Concurrent;
    using System.Drawing;

    internal static partial class DividendWriter
    {
        /// <summary>
        /// Static fields without initializers start at zero until some code assigns them.
        /// </summary>
        private static int cachedDetailsId;
        private static int pendingCount;
        private static int retryCount;
        private static int maxRetries;
    }
}
