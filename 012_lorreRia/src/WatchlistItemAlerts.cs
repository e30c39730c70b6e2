using System;
using System.Collections.Concurrent;
using DataFeed;
using beeUserFunctionManager;

namespace lorreRia
{
    /// <summary>
    /// The alerts of one watchlist item, kept and calculated like WatchlistItemIndicators.
    /// </summary>
    public class WatchlistItemAlerts
    {
        // the string table of DecodeString is not in the source: it returns no text
        internal static string DecodeString(int a, int b, long c, int d) => null;
        internal static object GetBarSeries(Guid historyContextId) => HistoryContextManager.GetBarSeries(historyContextId);
        internal static double GetLastPrice<T>(T serie) where T : BarSerieInterface => serie.GetLastPrice();

        public readonly ConcurrentDictionary<Guid, DataManagerAlert> m_alerts;

        private WatchlistItem m_owner;

        public WatchlistItemAlerts(WatchlistItem owner)
        {
            this.m_owner = owner;
            m_alerts = new ConcurrentDictionary<Guid, DataManagerAlert>();
        }

        public void CalculateAll()
        {
            BarSerie currentSerie = (this.m_owner == null ? null : HistoryContextManager.GetBarSeries(this.m_owner.HistoryContextID));
            if (currentSerie == null) return;

            foreach (var alert in this.m_alerts)
            {
                if (alert.Value.Script == null) continue;
                alert.Value.Script.m_records = currentSerie;
                alert.Value.Script.RunScript(UserFunctionManager.Instance);
            }
        }

        /// <summary>
        /// Get the alert signal value, returns false if failed
        /// </summary>
        public bool GetAlertValue(DataManagerAlert alert)
        {
            if (alert == null || !m_alerts.TryGetValue(alert.ID, out var wia) || wia?.Script == null)
                return false;
            return wia.Script.Checked;
        }

        public bool IsTriggered(DataManagerAlert alert) => GetAlertValue(alert);
    }
}
