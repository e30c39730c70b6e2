// The proxies the what-if snapshots window
// (FrmWhatIfPlanSnapshots, ctlWhatIfPlanner, WhatIfPlanGrid) calls; the chain controls' other proxies stand in ChainBlob.Proxies.cs.
using System.Drawing;
using System.Globalization;
using System.Resources;
using galdaLio.WhatIf;

namespace IxroLio.Chain.Controls
{
    public partial class ctlQuickComparison
    {
        // The colour table ResolveColor reads is not in the source: no colour.
        internal static Color ResolveColor(int key, char salt)
        {
            return Color.Empty;
        }

        internal static string GetResourceString(ResourceManager resources, string name, CultureInfo culture, int key, char salt)
        {
            return resources.GetString(name, culture);
        }

        internal static double GetGamma(WhatIfPlanElement element, char key, int salt)
        {
            return element.Gamma;
        }

        internal static double GetUnderlyingPrice(WhatIfPlanConditions conditions, int key, int salt)
        {
            return conditions.UnderlyingPrice;
        }
    }
}
