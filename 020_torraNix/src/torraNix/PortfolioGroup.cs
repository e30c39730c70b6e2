using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace torraNix
{
    public class PortfolioGroup
    {
        /// <summary>
        /// Returns the stream of the given response; keyA and keyB play no part in the result.
        /// </summary>
        internal static System.IO.Stream ExtractResponseStream(System.Net.WebResponse response, int keyA, int keyB)
        {
            return response.GetResponseStream();
        }

        /// <summary>
        /// (keyA XOR keyB) - 120: 0 aborts the thread, 1 starts it.
        /// </summary>
        internal static void ControlThread(System.Threading.Thread thread, int keyA, int keyB)
        {
            // Any nonzero result starts the thread, not only 1. For example, keyA 5 and keyB 125
            // give 5 ^ 125 = 120, and 120 - 120 = 0, so the thread is aborted.
            if ((keyA ^ keyB) - 120 == 0)
                thread.Abort();
            else
                thread.Start();
        }

        /// <summary>
        /// Portfolios in the order they were added; duplicates are not checked for.
        /// </summary>
        private List<Portfolio> m_Portfolios;

        public PortfolioGroup()
        {
            m_Portfolios = new List<Portfolio>();
        }

        [IndexerName("Portfolio")]
        public Portfolio this[int index]
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the list.
            get { return m_Portfolios[index]; }
        }

        [IndexerName("Portfolio")]
        public Portfolio this[string dir]
        {
            get
            {
                object functionReturnValue = null;
                int totCnt = 0;
                totCnt = m_Portfolios.Count - 1;
                int i = 0;
                // Linear scan that stops at the first portfolio whose Path equals dir, so an
                // earlier entry wins over later ones with the same path. Null is returned when
                // nothing matches.
                while (i <= totCnt)
                {
                    if (m_Portfolios[i].Path == dir)
                    {
                        functionReturnValue = m_Portfolios[i];
                        break;
                    }

                    System.Threading.Interlocked.Increment(ref i);
                }

                return (Portfolio)functionReturnValue;
            }
        }

        public List<Portfolio> Portfolios
        {
            // Exposes the live list, so callers' changes alter this group directly.
            get { return m_Portfolios; }
        }

        public int Count
        {
            get { return m_Portfolios.Count; }
        }

        public void add(ref Portfolio portf)
        {
            m_Portfolios.Add(portf);
        }

        public void add(string Path, bool IsExisting, bool IncludeSubDirectories = false)
        {
            if (IncludeSubDirectories)
            {
                add_withSubDir(Path, IsExisting);
            }
            else
            {
                // Unlike the recursive path, a constructor exception propagates here and
                // errorDuringInit is not checked.
                Portfolio pf = new Portfolio(Path, IsExisting, false);
                m_Portfolios.Add(pf);
            }
        }

        private void add_withSubDir(string sPth, bool IsExisting)
        {
            // Directory enumeration errors are not caught and stop the whole recursion.
            var pfl_Dirs = Directory.EnumerateDirectories(sPth);
            if (pfl_Dirs.Count() > 0)
            {
                // Depth-first: for root A holding A/B, B is added before A.
                foreach (var dir in pfl_Dirs)
                    add_withSubDir(dir, IsExisting);
            }

            Portfolio pf;
            try
            {
                pf = new Portfolio(sPth, IsExisting, false);
            }
            catch (Exception)
            {
                return;
            }

            // A portfolio whose constructor threw or flagged an init error is skipped, while its
            // subfolders stay added.
            if (pf.errorDuringInit)
                pf = null;

            if (pf is null)
                return;

            m_Portfolios.Add(pf);
        }

        public void Remove(int index)
        {
            m_Portfolios.RemoveAt(index);
        }
    }
}
