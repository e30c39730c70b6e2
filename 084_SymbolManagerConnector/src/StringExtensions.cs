using System;

namespace SymbolManagerConnector
{
    /// <summary>
    /// String tests used on currency codes and database names.
    /// </summary>
    internal static class StringExtensions
    {
        internal static bool IsEmptyOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Case-insensitive comparison; two nulls are equal.
        /// </summary>
        internal static bool IsEqual(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }
    }
}
