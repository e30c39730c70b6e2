using System.Collections.Concurrent;

namespace beeChart
{
    /// <summary>
    /// Not in the source: the horizontal-line members ctlChart2's pieces call and no piece
    /// declares, ported from the other version of the chart (009's miraFen.ctlChart, ctlChart3.cs),
    /// which keeps the same lines in its template's HLines where this one keeps horizontalLines.
    /// </summary>
    public partial class ctlChart2
    {
        /// <summary>The chart's horizontal lines by name (a template takes them as its HLines).</summary>
        public ConcurrentDictionary<string, ChartHLine> GetAllHLines()
        {
            return horizontalLines;
        }

        public double GetHLinePrice(string HLineName)
        {
            ChartHLine hline;
            // A missing line yields NaN rather than an exception, so callers must test with
            // double.IsNaN.
            if (!horizontalLines.TryGetValue(HLineName, out hline))
                return double.NaN;

            return hline.Price;
        }

        public void RestoreHLines(ConcurrentDictionary<string, ChartHLine> lines)
        {
            if (lines == null)
                return;

            // Existing lines are cleared before the restore, so lines absent from the passed set
            // do not survive. A null set leaves the current lines untouched.
            horizontalLines.Clear();

            foreach (var line in lines)
            {
                var entry = line;
                // If a key repeats, the incoming value wins.
                horizontalLines.AddOrUpdate(entry.Key, entry.Value, (name, existing) => entry.Value);
            }
        }
    }
}
