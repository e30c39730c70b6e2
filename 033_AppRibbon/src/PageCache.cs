using System;

using System.Collections.Concurrent;

using System.Collections.Generic;

using System.Linq;

namespace App.Ribbon
{
    internal static class PageCache
    {
        /// <summary>
        /// A null connection or an empty key is ignored without error; the name argument is not
        /// used.
        /// </summary>
        public static void Store(string key, string name, FeedConnection connection)
        {
            if (connection == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            // Keys are stored upper-cased, so "abc" and "ABC" share one entry and a later store
            // replaces the earlier one.
            entries.AddOrUpdate(key.ToKey(), connection, (string existingKey, FeedConnection existing) => connection);
        }

        public static SortedDictionary<string, string> SelectByKind(string prefix, EntryKind kind)
        {
            SortedDictionary<string, string> sortedDictionary = new SortedDictionary<string, string>();
            prefix = prefix.ToKey();
            // An empty prefix lists every connection of the kind; a null prefix throws in ToKey
            // before this check.
            if (prefix.Count() <= 0)
            {
                foreach (KeyValuePair<string, FeedConnection> keyValuePair in entries)
                {
                    if (keyValuePair.Value != null)
                    {
                        // Connections whose source is All appear in every kind's listing.
                        if (keyValuePair.Value.GetSource() == EntryKind.All || keyValuePair.Value.GetSource() == kind)
                        {
                            sortedDictionary.Add(keyValuePair.Key, keyValuePair.Value.GetStatusMessage());
                        }
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<string, FeedConnection> keyValuePair2 in entries)
                {
                    if (keyValuePair2.Value != null)
                    {
                        if (keyValuePair2.Value.GetSource() == EntryKind.All || keyValuePair2.Value.GetSource() == kind)
                        {
                            // Stored keys are already upper-case, so calling ToKey again here does
                            // not change them.
                            if (keyValuePair2.Key.ToKey().StartsWith(prefix))
                            {
                                sortedDictionary.Add(keyValuePair2.Key, keyValuePair2.Value.GetStatusMessage());
                            }
                        }
                    }
                }
            }
            // Runs only when the name pass found nothing; the same upper-cased prefix is then
            // searched anywhere in each status text. An empty prefix matches every status here.
            if (sortedDictionary.Count < 1)
            {
                foreach (KeyValuePair<string, FeedConnection> keyValuePair3 in entries)
                {
                    if (keyValuePair3.Value != null)
                    {
                        if (keyValuePair3.Value.GetSource() == EntryKind.All || keyValuePair3.Value.GetSource() == kind)
                        {
                            if (keyValuePair3.Value.GetStatusMessage().ToKey().Contains(prefix))
                            {
                                sortedDictionary.Add(keyValuePair3.Key, keyValuePair3.Value.GetStatusMessage());
                            }
                        }
                    }
                }
            }
            return sortedDictionary;
        }

        public static bool TryEvict(string key)
        {
            FeedConnection connection;
            // TryEvict leaves the entry in the dictionary; Find still returns it after
            // disconnection.
            if (entries.TryGetValue(key.ToKey(), out connection) && connection != null)
            {
                connection.OnDisconnected();
                return true;
            }
            return false;
        }

        public static FeedConnection Find(string key)
        {
            FeedConnection result;
            entries.TryGetValue(key.ToKey(), out result);
            return result;
        }

        private static string ToKey(this string value)
        {
            // ToUpper uses the current culture, so the same name can map to different keys under
            // different cultures.
            return value.ToUpper();
        }

        private static readonly ConcurrentDictionary<string, FeedConnection> entries = new ConcurrentDictionary<string, FeedConnection>();
    }
}
