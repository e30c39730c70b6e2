// The proxy StrategySummaryControl.StartSecurityRealTime that ctlStrategy.Nested
// and StrategyPanel.ImportContext call and no file holds: it starts the security's real-time data, its bool the recursive flag of
// 027's Security.StartRealTime (ctlStrategy.Nested's comment: the future has live prices once the strategy can see it).
using galdaLio;

namespace StrategyPanels
{
    internal sealed partial class StrategySummaryControl
    {
        internal static void StartSecurityRealTime<T0>(T0 security, bool recursive, int key1, char key2) where T0 : Security
        {
            security.StartRealTime(recursive);
        }
    }
}
