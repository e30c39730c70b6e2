/*
 * Resolves a Security held by the strategy context, either by Guid or by symbol identifier, with a
 * linear search over UnderlyingList. Both overloads visit each live underlying in list order and
 * test the underlying itself, then its options, then its futures, then its forwards, returning the
 * first match. When two securities share a key, the earliest in that order wins. Disposed
 * securities are never returned, and both overloads return null when the list is null or nothing
 * matches.
 */
using galdaLio.Options;
using galdaLio.Underlyings;
using System;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Finds a security by its unique identifier across all underlyings, their options, futures, and forwards.
        /// </summary>
        /// <param name="id">The unique identifier of the security to find.</param>
        /// <returns>
        /// The security with the specified identifier if found; otherwise, null.
        /// </returns>
        public Security FindSecurity(Guid id)
        {
            // Stays null until a match is found. Each break only leaves its own loop, so the outer
            // loop checks ps after each inner scan to stop the search once ps is set.
            Security ps = null;
            if (UnderlyingList == null)
                return ps;

            foreach (var l in this.UnderlyingList)
            {
                // The type test also skips null entries. Options and forwards below are filtered
                // the same way by a type test, while futures are filtered only by a null check.
                if (l is Underlying)
                {
                    // Skipping a disposed underlying also skips its options, futures and forwards,
                    // so a live derivative under a disposed underlying is not found.
                    if (l.IsDisposed)
                        continue;
                    if (l.ID == id)
                    {
                        ps = l;
                        break;
                    }
                    if (l.Options != null)
                    {
                        foreach (var l2 in l.Options)
                        {
                            if (l2 is Option)
                            {
                                if (!l2.IsDisposed)
                                {
                                    if (l2.ID == id)
                                    {
                                        ps = l2;
                                        break;
                                    }
                                }
                            }
                        }
                        // Leaves the outer loop after a hit among the options, so this
                        // underlying's futures and forwards are not scanned.
                        if (ps != null)
                            break;
                    }

                    if (l.Futures != null)
                    {
                        foreach (var l3 in l.Futures)
                        {
                            if (l3 != null)
                            {
                                if (!l3.IsDisposed)
                                {
                                    if ((l3).ID == id)
                                    {
                                        ps = l3;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Catches a hit in the futures loop, which has no check of its own, and stops
                    // the search before the forwards are scanned.
                    if (ps != null)
                        break;
                    if (l.Forwards != null)
                    {
                        foreach (var l4 in l.Forwards)
                        {
                            if (l4 is UnderlyingForward)
                            {
                                if (!l4.IsDisposed)
                                {
                                    if (l4.ID == id)
                                    {
                                        ps = l4;
                                        break;
                                    }
                                }
                            }
                        }
                        // Ends the search so no later underlying in the list is scanned after a
                        // hit among the forwards.
                        if (ps != null)
                            break;
                    }
                }
            }
            // Holds the first match in scan order, or null if no live security carries this ID.
            return ps;
        }

        /// <summary>
        /// Searches for and returns a security matching the specified symbol identifier from the underlying collections.
        /// </summary>
        /// <param name="symbolIdentifier">The symbol identifier to search for.</param>
        /// <returns>The security that matches the specified symbol identifier, or null if no matching security is found.</returns>
        public Security FindSecurity(string symbolIdentifier)
        {
            // Mirrors the Guid overload but matches on Symbol.Identifier instead of ID, and
            // filters every nested collection by a null check rather than a type test.
            Security ps = null;
            if (UnderlyingList == null)
                return ps;

            foreach (var l in this.UnderlyingList)
            {
                if (l is Underlying)
                {
                    if (l.IsDisposed)
                        continue;
                    // Securities without a Symbol are passed over rather than dereferenced. String
                    // equality here is ordinal and case-sensitive, so "ABC" does not match "abc",
                    // and a null symbolIdentifier matches a security whose Symbol.Identifier is
                    // null.
                    if (l.Symbol != null && l.Symbol.Identifier == symbolIdentifier)
                    {
                        ps = l;
                        break;
                    }
                    if (l.Options != null)
                    {
                        foreach (var l2 in l.Options)
                        {
                            if (l2 != null)
                            {
                                if (!l2.IsDisposed)
                                {
                                    if (l2.Symbol != null && l2.Symbol.Identifier == symbolIdentifier)
                                    {
                                        ps = l2;
                                        break;
                                    }
                                }
                            }
                        }
                        if (ps != null)
                            break;
                    }

                    if (l.Futures != null)
                    {
                        foreach (var l3 in l.Futures)
                        {
                            if (l3 != null)
                            {
                                if (!l3.IsDisposed)
                                {
                                    if (l3.Symbol != null && l3.Symbol.Identifier == symbolIdentifier)
                                    {
                                        ps = l3;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // As in the Guid overload, this check catches a hit among the futures, whose
                    // loop only exits itself.
                    if (ps != null)
                        break;
                    if (l.Forwards != null)
                    {
                        foreach (var l4 in l.Forwards)
                        {
                            if (l4 != null)
                            {
                                if (!l4.IsDisposed)
                                {
                                    if (l4.Symbol != null && l4.Symbol.Identifier == symbolIdentifier)
                                    {
                                        ps = l4;
                                        break;
                                    }
                                }
                            }
                        }
                        // Stops the outer loop after a hit among this underlying's forwards.
                        if (ps != null)
                            break;
                    }
                }
            }
            // Holds the first live security whose identifier matches, or null if none does.
            return ps;
        }
    }
}
