/*
 * Converts bar collections and merges two bar histories in place. ToBarList copies each
 * BarInterface into a new Bar. MergeHistory rebuilds source so that the bars of h2 dated before
 * source's first bar come first, then all of source's original bars, then the bars of h2 dated at
 * or after source's last bar. It assumes both lists are sorted by ascending date.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using calneVo;

namespace DataFeed
{
    public static class HistoricalDataExtensions
    {
        /// <summary>
        /// Returns null for a null list; otherwise returns a new list of Bar copies in the same
        /// order.
        /// </summary>
        public static List<Bar> ToBarList(this List<BarInterface> source)
        {
            if (source == null) return null;

            var ret = new List<Bar>();
            foreach (var it in source) ret.Add(new Bar(it));


            return ret;
        }
        /// <summary>
        /// Null source or null h2 leaves source untouched.
        /// </summary>
        public static void MergeHistory(this List<Bar> source, List<Bar> h2, int SecondsPeriodicity)
        {
            if (source == null) return;
            if (h2 == null) return;
         
            // Snapshot of the original bars, because source is cleared and refilled below.
            var prevList = new List<Bar>(source);
            source.Clear();
        
            var prevBar1Time = DateTime.MinValue;
            var from = DateTime.MinValue;
            var leftBorderBar = (Bar)null;
            var rightBorderBar = (Bar)null;
            if (prevList.Count > 0)
            {
                leftBorderBar = prevList[0];
                rightBorderBar = prevList[prevList.Count - 1];

                prevBar1Time = leftBorderBar.Date;
                from = rightBorderBar.Date;
            }
            else
            {
                // Nothing to merge against, so source simply becomes h2.
                foreach (var it in h2) source.Add(it);
                return;
            }

            // Stops at the first h2 bar not earlier than the first existing bar. For example, with
            // existing bars from 10:00 to 10:05 and h2 from 09:55 to 10:10, only the 09:55 bar is
            // taken here.
            foreach (var it in h2)
            {
                if (it.Date < prevBar1Time) source.Add(it);
                else break;
            }
  
            // The last prepended bar is dropped if any of its open, high, low or close differs
            // from the first existing bar's.
            Bar currentBar = source.Count > 0 ? source[source.Count - 1] : null;
            if(prevList != null && prevList.Count > 0 && currentBar != null)
            {
                bool shouldRemoveCurrentBar = false;
                if(Math.Abs(currentBar.Open - leftBorderBar.Open) > double.Epsilon) shouldRemoveCurrentBar = true;
                else if(Math.Abs(currentBar.High - leftBorderBar.High) > double.Epsilon) shouldRemoveCurrentBar = true;
                else if (Math.Abs(currentBar.Low - leftBorderBar.Low) > double.Epsilon) shouldRemoveCurrentBar = true;
                else if (Math.Abs(currentBar.Close - leftBorderBar.Close) > double.Epsilon) shouldRemoveCurrentBar = true;
                
                if (shouldRemoveCurrentBar) source.RemoveAt(source.Count - 1);
            }

            foreach (var it in prevList) source.Add(it);

            var isFirstBar = true;
            foreach( var it in h2)
            {
                var lit = it;
                // Bars dated equal to the last existing bar pass this test; in the example above,
                // 10:05 to 10:10 are appended.
                if (lit.Date < from) { continue; }

                // Only the first h2 bar that reaches this point is skipped. That happens when the
                // first and last existing bars have identical open, high, low and close.
                if (isFirstBar)
                {
                    isFirstBar = false;

                    bool sameBorderBars = true;
                    if (Math.Abs(rightBorderBar.Open - leftBorderBar.Open) > double.Epsilon) sameBorderBars = false;
                    else if (Math.Abs(rightBorderBar.High - leftBorderBar.High) > double.Epsilon) sameBorderBars = false;
                    else if (Math.Abs(rightBorderBar.Low - leftBorderBar.Low) > double.Epsilon) sameBorderBars = false;
                    else if (Math.Abs(rightBorderBar.Close - leftBorderBar.Close) > double.Epsilon) sameBorderBars = false;

                    if (sameBorderBars) continue;
                }

                source.Add(lit);
            }


        }
    }
}
