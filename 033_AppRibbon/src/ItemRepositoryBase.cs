/*
 * Keeps a process-wide, thread-safe table of cache entries, keyed by a trimmed, upper-cased form
 * of a name. Each entry holds an owner, a label and a list of change handlers. Store adds or
 * replaces an entry, and Find looks one up. SelectByOwner returns the owner's keys and labels,
 * matched first by key prefix and then by label text. Refresh invokes the handlers of the entry
 * stored under a name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace App.Ribbon
{
    /// <summary>
    /// Cached entry holding an owner, a label and a change notification
    /// \internal
    /// </summary>
    internal sealed class CacheEntry
    {
        private CacheOwner owner;
        private string label;

        public CacheOwner GetOwner()
        {
            return owner;
        }

        public void SetOwner(CacheOwner p)
        {
            owner = p;
        }

        public string GetLabel()
        {
            return label;
        }

        public void SetLabel(string p)
        {
            label = p;
        }

        /// <summary>
        /// Lock-free add: it combines with the current handler list and swaps the result in with a
        /// compare-exchange. If another thread changed the list between the read and the swap, it
        /// loops and tries again, so no handler is lost.
        /// </summary>
        public void AddCompletedHandler(EventHandler p)
        {
            while (true)
            {
                EventHandler _onUpdateCopy = updateListener.Changed;
                EventHandler _onUpdateNew = (EventHandler)Delegate.Combine(_onUpdateCopy, p);
                if (Interlocked.CompareExchange(ref updateListener.Changed, _onUpdateNew, _onUpdateCopy) == _onUpdateCopy)
                    return;
            }
        }

        /// <summary>
        /// Same retry loop as the add. Removing a handler that is not in the list leaves the list
        /// as it was.
        /// </summary>
        public void RemoveCompletedHandler(EventHandler p)
        {
            while (true)
            {
                EventHandler _onUpdateCopy = updateListener.Changed;
                EventHandler _onUpdateNew = (EventHandler)Delegate.Remove(_onUpdateCopy, p);
                if (Interlocked.CompareExchange(ref updateListener.Changed, _onUpdateNew, _onUpdateCopy) == _onUpdateCopy)
                    return;
            }
        }
        /// <summary>
        /// Changed must be a field, since it is passed by ref to Interlocked.CompareExchange.
        /// </summary>
        private brameDor.MethodExtensions.ChangeListener updateListener = new brameDor.MethodExtensions.ChangeListener();

        // Constructors 
        public CacheEntry(CacheOwner p, string id, EventHandler OnUpdate)
        {
            SetOwner(p);
            SetLabel(id);

            // A null handler is skipped, so an entry can start with no handlers.
            if (OnUpdate != null)
                AddCompletedHandler(OnUpdate);
        }

        internal void RaiseChanged()
        {
            // Reading the list once into a local means a handler removed on another thread after
            // the null check cannot cause a null invocation.
            EventHandler _onUpdate = updateListener.Changed;
            if (_onUpdate == null)
                return;

            _onUpdate(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Cache of entries keyed by their normalized name
    /// \internal
    /// </summary>
    internal static class SessionCache
    {
        private static readonly ConcurrentDictionary<string, CacheEntry> Entries;

        public static void Store(string p, string mk, CacheEntry item)
        {
            if (item == null)
                return;

            if (string.IsNullOrEmpty(p))
                return;

            // A name that is only whitespace passes the check above and is stored under the empty
            // key. An existing key is overwritten with the new item.
            Entries.AddOrUpdate(NormalizeKey(p), item, (key, oldValue) => item);
        }

        public static SortedDictionary<string,string> SelectByOwner(string p, CacheOwner ctx)
        {
            SortedDictionary<string, string> dest = new SortedDictionary<string, string>();
            p = NormalizeKey(p);

            // An empty or null prefix selects every entry of the owner. Entries whose owner is
            // Undefined are excluded even when ctx is Undefined.
            if (string.IsNullOrEmpty(p))
            {
                foreach (KeyValuePair<string, CacheEntry> item in SessionCache.Entries)
                {
                    if(item.Value != null)
                    {
                        if( item.Value.GetOwner() == ctx && item.Value.GetOwner() != CacheOwner.Undefined)
                        {
                            dest.Add(item.Key, item.Value.GetLabel());
                        }                        
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<string, CacheEntry> item in SessionCache.Entries)
                {
                    if (item.Value != null)
                    {
                        if (item.Value.GetOwner() == ctx && item.Value.GetOwner() != CacheOwner.Undefined)
                        {
                            if (item.Key.StartsWith(p))
                            {
                                dest.Add(item.Key, item.Value.GetLabel());
                            }
                        }
                    }

                }
            }            

            // Fallback when nothing matched: it matches on the label instead. For example, with
            // key SAVEAS, label "Save As" and p "as": the prefix test on AS fails, but "SAVE AS"
            // contains "AS", so the entry is returned.
            if (dest.Count < 1)
            {
                foreach (KeyValuePair<string, CacheEntry> item in SessionCache.Entries)
                {
                    if (item.Value != null)
                    {
                        if (item.Value.GetOwner() != CacheOwner.Undefined && item.Value.GetOwner() == ctx)
                        {
                            if (NormalizeKey(item.Value.GetLabel()).Contains(p))
                            {
                                dest.Add(item.Key, item.Value.GetLabel());
                            }
                        }
                    }
                }
            }

            return dest;
        }

        public static bool Refresh(string p)
        {
            CacheEntry item;
            // Returns false when the name is not stored or maps to null. It returns true only
            // after the handlers were invoked.
            if (Entries.TryGetValue(NormalizeKey(p), out item) == false)
            {
                return false;
            }
            if (item == null)
            {
                return false;
            }

            item.RaiseChanged();

            return true;
        }

        public static CacheEntry Find(string p)
        {
            CacheEntry item;
            if (SessionCache.Entries.TryGetValue(NormalizeKey(p), out item))
                if (item != null)
                    return item;

            return null;
        }
        private static string NormalizeKey(this string p)
        {
            // Null becomes empty. ToUpper uses the current culture, so keys depend on it.
            return (p ?? string.Empty).Trim().ToUpper();
        }
        static SessionCache()
        {
            Entries = new ConcurrentDictionary<string, CacheEntry>();
        }
    }

}
