/*
 * Holds four public lists of chart series plus single-letter fields that GetSeriesRange reads and
 * Free releases. GetSeriesRange reads a value range at an index, trying cv first and falling back
 * to cw. Dispose calls Free, which runs once: it checks and then sets Ⴜ.Disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private sealed partial class SimplePayoffRefreshDisposable : IDisposable
        {
            public List<Series> _seriesBuyOnly = new List<Series>();
            public List<Series> _seriesBuyAmdSell = new List<Series>();
            public List<Series> _seriesSellOnly = new List<Series>();
            public List<Series> _seriesSell = new List<Series>();

            /// <summary>
            /// Peak stays negative infinity and valley positive infinity when idx is negative or no
            /// source has a point there, so peak &lt; valley means no data. Example: idx 2, where
            /// cv has a point with Y values 12.5 and 9.0, gives 12.5 and 9.0; if cv has only two
            /// points, cw is tried, and a Y value of 11 gives 11 and 11.
            /// </summary>
            public void GetSeriesRange(int idx, out double peak, out double valley)
            {
                peak = double.NegativeInfinity;
                valley = double.PositiveInfinity;
                if (idx < 0)
                    return;

                if (cv != null && cv.Points.Count > 0 && idx < cv.Points.Count)
                {
                    DataPoint point = cv.Points[idx];
                    if (point != null)
                    {
                        // A cv point must carry at least two Y values; the first becomes peak and
                        // the second valley, and cw is then skipped.
                        peak = point.YValues[0];
                        valley = point.YValues[1];
                        return;
                    }
                }

                if (cw != null && cw.Points.Count > 0 && idx < cw.Points.Count)
                {
                    DataPoint point = cw.Points[idx];
                    if (point != null)
                    {
                        peak = point.YValues[0];
                        // cw supplies only one value, so the range collapses to zero width.
                        valley = peak;
                    }
                }
            }

            protected void Free(bool bDisposing)
            {
                if (Ⴜ.Disposed)
                    return;

                ct = null;
                Ⴐ = null;
                Ⴄ = null;
                Ⴃ = null;
                Ⴈ = null;
                cu = null;
                Ⴅ = null;
                Ⴀ = null;
                Ⴍ = null;
                Ⴓ = null;
                cv = null;

                // Clearing before dropping the reference also empties the list for any other
                // holder of the same instance.
                if (_seriesBuyOnly != null)
                    _seriesBuyOnly.Clear();
                _seriesBuyOnly = null;
                if (_seriesBuyAmdSell != null)
                    _seriesBuyAmdSell.Clear();
                _seriesBuyAmdSell = null;
                if (_seriesSellOnly != null)
                    _seriesSellOnly.Clear();
                _seriesSellOnly = null;
                if (_seriesSell != null)
                    _seriesSell.Clear();
                _seriesSell = null;

                dc = null;
                dd = null;
                de = null;
                df = null;
                Ⴜ.Disposed = true;
            }
            public void Dispose()
            {
                this.Free(true);
            }
        }
        private sealed class SimplePayoffProfileDisposable
        {
            public DataFeed.Tick tick;
            public int _omniCounter;
        }
    }
}
