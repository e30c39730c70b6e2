/*
 * Keeps a process-wide, thread-safe map from normalized keys to TitledNotifier items and answers
 * lookups against it. Store adds or replaces items, and Find, Release and GetMatching normalize
 * the key the same way before looking it up, so callers may pass keys in any case. GetMatching
 * builds a sorted key-to-title list filtered by owner kind, first by key prefix and, when that
 * yields nothing, by title substring. Release raises the item's change notification but leaves the
 * entry in the map.
 */
namespace App.Ribbon
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    internal static partial class SnapshotCache
    {
        /// <summary>
        /// Keys held here are always in NormalizeKey form, which the prefix match in GetMatching
        /// relies on.
        /// </summary>
        private static readonly ConcurrentDictionary<string, TitledNotifier> Items = new ConcurrentDictionary<string, TitledNotifier>();

        /// <summary>
        /// Null items and blank keys are ignored silently; a later Store under the same normalized
        /// key replaces the earlier item.
        /// </summary>
        public static void Store(string key, string label, TitledNotifier item)
        {
            if (item == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(key))
            {
                return;
            }

            Items.AddOrUpdate(NormalizeKey(key), item, (_, __) => item);
        }

        public static SortedDictionary<string, string> GetMatching(string filter, ItemFilter kind)
        {
            SortedDictionary<string, string> result = new SortedDictionary<string, string>();

            // A blank filter takes the list-all branch.
            filter = filter.ToUpper();

            if (string.IsNullOrWhiteSpace(filter))
            {
                foreach (var entry in Items)
                {
                    if (entry.Value == null)
                    {
                        continue;
                    }

                    // With a blank filter, unowned items are listed alongside those owned by kind.
                    if (entry.Value.Owner != ItemFilter.None && entry.Value.Owner != kind)
                    {
                        continue;
                    }

                    result.Add(entry.Key, entry.Value.Title);
                }
            }
            else
            {
                foreach (var entry in Items)
                {
                    if (entry.Value == null)
                    {
                        continue;
                    }

                    // With a real filter, unowned items are excluded, so only items owned by kind
                    // can match.
                    if (entry.Value.Owner == ItemFilter.None)
                    {
                        continue;
                    }

                    if (entry.Value.Owner != kind)
                    {
                        continue;
                    }

                    // The filter is uppercased but not padded, so "ab" matches the stored key "AB
                    // " and also "ABC".
                    if (!entry.Key.StartsWith(filter))
                    {
                        continue;
                    }

                    result.Add(entry.Key, entry.Value.Title);
                }
            }

            // This title search runs only when the earlier pass added nothing, so Add cannot meet
            // a key already in result.
            if (result.Count < 1)
            {
                foreach (var entry in Items)
                {
                    if (entry.Value == null)
                    {
                        continue;
                    }

                    if (entry.Value.Owner == ItemFilter.None)
                    {
                        continue;
                    }

                    if (entry.Value.Owner != kind)
                    {
                        continue;
                    }

                    if (!NormalizeKey(entry.Value.Title).Contains(filter))
                    {
                        continue;
                    }

                    result.Add(entry.Key, entry.Value.Title);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false when the key is absent or holds null.
        /// </summary>
        public static bool Release(string key)
        {
            TitledNotifier item;

            if (!Items.TryGetValue(NormalizeKey(key), out item))
            {
                return false;
            }

            if (item == null)
            {
                return false;
            }

            // The entry stays in the map, so Find still returns it afterwards.
            item.RaiseChanged();

            return true;
        }

        public static TitledNotifier Find(string key)
        {
            TitledNotifier item;

            bool found = Items.TryGetValue(NormalizeKey(key), out item);

            if (!found)
            {
                return null;
            }

            return item;
        }

        private static string NormalizeKey(this string key)
        {
            // Short keys are padded to three characters and longer ones left as they are, then
            // uppercased with the current culture: "ab" becomes "AB ".
            return key.PadRight(3, ' ').ToUpper();
        }
    }
}
