using calneVo;
using zalneBex;
using galdaLio.Options;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// The search entry points (moved here from SearchEngine.ReferenceValues.cs): they start RunUpdateAndSearch, RunSearch and
    /// RunUpdateChains, which no file holds.
    /// </summary>
    public partial class SearchEngine : IDisposable
    {
        /// <summary>
        /// Do a search.
        /// </summary>
        /// <param name="master">Master of search, specifies filters, references and strategies.</param>
        /// <param name="evtOnComplete">Event handler that will be called on search completed.</param>
        /// <param name="qtyMultiplier"></param>
        /// <param name="discardNegative"></param>
        /// <returns>New instance of SearchEngine running the process.</returns>
        public static SearchEngine Search(SearchMasterStrategy master, EventHandler evtOnComplete, int qtyMultiplier = 1, bool discardNegative = true, bool skipChainUpdateErrors = false)
        {
            // Null is returned before any thread starts, so the completion handler is never called
            // for rejected input.
            if (master == null)
                return null;

            if (master.Underlyings == null)
                return null;

            if (master.Underlyings.Count < 1)
                return null;

            if (master.Strategies == null)
                return null;

            if (master.Strategies.Count < 1)
                return null;

            #region Update chains from the server...

            // The engine is returned at once while the update and the search run on a background
            // thread; evtOnComplete is raised from that thread, not the caller's.
            SearchEngine engine = new SearchEngine
            {
                m_searchStartDateTime = DateTime.Now,
                MaxResults = GetMaxResults(),
                DiscardNegative = discardNegative
            };

            // Get new Thread object for running the search engine
            Thread upd = new Thread(() => engine.RunUpdateAndSearch(master, evtOnComplete, qtyMultiplier, skipChainUpdateErrors));

            // Set up thread by giving it a meaningful name
            upd.Name = new StackTrace().ToString();

            // Start it
            upd.Start();

            #endregion Update chains from the server...

            // Return new instance of SearchEngine
            return engine;
        }

        /// <summary>
        /// Search only, no update chains.
        /// </summary>
        /// <param name="master">Master of search, specifies filters, references and strategies.</param>
        /// <param name="evtOnComplete">Event handler that will be called on search completed.</param>
        /// <param name="qtyMultiplier"></param>
        /// <param name="discardNegative"></param>
        /// <returns>New instance of SearchEngine running the process.</returns>
        public static SearchEngine SearchOnly(SearchMasterStrategy master, EventHandler evtOnComplete, int qtyMultiplier = 1, bool discardNegative = true)
        {
            if (master == null)
                return null;

            if (master.Underlyings == null)
                return null;

            if (master.Underlyings.Count < 1)
                return null;

            if (master.Strategies == null)
                return null;

            if (master.Strategies.Count < 1)
                return null;

            SearchEngine engine = new SearchEngine
            {
                m_searchStartDateTime = DateTime.Now,
                MaxResults = GetMaxResults(),
                DiscardNegative = discardNegative
            };

            // Get new Thread object for running the search engine
            Thread search = new Thread(() => engine.RunSearch(master, evtOnComplete, qtyMultiplier));

            // Set up thread by giving it a meaningful name
            search.Name = new StackTrace().ToString();

            // Start it
            search.Start();

            // Return new instance of SearchEngine
            return engine;
        }

        /// <summary>
        /// Just update chains.
        /// </summary>
        /// <param name="master">Master of search, specifies underlyings.</param>
        /// <param name="evtOnComplete">Event handler that will be called on chains update completed.</param>
        /// <returns>New instance of SearchEngine runnning the process.</returns>
        public static SearchEngine UpdateChainsOnly(SearchMasterStrategy master, EventHandler evtOnComplete)
        {
            if (master == null)
                return null;

            if (master.Underlyings == null)
                return null;

            if (master.Underlyings.Count < 1)
                return null;

            // Strategies are required even though only the chains are updated here, so a master
            // with no strategies cannot refresh its chains through this method.
            if (master.Strategies == null)
                return null;

            if (master.Strategies.Count < 1)
                return null;

            #region Update chains from the server...

            // MaxResults and DiscardNegative stay at their defaults because no search runs.
            SearchEngine engine = new SearchEngine
            {
                m_searchStartDateTime = DateTime.Now
            };

            // Get new Thread object for running the search engine
            Thread upd = new Thread(() => engine.RunUpdateChains(master, evtOnComplete));

            // Set up thread by giving it a meaningful name
            upd.Name = new StackTrace().ToString();

            // Start it
            upd.Start();

            // Return new instance of SearchEngine
            return engine;

            #endregion Update chains from the server...
        }
    }
}
