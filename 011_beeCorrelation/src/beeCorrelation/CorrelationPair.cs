/*
 * Computes one correlation figure for two named bar series when the object is constructed, and
 * exposes it with the two names. The private setup method checks the series, takes up to twice the
 * period count of closing prices from each, and trims both lists to the same length. It then runs
 * the period-based correlation and keeps the last value of the result. Each failed check logs an
 * error with the pair key and stops, so Value stays NaN.
 */
using zalneBex;
using DataFeed;
using PrinoTec.EasyScript;
using System;

namespace beeCorrelation
{
    public class CorrelationPair
    {
        public string Name1
        {
            get { return m_name1; }
        }

        public string Name2
        {
            get { return m_name2; }
        }

        public double Value
        {
            get { return m_value; }
        }

        protected string m_name1 = string.Empty;
        protected string m_name2 = string.Empty;
        /// <summary>
        /// NaN marks "no result": only the final assignment in the setup method changes it.
        /// </summary>
        protected double m_value = Double.NaN;
        /// <summary>
        /// Uses a default window of 10 periods.
        /// </summary>
        public CorrelationPair(string n1, string n2, BarSerie serie1, BarSerie serie2)
        {
            CorrelationPair_ByProp(n1, n2, serie1, serie2, 10);
        }
        public CorrelationPair(string n1, string n2, BarSerie serie1, BarSerie serie2, int periods)
        {
            CorrelationPair_ByProp(n1, n2, serie1, serie2, periods);
        }
        /// <summary>
        /// The names are stored before any check, so ToString and the logged key work even when the
        /// computation fails.
        /// </summary>
        private void CorrelationPair_ByProp(string n1, string n2, BarSerie serie1, BarSerie serie2, int periods)
        {
            try
            {
                m_name1 = n1;
                m_name2 = n2;
                if (serie1 == null || serie2 == null)
                {
                    Logger.Main.Error(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly1265645321 + CorrelationPairKey(n1, n2));
                    return;
                }
                // The bar count must be strictly greater than periods; with periods 10, a series
                // needs at least 11 bars.
                if (Resources.ctlCorrelationChart.GetBarCount<BarSerieInterface>(serie1, 64, 56) <= periods)
                {
                    Logger.Main.Error(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly1265645322 + CorrelationPairKey(n1, n2));
                    return;
                }
                if (Resources.ctlCorrelationChart.GetBarCount<BarSerieInterface>(serie2, 255, 135) <= periods)
                {
                    Logger.Main.Error(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly1265645323 + CorrelationPairKey(n1, n2));
                    return;
                }
                // Asks for twice the window; with periods 10, up to 20 closes are requested from
                // each series.
                var l1 = serie1.GetCloseAsList(2 * periods);
                var l2 = serie2.GetCloseAsList(2 * periods);
                if (l1 == null)
                {
                    Logger.Main.Error(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly1265645324 + CorrelationPairKey(n1, n2));
                    return;
                }
                if (l2 == null)
                {
                    Logger.Main.Error(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly1265645325 + CorrelationPairKey(n1, n2));
                    return;
                }
                // At least one full window of closes is required from each list.
                if (l1.Count < periods || l2.Count < periods)
                {
                    Logger.Main.Error(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly1265645326 + CorrelationPairKey(n1, n2));
                    return;
                }
                int count;
                // The surplus is removed from the front of the longer list, so both lists line up
                // at their ends; with 20 and 18 closes, the first 2 entries of the longer list are
                // dropped.
                count = Math.Min(l1.Count, l2.Count);
                if (l1.Count > count) l1.RemoveRange(0, l1.Count - count);
                if (l2.Count > count) l2.RemoveRange(0, l2.Count - count);

                TaSdkField t1 = new TaSdkField(l1);
                object     t2 = new TaSdkField(l2);
                object t3 = TechnicalAnalysis.IcebergTALibCorrelation(t1, (TaSdkField)t2, periods);
                if (t3 == null)
                {
                    Logger.Main.Error(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly2593392039 + CorrelationPairKey(n1, n2));
                    return;
                }
                if ((t3 as TaSdkField).Data == null)
                {
                    Logger.Main.Error(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly2593392039 + CorrelationPairKey(n1, n2));
                    return;
                }
                if ((t3 as TaSdkField).DataLength < 1)
                {
                    Logger.Main.Error(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly2593392039 + CorrelationPairKey(n1, n2));
                    return;
                }
                // Only the last element of the result is kept, which is the correlation of the
                // final window.
                m_value = (t3 as TaSdkField).Data[((TaSdkField)t3).DataLength - 1];
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so construction still succeeds and Value
                // stays NaN.
                Logger.Main.Error(ex);
            }
        }
        public override string ToString()
        {
            return CorrelationPairKey(m_name1, m_name2);
        }
        /// <summary>
        /// Static, so callers can build the same key from two names without creating an instance.
        /// </summary>
        public static string CorrelationPairKey(string n1, string n2)
        {
            return string.Format(Resources.data.CorrelationData.ctlCorrelation_CorrelationPair_Assembly504954744, n1, n2);
        }
    }
}
